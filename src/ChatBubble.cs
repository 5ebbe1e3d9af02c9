// A speech bubble over an avatar: its text (or text id), its point, and the frame (Sea.Tick) it was shown.
public class ChatBubble
{
	public const int Life = 60;
	public string Text;
	public short TextId = -1;
	public sbyte Kind;
	public short Param;
	public bool Long;
	public int X, Y, Frame;

	public void hbj(string text, bool mode)
	{
		Text = text;
		Long = mode;
		Frame = Sea.Tick;
	}

	public void hbj(short id)
	{
		TextId = id;
		Frame = Sea.Tick;
	}

	public void hbj(short id, sbyte kind, short param)
	{
		TextId = id;
		Kind = kind;
		Param = param;
		Frame = Sea.Tick;
	}

	public void hbj(int x, int y)
	{
		X = x;
		Y = y;
	}

	// True once the bubble has lived its time; asked more than once a frame, it counts frames by Sea.Tick.
	public bool hbj()
	{
		return Sea.Tick - Frame > Life;
	}

	public void Paint(Canvas g)
	{
		Hasher.fmc.DrawText(g, Text, X, Y, 2);
	}
}
