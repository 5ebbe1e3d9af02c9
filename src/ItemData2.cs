// A shop item: its type and id.
public class ItemData2
{
	public sbyte ecy;
	public short ebi;
}
