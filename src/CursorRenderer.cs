// A scroll bar: a track beside the content and a thumb placed by the scroll position.
public class CursorRenderer
{
	public int x;
	public int y;
	public int height;
	public int color;
	public int thumbY;
	public int thumbHeight;

	public void SetBounds(int x, int y, int height, int color)
	{
		this.x = x; this.y = y; this.height = height; this.color = color;
		thumbY = y; thumbHeight = height;
	}

	// The thumb is as much of the track as the view is of the content.
	public void Update(int scroll, int limit)
	{
		thumbHeight = limit > 0 ? height * height / (height + limit) : height;
		thumbY = limit > 0 ? y + (height - thumbHeight) * scroll / limit : y;
	}

	public void ibd(Canvas g)
	{
		g.SetColor(color);
		g.FillRect(x - g.TranslateX, thumbY - g.TranslateY, 2, thumbHeight);
	}
}
