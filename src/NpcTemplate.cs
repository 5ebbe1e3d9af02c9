// The template of a LoadContext character: its name.
public class NpcTemplate
{
	public string fcg;
}
