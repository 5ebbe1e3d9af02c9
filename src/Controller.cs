// The ride that carries an avatar at sea: it counts the waves (adp) the avatar makes and settles them (tef).
public class Controller
{
	public int Facing;
	public short[] Parts;
	public sbyte PartsKind;
	public int Waves;

	public void adp(int x, int y, int kind, sbyte dir, int delay)
	{
		Waves++;
	}

	public void tef()
	{
		Waves = 0;
	}

	public void SetParts(short[] parts, sbyte kind)
	{
		Parts = parts;
		PartsKind = kind;
	}
}
