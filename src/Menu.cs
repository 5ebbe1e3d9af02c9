// A menu the server opens: its lines, its title and its id.
public class Menu
{
	public string[] Items;
	public string Title;
	public short Id;

	public Menu(string[] items, string title, short id)
	{
		Items = items;
		Title = title;
		Id = id;
	}
}
