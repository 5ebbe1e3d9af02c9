// Keys of the texts the code hides. No text is stored here: a lookup gives the key's number.
public class TextTable
{
	public const int qij = 1;
	public static string tce(int key) => key.ToString();
	public static string Get(int key) => tce(key);
	public const int qad = 4001;
	public const int pdv = 4002;
	public const int qae = 4003;
	public const int qaf = 4004;
	public const int qag = 4005;
	public const int qah = 4006;
	public const int qai = 4007;
	public const int LabelKey = 4008;
	public const int LargeIconKey = 4009;
	public const int IntervalIconKey = 4010;
	public const int ShadowKey = 4011;
	public const int IconKey = 4012;
	public const int IconKey2 = 4013;
	public const int LevelDotKey = 4014;
	public const int HeaderKey = 4015;
	public const int FooterKey = 4016;
	public const int MarkKey = 4017;
	public const int SmallIconKey = 4018;
	public const int PartKey = 4019;
	public const int TargetKey = 4020;
	public const int EffectKey = 4021;
	public const int PetKey = 4022;
}
