// The download state the server reports: files received, the last status text and value.
public class Client
{
	public static int jxz;
	public static string StatusText;
	public static int StatusKind;
	public static int StatusValue;

	public static void jyx(string text)
	{
		StatusText = text;
	}

	public static void jyx(int kind, int value)
	{
		StatusKind = kind;
		StatusValue = value;
	}
}
