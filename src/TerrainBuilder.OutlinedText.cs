/*
 * Builds and draws outlined, shadowed and framed text plus a tiled panel background. FormatValue
 * shortens large counts to a whole part and one truncated tenth, and otherwise hands them to
 * FormatDigits, which splits the number into three-digit groups. The Draw methods stamp the same
 * string several times at one-pixel offsets in an outline style and then once at the true
 * position, so the last stamp stays on top. DrawGrid paints an outer border of 25-pixel cells, a
 * clipped 36-pixel interior tiling and an inner frame of 40-pixel cells, all taken from Cells.
 */
using UnityEngine;


namespace App.Rendering
{
    public partial class TerrainBuilder
    {
        /// <summary>
        /// Groups are built from the right: each pass takes value % 1000, puts a TextTable entry
        /// chosen by the group's digit count in front of it, and divides by 1000. The loop ends
        /// through the break once fewer than four digits remain. For 1234567 the groups 567 and
        /// then 234 are prepended, and the leading 1 is written as plain digits.
        /// </summary>
        public static string FormatDigits(long value)
        {
            string result = string.Empty;
            bool negative = value < 0;
            if (negative)
            {
                value = -value;
            }
            // groups is only a bound on the loop, since each pass divides by 1000; the break
            // normally ends it first.
            long groups = value / 1000 + 1;
            int group = 0;
            while (group < groups)
            {
                // Only groups below the top one get a TextTable prefix; the top group is written
                // without one.
                if (value >= 1000)
                {
                    long remainder = value % 1000;
                    if (remainder == 0L)
                    {
                        result = TextTable.tce(TextTable.pdj) + result;
                    }
                    else if (remainder < 10)
                    {
                        result = TextTable.tce(TextTable.pdk) + remainder + result;
                    }
                    else if (remainder >= 100)
                    {
                        result = TextTable.tce(TextTable.pdm) + remainder + result;
                    }
                    else
                    {
                        result = TextTable.tce(TextTable.pdl) + remainder + result;
                    }
                    value = value / 1000;
                }
                else
                {
                    result = value + result;
                    break;
                }
                group = group + 1;
            }
            // The sign entry is added after all groups so it sits in front of the top group.
            if (negative)
            {
                result = TextTable.tce(TextTable.pdn) + result;
            }
            return result;
        }

        /// <summary>
        /// The tenth digit is truncated, not rounded: 2,345,678,901 gives whole 2 and tenth 3, and
        /// 1,999,999 gives 1 and 9. Exactly 1,000,000 fails the strict &gt; test, as does any
        /// negative value, so FormatDigits formats it in full.
        /// </summary>
        public static string FormatValue(long value)
        {
            if (value >= 1000000000)
            {
                long whole = value / 1000000000;
                long tenth = value % 1000000000 / 100000000;
                return whole.ToString() + TextTable.tce(TextTable.pdo) + tenth.ToString() + TextTable.tce(TextTable.pdp);
            }
            if (value > 1000000)
            {
                long whole = value / 1000000;
                long tenth = value % 1000000 / 100000;
                return whole.ToString() + TextTable.tce(TextTable.pdo) + tenth.ToString() + TextTable.tce(TextTable.pdq);
            }
            return FormatDigits(value);
        }

        /// <summary>
        /// The eight neighbour stamps, diagonals and orthogonals, form a one-pixel outline. The
        /// fill is stamped last so it covers their centre.
        /// </summary>
        public static void DrawSegments(Canvas canvas, string text, int x, int y, int anchor, int fillStyle, int outlineStyle)
        {
            SelectAltStyle(outlineStyle).DrawText(canvas, text, x - 1, y - 1, anchor);
            SelectAltStyle(outlineStyle).DrawText(canvas, text, x - 1, y + 1, anchor);
            SelectAltStyle(outlineStyle).DrawText(canvas, text, x + 1, y - 1, anchor);
            SelectAltStyle(outlineStyle).DrawText(canvas, text, x + 1, y + 1, anchor);
            SelectAltStyle(outlineStyle).DrawText(canvas, text, x - 1, y, anchor);
            SelectAltStyle(outlineStyle).DrawText(canvas, text, x + 1, y, anchor);
            SelectAltStyle(outlineStyle).DrawText(canvas, text, x, y - 1, anchor);
            SelectAltStyle(outlineStyle).DrawText(canvas, text, x, y + 1, anchor);
            SelectAltStyle(fillStyle).DrawText(canvas, text, x, y, anchor);
        }

