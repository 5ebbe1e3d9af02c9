// A party entry: the member (evt) and leader (evu) ids, and the member's role evr.
public class Sprite
{
	public int evt, evu;
	public sbyte evr;
}
