/*
 * Paints a padded frame out of tiled images in layers, each covering the one before. The first
 * layer is an outer strip, widened by padding and centred on the same midpoint, with a rounded,
 * filled backing and a column of slot graphics on its left side. Over that goes an inner tiled
 * panel that starts at x + 12 + padding / 2, and for style 0 a centred banner above y. Edge and
 * corner tiles are found by adding a fixed position index to a running offset, so the outer and
 * inner panels share one layout.
 */
namespace App.Rendering
{
    public partial class TerrainBuilder
    {
        public static void BuildTerrainStrip(Canvas canvas, int x, int y, int width, int height, int style, int padding)
        {
            // offset picks the tile group, and variant shifts only the top-row tiles. Styles 1 and
            // 2 also narrow the top step to 32 and the end inset to 68, while any other style
            // keeps the 36/72 defaults.
            int offset = 0;
            int variant = 0;
            int step = 36;
            int endInset = 72;
            if (style == 1)
            {
                variant = 22;
                step = 32;
                endInset = 68;
            }
            else if (style == 2)
            {
                variant = 19;
                step = 32;
                endInset = 68;
            }

            // With odd padding the integer division makes the widening uneven: for padding 21,
            // left is x - 10 and the right edge is x + width + 11.
            int left = x - padding / 2;
            int top = y;
            int spanY = height;
            int spanX = width + padding;

            canvas.DrawImage(wr[offset + variant], left, top, 0);
            canvas.DrawImage(wr[2 + offset + variant], left + spanX - 36, top, 0);
            // The loop lays count top tiles, and the last one is pinned at endInset from the right
            // edge.
            int count = (spanX - 73) / step + 1;
            // For spanX 200 and step 36, count is 127 / 36 + 1 = 4, giving tiles at left+36,
            // left+72 and left+108, with the last at left+128, which meets the corner at left+164.
            for (int col = 0; col < count; col++)
            {
                if (col == count - 1)
                {
                    canvas.DrawImage(wr[1 + offset + variant], left + spanX - endInset, top, 0);
                }
                else
                {
                    canvas.DrawImage(wr[1 + offset + variant], left + step + col * step, top, 0);
                }
            }

            // The bottom edge ignores style, using wr[7] with no variant and a fixed 36-pixel
            // step, drawn 38 pixels above the bottom.
            count = (spanX - 73) / 36 + 1;
            for (int col = 0; col < count; col++)
            {
                if (col == count - 1)
                {
                    canvas.DrawImage(wr[7 + offset], left + spanX - 72, top + spanY - 38, 0);
                }
                else
                {
                    canvas.DrawImage(wr[7 + offset], left + 36 + col * 36, top + spanY - 38, 0);
                }
            }

            // Side rows step 38 pixels from top+36. For spanY 150 that gives 75 / 38 + 1 = 2 rows,
            // at top+36 and top+74.
            int rows = (spanY - 36 - 39) / 38 + 1;
            for (int row = 0; row < rows; row++)
            {
                int rowTop = top + 36 + row * 38;
                canvas.DrawImage(wr[3 + offset], left + 4, rowTop, 0);
                canvas.DrawImage(wr[5 + offset], left + spanX - 4 - 36, rowTop, 0);
                // Fill tiles run from just right of the left side tile only up to the inner
                // panel's left edge, x + 12 + padding / 2.
                for (int px = left + 4 + 36; px <= x + 12 + padding / 2; px += 36)
                {
                    canvas.DrawImage(wr[25], px, rowTop, 0);
                }
            }
            canvas.DrawImage(wr[4 + offset], left + 4, top + spanY - 38, 0);
            canvas.DrawImage(wr[6 + offset], left + spanX - 36 - 4, top + spanY - 38, 0);

            // The backing rectangle sits inside the strip's left part and ends 10 pixels before
            // the inner panel's left edge.
            left = left + 4 + 10;
            top = y + 22 + 2;
            spanY = height - 30 - 2;
            spanX = x + 12 + padding / 2 - left - 10;

            // One 20x20 region is drawn at each corner with a different transform argument, and
            // two overlapping rectangles then fill the cross between the corners.
            canvas.DrawRegion(zo[1], 0, 0, 20, 20, 0, (float)left, (float)top, 0);
            canvas.DrawRegion(zo[1], 0, 0, 20, 20, 2, (float)(left + spanX - 20), (float)top, 0);
            canvas.DrawRegion(zo[1], 0, 0, 20, 20, 1, (float)left, (float)(top + spanY - 20), 0);
            canvas.DrawRegion(zo[1], 0, 0, 20, 20, 7, (float)(left + spanX - 20), (float)(top + spanY - 20), 0);
            canvas.SetColor(9393716);
            canvas.FillRect(left + 20, top, spanX - 40, spanY);
            canvas.FillRect(left, top + 20, spanX, spanY - 40);

            // A 79x22 slot is repeated every 30 pixels for as long as its top stays above top +
            // spanY - 20.
            left = left + 5;
            top = top + 13;
            for (int slotTop = top; slotTop < top + spanY - 20; slotTop += 30)
            {
                canvas.DrawRegion(zo[0], 0, 0, 79, 22, 0, (float)left, (float)slotTop, 0);
            }

            // The inner panel uses the tiles at offset 8 and a fixed 36-pixel step. Style 2 starts
            // it 4 pixels lower without changing its height.
            offset = 8;
            left = x + 12 + padding / 2;
            top = y + 22;
            if (style == 2)
            {
                top = y + 26;
            }
            spanY = height - 30;
            spanX = width - 24;

            canvas.DrawImage(wr[offset], left, top, 0);
            canvas.DrawImage(wr[2 + offset], left + spanX - 36, top, 0);
            count = (spanX - 73) / 36 + 1;
            for (int col = 0; col < count; col++)
            {
                if (col == count - 1)
                {
                    canvas.DrawImage(wr[1 + offset], left + spanX - 72, top, 0);
                    canvas.DrawImage(wr[7 + offset], left + spanX - 72, top + spanY - 36, 0);
                }
                else
                {
                    canvas.DrawImage(wr[1 + offset], left + 36 + col * 36, top, 0);
                    canvas.DrawImage(wr[7 + offset], left + 36 + col * 36, top + spanY - 36, 0);
                }
            }

            // The last row is pinned to spanY - 72 to meet the bottom corners. For spanY 150 that
            // gives 3 rows, at top+36, top+72 and top+78.
            rows = (spanY - 36 - 37) / 36 + 1;
            for (int row = 0; row < rows; row++)
            {
                if (row == rows - 1)
                {
                    canvas.DrawImage(wr[3 + offset], left, top + spanY - 72, 0);
                    canvas.DrawImage(wr[5 + offset], left + spanX - 36, top + spanY - 72, 0);
                }
                else
                {
                    canvas.DrawImage(wr[3 + offset], left, top + 36 + row * 36, 0);
                    canvas.DrawImage(wr[5 + offset], left + spanX - 36, top + 36 + row * 36, 0);
                }
            }
            canvas.DrawImage(wr[4 + offset], left, top + spanY - 36, 0);
            canvas.DrawImage(wr[6 + offset], left + spanX - 36, top + spanY - 36, 0);
            canvas.SetColor(16246726);
            canvas.FillRect(left + 35, top + 35, spanX - 70, spanY - 70);

            // The banner is built from 24-pixel steps: a left cap at centre - 84, five middle
            // pieces, and a right cap at centre + 60. It spans 168 pixels centred on x + width /
            // 2, drawn 24 pixels above y.
            if (style == 0)
            {
                canvas.DrawImage(wr[16], x + width / 2 - 84, y - 24, 0);
                canvas.DrawImage(wr[18], x + width / 2 + 84 - 24, y - 24, 0);
                for (int part = 0; part < 5; part++)
                {
                    canvas.DrawImage(wr[17], x + width / 2 - 84 + 24 + part * 24, y - 24, 0);
                }
            }
        }
    }
}
