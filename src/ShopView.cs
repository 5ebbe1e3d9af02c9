// A page of the shop panel's tabs: its content area, its selection and the hooks the panel calls each frame.
public class ShopView
{
	public static int headerX;
	public static int headerY;
	public static int headerWidth;
	public static int scrollStep;
	public int currentTab;
	public int selectedIndex;
	public int contentX;
	public int contentY;
	public int contentWidth;
	public int contentHeight;
	public int contentPadding;
	public int ezd;

	public virtual void paint(Canvas g) { }
	public virtual void update() { }
	public virtual void updatekey() { }
	public virtual void updatekeyPC() { }
	public virtual void updateChangeTabInfo() { }
	public virtual void beginFocus() { }
	public virtual void RefreshContent() { }
	public static int PanelWidth => App.Layout.ChatController.PanelWidth;
	public static Renderer ezw = new Renderer();
	public static Renderer ezx = new Renderer();
	public static Renderer ezy = new Renderer();
	public static Renderer ezz = new Renderer();
	public virtual void updateBuyItem(short itemId, sbyte state) { }
	public virtual void updateTrangBi() { }
}
