// A scroll area: ScrollTo sets a target, Update moves scrollY toward it, scrollLimit bounds both.
public class LayoutBounds
{
	public int x;
	public int y;
	public int width;
	public int height;
	public int scrollX;
	public int scrollY;
	public int targetY;
	public int scrollLimit;
	public bool vertical;

	public LayoutBounds(int x, int y, int width, int height, int scrollX, int scrollY, int scrollLimit, bool vertical)
	{
		this.x = x; this.y = y; this.width = width; this.height = height;
		this.scrollX = scrollX; this.scrollY = scrollY; targetY = scrollY;
		this.scrollLimit = scrollLimit; this.vertical = vertical;
	}

	public int Limit(int target) => target > scrollLimit ? (scrollLimit > 0 ? scrollLimit : 0) : (target < 0 ? 0 : target);
	public void ScrollTo(int target) { targetY = Limit(target); }
	public void SetScroll(int target) { targetY = Limit(target); scrollY = targetY; }

	// Half the remaining distance a frame, at least one pixel.
	public void Update()
	{
		int step = (targetY - scrollY) / 2;
		scrollY += step != 0 ? step : targetY - scrollY;
	}
}
