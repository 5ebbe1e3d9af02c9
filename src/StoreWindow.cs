// The list of items offered for a join, and the item it gives.
public class StoreWindow : InputState
{
	public static StoreWindow hwh;
	public string Title;
	public ItemData2[] Items;
	public ItemData2 Result;
	public sbyte ResultMode;

	public void hwl(string title, ItemData2[] items)
	{
		Title = title;
		Items = items;
	}

	public void hwl(ItemData2 item, sbyte mode)
	{
		Result = item;
		ResultMode = mode;
	}
}
