/// <summary>
/// Static: one shared flag, false until some code sets it.
/// </summary>
public class StateFlags
{
	public static bool dod;
}
