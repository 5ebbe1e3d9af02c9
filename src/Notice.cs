// A short notice text for the info list, with its position and kind.
public class Notice
{
	public string Text;
	public int X;
	public int Y;
	public int Kind;

	public Notice(string text, int x, int y, int kind)
	{
		Text = text;
		X = x;
		Y = y;
		Kind = kind;
	}
}
