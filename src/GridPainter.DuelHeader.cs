/*
 * Draws a mirrored two-sided header onto the canvas, with each avatar's bars, head and label on
 * its own side. It then draws a row of small markers between the two sides. Frame images come from
 * the shared Cells array, and the markers depend on the Renderer counters arg and arh.
 */
namespace App.Rendering
{
  public partial class GridPainter
  {
    public static void LayoutNodes(Canvas canvas, Avatar left, Avatar right)
    {
      int centerX = GridMetrics.frr;
      int spread = 84;
      int top = 30;
      // While Cells is null nothing is drawn; uik is called instead and the method returns, so the
      // Cells indexes below assume it is loaded.
      if (Cells == null)
      {
        uik();
        return;
      }
      canvas.DrawImage(Cells[0], centerX - spread, top, 3);
      // The same image as the left frame, drawn through a 129x40 region with transform 2 at the
      // mirrored position centerX + spread.
      canvas.DrawRegion(Cells[0], 0, 0, 129, 40, 2, centerX + spread, top, 3);
      canvas.DrawImage(Cells[4], centerX, top - 12, 3);
      Renderer.ari(canvas, Hasher.fmc, centerX + 1, top - 17, 2);
      if (left != null)
      {
        // The first argument is 96 only when Limit equals 100, else 98; the left side passes false
        // where the right side passes true.
        LayoutLine(canvas, left.Limit == 100 ? (sbyte)96 : (sbyte)98, left.BaseSpeed,
            left.Phase2, centerX - 110, top - 16, 0, 9, 87, 0, false, left.CurSpeed, true, 0);
        LayoutLine(canvas, (sbyte)97, left.ekb, left.ekd, centerX - 112 + 5, top - 2,
            0, 9, 50, 4, false, 0, true, 0);
        left.paintHead(canvas, centerX - 130, top - 4, 2);
        // Below 100 the Limit itself is shown with variant 0; otherwise ekj is shown with variant
        // 5.
        if (left.Limit < 100)
          TerrainBuilder.DrawLabelVariant(canvas, left.Limit + string.Empty, centerX - 116, top + 6, 2, (sbyte)0);
        else
          TerrainBuilder.DrawLabelVariant(canvas, left.ekj + string.Empty, centerX - 115, top + 6, 2, (sbyte)5);
      }
      if (right != null)
      {
        LayoutLine(canvas, right.Limit == 100 ? (sbyte)96 : (sbyte)98, right.BaseSpeed,
            right.Phase2, centerX + 24, top - 16, 0, 9, 87, 0, true, right.CurSpeed, true, 0);
        LayoutLine(canvas, (sbyte)97, right.ekb, right.ekd, centerX + 57, top - 2,
            0, 9, 50, 4, true, 0, true, 0);
        right.paintHead(canvas, centerX + 130, top - 4, 0);
        if (right.Limit < 100)
          TerrainBuilder.DrawLabelVariant(canvas, right.Limit + string.Empty, centerX + 116, top + 6, 2, (sbyte)0);
        else
          TerrainBuilder.DrawLabelVariant(canvas, right.ekj + string.Empty, centerX + 117, top + 6, 2, (sbyte)5);
      }
      // The markers need a positive MaxDepth and both avatars.
      if (MaxDepth <= 0 || left == null || right == null)
      {
        return;
      }
      for (int i = 1; i <= MaxDepth; i++)
      {
        // When CursorY is 4, the arg markers go left and the arh markers go right; otherwise the
        // two sides swap.
        if (left.CursorY == 4)
        {
          // Each marker sits 8 px further out than the last, for example i=1 at centerX-17 and i=2
          // at centerX-25. The source row is 0 while the counter is below i, else 14 for arg and 7
          // for arh.
          canvas.DrawRegion(Cells[3], 0, Renderer.arg < i ? 0 : 14, 7, 7, 0, centerX - 9 - i * 8, top, 3);
          canvas.DrawRegion(Cells[3], 0, Renderer.arh < i ? 0 : 7, 7, 7, 0, centerX + 9 + i * 8, top, 3);
        }
        else
        {
          canvas.DrawRegion(Cells[3], 0, Renderer.arg < i ? 0 : 14, 7, 7, 0, centerX + 9 + i * 8, top, 3);
          canvas.DrawRegion(Cells[3], 0, Renderer.arh < i ? 0 : 7, 7, 7, 0, centerX - 9 - i * 8, top, 3);
        }
      }
    }
  }
}
