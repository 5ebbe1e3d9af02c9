// The camera: ewj holds the view's top-left map point (adu, adv).
public class InputState
{
	public static InputState ewj = new InputState();
	public int adu, adv;
}
