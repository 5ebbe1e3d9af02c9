// One line of a text list: a name and a count shown after it when nonzero.
public class eq
{
	public string ebb;
	public int eba;
}
