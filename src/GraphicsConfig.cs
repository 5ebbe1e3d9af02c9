// Holds the screen flag the play screen clears when it is shown.
public class GraphicsConfig
{
	public static bool fzm;
}
