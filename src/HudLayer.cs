// A dialog layer over the play screen; these screens only keep a reference to one.
public class HudLayer
{
	public string[] Lines;
	public string Title;
	public int Mode;
	public Button Confirm;
	public string Hint;
	public string[] Options;
	public void Setup(string[] lines, string title, int mode, Button confirm, string hint) { Lines = lines; Title = title; Mode = mode; Confirm = confirm; Hint = hint; }
	public void AddOptions(string[] options) { Options = options; }
}
