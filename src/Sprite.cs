// A skill the character has: its template (Info), the points it takes (Required) and its state.
// In the party list (GameRegistry.PartyMembers) it also names a member (evt), its leader (evu) and the member's role evr.
public class Sprite
{
	public AssetRef Info;
	public int Required;
	public int State;
	public int evt, evu;
	public sbyte evr;
	public static sbyte[] Data;
	public static void ewg(sbyte[] data, bool save) { Data = data; }
}
