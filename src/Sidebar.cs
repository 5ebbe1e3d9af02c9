// The side bar of the play screen.
public class Sidebar
{
	public bool Visible;
}
