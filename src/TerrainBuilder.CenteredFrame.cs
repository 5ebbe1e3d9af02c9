/*
 * Draws a framed panel on a canvas. It fills the body with a solid colour, tiles the top and
 * bottom edge glyphs outward from the horizontal centre, then adds side strips and corners on both
 * sides. The mode picks the glyph table and fill colour. When Clock.bxk is set, it instead calls
 * the static TerrainBuilder.EmitGlyphs with the area inset by 4 on every side.
 */
namespace App.Rendering
{
	public partial class TerrainBuilder
	{
		public void EmitGlyphs (
			Canvas canvas,
			int x,
			int y,
			int width,
			int height,
			int layer,
			int mode) {
			if (Clock.bxk) {
				TerrainBuilder.EmitGlyphs(canvas, x + 4, y + 4, width - 8, height - 8, 1, 3);
			} else {
				int style = 16312512;
				Glyph[] glyphs;

				if (mode == aay) {
					// If the second table is missing, this branch loads it and returns without
					// drawing this call, while the first-table branch goes on drawing after
					// loading.
					if (SecondTable == null) {
						this.LoadTables();
						return;
					}
					glyphs = SecondTable;
					style = 10009570;
				} else {
					if (FirstTable == null) {
						this.LoadTables();
					}
					glyphs = FirstTable;
				}
				// An even height is raised by one to make it odd; for example, 40 becomes 41.
				if (height % 2 == 0) {
					height += 1;
				}

				canvas.SetColor(style);
				canvas.FillRect(x, y + 5, width, height - 10);

				int center = x + width / 2;
				int lastOffset = 15;
				int halfSpan = width / 2 - 15;
				if (halfSpan < 0) {
					halfSpan = 0;
				}

				// Tiles 30 pixels wide are centred on center+offset. For width 100, halfSpan is
				// 35, so offsets 0 and 30 are drawn on both sides and lastOffset ends at 45.
				for (int offset = 0; offset <= halfSpan; offset += 30) {
					canvas.DrawImage(glyphs[5], center + offset - 15, y + 3, 0); //top
					canvas.DrawImage(glyphs[6], center + offset - 15, y + height - 9, 0); //bottom
					if (offset != 0) {
						canvas.DrawImage(glyphs[5], center - offset - 15, y + 3, 0);
						canvas.DrawImage(glyphs[6], center - offset - 15, y + height - 9, 0);
					}
					lastOffset = offset + 15;
				}

				// This uses the unclamped span, so a width under 30 gives a value of zero or less
				// and no partial tile. For width 100 it is 5, drawn just beyond center±45.
				int remainder = (width / 2 - 15) % 30;
				if (remainder > 0) {
					canvas.DrawRegion(glyphs[5], 0, 0, remainder, 8, 0, (float)(center + lastOffset), (float)(y + 3), 0);
					canvas.DrawRegion(glyphs[6], 0, 0, remainder, 8, 0, (float)(center + lastOffset), (float)(y + height - 9), 0);
					canvas.DrawRegion(glyphs[5], 0, 0, remainder, 8, 0, (float)(center - lastOffset - remainder), (float)(y + 3), 0);
					canvas.DrawRegion(glyphs[6], 0, 0, remainder, 8, 0, (float)(center - lastOffset - remainder), (float)(y + height - 9), 0);
				}

				// The inner side strips and corners are drawn only for widths of 20 or more. Those
				// on the right edge are drawn as regions anchored at their right and top.
				if (width >= 20) {
					for (int row = 0; row < height - 38; row += 10) {
						canvas.DrawRegion(glyphs[7], 0, 0, 8, 10, 2, (float)(x + width), (float)(y + 19 + row), Canvas.Right | Canvas.Top);
					}
					canvas.DrawRegion(glyphs[3], 0, 0, 8, 16, 2, (float)(x + width), (float)(y + 3), Canvas.Right | Canvas.Top);
					canvas.DrawRegion(glyphs[4], 0, 0, 8, 17, 2, (float)(x + width), (float)(y + height - 18), Canvas.Right | Canvas.Top);

					for (int row = 0; row < height - 37; row += 10) {
						canvas.DrawImage(glyphs[7], x, y + 19 + row, 0);
					}
					canvas.DrawImage(glyphs[3], x, y + 3, 0);
					canvas.DrawImage(glyphs[4], x, y + height - 18, 0);
				}

				// The outer strips, 14 pixels wide, are drawn outside the rectangle, at x-14 and
				// x+width, whatever the width.
				for (int row = 0; row < height - 37; row += 10) {
					canvas.DrawRegion(glyphs[1], 0, 0, 14, 10, 2, (float)(x + width + 14), (float)(y + 19 + row), Canvas.Right | Canvas.Top);
				}
				canvas.DrawRegion(glyphs[0], 0, 0, 14, 19, 2, (float)(x + width + 14), (float)y, Canvas.Right | Canvas.Top);
				canvas.DrawRegion(glyphs[2], 0, 0, 14, 19, 2, (float)(x + width + 14), (float)(y + height - 19), Canvas.Right | Canvas.Top);

				for (int row = 0; row < height - 38; row += 10) {
					canvas.DrawImage(glyphs[1], x - 14, y + 19 + row, 0);
				}
				canvas.DrawImage(glyphs[0], x - 14, y, 0);
				canvas.DrawImage(glyphs[2], x - 14, y + height - 19, 0);
			}
		}
	}
}
