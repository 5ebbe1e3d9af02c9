/*
 * Draws a framed panel onto a Canvas from the ws images, or passes the whole job to EmitGlyphs
 * with aax when ws is null. The framed path draws in this order: a tiled header strip with end
 * caps above top, the colour-filled body, side pieces stacked outward from the vertical middle,
 * top and bottom rails, and a tiled base strip with caps below the bottom edge.
 */
namespace App.Rendering
{
    public partial class TerrainBuilder
    {
        public void LayoutGlyphs(Canvas canvas, int left, int top, int width, int height, int flags)
        {
            int lastRowEnd;
            int rowLimit;
            int remainder;
            int headerX;
            int rowOffset;
            int topRailX;
            int bottomRailX;
            int baseX;
            if(ws == null)
            {
                // With no ws images, top moves up 4 and height grows by 4, so the bottom edge
                // stays where it was.
                EmitGlyphs(canvas, left, top - 4, width, height + 4, flags, aax);
            }
            else
            {
                // Even widths become the next odd value (100 becomes 101) before any position is
                // worked out from width.
                if(width % 2 == 0)
                {
                    width += 1;
                }
                headerX = 0;
                // Header tiles are 10 wide and are laid while the offset is below width - 38,
                // which leaves room for the 19-wide caps drawn next at both ends.
                while (headerX < width - 38)
                {
                    canvas.DrawRegion(ws[1], 0, 0, 10, 14, 0, left - 2 + 19 + headerX, top + 9, Canvas.Left | Canvas.Bottom);
                    headerX += 10;
                }
                canvas.DrawRegion(ws[2], 0, 0, 19, 14, 0, left - 1, top + 9, Canvas.Left | Canvas.Bottom);
                canvas.DrawRegion(ws[2], 0, 0, 19, 14, 2, left - 2 + width - 19, top + 9, Canvas.Left | Canvas.Bottom);
                canvas.SetColor(16312512);
                canvas.FillRect(left + 5, top, width - 10, height);
                lastRowEnd = 15;
                // Side pieces are 30 tall and spread outward from the middle. rowLimit caps the
                // offset and is clamped to 0, so a short panel still gets its one centred piece.
                rowLimit = height / 2 - 15;
                if(rowLimit < 0)
                {
                    rowLimit = 0;
                }
                rowOffset = 0;
                // For height 100, rowLimit is 35. Offset 0 draws one centred piece, offset 30 adds
                // one below and one above and sets lastRowEnd to 45, and the loop stops at 60.
                while (rowOffset <= rowLimit)
                {
                    canvas.DrawRegion(ws[6], 0, 0, 8, 30, 0, left + 3, top + height / 2 + rowOffset - 15, 0);
                    canvas.DrawRegion(ws[6], 0, 0, 8, 30, 2, left + width - 1 - 8, top + height / 2 + rowOffset - 15, 0);
                    if(rowOffset > 0)
                    {
                        canvas.DrawRegion(ws[6], 0, 0, 8, 30, 0, left + 3, top + height / 2 - rowOffset - 15, 0);
                        canvas.DrawRegion(ws[6], 0, 0, 8, 30, 2, left + width - 1 - 8, top + height / 2 - rowOffset - 15, 0);
                    }
                    lastRowEnd = rowOffset + 15;
                    rowOffset += 30;
                }
                // The leftover pieces are cut to size and placed just past lastRowEnd on both
                // sides. For height 100 the leftover is 5, which fills 45 to 50 from the middle
                // each way. A short panel gives a negative leftover, so nothing is drawn.
                remainder = (height / 2 - 15) % 30;
                if(remainder > 0)
                {
                    canvas.DrawRegion(ws[6], 0, 0, 8, remainder, 0, left + 3, top + height / 2 + lastRowEnd, 0);
                    canvas.DrawRegion(ws[6], 0, 0, 8, remainder, 2, left + width - 1 - 8, top + height / 2 + lastRowEnd, 0);
                    canvas.DrawRegion(ws[6], 0, 0, 8, remainder, 0, left + 3, top + height / 2 - lastRowEnd - remainder, 0);
                    canvas.DrawRegion(ws[6], 0, 0, 8, remainder, 2, left + width - 1 - 8, top + height / 2 - lastRowEnd - remainder, 0);
                }
                // Rails are only drawn on panels at least 20 tall.
                if(height >= 20)
                {
                    topRailX = 0;
                    while (topRailX < width - 38)
                    {
                        canvas.DrawRegion(ws[7], 0, 0, 10, 8, 0, left + 19 + topRailX, top, 0);
                        topRailX += 10;
                    }
                    canvas.DrawRegion(ws[4], 0, 0, 17, 8, 0, left + 3, top, 0);
                    canvas.DrawRegion(ws[4], 0, 0, 17, 8, 2, left + width - 2 - 16, top, 0);
                }
                if(height >= 20)
                {
                    bottomRailX = 0;
                    while (bottomRailX < width - 38)
                    {
                        canvas.DrawRegion(ws[7], 0, 0, 10, 8, 1, left + 19 + bottomRailX, top + height, Canvas.Left | Canvas.Bottom);
                        bottomRailX += 10;
                    }
                    canvas.DrawRegion(ws[4], 0, 0, 17, 8, 1, left + 3, top + height, Canvas.Left | Canvas.Bottom);
                    canvas.DrawRegion(ws[4], 0, 0, 17, 8, 3, left + width - 2 - 16, top + height, Canvas.Left | Canvas.Bottom);
                }
                baseX = 0;
                // The base strip follows the header tiling, shifted 4 to the right, and is drawn
                // from the bottom edge with a different transform argument.
                while (baseX < width - 38)
                {
                    canvas.DrawRegion(ws[1], 0, 0, 10, 14, 1, left + 2 + 19 + baseX, top + height, 0);
                    baseX += 10;
                }
                canvas.DrawRegion(ws[2], 0, 0, 19, 14, 1, left + 2, top + height, 0);
                canvas.DrawRegion(ws[2], 0, 0, 19, 14, 3, left + 2 + width - 19, top + height, 0);
            }
        }
    }
}
