// Keeps the bytes of its data set as handed over, undecoded.
public class ei
{
	public static sbyte[] Data;

	public static void dvo(sbyte[] data, bool save)
	{
		Data = data;
	}
}
