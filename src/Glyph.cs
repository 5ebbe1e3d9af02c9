global using VertexBuffer = global::Glyph;

// An image. Loading gives a blank placeholder named by its path (no pixels).
public class Glyph
{
	public string Path;
	public int Width;
	public int Height;

	public Glyph(string path, int width, int height) { Path = path; Width = width; Height = height; }
	public static Glyph Load(string path) => new Glyph(path, 1, 1);
	public static Glyph[] LoadAll(string prefix, int count)
	{
		Glyph[] images = new Glyph[count];
		for (int i = 0; i < count; i++) images[i] = Load(prefix + i);
		return images;
	}
}
