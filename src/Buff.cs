// A skill or buff: its id and effect, then the buff type and time set by exm.
public class Buff
{
	public short Id, Effect, Time;
	public sbyte Type;

	public Buff(short id, short effect)
	{
		Id = id;
		Effect = effect;
	}

	public void exm(sbyte type, short effect, short time)
	{
		Type = type;
		Effect = effect;
		Time = time;
	}
}
