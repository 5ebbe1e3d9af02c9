// An entry of the registry's item list: its name and the info text shown for it.
public class Item2
{
	public string name;
	public string info;
}
