namespace App.Rendering
{
	public partial class ItemListMenu
	{
		// Shows one tab's items from the first page; the tab buttons mark the current one and the
		// camera is set for the page's rows.
		public void SetInfo(EffectList tabs, int tab, EffectList items)
		{
			vecTabs = tabs;
			tabIndex = tab;
			vecItem = items;
			page = 0;
			selected = 0;
			updateTabs();
			updatePageInfo();
			setCamera();
		}

		// Left and right turn the page, wrapping at both ends.
		public override void changePage(int step)
		{
			page = (sbyte)TerrainBuilder.Wrap(page + step, pageCount - 1, true);
			updatePageInfo();
			setCamera();
		}
	}
}
