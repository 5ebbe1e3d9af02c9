/*
 * Draws a fixed panel by stamping images from xb through the BatchWriter at offsets from the
 * origin (b, c), with f and g acting as width and height. The interior and edge strips step by
 * fixed 30- and 15-pixel offsets, while the corners, bottom edge, right edge and centred column
 * move with f and g.
 */
using UnityEngine;
namespace App.Rendering
{
    public partial class TerrainBuilder
    {
        public static void DrawGlyphs(BatchWriter a, int b, int c, int f, int g)
        {
            // The interior is a 3-wide, 4-tall grid on a 30-pixel pitch that cycles xb[8..11]. Its
            // offsets stop at 120 whatever f and g are.
            a.DrawImage(xb[8], b + 30, c + 30, 0);
            a.DrawImage(xb[9], b + 60, c + 30, 0);
            a.DrawImage(xb[10], b + 90, c + 30, 0);
            a.DrawImage(xb[11], b + 30, c + 60, 0);
            a.DrawImage(xb[8], b + 60, c + 60, 0);
            a.DrawImage(xb[9], b + 90, c + 60, 0);
            a.DrawImage(xb[10], b + 30, c + 90, 0);
            a.DrawImage(xb[11], b + 60, c + 90, 0);
            a.DrawImage(xb[8], b + 90, c + 90, 0);
            a.DrawImage(xb[11], b + 30, c + 120, 0);
            a.DrawImage(xb[8], b + 60, c + 120, 0);
            a.DrawImage(xb[9], b + 90, c + 120, 0);

            // Corners sit 30 in from the far edges. With f = 150, g = 180 and the origin at 0,0,
            // they land at x 120 and y 150.
            a.DrawImage(xb[7], b, c, 0);
            a.DrawImage(xb[5], b, c + g - 30, 0);
            a.DrawImage(xb[6], b + f - 30, c, 0);
            a.DrawImage(xb[4], b + f - 30, c + g - 30, 0);

            a.DrawImage(xb[22], b + 30, c, 0);
            a.DrawImage(xb[23], b + 60, c, 0);
            a.DrawImage(xb[24], b + 75, c, 0);
            a.DrawImage(xb[25], b + 90, c, 0);

            a.DrawImage(xb[17], b, c + 30, 0);
            a.DrawImage(xb[18], b, c + 60, 0);
            a.DrawImage(xb[19], b, c + 75, 0);
            a.DrawImage(xb[20], b, c + 90, 0);
            a.DrawImage(xb[21], b, c + 105, 0);
            a.DrawImage(xb[21], b, c + 120, 0);

            a.DrawImage(xb[0], b + 30, c + g - 30, 0);
            a.DrawImage(xb[1], b + 60, c + g - 30, 0);
            a.DrawImage(xb[2], b + 75, c + g - 30, 0);
            a.DrawImage(xb[3], b + 90, c + g - 30, 0);

            a.DrawImage(xb[12], b + f - 30, c + 30, 0);
            a.DrawImage(xb[13], b + f - 30, c + 60, 0);
            a.DrawImage(xb[14], b + f - 30, c + 75, 0);
            a.DrawImage(xb[15], b + f - 30, c + 90, 0);
            a.DrawImage(xb[15], b + f - 30, c + 105, 0);
            a.DrawImage(xb[15], b + f - 30, c + 120, 0);

            // This column is centred at b + f/2 using integer division, so f = 151 gives 75, and
            // each image is drawn with last argument 3. Only the third image follows g.
            a.DrawImage(xb[26], b + f / 2, c + 20, 3);
            a.DrawImage(xb[27], b + f / 2, c + 35, 3);
            a.DrawImage(xb[27], b + f / 2, c + g - 15, 3);
            a.DrawImage(xb[28], b + f / 2, c + 100, 3);
        }
    }
}
