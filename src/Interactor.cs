// The session layer OpenSession shows, and its confirm button.
public class Interactor
{
	public static Button ConfirmButton;
	public static HudLayer Layer;
}
