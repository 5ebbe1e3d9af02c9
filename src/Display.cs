/// <summary>
/// Holds one static flag, false until something sets it.
/// </summary>
public class Display
{
	public static bool dos;
}
