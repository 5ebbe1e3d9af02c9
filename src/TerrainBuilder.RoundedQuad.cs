/*
 * Draws a rounded box: four 10-by-10 corner pieces from SharedBuffer at the box's corners, then
 * two crossing fills that cover everything between them.
 */
using UnityEngine;

namespace App.Rendering {
  public partial class TerrainBuilder {
    public static VertexBuffer SharedBuffer;
    public void EmitQuad(BatchWriter writer, int x, int y, int width, int height) {
      writer.DrawRegion(SharedBuffer, 0, 0, 10, 10, 0, x, y, 0);
      writer.DrawRegion(SharedBuffer, 0, 0, 10, 10, 2, x + width - 10, y, 0);
      writer.DrawRegion(SharedBuffer, 0, 0, 10, 10, 1, x, y + height - 10, 0);
      writer.DrawRegion(SharedBuffer, 0, 0, 10, 10, 7, x + width - 10, y + height - 10, 0);
      writer.SetColor(14203529);
      // These two bands cross in the middle and each leaves the 10-unit corner squares open, so a
      // width of 50 gives a 30-wide column.
      writer.FillRect(x + 10, y, width - 20, height);
      writer.FillRect(x, y + 10, width, height - 20);
    }
  }
}
