// One line of a text list: a name and a count shown after it when nonzero.
public class CountedLine
{
	public string Name;
	public int Count;
}
