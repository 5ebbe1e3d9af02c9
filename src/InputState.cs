// The camera: ewj holds the view's top-left map point (adu, adv).
public class InputState
{
	public static InputState ewj = new InputState();
	public int adu, adv;
	public int TargetX, TargetY;
	public (int X, int Y) Position => (adu, adv);
	public (int X, int Y) TargetPosition { get => (TargetX, TargetY); set { TargetX = value.X; TargetY = value.Y; } }
	// Makes this the active one (Sea.byy).
	public void Show() { Sea.byy = this; }
	public void Show(InputState previous) { Sea.byy = this; }
	// The login-phase screens' refresh once the data sets are in: bzi is put back at the kept point, bzj marked for a redraw.
	public void dqf(bool flag, int mode, int x, int y) { adu = x; adv = y; }
	public bool NeedsRefresh;
	public void bxb(bool refresh) { NeedsRefresh = refresh; }
}
