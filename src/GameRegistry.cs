// The game's shared registry of loaded data; PartyMembers holds the party entries (Sprite).
public class GameRegistry
{
	public static short[] guo;
	public static int gvm = -1;
	public static Cell[][] Cells;
	public static sbyte Frame;
	public static ItemEntry[] items = new ItemEntry[0];
	public static ItemEntry[] gun { get => items; set => items = value; }
	public static int pendingCount;
	public static EffectList PartyMembers = new EffectList();
	public static EffectList guc = new EffectList();
	public static short Level;
	public static short MaxLevel;
	public static short Points;
	public static int Percent;
	// The level as a share of the highest level, in percent.
	public static void Recalculate() { Percent = MaxLevel > 0 ? Level * 100 / MaxLevel : 0; }
}
