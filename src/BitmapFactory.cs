using App.Rendering;

// Loads the frame images that TerrainBuilder draws on first use (blank placeholders named by their slot).
public class BitmapFactory
{
	public static void ulu()
	{
		TerrainBuilder.Tiles3 = Glyph.LoadAll("tiles3/", 8);
	}
	public static void ulv()
	{
		TerrainBuilder.Vertices = Glyph.LoadAll("vertices/", 8);
	}
	public static Renderer Create(string path, int frameWidth, int frameHeight) => new Renderer(Glyph.Load(path), frameWidth, frameHeight);
}
