// Sprites the screens share.
public class FontHost
{
	public static Renderer loadingSprite = new Renderer(Glyph.Load("loading"), 16, 16);
	public static EffectList Notices = new EffectList();
	public static bool NeedsRefresh;
	/// <summary>
	/// Each add sets NeedsRefresh; nothing here clears it.
	/// </summary>
	public static void Add(Notice notice) { Notices.Add(notice); NeedsRefresh = true; }
}
