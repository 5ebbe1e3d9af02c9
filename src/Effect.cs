// A timed change of wearing: the hair, head and body it puts on; dtt when its time is up, dtu to restore the saved wearing then.
public class Effect
{
	public short HairId, HeadId, BodyId;
	public bool IsActive, IsUsed;
	public int Time;
	public bool dtt, dtu;

	public void umw()
	{
		Time--;
		if (Time <= 0)
		{
			dtt = true;
		}
	}
}
