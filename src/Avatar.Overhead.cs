/*
 * Draws the decorations stacked above an avatar. Layout places a row of optional markers (target,
 * mark, small or large icon, interval glyph) at a height taken from PosY, HeightOffset and
 * Facing2, and moves offsetX right after each marker it draws. It then calls DrawSprites, which
 * stacks up to two animated strips above that row. DrawGrid, ShowLabel, DrawHeader and DrawFooter
 * each draw one element relative to PosY minus HeightOffset. LargeIconSprites and IntervalGlyph
 * are created the first time they are needed, so nothing is drawn for them in the frame where they
 * load.
 */
namespace App.Rendering
{
    public partial class Avatar : TerrainBuilder
    {
        public void DrawSprites(global::Canvas a, int b, int c)
        {
            // f is how far the second strip is lifted: 14 after an animated state 0, 12 after
            // states 1–3, so Offset2's strip sits above Direction5's.
            var f = 0;
            if (Direction5 >= 0)
            {
                if (Direction5 == 0)
                {
                    // State 0 cycles through rows 0, 1 and 2 of the 15 px tall strip as
                    // Sea.AnimationStep advances; the region is drawn at x = c, y = b.
                    a.DrawRegion(IconGlyphs[0], 0, Sea.AnimationStep % 3 * 15, 63, 15, 0, c, b, 3);
                    f += 14;
                }
                else if (Direction5 >= 1 && Direction5 <= 3)
                {
                    // States 1–3 map to fixed rows 3–5, e.g. Direction5 = 2 gives srcY 60. Values
                    // above 3 draw nothing and leave f unchanged.
                    a.DrawRegion(IconGlyphs[0], 0, (Direction5 + 2) * 15, 63, 15, 0, c, b, 3);
                    f += 12;
                }
            }

            if (Offset2 >= 0)
            {
                if (Offset2 == 0)
                {
                    a.DrawRegion(IconGlyphs[1], 0, Sea.AnimationStep % 3 * 15, 52, 15, 0, c, b - f, 3);
                    f += 14;
                }
                else if (Offset2 >= 1 && Offset2 <= 3)
                {
                    // Same mapping on the second glyph, which is 52 px wide, drawn f pixels
                    // higher.
                    a.DrawRegion(IconGlyphs[1], 0, (Offset2 + 2) * 15, 52, 15, 0, c, b - f, 3);
                    f += 12;
                }
            }
        }

        private void DrawGrid(global::Canvas a, int b, int c)
        {
            if (Level > 0)
            {
                // g is 0..9, changing every 4 frames over a 40-frame cycle, so dot i is
                // highlighted only while g == i; with Level above 10, dots 10 and up are never
                // highlighted.
                var g = (sbyte)(Sea.FrameCounter % 40 / 4);
                // h chooses a frame pair, changing every 20 frames; frame 2h is the plain dot and
                // frame 2h+1 the highlighted one.
                var h = (sbyte)(Sea.FrameCounter / 20 % (LevelDots.FrameCount / 2));
                for (int i = 0; i < Level; i++)
                {
                    int frame = h * 2 + ((g == i) ? 1 : 0);
                    // Dots are 6 px apart and centred on b: for Level 3 they sit at b-6, b and
                    // b+6.
                    LevelDots.DrawFrame(frame, b - (Level - 1) * 3 + i * 6, c, 0, 3, a);
                }
            }
        }

        public void ShowLabel(global::Canvas a, sbyte b)
        {
            global::Canvas g = a;
            string h = StringTable.Text013 + TextTable.Get(TextTable.LabelKey) + Limit;
            int i = PosX;
            int n = PosY - Facing2 - HeightOffset;
            // The label goes 28 px above the head top, which is PosY less Facing2 and
            // HeightOffset.
            int r = n - 28;
            TerrainBuilder.DrawLabel(g, h, i, r, 2, b);
        }

        public void DrawHeader(global::Canvas a, int b)
        {
            var r = PosY - HeightOffset;
            // The header sits 31 px above the body top and the footer 30 px.
            var s = r - 31;
            var i = (int) HeaderRow;
            var n = b;
            HeaderSprites.DrawFrame(i, n, s, 0, 3, a);
        }

        public void DrawFooter(global::Canvas a, int b)
        {
            var r = (PosY - HeightOffset - 30);
            FooterSprites.DrawFrame((int) FooterRow, b, r, 0, 3, a);
        }

        public void Layout(global::Canvas a)
        {
            // offsetX starts at 8 and loses 8 (or 9 for a large icon) for each element that will
            // be drawn, while each drawn element adds 16 or 18. This shifts the row left, e.g. a
            // small icon alone is drawn at PosX + 0.
            var offsetX = 8;
            var offsetY = PosY - HeightOffset - Facing2 - 25;
            var n = 0;
            // Screen 11 lifts the whole row by 3 px.
            if (Globals.ScreenId == 11) offsetY -= 3;
            if (CursorX2 > -1 && CursorX2 <= 2)
            {
                offsetX -= 8;
            }

            if (CursorY >= 0)
            {
                offsetX = (CursorY > 10) ? offsetX - 9 : offsetX - 8;
            }

            if (Interval > 0)
            {
                offsetX -= 8;
            }

            // A target marker also lowers every later element in the row by 10 px.
            if (!Canvas.SuppressMarkers && Target != null)
            {
                offsetX -= 10;
                offsetY += 10;
                DrawTargetMarker(a, PosX + offsetX, offsetY);
                offsetX += 16;
            }

            if (CursorX2 > -1 && CursorX2 <= 2)
            {
                MarkSprites.DrawFrame((int) CursorX2, PosX + offsetX, offsetY, 0, 3, a);
                offsetX += 16;
                // n = 14 records that the row is occupied, so DrawSprites clears it.
                n = 14;
            }

            if (CursorY >= 0)
            {
                if (CursorY > 10)
                {
                    // The first frame only creates the sheet; drawing starts the next frame.
                    if (LargeIconSprites == null)
                    {
                        string text = TextTable.Get(TextTable.LargeIconKey);
                        LargeIconSprites = BitmapFactory.Create(text, 16, 16);
                    }
                    else
                    {
                        // Ids from 11 up map to 3-frame groups, e.g. CursorY 12 uses frames 3–5,
                        // advancing every 6 ticks.
                        LargeIconSprites.DrawFrame(((int) CursorY - 11) * 3 + (Sea.FrameCounter / 6) % 3, PosX + offsetX, offsetY - 1, 0, 3, a);
                    }

                    offsetX += 18;
                }
                else
                {
                    // Small icons use 3 frames per id, advancing every 4 ticks.
                    SmallIconSprites.DrawFrame((int) CursorY * 3 + (Sea.FrameCounter / 4) % 3, PosX + offsetX, offsetY + 1, 0, 3, a);
                    offsetX += 16;
                }

                n = 14;
            }

            if (Interval > 0)
            {
                if (IntervalGlyph == null)
                {
                    IntervalGlyph = Glyph.Load(TextTable.Get(TextTable.IntervalIconKey));
                }
                else
                {
                    a.DrawRegion(IntervalGlyph, PosX + offsetX, offsetY, 3);
                }

                n = 14;
            }

            // The strips start n + 2 px above the row's offsetY, at x = PosX.
            DrawSprites(a, offsetY - n - 2, PosX);
        }
    }
}
