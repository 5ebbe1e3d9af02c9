// Shared game lists: guq holds the party entries (Sprite).
public class GameRegistry
{
	public static EffectList guq = new EffectList();
}
