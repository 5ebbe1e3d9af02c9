// Keeps the bytes of the blob the server sends, undecoded.
public class Receiver
{
	public static sbyte[] Data;

	public static void avk(sbyte[] data, bool save)
	{
		Data = data;
	}
}
