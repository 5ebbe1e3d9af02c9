// Base of the effects an avatar keeps in its lists: updated each frame, painted by kind (dwx), dropped once dxc is set.
public class ActorBase
{
	public int dwx;
	public bool dxc;

	public virtual void update()
	{
	}

	public virtual void paint(Canvas g)
	{
	}

	public void removeEff()
	{
		dxc = true;
	}
}
