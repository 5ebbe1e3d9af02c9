// Bytes handed over by the server, read from an offset.
public class ByteBuffer
{
	public sbyte[] Data;
	public int Offset;

	public void fsn(sbyte[] data, int offset)
	{
		Data = data;
		Offset = offset;
	}
}
