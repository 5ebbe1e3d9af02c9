// A party entry: the member (evt) and leader (evu) ids, and the member's role evr.
public class Sprite
{
	public int evt, evu;
	public sbyte evr;
// A skill the character has: its template (Info), the points it takes (Required) and its state.
public class Sprite
{
	public AssetRef Info;
	public int Required;
	public int State;
}
