// An item row: title and subtitle, the three part ids its figure is drawn from, and its template.
public class ItemData
{
	public string ctz;
	public string ctw;
	public short cut;
	public short cuu;
	public short cuv;
	public ItemTemplate template;
}
