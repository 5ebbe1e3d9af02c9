// Game-wide state: the map kind (dno), whether the player is boarded (dnt), the screen id and the sea routes
// (rows: map id, -, action type, default x, y, spacing step).
public class Globals
{
	public static sbyte dno;
	public static bool dnt;
	public static int ScreenId;
	public static int[][] SeaRoutes = { };
	public static sbyte FirstFlag;
	public static sbyte SecondFlag;
	public static sbyte[] Data;
	public static void dob(sbyte[] data, bool save) { Data = data; }
}
