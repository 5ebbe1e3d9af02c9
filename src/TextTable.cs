// Keys of the texts the code hides. No text is stored here: a lookup gives the key's number.
public class TextTable
{
	public const int qij = 1;
	public static string tce(int key) => key.ToString();
	public static string Get(int key) => tce(key);
}
