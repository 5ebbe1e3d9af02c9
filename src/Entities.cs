// The characters whose entity state the server updates, and the index of the player's own (-1: none yet).
public class Entities
{
	public static EffectList diz = new EffectList();
	public static int SelfIndex = -1;
}
