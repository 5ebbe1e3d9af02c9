// A monster on the map; qva gives its template.
public class Monster
{
	public MonsterTemplate Template;

	public MonsterTemplate qva() => Template;
}
