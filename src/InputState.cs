// What takes the player's input: the screen or active dialog. ewj is the map view, whose camera
// point is (adu, adv); a dialog's focus is the part keys go to.
public class InputState
{
	public static InputState ewj = new InputState();
	public int adu, adv;
	public int TargetX, TargetY;
	public (int X, int Y) Position => (adu, adv);
	public (int X, int Y) TargetPosition { get => (TargetX, TargetY); set { TargetX = value.X; TargetY = value.Y; } }
	// Makes this the active one (Sea.ActiveDialog).
	public void Show() { Sea.ActiveDialog = this; }
	public void Show(InputState previous) { Sea.ActiveDialog = this; }
	// The login-phase screens' refresh once the data sets are in: bzi is put back at the kept point, bzj marked for a redraw.
	public void dqf(bool flag, int mode, int x, int y) { adu = x; adv = y; }
	public bool NeedsRefresh;
	public void bxb(bool refresh) { NeedsRefresh = refresh; }
	public int focus;

	public bool HasFlag(int part) => focus == part;
	public void Dispatch(int part) { focus = part; }
}
