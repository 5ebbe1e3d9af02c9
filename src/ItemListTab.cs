// The panel's item tab: a titled list of items of one kind, one of them selected.
public class ItemListTab : ShopView
{
	public string Title;
	public EffectList Items;
	public int Kind;

	public ItemListTab(string title, EffectList items, int kind, int width)
	{
		Title = title;
		Items = items;
		Kind = kind;
		contentWidth = width;
	}

	// Starts on the first item.
	public void Initialize()
	{
		selectedIndex = 0;
	}

	public void SelectItem(short index)
	{
		selectedIndex = index;
	}

	// Marks the listed item with this id with its new buy state.
	public override void updateBuyItem(short itemId, sbyte state)
	{
		for (int i = 0; i < Items.Count(); i++)
		{
			ItemData2 item = (ItemData2)Items.ElementAt(i);
			if (item.ebi == itemId)
			{
				item.BuyState = state;
			}
		}
	}
}
