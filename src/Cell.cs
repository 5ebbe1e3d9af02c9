// A hotkey slot: an image holding the unit put on it, with the shape drawn over it.
public class Cell : Glyph
{
	public Cell Unit;
	public int State;
	public int ShapeKey;

	public Cell(string path, int width, int height) : base(path, width, height) { }
	public int GetShapeKey() => ShapeKey;
	public void Draw(Canvas canvas, int x, int y, int size) { canvas.DrawRegion(this, 0, 0, size, size, 0, x, y, 3); }
}
