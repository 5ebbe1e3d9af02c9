global using BatchWriter = global::Canvas;

using System.Collections.Generic;

// The project's drawing surface: each drawing call adds one line to a display list that the host prints.
// No pixels are produced; coordinates are printed after the current translation.
public class Canvas
{
	/// <summary>
	/// Distinct bits (4, 8, 16, 32), so they can be combined with |.
	/// </summary>
	public const int Left = 4;
	public const int Right = 8;
	public const int Top = 16;
	public const int Bottom = 32;
	public List<string> Lines = new List<string>();
	public int Color;
	public int TranslateX;
	public int TranslateY;
	/// <summary>
	/// The clip starts as a 100000 by 100000 rectangle at the origin.
	/// </summary>
	public int ClipX, ClipY, ClipWidth = 100000, ClipHeight = 100000;
	private readonly Stack<int[]> saved = new Stack<int[]>();

	public void Add(string line) { Lines.Add(line); }
	/// <summary>
	/// Only the low 24 bits are kept: 0xFF336699 becomes 0x336699, which X6 prints as six digits.
	/// </summary>
	public void SetColor(int color) { Color = color & 0xFFFFFF; }
	public void FillRect(int x, int y, int width, int height) { Add("FillRect " + (x + TranslateX) + " " + (y + TranslateY) + " " + width + " " + height + " #" + Color.ToString("X6")); }
	public void DrawRect(int x, int y, int width, int height) { Add("DrawRect " + (x + TranslateX) + " " + (y + TranslateY) + " " + width + " " + height + " #" + Color.ToString("X6")); }
	/// <summary>
	/// The arc sizes are ignored, so the line matches a plain filled rectangle.
	/// </summary>
	public void FillRoundRect(int x, int y, int width, int height, int arcWidth, int arcHeight) { Add("FillRoundRect " + (x + TranslateX) + " " + (y + TranslateY) + " " + width + " " + height + " #" + Color.ToString("X6")); }
	public void Translate(int x, int y) { TranslateX += x; TranslateY += y; }
	/// <summary>
	/// The clip origin is stored already translated; width and height are not.
	/// </summary>
	public void SetClip(int x, int y, int width, int height) { ClipX = x + TranslateX; ClipY = y + TranslateY; ClipWidth = width; ClipHeight = height; Add("Clip " + ClipX + " " + ClipY + " " + width + " " + height); }
	public void ClipRect(int x, int y, int width, int height) => SetClip(x, y, width, height);
	public void Save() { saved.Push(new[] { TranslateX, TranslateY, ClipX, ClipY, ClipWidth, ClipHeight }); }
	/// <summary>
	/// Restores translation and clip but not Color. With nothing saved it does nothing. A Clip line
	/// is printed only when the clip actually changes.
	/// </summary>
	public void Restore()
	{
		if (saved.Count == 0) return;
		int[] s = saved.Pop();
		TranslateX = s[0]; TranslateY = s[1];
		if (s[2] != ClipX || s[3] != ClipY || s[4] != ClipWidth || s[5] != ClipHeight) Add("Clip " + s[2] + " " + s[3] + " " + s[4] + " " + s[5]);
		ClipX = s[2]; ClipY = s[3]; ClipWidth = s[4]; ClipHeight = s[5];
	}
	public void SaveClip() => Save();
	public void RestoreClip() => Restore();
	public void DrawImage(Glyph image, int x, int y, int anchor) { if (image != null) Add("Image " + image.Path + " " + (x + TranslateX) + " " + (y + TranslateY) + " anchor=" + anchor); }
	public void Draw(Glyph image, int x, int y, int anchor) => DrawImage(image, x, y, anchor);
	public void DrawGlyph(Glyph image, int x, int y, int anchor) => DrawImage(image, x, y, anchor);
	public void DrawRegion(Glyph image, int srcX, int srcY, int width, int height, int transform, float x, float y, int anchor)
	{
		// x and y are cast to int before translating, which truncates toward zero: 2.7 gives 2 and
		// -2.7 gives -2.
		if (image != null) Add("Region " + image.Path + " " + srcX + " " + srcY + " " + width + " " + height + " " + ((int)x + TranslateX) + " " + ((int)y + TranslateY) + " transform=" + transform + " anchor=" + anchor);
	}
	public void Draw(Glyph image, int srcX, int srcY, int width, int height, int transform, float x, float y, int anchor) => DrawRegion(image, srcX, srcY, width, height, transform, x, y, anchor);
	public static void ResetTranslate(Canvas g) => Sea.ResetClip(g);
	public static void ResetClip(Canvas g) => Sea.ResetClip(g);
	public void DrawRegion(Glyph image, int x, int y, int anchor) => DrawImage(image, x, y, anchor);
	public static EffectList Actors = new EffectList();
	public static EffectList Behaviors = new EffectList();
	public static EffectList Effects = new EffectList();
	public static EffectList Placements = new EffectList();
	public static int fop = 1;
	public static bool SuppressMarkers;
	public static bool IsActive = true;
	/// <summary>
	/// ownerId, ownerType and dir are dropped. variant is cast to sbyte, so 200 becomes -56.
	/// </summary>
	public static MoveMessage CreateEffect(short id, int variant, int x, int y, int ownerId, sbyte ownerType, sbyte dir, App.Rendering.Avatar owner) => new MoveMessage(id, (sbyte)variant, x, y, x, y, 0, owner);
	public static void AddEffect(short id, int variant, int x, int y, int ownerId, sbyte ownerType, sbyte dir, App.Rendering.Avatar owner) { Effects.Add(CreateEffect(id, variant, x, y, ownerId, ownerType, dir, owner)); }
	public static void AddEffect(short id, int variant, int x, int y, int dir, App.Rendering.Avatar owner) => AddEffect(id, variant, x, y, 0, 0, (sbyte)dir, owner);
	/// <summary>
	/// Returns the first placement matching both id and type, else null.
	/// </summary>
	public static Placement FindPlacement(int id, sbyte type)
	{
		for (int i = 0; i < Placements.Count(); i++)
		{
			Placement placement = (Placement)Placements.ItemAt(i);
			if (placement.Id == id && placement.Type == type) return placement;
		}
		return null;
	}
	public void DrawText(string text, int x, int y, int anchor, string font) { if (text != null) Add("Text \"" + text + "\" " + (x + TranslateX) + " " + (y + TranslateY) + " anchor=" + anchor + " font=" + font); }
	public static int GetWidth(Glyph image) => image.Width;
	public static int GetHeight(Glyph image) => image.Height;
	public static bool Expanded;
	public static void AddActor(App.Rendering.Avatar actor) { Actors.Add(actor); }
}
