// Holds the screen flag the play screen clears when it is shown.
public class DisplaySettings
{
	public static bool dly;
}
