using System.Collections.Generic;

// The shape images drawn over hotkey slots, one per key, made on first use.
public class ShapeBuilder
{
	private static readonly Dictionary<int, ShapeBuilder> shapes = new Dictionary<int, ShapeBuilder>();
	public Glyph Image;

	public static ShapeBuilder For(int key)
	{
		if (!shapes.TryGetValue(key, out ShapeBuilder shape)) shapes[key] = shape = new ShapeBuilder { Image = Glyph.Load("shape/" + key) };
		return shape;
	}
	public void Draw(Canvas canvas, int x, int y, int size) { canvas.DrawRegion(Image, 0, 0, size, size, 0, x, y, 0); }
}
