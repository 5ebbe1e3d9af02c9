// Texts the code hides: each is its own TextTable key's text; a list takes consecutive keys.
public class Strings
{
	public static string eob = TextTable.tce(TextTable.eob);
	public static string eks = TextTable.tce(TextTable.eks);
	public static string ekd = TextTable.tce(TextTable.ekd);
	public static string TaskLocked = TextTable.tce(TextTable.TaskLocked);
	public static string ActionBlocked = TextTable.tce(TextTable.ActionBlocked);
	/// <summary>
	/// Ten texts, one for each key from TextTable.ejl through TextTable.ejl + 9.
	/// </summary>
	public static string[] ejl = Keys(TextTable.ejl, 10);
	public static string[] ejk = Keys(TextTable.ejk, 10);
	public static string[] ejc = Keys(TextTable.ejc, 5);
	public static string[] ejr = Keys(TextTable.ejr, 3);
	public static string[] ejq = Keys(TextTable.ejq, 4);

	private static string[] Keys(int first, int count)
	{
		string[] texts = new string[count];
		// Slot i holds the text of key first + i, so first 40 with count 3 reads keys 40, 41 and
		// 42, and count 0 returns an empty array.
		for (int i = 0; i < count; i++) texts[i] = TextTable.tce(first + i);
		return texts;
	}
}
