/*
 * Draws a frame built from tile images, plain filled rectangles and shadowed text labels into a
 * BatchWriter. DrawTileGrid2 places corner, edge and side images from Tiles2. With style 0 it
 * grows right from x; with any other style it grows left from x - 15. Each label method draws the
 * text twice, first one pixel down and right in a shadow style and then at the given point, so the
 * main text lands on top. SelectStyle and SelectAltStyle turn a numeric id into one of the Hasher
 * text styles, and unlisted ids fall back to the style for id 0.
 */
namespace App.Rendering
{
    public partial class TerrainBuilder
    {
        public static void DrawTileGrid2(BatchWriter g, int x, int y, int width, int height, int style)
        {
            // The height argument is replaced here, so every frame is 154 pixels tall and the side
            // loop below always runs for rows = (154 - 30) / 40 = 3.
            height = 154;
            // When Sea.bxk is set, DrawTileFrame with a fixed 5 takes the place of the tile
            // drawing.
            if (Sea.bxk)
            {
                DrawTileFrame(g, x, y, width, height, 5);
            }
            else if (Tiles2 == null)
            {
                // Without Tiles2 no frame can be built, so at most a highlight is drawn, and only
                // when Cleaner.cbt is positive.
                if (Cleaner.cbt > 0)
                {
                    DrawHighlight(g, x, y);
                }
            }
            else
            {
                int left = x;
                int tileWidth = 38;
                int lastTileWidth = 53;
                if (style == 0)
                {
                    g.DrawImage(Tiles2[0], left, y, 0);
                    g.DrawImage(Tiles2[4], left, y + height - 15, 0);
                    g.DrawImage(Tiles2[2], left + width - 15, y, 0);
                }
                else
                {
                    left = x - 15;
                    g.DrawImage(Tiles2[2], left, y, 0);
                    g.DrawImage(Tiles2[6], left, y + height - 15, 0);
                    g.DrawImage(Tiles2[4], left - width + 15, y + height - 15, 0);
                }
                // Corners are 15 pixels wide and edge tiles 38. For width 200, (200 - 30) / 38 =
                // 4, so the loop draws five pieces. The fifth is placed at width - 53 = width - 38
                // - 15, so it ends where the right corner begins and covers any gap left by the
                // integer division.
                int columns = (width - 30) / tileWidth;
                for (int col = 0; col <= columns; col++)
                {
                    if (style == 0)
                    {
                        if (col == columns)
                        {
                            g.DrawImage(Tiles2[1], left + width - lastTileWidth, y, 0);
                        }
                        else
                        {
                            g.DrawImage(Tiles2[1], left + 15 + col * tileWidth, y, 0);
                        }
                    }
                    else if (col == columns)
                    {
                        // For a left-growing frame the bottom edge runs leftward, and the final
                        // piece is pinned 30 pixels in from the far end.
                        g.DrawImage(Tiles2[7], left - width + 30, y + height - 15, 0);
                    }
                    else
                    {
                        g.DrawImage(Tiles2[7], left - 38 - col * tileWidth, y + height - 15, 0);
                    }
                }
                // Side tiles are 40 pixels tall. The last one sits at height - 55, so it ends 15
                // pixels above the bottom, where the bottom corner starts.
                int rows = (height - 30) / 40;
                for (int row = 0; row <= rows; row++)
                {
                    // Index 3 is the side tile for style 0 and index 5 the one for the other
                    // style.
                    int tile = style == 0 ? 3 : 5;
                    if (row == rows)
                    {
                        g.DrawImage(Tiles2[tile], left, y + height - 55, 0);
                    }
                    else
                    {
                        g.DrawImage(Tiles2[tile], left, y + 15 + row * 40, 0);
                    }
                }
            }
        }

        public void DrawFrame(BatchWriter g, int x, int y, int w, int h, sbyte maxLine)
        {
            // Fills the whole rectangle with one fixed color.
            g.SetColor(4521779);
            g.FillRect(x, y, w, h);
        }

        public static void DrawFrameOutline(BatchWriter g, int x, int y, int w, int h, int idStatus)
        {
            g.SetColor(16446420);
            g.FillRect(x, y, w, h);
            // The first fill leaves a one-pixel border around this inner fill, whose color is
            // looked up in RowOffsets by idStatus.
            g.SetColor(RowOffsets[idStatus]);
            g.FillRect(x + 1, y + 1, w - 2, h - 2);
        }

        public static void DrawLabel(BatchWriter g, string text, int x, int y, int align)
        {
            // The shadow must be drawn first so the second call covers it.
            Hasher.flv.DrawText(g, text, x + 1, y + 1, align);
            Hasher.flt.DrawText(g, text, x, y, align);
        }

        public static void DrawLabelAt(BatchWriter g, string text, int x, int y, int align, sbyte idColorFont)
        {
            Hasher.flv.DrawText(g, text, x + 1, y + 1, align);
            SelectAltStyle((int)idColorFont).DrawText(g, text, x, y, align);
        }

        public static void DrawLabelVariant(BatchWriter g, string text, int x, int y, int align, sbyte idColorFont)
        {
            // The shadow style here is Hasher.fme, which SelectStyle also returns for id 7.
            Hasher.fme.DrawText(g, text, x + 1, y + 1, align);
            SelectStyle((int)idColorFont).DrawText(g, text, x, y, align);
        }

        public static void DrawLabelPair(BatchWriter g, string text, int x, int y, int align, sbyte shadowColorFont, sbyte idColorFont)
        {
            // Both passes take their style from SelectAltStyle, so the caller picks the shadow
            // color as well.
            SelectAltStyle((int)shadowColorFont).DrawText(g, text, x + 1, y + 1, align);
            SelectAltStyle((int)idColorFont).DrawText(g, text, x, y, align);
        }

        public virtual void paintSelect(BatchWriter g, int x, int y, int w, int h)
        {
            g.SetColor(16774758);
            g.FillRect(x, y, w, h);
        }

        public static Hasher SelectStyle(int id)
        {
            switch (id)
            {
                case 0:
                    return Hasher.fmc;
                case 4:
                    return Hasher.fmb;
                case 5:
                    return Hasher.fmd;
                case 2:
                    return Hasher.fmf;
                case 3:
                    return Hasher.fmg;
                case 1:
                    return Hasher.fmh;
                case 6:
                    return Hasher.fma;
                case 7:
                    return Hasher.fme;
                default:
                    return Hasher.fmc;
            }
        }

        /// <summary>
        /// Id 7 returns Hasher.flv, the shadow style that DrawLabel and DrawLabelAt use. Id 8
        /// exists only in this mapping, and SelectStyle has no case for it.
        /// </summary>
        public static Hasher SelectAltStyle(int id)
        {
            switch (id)
            {
                case 0:
                    return Hasher.flt;
                case 4:
                    return Hasher.fls;
                case 5:
                    return Hasher.flu;
                case 2:
                    return Hasher.flw;
                case 3:
                    return Hasher.flx;
                case 1:
                    return Hasher.fly;
                case 6:
                    return Hasher.flr;
                case 7:
                    return Hasher.flv;
                case 8:
                    return Hasher.flz;
                default:
                    return Hasher.flt;
            }
        }
    }
}
