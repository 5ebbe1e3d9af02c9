/*
 * Draws a framed box in a chosen style. It fills the interior, stamps four 5x5 corner pieces and
 * two 15x6 pieces from the static sprite sheets, then draws edge lines in colors from that style's
 * palette row. Tiles, TileRows and TileIndexMap must be filled before DrawLayer runs.
 */
namespace App.Rendering
{
    public partial class TerrainBuilder
    {
        public static VertexBuffer[] Tiles;
        public static int[][] TileRows;
        public static int[][] TileIndexMap;

        public static void DrawLayer(BatchWriter canvas, int x, int y, int width, int height, int style)
        {
            // Odd sizes round up to even (7 becomes 8), so height / 2 splits evenly.
            width = width + width % 2;
            height = height + height % 2;
            // Too-high styles clamp to the last row. Negative styles are not checked.
            if (style >= TileRows.Length)
            {
                style = (sbyte)(TileRows.Length - 1);
            }
            canvas.SetColor(TileIndexMap[style][2]);
            canvas.FillRect(x + 2, y + 2, width - 4, height - 4);
            // Each style owns a 20-pixel band of four stacked 5-pixel corners in Tiles[0]. Anchor
            // flags pin each corner to its box edge.
            canvas.DrawRegion(Tiles[0], 0, style * 20, 5, 5, 0, x, y, 0);
            canvas.DrawRegion(Tiles[0], 0, style * 20 + 5, 5, 5, 0, x + width, y, BatchWriter.Top | BatchWriter.Right);
            canvas.DrawRegion(Tiles[0], 0, style * 20 + 10, 5, 5, 0, x, y + height, BatchWriter.Bottom | BatchWriter.Left);
            canvas.DrawRegion(Tiles[0], 0, style * 20 + 15, 5, 5, 0, x + width, y + height, BatchWriter.Bottom | BatchWriter.Right);
            canvas.SetColor(TileIndexMap[style][3]);
            // The lower half gets a second fill color over the first.
            canvas.FillRect(x + 3, y + height / 2, width - 6, height / 2 - 4);
            canvas.FillRect(x + 4, y + height - 4, width - 8, 1);
            canvas.DrawRegion(Tiles[1], 0, style * 12, 15, 6, 0, x + 3, y + 3, 0);
            canvas.DrawRegion(Tiles[1], 0, style * 12 + 6, 15, 6, 0, x + width - 3, y + height - 3, BatchWriter.Bottom | BatchWriter.Right);
            canvas.SetColor(TileIndexMap[style][4]);
            // The outer border stops 3 pixels short of each corner, leaving room for the corner
            // sprites.
            canvas.FillRect(x + 3, y, width - 6, 1);
            canvas.FillRect(x + 3, y + height - 1, width - 6, 1);
            canvas.FillRect(x, y + 3, 1, height - 6);
            canvas.FillRect(x + width - 1, y + 3, 1, height - 6);
            // Palette index 0 colors the inner top and left edges, and index 1 the bottom and
            // right edges.
            canvas.SetColor(TileIndexMap[style][0]);
            canvas.FillRect(x + 3, y + 1, width - 6, 1);
            canvas.FillRect(x + 1, y + 3, 1, height - 6);
            canvas.SetColor(TileIndexMap[style][1]);
            canvas.FillRect(x + 3, y + height - 2, width - 6, 1);
            canvas.FillRect(x + width - 2, y + 3, 1, height - 6);
        }
    }
}
