// A skill's target: who (id, type) and what it takes (set by gig).
public class BuffData
{
	public int Id;
	public sbyte Type;
	public int Kind, Value, Extra;

	public BuffData(int id, sbyte type)
	{
		Id = id;
		Type = type;
	}

	public void gig(int kind, int value, int extra)
	{
		Kind = kind;
		Value = value;
		Extra = extra;
	}
}
