// The game's shared registry of loaded data; guq holds the party entries (Sprite).
public class GameRegistry
{
	public static short[] guo;
	public static int gvm = -1;
	public static Cell[][] Cells;
	public static sbyte Frame;
	public static EffectList guq = new EffectList();
}
