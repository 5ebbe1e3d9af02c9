// Loads a numbered effect image from the cache (ghs names the effect set, then a time-out in ms).
public class Codec
{
	public static int ghs = 1;

	public static Glyph ghv(int id, int set, int timeout)
	{
		return Glyph.Load("effects/" + id);
	}
}
