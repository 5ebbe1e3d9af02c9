/// <summary>
/// Static: one shared value each, zero until code sets them.
/// </summary>
public class Positions
{
	public static int jvx;
	public static int jvy;
}
