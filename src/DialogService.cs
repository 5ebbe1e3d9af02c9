// Shows a menu of command buttons under a title.
public class DialogService
{
	public EffectList items;
	public int style;
	public string title;
	public bool isShowing;

	public void ShowMenu(EffectList items, int style, string title)
	{
		this.items = items;
		this.style = style;
		this.title = title;
		isShowing = true;
	}
	public void fko(EffectList items, int style, string title) => ShowMenu(items, style, title);
}
