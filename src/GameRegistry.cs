// The game's shared state: the item list and the number of items still waiting to be seen.
public class GameRegistry
{
	public static Item2[] items = new Item2[0];
	public static Item2[] gun { get => items; set => items = value; }
	public static int pendingCount;
// The game's shared registry of loaded data.
public class GameRegistry
{
	public static short[] guo;
	public static int gvm = -1;
	public static Cell[][] Cells;
	public static sbyte Frame;
}
