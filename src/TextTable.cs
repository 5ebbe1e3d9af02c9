// Keys of the texts the code hides. No text is stored here: a lookup gives the key's number.
public class TextTable
{
	public const int qij = 1;
	public static string tce(int key) => key.ToString();
	public static string Get(int key) => tce(key);
	public const int qmh = 7001;
	public const int qld = 7002;
	public const int qlb = 7003;
	public const int qla = 7004;
	public const int qky = 7005;
	public const int qkx = 7006;
	public const int qmi = 7007;
	public const int qkw = 7008;
	public const int qlc = 7009;
	public const int pdv = 7010;
	public const int peb = 7011;
	public const int pef = 7012;
	public const int qms = 7013;
	public const int qmt = 7014;
	public const int qnd = 7015;
	public const int ItemLog = 7016;
	public const int Separator = 7017;
	public const int SelectLog = 7018;
}
