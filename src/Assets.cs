// Images the screens share.
public class Assets
{
	public static Glyph arrowGlyph = Glyph.Load("ui/arrow");
}
