// The screen host: the bottom panel, the controller it lays out and the screen holding the chat line.
public class Shell
{
	private static Shell instance;
	public Frame Panel = new Frame();
	public ViewBase ActiveController;
	public IInputHandler avd;

	public static Shell Instance()
	{
		if (instance == null) instance = new Shell();
		return instance;
	}
	public void Relayout() { }
	public void rbv() { }
	public void rbw() { }
	public void rbx() { }
	public void rdo() { }
}