        public static void DrawDigitAt(Canvas canvas, string text, int x, int y, int anchor, int outlineStyle)
        {
            // -1 gives a single drop shadow offset by (1,1) in FontRenderer.flv. Any other
            // negative value draws no outline, only the coloured text.
            if (outlineStyle == -1)
            {
                FontRenderer.flv.DrawText(canvas, text, x + 1, y + 1, anchor);
            }
            else if (outlineStyle >= 0)
            {
                SelectAltStyle(outlineStyle).DrawText(canvas, text, x - 1, y - 1, anchor);
                SelectAltStyle(outlineStyle).DrawText(canvas, text, x - 1, y + 1, anchor);
                SelectAltStyle(outlineStyle).DrawText(canvas, text, x + 1, y - 1, anchor);
                SelectAltStyle(outlineStyle).DrawText(canvas, text, x + 1, y + 1, anchor);
                SelectAltStyle(outlineStyle).DrawText(canvas, text, x - 1, y, anchor);
                SelectAltStyle(outlineStyle).DrawText(canvas, text, x + 1, y, anchor);
                SelectAltStyle(outlineStyle).DrawText(canvas, text, x, y - 1, anchor);
                SelectAltStyle(outlineStyle).DrawText(canvas, text, x, y + 1, anchor);
            }
            // The text color cycles through SlotOrder, moving to the next slot every 7 ticks of
            // Clock.Tick and wrapping at the end of the array.
            int style = SlotOrder[Clock.Tick / 7 % SlotOrder.Length];
            SelectAltStyle(style).DrawText(canvas, text, x, y, anchor);
        }

        /// <summary>
        /// Only the four orthogonal neighbours are stamped in FontRenderer.fme, and the centre uses
        /// SelectStyle rather than SelectAltStyle.
        /// </summary>
        public static void DrawFrame(Canvas canvas, string text, int x, int y, int anchor, int style)
        {
            FontRenderer.fme.DrawText(canvas, text, x - 1, y, anchor);
            FontRenderer.fme.DrawText(canvas, text, x + 1, y, anchor);
            FontRenderer.fme.DrawText(canvas, text, x, y - 1, anchor);
            FontRenderer.fme.DrawText(canvas, text, x, y + 1, anchor);
            SelectStyle(style).DrawText(canvas, text, x, y, anchor);
        }

        /// <summary>
        /// Indices 0–7 of Cells are the outer border (corners 0, 2, 5, 7; edges 1, 3, 4, 6), 8 is
        /// the interior tile, and 9–16 the inner frame in the same layout.
        /// </summary>
        public void DrawGrid(Canvas canvas, int offsetX, int offsetY, int width, int height)
        {
            canvas.Translate(offsetX, offsetY);
            int left = 0;
            int top = 0;
            // Edge cells start one cell in and stop before right, which is where the corner goes.
            // For width 200 the top and bottom edges sit at x = 25, 50, …, 150 and the right
            // corners at 175.
            int right = width - 25;
            int bottom = height - 25;
            int col = left + 25;
            while (col < right)
            {
                canvas.DrawImage(Cells[6], col, bottom, 0);
                canvas.DrawImage(Cells[1], col, top, 0);
                col = col + 25;
            }
            int row = top + 25;
            while (row < bottom)
            {
                canvas.DrawImage(Cells[3], left, row, 0);
                canvas.DrawImage(Cells[4], right, row, 0);
                row = row + 25;
            }
            // Corners are drawn after the edges so they overlap any edge cell that meets them.
            canvas.DrawImage(Cells[7], right, bottom, 0);
            canvas.DrawImage(Cells[5], left, bottom, 0);
            canvas.DrawImage(Cells[2], right, top, 0);
            canvas.DrawImage(Cells[0], left, top, 0);

            left = 20;
            top = 20;
            right = width - 20;
            bottom = height - 20;
            // The interior is clipped to a 20-pixel inset, so the last 36-pixel tile in each row
            // and column is cut off at the right and bottom bounds.
            canvas.SetClip(left, top, right - left, bottom - top);
            canvas.Save();
            canvas.SetClip(left, top, right - left, bottom - top);
            int tileY = top;
            while (tileY < bottom)
            {
                int tileX = left;
                while (tileX < right)
                {
                    canvas.DrawImage(Cells[8], tileX, tileY, 0);
                    tileX = tileX + 36;
                }
                tileY = tileY + 36;
            }
            canvas.Restore();
            Clock.ResetClip(canvas);

            // Translation is set again after the clip reset, before the inner frame is drawn.
            canvas.Translate(offsetX, offsetY);
            left = 25;
            top = 25;
            // The inner frame is inset 25 pixels, and a further 40 pixels on the right and bottom
            // so its far corners lie inside the panel.
            right = width - 25 - 40;
            bottom = height - 25 - 40;
            int edgeX = left + 40;
            while (edgeX < right)
            {
                canvas.DrawImage(Cells[15], edgeX, bottom, 0);
                canvas.DrawImage(Cells[10], edgeX, top, 0);
                edgeX = edgeX + 40;
            }
            int edgeY = top + 40;
            while (edgeY < bottom)
            {
                canvas.DrawImage(Cells[12], left, edgeY, 0);
                canvas.DrawImage(Cells[13], right, edgeY, 0);
                edgeY = edgeY + 40;
            }
            canvas.DrawImage(Cells[16], right, bottom, 0);
            canvas.DrawImage(Cells[14], left, bottom, 0);
            canvas.DrawImage(Cells[11], right, top, 0);
            canvas.DrawImage(Cells[9], left, top, 0);
            // Undoes the translation set just before the inner frame.
            canvas.Translate(-offsetX, -offsetY);
        }
    }
}
