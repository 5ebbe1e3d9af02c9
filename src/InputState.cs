// What takes the player's input: the active dialog. Its focus is the part keys go to.
public class InputState
{
	public int focus;

	public bool HasFlag(int part) => focus == part;
	public bool use(int part) => HasFlag(part);
	public void Dispatch(int part) { focus = part; }
	public void ewl(int part) => Dispatch(part);
}
