// A command button: a caption, the action and parameter it stands for, who handles it, and where it sits.
public class Button
{
	public string caption;
	public int action;
	public int param;
	public object listener;
	public int xPos;
	public int yPos;
	public int width = 70;
	public int height = 24;
	public int focusState;
	public bool isFocused;

	public Button() { }

	public Button(string caption, int action, object listener) : this(caption, action, 0, listener) { }

	public Button(string caption, int action, int param, object listener)
	{
		this.caption = caption;
		this.action = action;
		this.param = param;
		this.listener = listener;
	}

	public void Paint(Canvas g, int x, int y)
	{
		g.SetColor(isFocused ? 16446420 : 8809550);
		g.DrawRect(x, y, width, height);
		Hasher.instance.DrawText(g, caption, x + width / 2, y + (height - Sea.FontHeight) / 2, 2);
	}

	// A pointer on the button focuses it.
	public void UpdatePointer()
	{
		isFocused = Sea.PointerX >= xPos && Sea.PointerX < xPos + width && Sea.PointerY >= yPos && Sea.PointerY < yPos + height;
		focusState = isFocused ? 1 : 0;
	}
	public Renderer icon;
	public int iconFrame;
	public void cri(Renderer icon, int kind, int frame, int transform) { this.icon = icon; iconFrame = frame; }
}
