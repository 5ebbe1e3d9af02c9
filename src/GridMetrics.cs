// Screen size in pixels.
public class GridMetrics
{
	public static int frp = 480;
	public static int frq = 320;
	public static int frr = frp / 2;
	public static int Width => frp;
}
