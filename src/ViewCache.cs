// A layer of the map drawn for the tile window in view; Refresh takes the current window.
public class ViewCache
{
	public int Left;
	public int Top;
	public int Right;
	public int Bottom;

	public void Refresh() { Left = Geometry.ViewLeft; Top = Geometry.ViewTop; Right = Geometry.ViewRight; Bottom = Geometry.ViewBottom; }
}
