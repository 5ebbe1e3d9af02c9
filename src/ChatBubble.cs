// A speech bubble over an avatar: its text (or text id), its point, and its life in frames.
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
		Frame = 0;
	}

	public void hbj(short id)
	{
		TextId = id;
		Frame = 0;
	}

	public void hbj(short id, sbyte kind, short param)
	{
		TextId = id;
		Kind = kind;
		Param = param;
		Frame = 0;
	}

	public void hbj(int x, int y)
	{
		X = x;
		Y = y;
	}

	// Counts one frame; true once the bubble has lived its time.
	public bool hbj()
	{
		Frame++;
		return Frame > Life;
	}
}
