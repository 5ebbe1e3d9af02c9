// Keys of the texts the code hides. No text is stored here: a lookup gives the key's number.
public class TextTable
{
	public const int qij = 1;
	public static string tce(int key) => key.ToString();
	public static string Get(int key) => tce(key);
	public const int pdv = 5001;
	public const int PageSeparator = 5002;
	public static string GetText(int key) => tce(key);
}
