// An item's template: what every item of one kind shares.
public class ItemTemplate
{
	public string name;
}
