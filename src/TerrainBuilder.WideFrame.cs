/*
 * Draws a framed panel from 46-pixel tiles in Vertices: four corner pieces, repeated top, bottom,
 * left and right edge tiles, then a solid interior fill. When Sea.bxk is set, a plain outline is
 * drawn instead.
 */
using UnityEngine;

namespace App.Rendering
{
	public partial class TerrainBuilder
	{
		public static void BuildChunk(BatchWriter writer, int x, int y, int width, int height)
		{
			if (Sea.bxk)
			{
				DrawFrameOutline(writer, x, y, width, height, 1);
				return;
			}
			if (Vertices == null)
			{
				BitmapFactory.ulv();
			}
			int offset = 0;
			writer.DrawImage(Vertices[offset], x, y, 0);
			writer.DrawImage(Vertices[2 + offset], x + width - 46, y, 0);
			// The count of top and bottom tiles between the corners. The last tile is pinned
			// against the right corner, so it may overlap the one before it. For example, width
			// 200 gives 107/46+1 = 3 tiles, at x+46, x+92 and x+108.
			int columns = (width - 93) / 46 + 1;
			int column = 0;
			while (column < columns)
			{
				if (column == columns - 1)
				{
					writer.DrawImage(Vertices[1 + offset], x + width - 92, y, 0);
					writer.DrawImage(Vertices[7 + offset], x + width - 92, y + height - 46, 0);
				}
				else
				{
					writer.DrawImage(Vertices[1 + offset], x + 46 + column * 46, y, 0);
					writer.DrawImage(Vertices[7 + offset], x + 46 + column * 46, y + height - 46, 0);
				}
				column = column + 1;
			}
			// The count of side tiles between the corners, worked the same way, with the last tile
			// pinned above the bottom corners.
			int rows = (height - 46 - 47) / 46 + 1;
			int row = 0;
			while (row < rows)
			{
				if (row == rows - 1)
				{
					writer.DrawImage(Vertices[3 + offset], x, y + height - 92, 0);
					writer.DrawImage(Vertices[5 + offset], x + width - 46, y + height - 92, 0);
				}
				else
				{
					writer.DrawImage(Vertices[3 + offset], x, y + 46 + row * 46, 0);
					writer.DrawImage(Vertices[5 + offset], x + width - 46, y + 46 + row * 46, 0);
				}
				row = row + 1;
			}
			writer.DrawImage(Vertices[4 + offset], x, y + height - 46, 0);
			writer.DrawImage(Vertices[6 + offset], x + width - 46, y + height - 46, 0);
			writer.SetColor(0xFEF7DF);
			// The fill is inset 45 pixels per side, one pixel inside the 46-pixel border, and is
			// drawn last, so it covers the tiles' inner edge.
			writer.FillRect(x + 45, y + 45, width - 90, height - 90);
		}
	}
}
