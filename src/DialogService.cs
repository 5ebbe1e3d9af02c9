// Shows a menu of command buttons under a title.
public class DialogService
{
	public EffectList items;
	public int style;
	public string title;

	public void ShowMenu(EffectList items, int style, string title)
	{
		this.items = items;
		this.style = style;
		this.title = title;
	}
	public int OwnerId;
	public void fko(EffectList items, string title, int ownerId, int style, bool flag, int mode, bool flag2) { ShowMenu(items, style, title); OwnerId = ownerId; }
}
