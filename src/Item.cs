// An item template.
public class Item
{
	public short Id;
}
