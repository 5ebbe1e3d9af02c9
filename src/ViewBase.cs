// Base of every screen: switchToMe makes it the game state's current screen; the host runs
// the current screen's update, updatekey and paint each frame.
public class ViewBase
{
	public virtual void switchToMe() { Game.Instance().CurrentScreen = this; }
	public virtual void update() { }
	public virtual void updatekey() { }
	public virtual void paint(Canvas g) { }
}
