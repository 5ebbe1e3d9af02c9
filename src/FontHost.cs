// Sprites the screens share.
public class FontHost
{
	public static Renderer loadingSprite;
}
