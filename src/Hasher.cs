global using TextStyle = global::Hasher;

// A bitmap font. Text is measured with a fixed width per character and drawn as a display-list line.
public class Hasher
{
	public const int CharWidth = 6;
	public static Hasher flr = new Hasher("flr"), fls = new Hasher("fls"), flt = new Hasher("flt"), flu = new Hasher("flu"), flv = new Hasher("flv"), flw = new Hasher("flw"), flx = new Hasher("flx"), fly = new Hasher("fly"), flz = new Hasher("flz");
	public static Hasher fma = new Hasher("fma"), fmb = new Hasher("fmb"), fmc = new Hasher("fmc"), fmd = new Hasher("fmd"), fme = new Hasher("fme"), fmf = new Hasher("fmf"), fmg = new Hasher("fmg"), fmh = new Hasher("fmh");
	public string Name;

	public Hasher(string name) { Name = name; }
	public int uvo(string text) => text == null ? 0 : text.Length * CharWidth;
	public void DrawText(Canvas canvas, string text, int x, int y, int anchor) { canvas.DrawText(text, x, y, anchor, Name); }
	public void fnu(Canvas canvas, string text, int x, int y, int anchor) => DrawText(canvas, text, x, y, anchor);
	public static Hasher instance = new Hasher("instance"), emptyFont = new Hasher("emptyFont"), titleFont = new Hasher("titleFont"), pageFont = new Hasher("pageFont");
	public void DrawString(Canvas canvas, string text, int x, int y, int anchor) => DrawText(canvas, text, x, y, anchor);
}
