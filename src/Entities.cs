// The characters on the map (the same list as Canvas.cds) and the index of the player's own (-1: none yet).
public class Entities
{
	public static EffectList diz => Canvas.cds;
	public static int SelfIndex = -1;
}
