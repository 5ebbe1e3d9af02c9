// The template of a Monster: its name.
public class MonsterTemplate
{
	public string ecm;
}
