// Draws one item tile by its id: a blank placeholder image named by the id.
public class TileDrawer
{
	public static void idn(Canvas canvas, int x, int y, short tile, int transform) { canvas.DrawImage(Glyph.Load("tile/" + tile), x, y, 3); }
}
