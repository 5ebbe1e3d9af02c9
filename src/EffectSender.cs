// Keeps the bytes of the data sets handed over by kind (4 and 8 at login), undecoded.
public class EffectSender
{
	public static sbyte[][] Data = new sbyte[9][];

	public static void vdx(sbyte[] data, bool save, int kind)
	{
		Data[kind] = data;
	}
}
