// Sprites the screens share.
public class FontHost
{
	public static Renderer loadingSprite = new Renderer(Glyph.Load("loading"), 16, 16);
}
