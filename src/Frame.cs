// A panel's box on the screen; gsa is the settings flag that picks the second list of skill names.
public class Frame
{
	public static bool gsa;
	public int Y;
	public int Height;
}
