// A panel of tabs (ShopView), the selected one, its mode and whether the user may close it.
public class TabbedPanel : InputState
{
	public int Width;
	public int Kind;
	public EffectList Tabs = new EffectList();
	public bool Closable = true;
	public int SelectedIndex;
	public int Mode;

	public TabbedPanel(int width, int kind)
	{
		Width = width;
		Kind = kind;
	}

	public void SetTabs(EffectList tabs)
	{
		Tabs = tabs;
	}

	// Brings the selected tab's content up to date.
	public void Refresh()
	{
		((ShopView)Tabs.ElementAt(SelectedIndex)).RefreshContent();
	}
}
