// The game's shared state: the item list and the number of items still waiting to be seen.
public class GameRegistry
{
	public static Item2[] items = new Item2[0];
	public static Item2[] gun { get => items; set => items = value; }
	public static int pendingCount;
}
