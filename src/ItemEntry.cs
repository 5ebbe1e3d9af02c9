// An entry of the registry's item list: its name and the info text shown for it.
public class ItemEntry
{
	public string name;
	public string info;
}
