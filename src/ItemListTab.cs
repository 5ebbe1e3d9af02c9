using App.Rendering;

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

	// Its title, then a row an item: the selected one framed, a bought one with its buy state at the right.
	public override void paint(Canvas g)
	{
		Hasher.fmc.DrawText(g, Title, contentX + contentWidth / 2, contentY + 4, 2);
		for (int i = 0; i < Items.Count(); i++)
		{
			ItemData2 item = (ItemData2)Items.ElementAt(i);
			int y = contentY + 24 + i * Sea.FontHeight;
			if (i == selectedIndex) TerrainBuilder.DrawFrameOutline(g, contentX, y, contentWidth, Sea.FontHeight, 1);
			Hasher.fmc.DrawText(g, item.Name, contentX + 4, y, 0);
			if (item.BuyState != 0) Hasher.fmc.DrawText(g, string.Concat(item.BuyState), contentX + contentWidth - 4, y, 1);
		}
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
