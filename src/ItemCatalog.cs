using System.Collections.Generic;

// The item templates by id.
public class ItemCatalog
{
	public static Dictionary<short, Item> Items = new Dictionary<short, Item>();

	public static Item Get(short id)
	{
		Item item;
		Items.TryGetValue(id, out item);
		return item;
	}
}
