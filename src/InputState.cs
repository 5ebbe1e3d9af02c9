// What takes the player's input: the screen or active dialog. ewj is the map view, whose camera
// point is (adu, adv); a dialog's focus is the part keys go to.
public class InputState
{
	public static InputState ewj = new InputState();
	public int adu, adv;
	public int focus;

	public bool HasFlag(int part) => focus == part;
	public bool use(int part) => HasFlag(part);
	public void Dispatch(int part) { focus = part; }
	public void ewl(int part) => Dispatch(part);
}
