/*
 * Draws a framed panel at (b, c) of size f by g: first a pair of grids chosen by h, then the body.
 * When Tiles2 is null it draws a plain fallback panel, or only a highlight while Cleaner.cbt is
 * positive. Otherwise it builds the frame from Tiles2 edge, corner and decoration images over
 * filled bands.
 */
namespace App.Rendering
{
	public partial class TerrainBuilder
	{
		public static void DrawGrid(BatchWriter a, int b, int c, int f, int g, int h)
		{
			// Right-side grids are pushed out by the panel width, but with no Tiles2 they sit as
			// if the width were zero.
			int shift = f;
			if (Tiles2 == null)
			{
				shift = 0;
			}
			// h of 0 draws left grids, 1 right grids, 2 one of each; any other value draws none.
			switch (h)
			{
			case 0:
				DrawTileGrid2(a, b - 14, c - 6, f, g, 0);
				DrawTileGrid2(a, b - 8, c - 3, f, g, 0);
				break;
			case 1:
				DrawTileGrid2(a, b + shift + 14, c + 6, f, g, 1);
				DrawTileGrid2(a, b + shift + 8, c + 3, f, g, 1);
				break;
			case 2:
				DrawTileGrid2(a, b - 8, c - 3, f, g, 0);
				DrawTileGrid2(a, b + shift + 8, c + 3, f, g, 1);
				break;
			}
			if (Tiles2 == null)
			{
				if (Cleaner.cbt > 0)
				{
					DrawHighlight(a, b, c);
					return;
				}
				DrawTileFrame(a, b, c, f, g, 5);
				DrawSegments(a, StringTable.Text419, b + f / 2, c + Sea.HeaderHeight / 4, 2, 0, 7);
				a.SetColor(9530962);
				a.FillRect(b + 16, c + 24, f - 32, 62);
				a.FillRect(b + 16, c + 98, f - 32, 20);
				a.DrawImage(wi, b + 20, c + 130, 3);
				return;
			}
			int offset = 0;
			int offset2 = 0;
			int spacing = 38;
			int tail = 53;
			a.SetColor(14402719);
			a.FillRect(b + 10, c + 10, f - 20, g - 20);
			a.DrawImage(Tiles2[offset + offset2], b, c, 0);
			a.DrawImage(Tiles2[2 + offset + offset2], b + f - 15, c, 0);
			// Top and bottom edge tiles step 38 apart, and the last pass pins one at b+f-53 so the
			// edge ends flush, e.g. f=200 gives columns=4, tiles at b+15, 53, 91, 129, then b+147.
			int columns = (f - 30) / spacing;
			for (int i = 0; i <= columns; i++)
			{
				if (i == columns)
				{
					a.DrawImage(Tiles2[1 + offset + offset2], b + f - tail, c, 0);
					a.DrawImage(Tiles2[7 + offset], b + f - tail, c + g - 15, 0);
				}
				else
				{
					a.DrawImage(Tiles2[1 + offset + offset2], b + 15 + i * spacing, c, 0);
					a.DrawImage(Tiles2[7 + offset], b + 15 + i * spacing, c + g - 15, 0);
				}
			}
			// Side tiles step 40 down, and the last pass pins one at c+g-55.
			int rows = (g - 30) / 40;
			for (int j = 0; j <= rows; j++)
			{
				if (j == rows)
				{
					a.DrawImage(Tiles2[3 + offset], b, c + g - 55, 0);
					a.DrawImage(Tiles2[5 + offset], b + f - 15, c + g - 55, 0);
				}
				else
				{
					a.DrawImage(Tiles2[3 + offset], b, c + 15 + j * 40, 0);
					a.DrawImage(Tiles2[5 + offset], b + f - 15, c + 15 + j * 40, 0);
				}
			}
			a.DrawImage(Tiles2[4 + offset], b, c + g - 15, 0);
			a.DrawImage(Tiles2[6 + offset], b + f - 15, c + g - 15, 0);
			a.DrawImage(Tiles2[12], b + f / 2, c + 12, 3);
			// The lighter fills drawn next sit one pixel in, leaving a darker rim on the top, left
			// and bottom.
			a.SetColor(13019772);
			a.FillRect(b + 15, c + 22, f - 30, 66);
			a.FillRect(b + 15, c + 100, f - 32, 16);
			a.SetColor(10781286);
			a.FillRect(b + 16, c + 23, f - 30, 64);
			a.FillRect(b + 16, c + 101, f - 32, 14);
			a.DrawImage(Tiles2[13], b + f / 2, c + 94, 3);
			a.DrawImage(Tiles2[14], b + 23, c + 130, 3);
			a.DrawImage(Tiles2[16], b + 7, c + 93, 0);
			float right = b + f - 13;
			float top = c + 93;
			// Copies a 6 by 46 strip from the left of Tiles2[16] to the right edge.
			a.DrawRegion(Tiles2[16], 0, 0, 6, 46, 2, right, top, 0);
			a.DrawImage(Tiles2[15], b + 102, c + 145, 3);
			a.DrawImage(Tiles2[17], b + 48, c + 144, 3);
		}
	}
}
