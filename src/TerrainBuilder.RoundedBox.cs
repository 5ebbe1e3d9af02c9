using UnityEngine;

namespace App.Rendering
{
    public partial class TerrainBuilder
    {
        public static void DrawTile(BatchWriter writer,int x,int y,int width,int height,sbyte style,int row)
        {
            // Each colour row owns four consecutive MainSheet frames: top-left, bottom-left,
            // top-right, bottom-right; row 2 uses frames 8 to 11. Only rows past the end are
            // clamped to the last row.
            if (row >= TileRows.Length) row = (sbyte)(TileRows.Length - 1); int frame = row * 4, inset = 2;
            if (style == 1)
            {
                writer.SetColor(16446420);
                // Three overlapping rectangles form a backing one pixel wider on every side, with
                // stepped corners that the AltSheet sprites then cover.
                writer.FillRect(x + 1, y - 1, width - 1, height + 3);
                writer.FillRect(x, y, width + 1, height + 1);
                writer.FillRect(x - 1, y + 1, width + 3, height - 1);
                AltSheet.bwl(0, x - inset, y - inset, 0, 0, writer);
                AltSheet.bwl(1, x - inset, y + height - 3, 0, 0, writer);
                AltSheet.bwl(2, x + width - 3, y - inset, 0, 0, writer);
                AltSheet.bwl(3, x + width - 3, y + height - 3, 0, 0, writer);
            }
            else if (style == 3)
            {
                writer.SetColor(16049947);
                writer.FillRect(x + 1, y - 1, width - 1, height + 3);
                writer.FillRect(x, y, width + 1, height + 1);
                writer.FillRect(x - 1, y + 1, width + 3, height - 1);
                AltSheet.bwl(4, x - inset, y - inset, 0, 0, writer);
                AltSheet.bwl(5, x - inset, y + height - 3, 0, 0, writer);
                AltSheet.bwl(6, x + width - 3, y - inset, 0, 0, writer);
                AltSheet.bwl(7, x + width - 3, y + height - 3, 0, 0, writer);
            }
            writer.SetColor(TileRows[row][0]);
            // The fill leaves the 4-pixel corners open for the corner sprites.
            writer.FillRect(x + 4, y, width - 7, height + 1);
            writer.FillRect(x, y + 4, width + 1, height - 7);
            writer.SetColor(TileRows[row][1]);
            writer.FillRect(x + 4, y, width - 7, 1);
            writer.FillRect(x, y + 4, 1, height - 7);
            if (style == 2)
            {
                MainSheet.bwl(frame + 2, x + width - 3, y - inset, 0, 0, writer);
                MainSheet.bwl(frame + 3, x + width - 3, y + height - 3, 0, 0, writer);
                MainSheet.bwl(frame, x - inset, y - inset, 0, 0, writer);
                MainSheet.bwl(frame + 1, x - inset, y + height - 3, 0, 0, writer);
                writer.SetColor(TileRows[row][1]);
                // These edges are drawn after the corner sprites, so they paint over any sprite
                // pixels they overlap.
                writer.FillRect(x + 1, y + height, width - 1, 1);
                writer.FillRect(x + width, y + 1, 1, height - 1);
            }
            else
            {
                MainSheet.bwl(frame + 2, x + width - 3, y - inset, 0, 0, writer);
                MainSheet.bwl(frame + 3, x + width - 3, y + height - 3, 0, 0, writer);
                MainSheet.bwl(frame, x - inset, y - inset, 0, 0, writer);
                MainSheet.bwl(frame + 1, x - inset, y + height - 3, 0, 0, writer);
            }
        }
    }
}
