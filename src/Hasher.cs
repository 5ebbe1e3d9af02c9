global using FontRenderer = global::Hasher;

// A bitmap font. Text is measured with a fixed width per character and drawn as a display-list line.
public class Hasher
{
	public const int CharWidth = 6;
	public static Hasher dtw = new Hasher("dtw"), dth = new Hasher("dth"), dtf = new Hasher("dtf"), dtn = new Hasher("dtn"), dtq = new Hasher("dtq");
	public static Hasher flr = new Hasher("flr"), fls = new Hasher("fls"), flt = new Hasher("flt"), flu = new Hasher("flu"), flv = new Hasher("flv"), flw = new Hasher("flw"), flx = new Hasher("flx"), fly = new Hasher("fly"), flz = new Hasher("flz");
	public static Hasher fma = new Hasher("fma"), fmb = new Hasher("fmb"), fmc = new Hasher("fmc"), fmd = new Hasher("fmd"), fme = new Hasher("fme"), fmf = new Hasher("fmf"), fmg = new Hasher("fmg"), fmh = new Hasher("fmh");
	public string Name;

	public Hasher(string name) { Name = name; }
	public int StringWidth(string text) => text == null ? 0 : text.Length * CharWidth;
	public void DrawText(Canvas canvas, string text, int x, int y, int anchor) { canvas.DrawText(text, x, y, anchor, Name); }
	public string[] SplitLines(string text, int width)
	{
		// Splits at spaces into lines no wider than width; a word wider than width stands alone.
		var lines = new System.Collections.Generic.List<string>();
		string line = "";
		foreach (string word in text.Split(' '))
		{
			string next = line.Length == 0 ? word : line + " " + word;
			if (line.Length > 0 && StringWidth(next) > width) { lines.Add(line); line = word; }
			else line = next;
		}
		lines.Add(line);
		return lines.ToArray();
	}
	public static string[] Split(string text, string separator) => text.Split(separator);
	public static Hasher instance = new Hasher("instance"), emptyFont = new Hasher("emptyFont"), titleFont = new Hasher("titleFont"), pageFont = new Hasher("pageFont");
}
