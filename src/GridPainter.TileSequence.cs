/*
 * Draws one horizontal row of tiles, centred on OriginX, whose entries come from GameRegistry.guo,
 * and moves a small animation forward by one step on each call. Which animation runs depends on
 * NeedsRedraw and PendingRows. When NeedsRedraw is false, tiles up to SplitRow flash red and the
 * row then resets itself. When it is true, tiles are revealed one at a time behind a white cursor,
 * or the row is drawn with markers based on GameRegistry.gvm. SplitRow, ScrollPosition,
 * PendingRows and CarryCount carry that progress from one frame to the next.
 */
namespace App.Rendering
{
    public partial class GridPainter
    {
        private void DrawTiles(Canvas canvas)
        {
            short[] tiles = GameRegistry.guo;
            int count = tiles.Length;
            int size = TileSize;
            int top = OriginY;
            // When uje() is true, the whole row is drawn one tile lower.
            if (uje())
            {
                top = top + TileSize;
            }
            if (!NeedsRedraw)
            {
                for (int index = 0; index < count; ++index)
                {
                    // Places tile centres symmetrically about OriginX. With size 16, three tiles
                    // land at offsets -16, 0 and 16, and four tiles land at -24, -8, 8 and 24.
                    int x = OriginX + index * size - count / 2 * size - count % 2 * size / 2 + size / 2;
                    int source = TileSize;
                    // The first tile uses strip column 0, the last uses column 2 and the rest use
                    // column 1. A single tile takes column 0 because this check comes first.
                    if (index == 0)
                    {
                        source = 0;
                    }
                    else if (index == count - 1)
                    {
                        source = TileSize * 2;
                    }
                    canvas.DrawRegion(TerrainBuilder.vf, source, 0, TileSize, TileSize, 0, x - TileSize / 2, top - TileSize / 2, 0);
                    // ScrollPosition % 4 < 2 shows the red overlay for two calls and hides it for
                    // the next two, which makes it blink.
                    if (index <= SplitRow && ScrollPosition % 4 < 2)
                    {
                        canvas.SetColor(0xE32443);
                        canvas.FillRect(x - TileSize / 2 + 2, top - TileSize / 2 + 2, TileSize - 4, TileSize - 4);
                    }
                }
                ScrollPosition = ScrollPosition + 1;
                if (SplitRow < count)
                {
                    SplitRow = SplitRow + 1;
                }
                // After count + 6 calls the blink ends. The row data and gvm are cleared, and
                // NeedsRedraw switches later frames to the other branch.
                if (ScrollPosition >= count + 6)
                {
                    ScrollPosition = 0;
                    SplitRow = -1;
                    NeedsRedraw = true;
                    GameRegistry.guo = null;
                    GameRegistry.gvm = -1;
                }
            }
            else
            {
                // The reveal runs while PendingRows is positive. It also ends once SplitRow passes
                // count, whatever PendingRows still holds.
                if (PendingRows > 0)
                {
                    PendingRows = PendingRows - 1;
                    for (int index = 0; index < count; ++index)
                    {
                        int x = OriginX + index * size - count / 2 * size - count % 2 * size / 2 + size / 2;
                        int source = TileSize;
                        if (index == 0)
                        {
                            source = 0;
                        }
                        else if (index == count - 1)
                        {
                            source = TileSize * 2;
                        }
                        canvas.DrawRegion(TerrainBuilder.vf, source, 0, TileSize, TileSize, 0, x - TileSize / 2, top - TileSize / 2, 0);
                        if (index == SplitRow)
                        {
                            canvas.SetColor(0xFFFFFF);
                            canvas.FillRect(x - TileSize / 2, top - TileSize / 2, TileSize, TileSize);
                        }
                        // Only tiles to the left of the white cursor show their contents, so one
                        // more tile appears on each call.
                        if (index < SplitRow)
                        {
                            TileDrawer.idn(canvas, x, top, tiles[index], 0);
                        }
                    }
                    SplitRow = SplitRow + 1;
                    // SplitRow reaches count + 1 one call after the cursor has moved past the last
                    // tile. This resets both counters so the idle branch takes over.
                    if (SplitRow > count)
                    {
                        PendingRows = 0;
                        SplitRow = -1;
                    }
                }
                else
                {
                    for (int index = 0; index < count; ++index)
                    {
                        int x = OriginX + index * size - count / 2 * size - count % 2 * size / 2 + size / 2;
                        int source = TileSize;
                        if (index == 0)
                        {
                            source = 0;
                        }
                        else if (index == count - 1)
                        {
                            source = TileSize * 2;
                        }
                        canvas.DrawRegion(TerrainBuilder.vf, source, 0, TileSize, TileSize, 0, x - TileSize / 2, top - TileSize / 2, 0);
                        if (index == SplitRow)
                        {
                            Renderer renderer = TerrainBuilder.xy;
                            renderer.bwl(CarryCount / 2, x, top, 0, 3, canvas);
                            CarryCount = CarryCount + 1;
                            // CarryCount / 2 moves forward one frame every two calls. Four frames,
                            // that is eight calls, play before the animated cell goes back to a
                            // normal tile.
                            if (CarryCount / 2 >= 4)
                            {
                                SplitRow = -1;
                                CarryCount = 0;
                            }
                        }
                        else
                        {
                            TileDrawer.idn(canvas, x, top, tiles[index], 0);
                            // Every tile up to index gvm gets the ur overlay, and the tile just
                            // after it gets the vg image. When gvm is -1, only tile 0 gets the
                            // image.
                            if (index <= GameRegistry.gvm)
                            {
                                canvas.DrawRegion(TerrainBuilder.ur, 0, 0, TileSize, TileSize, 0, x - TileSize / 2, top - TileSize / 2, 0);
                            }
                            if (index == GameRegistry.gvm + 1)
                            {
                                canvas.DrawImage(TerrainBuilder.vg, x, top, 3);
                            }
                        }
                    }
                }
            }
        }
    }
}
