using App.Rendering;

// A pet following an avatar: its id (aty), time left, kind (auj 2 hides the body); auo once its time is up.
public class Handler
{
	public short aty;
	public int Time;
	public int auj;
	public sbyte Level;
	public bool auo;

	public Handler(short id, int time)
	{
		aty = id;
		Time = time;
	}

	public Handler(short id, int time, sbyte kind, sbyte level) : this(id, time)
	{
		auj = kind;
		Level = level;
	}

	public void thp()
	{
		if (Time > 0)
		{
			Time--;
			if (Time == 0)
			{
				auo = true;
			}
		}
	}

	public void aur(Canvas g, int x, int y, int height)
	{
		g.DrawImage(Glyph.Load("pets/" + aty), x, y - height, 33);
	}

	public void thq(Canvas g, int x, int y, int height)
	{
		g.DrawImage(Glyph.Load("pets/" + aty), x, y, 33);
	}
}
