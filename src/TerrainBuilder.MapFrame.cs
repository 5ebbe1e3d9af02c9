/*
 * Draws a rectangular frame from 36-pixel tiles in Tiles3, with corners, repeated top, bottom and
 * side edges, then fills the inside with one solid colour. When Sea.bxk is set, it draws a plain
 * outline instead.
 */
using UnityEngine;

namespace App.Rendering
{
	public partial class TerrainBuilder
	{
		public static void DrawMap(BatchWriter writer, int x, int y, int width, int height)
		{
			if (Sea.bxk)
			{
				DrawFrameOutline(writer, x, y, width, height, 1);
				return;
			}

			// Tiles3 is loaded on first use. Indices 0 to 7 are read below.
			if (Tiles3 == null)
			{
				BitmapFactory.ulu();
			}

			int offset = 0;
			int left = x;
			int top = y;
			int frameHeight = height;
			int frameWidth = width;

			writer.DrawImage(Tiles3[offset], left, top, 0);
			writer.DrawImage(Tiles3[2 + offset], left + frameWidth - 36, top, 0);

			// For example, width 200 gives (200-73)/36+1 = 4 tiles. The first three start 36, 72
			// and 108 pixels in. The last is pinned at 128 so it meets the right corner at 164,
			// overlapping the previous tile rather than leaving a gap.
			int columns = (frameWidth - 73) / 36 + 1;
			int column = 0;
			while (column < columns)
			{
				if (column == columns - 1)
				{
					writer.DrawImage(Tiles3[1 + offset], left + frameWidth - 72, top, 0);
					writer.DrawImage(Tiles3[7 + offset], left + frameWidth - 72, top + frameHeight - 36, 0);
				}
				else
				{
					writer.DrawImage(Tiles3[1 + offset], left + 36 + column * 36, top, 0);
					writer.DrawImage(Tiles3[7 + offset], left + 36 + column * 36, top + frameHeight - 36, 0);
				}
				column = column + 1;
			}

			// Side tiles follow the same count from height, and the last one is pinned just above
			// the bottom corners.
			int rows = (frameHeight - 36 - 37) / 36 + 1;
			int row = 0;
			while (row < rows)
			{
				if (row == rows - 1)
				{
					writer.DrawImage(Tiles3[3 + offset], left, top + frameHeight - 72, 0);
					writer.DrawImage(Tiles3[5 + offset], left + frameWidth - 36, top + frameHeight - 72, 0);
				}
				else
				{
					writer.DrawImage(Tiles3[3 + offset], left, top + 36 + row * 36, 0);
					writer.DrawImage(Tiles3[5 + offset], left + frameWidth - 36, top + 36 + row * 36, 0);
				}
				row = row + 1;
			}

			writer.DrawImage(Tiles3[4 + offset], left, top + frameHeight - 36, 0);
			writer.DrawImage(Tiles3[6 + offset], left + frameWidth - 36, top + frameHeight - 36, 0);
			writer.SetColor(15392973);
			// The fill starts one pixel inside the 36-pixel border, so it slightly overlaps the
			// inner edges of the tiles.
			writer.FillRect(left + 35, top + 35, frameWidth - 70, frameHeight - 70);
		}
	}
}
