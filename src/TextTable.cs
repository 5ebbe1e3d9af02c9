global using Localizer = global::TextTable;

// Keys of the texts the code hides. No text is stored here: a lookup gives the key's number.
public class TextTable
{
	public const int qij = 1;
	public const int pdf = 100;
	public const int pdg = 101;
	public const int pdh = 102;
	public const int pdi = 103;
	public const int pdj = 104;
	public const int pdk = 105;
	public const int pdl = 106;
	public const int pdm = 107;
	public const int pdn = 108;
	public const int pdo = 109;
	public const int pdp = 110;
	public const int pdq = 111;
	public const int pef = 112;
	public const int pem = 113;
	public const int pol = 114;
	public static string tce(int key) => key.ToString();
	public static string Get(int key) => tce(key);
	public const int PageSeparator = 5002;
	public static string GetText(int key) => tce(key);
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
	public static string prw(int key) => tce(key);
	public const int mur = 601;
	public const int min = 602;
	public const int mrm = 603;
	public const int mrn = 604;
	public const int mro = 605;
	public const int muv = 606;
	public const int mvd = 607;
	public const int mlg = 608;
	public const int lsu = 609;
	public const int eob = 610;
	public const int eks = 611;
	public const int ekd = 612;
	public const int TaskLocked = 613;
	public const int ActionBlocked = 614;
	public const int ejl = 620;
	public const int ejk = 630;
	public const int ejc = 640;
	public const int ejr = 650;
	public const int ejq = 660;
}
