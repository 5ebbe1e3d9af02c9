// An item row: title and subtitle, the three part ids its figure is drawn from, and its template.
public class ItemData
{
	public string ctz;
	public string ctw;
	public short cut;
	public short cuu;
	public short cuv;
	public ItemTemplate template;
	public short Id;
	public int Kind;
	public short Power;
	public sbyte CityType;
	// The invitations the server sends: a row each, titled by the sender's name.
	public static EffectList Requests = new EffectList();
	public static void cvk(short id, int kind, string title, string subtitle, short power, sbyte cityType) { Requests.Add(new ItemData { Id = id, Kind = kind, ctz = title, ctw = subtitle, Power = power, CityType = cityType }); }
}
