// A list menu: a panel of rows under a title, a scroll camera, command buttons, and key and pointer handling.
public class MenuBase
{
	public EffectList vecItem = new EffectList();
	public EffectList vecCmd;
	public MenuBase backgroundMenu;
	public ItemData selectedItem;
	public Button cmdSelect;
	public Button cmdClose;
	public int selected;
	public int posX;
	public int posY;
	public int width;
	public int height;
	public int viewHeight;
	public int topPadding;
	public int itemHeight;
	public LayoutBounds camera;
	public bool isLoading;
	public string title;
	public string emptyText;

	public virtual void doMenu() { }
	public virtual void doMenuTouchPlayer() { }
	public virtual void paint(Canvas g) { }
	public virtual void paintBg(Canvas g) { }
	public virtual void paintSelect(Canvas g, int xbegin, int ybegin, int wFocus) { }
	public virtual void setCamera() { }
	public virtual void changePage(int step) { }

	public virtual void paintInfo(Canvas g, ItemData item, int x, int y, int row, int w)
	{
		Hasher.instance.DrawText(g, item.template.name, x, y + (itemHeight - Sea.FontHeight) / 2, 0);
	}

	// Up and down move the selection, left and right turn the page.
	public virtual void updatekey()
	{
		if (Sea.IsKeyPressed(1)) { Sea.ReleaseKey(1); selected -= 1; }
		else if (Sea.IsKeyPressed(3)) { Sea.ReleaseKey(3); selected += 1; }
		else if (Sea.IsKeyPressed(0)) { Sea.ReleaseKey(0); changePage(-1); }
		else if (Sea.IsKeyPressed(2)) { Sea.ReleaseKey(2); changePage(1); }
	}

	// A touch on a row of the list selects it and opens its menu, once a touch; the command buttons
	// follow the pointer.
	public virtual void updatePointer()
	{
		if (vecCmd != null)
		{
			for (int i = 0; i < vecCmd.Size(); i++)
			{
				((Button)vecCmd.ElementAt(i)).UpdatePointer();
			}
		}
		int top = posY + Sea.HeaderHeight + topPadding;
		if (Sea.PointerDown && Sea.PointerX >= posX && Sea.PointerX < posX + width && Sea.PointerY >= top && Sea.PointerY < top + viewHeight - topPadding)
		{
			Sea.PointerDown = false;
			int row = (Sea.PointerY - (posY + Sea.HeaderHeight + 10) + camera.scrollY) / itemHeight;
			if (row < vecItem.Size())
			{
				selected = row;
				doMenuTouchPlayer();
			}
		}
	}

	// The buttons share one row at the panel's foot, yplus below it.
	public virtual void setPosCmdNew(int yplus, EffectList vecMenu)
	{
		vecCmd = vecMenu;
		for (int i = 0; i < vecMenu.Size(); i++)
		{
			Button button = (Button)vecMenu.ElementAt(i);
			button.xPos = posX + width * (2 * i + 1) / (2 * vecMenu.Size()) - button.width / 2;
			button.yPos = posY + height + yplus;
		}
	}
}
