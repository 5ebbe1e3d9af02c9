// A data set entry (its text in aet); aew keeps the data set's bytes as handed over, undecoded.
public class ActionSender
{
	public static sbyte[] Data;
	public string aet;

	public static void aew(sbyte[] data, bool save)
	{
		Data = data;
	}
}
