// A skill template: its kind (1 = cost in percent) and the level that needs a learned skill.
public class AssetRef
{
	public int Kind;
	public int Level;
}
