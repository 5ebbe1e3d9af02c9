// A page of the shop panel's tabs: its content area, its selection and the hooks the panel calls each frame.
public class ShopView
{
	public static int headerX;
	public static int headerY;
	public static int headerWidth;
	public static int scrollStep;
	public static int eyr { get => scrollStep; set => scrollStep = value; }
	public int currentTab;
	public int ezj { get => currentTab; set => currentTab = value; }
	public int selectedIndex;
	public int eyo { get => selectedIndex; set => selectedIndex = value; }
	public int contentX;
	public int eze { get => contentX; set => contentX = value; }
	public int contentY;
	public int ezf { get => contentY; set => contentY = value; }
	public int contentWidth;
	public int ezg { get => contentWidth; set => contentWidth = value; }
	public int contentHeight;
	public int ezh { get => contentHeight; set => contentHeight = value; }
	public int contentPadding;
	public int ezi { get => contentPadding; set => contentPadding = value; }
	public int ezd;

	public virtual void paint(Canvas g) { }
	public virtual void update() { }
	public virtual void updatekey() { }
	public virtual void updatekeyPC() { }
	public virtual void updateChangeTabInfo() { }
	public virtual void beginFocus() { }
	public virtual void RefreshContent() { }
	public void jph() => RefreshContent();
	public static int PanelWidth => App.Layout.ChatController.PanelWidth;
	public static Renderer ezw = new Renderer();
	public static Renderer ezx = new Renderer();
	public static Renderer ezy = new Renderer();
	public static Renderer ezz = new Renderer();
	public virtual void updateBuyItem(short itemId, sbyte state) { }
	public virtual void updateTrangBi() { }
}
