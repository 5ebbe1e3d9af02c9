// A monster on the map and its template.
public class Monster
{
	public MonsterTemplate Template;

}
