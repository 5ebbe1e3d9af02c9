using App.Rendering;

// Stand-in for a scripted effect (the scripts, Actor*.cs, are out of the build): it shows its image at its point for Duration frames.
public class MoveMessage : ActorBase
{
	public const int Duration = 10;
	public short Id;
	public sbyte Variant;
	public int X, Y, ToX, ToY, Frame;
	public Avatar Owner;

	public MoveMessage(short id, Avatar owner) : this(id, 0, owner.PosX, owner.PosY, owner.PosX, owner.PosY, 0, owner)
	{
	}

	public MoveMessage(short id, sbyte variant, int x, int y, int toX, int toY, int kind, Avatar owner)
	{
		Id = id;
		Variant = variant;
		X = x;
		Y = y;
		ToX = toX;
		ToY = toY;
		dwx = kind;
		Owner = owner;
	}

	public override void update()
	{
		Frame++;
		if (Frame >= Duration)
		{
			removeEff();
		}
	}

	public override void paint(Canvas g)
	{
		g.DrawImage(Codec.ghv(Id, Codec.ghs, 23000), X + (ToX - X) * Frame / Duration, Y + (ToY - Y) * Frame / Duration, 3);
	}
}
