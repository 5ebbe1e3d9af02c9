// A shop item (and, as ItemTemplate, an item kind): its type, id and name.
public class ItemData2
{
	public sbyte ecy;
	public short ebi;
	public string name;

	public static string eed(int value, int decimals)
	{
		int scale = 1;
		for (int i = 0; i < decimals; i++) scale *= 10;
		return decimals <= 0 ? value.ToString() : value / scale + "." + (value % scale).ToString().PadLeft(decimals, '0');
	}
}
