// The map's tile grid (size in tiles, tile size, map id) and the window of tiles in view.
public class Geometry
{
	public static int TileSize = 24;
	public static int Columns;
	public static int Rows;
	public static int gvn;
	public static int ViewColumns;
	public static int ViewRows;
	public static int ViewLeft;
	public static int ViewRight;
	public static int ViewTop;
	public static int ViewBottom;

	public static bool rvc() => false;
	public static bool rvd() => false;
	public static void rvk() { ViewLeft = ViewRight = ViewTop = ViewBottom = 0; }
}
