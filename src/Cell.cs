// A hotkey slot: an image holding the unit put on it, with the shape drawn over it.
public class Cell : Glyph
{
	public Cell(string path, int width, int height) : base(path, width, height) { }
	public int qot() => Width;
	public int qou() => Height;
}
