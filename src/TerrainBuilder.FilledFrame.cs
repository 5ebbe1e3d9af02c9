/*
 * Draws framed panels into a BatchWriter. DrawTileGrid builds a frame from sprites in TileSprites
 * around a solid-colour interior, and falls back to DrawTileFrame's outline when TileSprites is
 * not set. DrawHighlight and DrawFadeOverlay draw nothing while their sprite field is null.
 */
using UnityEngine;

namespace App.Rendering
{
	public partial class TerrainBuilder
	{
		public static VertexBuffer HighlightSprite;
		public static VertexBuffer FadeSprite;
		/// <summary>
		/// The code reads this array at fixed indices: the top row uses 19 to 21 and the other
		/// pieces use 3 to 7 and 25, so a set array needs at least 26 entries.
		/// </summary>
		public static VertexBuffer[] TileSprites;

		public static void DrawTileGrid (BatchWriter a, int b, int c, int f, int g)
		{
			int h;
			int i;
			int o;
			int p;
			int r;
			int s;
			int w;
			if(TileSprites == null)
			{
				// With no sprites, a plain outline of style 2 is drawn instead, inset by 16 on
				// every side.
				DrawTileFrame (a, b + 16, c + 16, f - 32, g - 32, 2);
				return;
			}
			h = 0;
			i = 19;
			o = 32;
			p = 68;
			a.SetColor(14850638);
			// The fill is inset 36 on each side, the same offset at which the right corner sprite
			// is placed.
			a.FillRect (b + 36, c + 36, f - 72, g - 72);
			a.DrawImage (TileSprites [h + i], b, c, 0);
			a.DrawImage (TileSprites [2 + h + i], b + f - 36, c, 0);
			// Top edge uses 32-wide pieces. The last piece is pinned to end 68 before the right
			// edge so it meets that corner. For f = 200, r = 4 and four pieces are drawn, the last
			// at b + 132.
			r = (f - 73) / o + 1;
			for (w = 0; w < r; w = w + 1)
			{
				if (w == r - 1)
				{
					a.DrawImage (TileSprites [1 + h + i], b + f - p, c, 0);
				}
				else
				{
					a.DrawImage (TileSprites [1 + h + i], b + o + (w * o), c, 0);
				}
			}
			// The bottom edge steps by 36, and its last piece is pinned at b + f - 72. For f =
			// 200, r = 4, so pieces land at b + 36, 72, 108 and 128.
			r = (f - 73) / 36 + 1;
			for (w = 0; w < r; w = w + 1) {
				if (w == r - 1) {
					a.DrawImage (TileSprites [7 + h], b + f - 72, (c + g - 38), 0);
				} else {
					a.DrawImage (TileSprites [7 + h], b + 36 + (w * 36), (c + g - 38), 0);
				}
			}
			// Side rows step by 38 from c + 36, and the last row is pinned at c + g - 76. For g =
			// 200, s = 4, so rows land at c + 36, 74, 112 and 124. Each row draws a left piece, a
			// right piece and two inner pieces.
			s = (g - 36 - 39) / 38 + 1;
			for (w = 0; w < s; w = w + 1) {
				if (w == s - 1) {
					a.DrawImage (TileSprites [3 + h], b + 4, (c + g - 76), 0);
					a.DrawImage (TileSprites [5 + h], b + f - 4 - 36, (c + g - 76), 0);
					a.DrawImage (TileSprites [25 + h], b + f - 72 - 4 - 36, (c + g - 76), 0);
					a.DrawImage (TileSprites [25 + h], b + f - 36 - 4 - 36, (c + g - 76), 0);
				} else {
					a.DrawImage (TileSprites [3 + h], b + 4, c + 36 + (w * 38), 0);
					a.DrawImage (TileSprites [5 + h], b + f - 4 - 36, c + 36 + (w * 38), 0);
					a.DrawImage (TileSprites [25 + h], b + f - 72 - 4 - 36, c + 36 + (w * 38), 0);
					a.DrawImage (TileSprites [25 + h], b + f - 36 - 4 - 36, c + 36 + (w * 38), 0);
				}
			}
			// The bottom corners sit on the bottom-edge row and are inset by 4, like the side
			// pieces.
			a.DrawImage (TileSprites [4 + h], b + 4, (c + g - 38), 0);
			a.DrawImage (TileSprites [6 + h], b + f - 36 - 4, (c + g - 38), 0);
		}

		public static void DrawTileFrame (BatchWriter a, int b, int c, int f, int g, int h)
		{
			// Style 0 adds a 168 by 22 tab, centred horizontally and starting 21 above the frame,
			// then shrinks the main outline by 10 on each side, 14 at the top and 4 at the bottom.
			if (h == 0) {
				DrawFrameOutline(a, b + f / 2 - 84, c - 5 - 16, 168, 22, 1);
				b = b + 10;
				f = f - 20;
				c = c + 14;
				g = g - 18;
			}
			DrawFrameOutline(a, b, c, f, g, h);
		}

		public static void DrawHighlight (BatchWriter a, int b, int c)
		{
			if (HighlightSprite != null)
			{
				a.DrawImage (HighlightSprite, b, c, 0);
			}
		}

		public static void DrawFadeOverlay (BatchWriter a, int b, int c, int f, int g, int h)
		{
			if (FadeSprite != null)
			{
				// A positive Cleaner.cbt draws the fade sprite; otherwise glyphs fill the given
				// area instead.
				if (Cleaner.cbt > 0)
				{
					a.DrawImage (FadeSprite, b, c, 0);
				}
				else
				{
					DrawGlyphs (a, b, c, f, g);
				}
			}
		}
	}
}
