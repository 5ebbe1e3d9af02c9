// A sprite sheet: one image cut into frames of a fixed size, laid out top to bottom.
public class Renderer
{
	public static int arg;
	public static int arh;
	public Glyph Image;
	public int FrameWidth;
	public int FrameHeight;
	public int frameCount;

	public Renderer(Glyph image, int frameWidth, int frameHeight)
	{
		Image = image;
		FrameWidth = frameWidth;
		FrameHeight = frameHeight;
		frameCount = System.Math.Max(1, image.Height / frameHeight);
	}
	public void DrawFrame(int frame, int x, int y, int transform, int anchor, Canvas canvas) { canvas.DrawRegion(Image, 0, frame * FrameHeight, FrameWidth, FrameHeight, transform, x, y, anchor); }
	public void bwl(int frame, int x, int y, int transform, int anchor, Canvas canvas) => DrawFrame(frame, x, y, transform, anchor, canvas);
	public void DrawWave(int frame, int x, int y, int transform, int anchor, Canvas canvas) => DrawFrame(frame, x, y, transform, anchor, canvas);
	public void PaintFrame(int frame, int x, int y, int transform, int anchor, Canvas canvas) => DrawFrame(frame, x, y, transform, anchor, canvas);
	public static void ari(Canvas canvas, Hasher font, int x, int y, int anchor) { }
	public void DrawTabs(int frame, int x, int y, int transform, int anchor, Canvas canvas) => DrawFrame(frame, x, y, transform, anchor, canvas);
	public int FrameCount => frameCount;
	// An effect sheet from the cache, by id, with its frame count.
	public Renderer(int id, int frames) : this(Codec.ghv(id, Codec.ghs, 23000), 16, 16) { frameCount = frames; }
	// Also the pages the server sets (GridPainter.Renderer, SubRenderer: id, title, mode, cell) and the shop amounts (ShopView.ezw..ezz).
	public Renderer() { }
	public short Id;
	public string Title;
	public int Mode;
	public sbyte Column;
	public sbyte Row;
	public void SetId(short id) { Id = id; }
	public int Amount;
	public void ari(int amount) { Amount = amount; }
}
