// A shop item (and, as ItemTemplate, an item kind): its type, id and name.
public class ItemData2
{
	public sbyte ecy;
	public short ebi;
	public string name;

	public static string FormatDecimal(int value, int decimals)
	{
		int scale = 1;
		for (int i = 0; i < decimals; i++) scale *= 10;
		return decimals <= 0 ? value.ToString() : value / scale + "." + (value % scale).ToString().PadLeft(decimals, '0');
	}
	public short ebj;
	public sbyte ecx;
	public short ebw;
	public int ebm;
	public sbyte ebv;
	public int Price;
	public string Description;
	public int Highlight;
	public sbyte BuyState;
	public EffectList Options = new EffectList();
	public string Name { get => name; set => name = value; }
	// The item kinds by id text; nothing decodes ItemData2's data set, so it holds what is put in it.
	public static RecordTable edc = new RecordTable();
	public static sbyte[] Data;

	public ItemData2() { }

	public ItemData2(sbyte type, short ebj, short id)
	{
		ecy = type;
		this.ebj = ebj;
		ebi = id;
	}

	public ItemData2(sbyte type, short id, short ebj, int amount, sbyte ecx, short ebw)
	{
		ecy = type;
		ebi = id;
		this.ebj = ebj;
		ebm = amount;
		this.ecx = ecx;
		this.ebw = ebw;
	}

	public ItemData2(sbyte type, short id, int price, string name, int amount)
	{
		ecy = type;
		ebi = id;
		Price = price;
		this.name = name;
		ebm = amount;
	}

	public void AddOption(string text, int kind) { Options.Add(text); }
	public void AddOption(sbyte id, short value, int color, int kind) { Options.Add(new int[] { id, value, color }); }

	// The item of a type with this id in a list, or null.
	public static ItemData2 eed(sbyte type, short id, EffectList items)
	{
		for (int i = 0; i < items.Count(); i++)
		{
			ItemData2 item = (ItemData2)items.ElementAt(i);
			if (item.ecy == type && item.ebi == id)
			{
				return item;
			}
		}
		return null;
	}

	public static void eed(sbyte[] data, bool save)
	{
		Data = data;
	}
}
