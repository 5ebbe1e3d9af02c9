// A skill the character has: its template (Info), the points it takes (Required) and its state.
public class Sprite
{
	public AssetRef Info;
	public int Required;
	public int State;
}
