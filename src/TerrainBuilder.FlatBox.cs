/*
 * Draws flat, round-cornered boxes on a Canvas using only filled rectangles. EmitBox outlines one
 * in a fixed color, while EmitTileRow either paints a shaded tile from a per-style color set or,
 * when Cleaner.cbt is nonzero, passes the work to DrawLayer.
 */
namespace App.Rendering
{
    public partial class TerrainBuilder
    {
        #region public

        public static void EmitBox(Canvas canvas, int x, int y, int width, int height)
        {
            canvas.SetColor(16446420);
            // Edges sit one pixel outside the rectangle and are one pixel shorter at each end, so
            // the outer corners stay open and the outline looks rounded.
            canvas.FillRect(x + 1, y - 1, width - 2, 1);
            canvas.FillRect(x + 1, y + height, width - 2, 1);
            canvas.FillRect(x - 1, y + 1, 1, height - 2);
            canvas.FillRect(x + width, y + 1, 1, height - 2);
            // These pixels inside the corners close the gaps left by the shortened edges.
            canvas.FillRect(x, y, 1, 1);
            canvas.FillRect(x + width - 1, y, 1, 1);
            canvas.FillRect(x, y + height - 1, 1, 1);
            canvas.FillRect(x + width - 1, y + height - 1, 1, 1);
        }

        public static void EmitTileRow(Canvas canvas, int x, int y, int width, int height, int style)
        {
            if (Cleaner.cbt == 0)
            {
                // Styles past the end of TileRows fall back to the last one.
                if (!(style < TileRows.Length))
                {
                    style = (sbyte)(TileRows.Length - 1);
                }

                canvas.SetColor(TileIndexMap[style][4]);
                canvas.FillRect(x, y, width, height);
                canvas.FillRect(x - 1, y + 1, 1, height - 2);
                canvas.FillRect(x + 1, y - 1, width - 2, 1);
                canvas.FillRect(x + width, y + 1, 1, height - 2);
                canvas.FillRect(x + 1, y + height, width - 2, 1);

                canvas.SetColor(TileIndexMap[style][2]);
                canvas.FillRect(x + 1, y + 1, width - 2, height / 2 - 1);

                canvas.SetColor(TileIndexMap[style][3]);
                // For height 9, the upper half covers rows y+1 to y+3 and this covers y+4 to y+7,
                // stopping above the bottom edge.
                canvas.FillRect(x + 1, y + height / 2, width - 2, height - height / 2 - 1);

                canvas.SetColor(TileIndexMap[style][0]);
                canvas.FillRect(x, y + 1, 1, height - 2);
                canvas.FillRect(x + 1, y, width - 2, 1);

                canvas.SetColor(TileIndexMap[style][1]);
                canvas.FillRect(x + width - 1, y + 1, 1, height - 2);
                canvas.FillRect(x + 1, y + height - 1, width - 2, 1);
            }
            else
            {
                DrawLayer(canvas, x, y, width, height, style);
            }
        }
        #endregion
    }
}
