/*
 * Draws a two-layer tiled frame from TileSprites: an outer ring of border tiles, an inner ring
 * inset inside it, a solid fill for the interior and, for style 0 only, a strip of tiles centred
 * above the top edge. Each edge is laid as repeated tiles whose final tile is pinned against the
 * far corner, so any width or height closes cleanly. When TileSprites is null it logs and falls
 * back to DrawTileFrame on a rectangle shrunk by 16 on every side.
 */
namespace App.Rendering {
	public partial class TerrainBuilder {
		public static void DrawTileGrid (BatchWriter writer, int left, int top, int width, int height, int style) {
			if (TileSprites == null) {
				Logger.Log (TextTable.tce (TextTable.pdf));
				DrawTileFrame (writer, left + 16, top + 16, width - 32, height - 32, style);
				return;
			}
			
			int baseIndex = 0;
			int offset = 0;
			int step = 36;
			int lastInset = 72;
			
			int posX;
			int posY;
			int frameHeight;
			int frameWidth;
			int count;
			int index;
			
			// Style only changes the outer top row: offset selects a different set of three top
			// sprites, and step and lastInset set its spacing and where its pinned last tile goes.
			if (style == 1) {
				offset = 22;
				step = 32;
				lastInset = 68;
			} else if (style == 2) {
				offset = 19;
				step = 32;
				lastInset = 68;
			}
			
			posX = left;
			posY = top;
			frameHeight = height;
			frameWidth = width;
			
			writer.DrawImage (TileSprites [baseIndex + offset], posX, posY, 0);
			writer.DrawImage (TileSprites [2 + baseIndex + offset], posX + frameWidth - 36, posY, 0);
			
			// The top edge draws count tiles. The last one is pinned at width - lastInset
			// rather than on the grid, so it meets the right corner. For width 200 and step 36,
			// count is 4, giving tiles at 36, 72, 108 and then 128.
			count = (frameWidth - 73) / step + 1;
			for (index = 0; index < count; index++) {
				if (index == count - 1) {
					writer.DrawImage (TileSprites [1 + baseIndex + offset], posX + frameWidth - lastInset, posY, 0);
				} else {
					writer.DrawImage (TileSprites [1 + baseIndex + offset], posX + step + index * step, posY, 0);
				}
			}
			
			// The outer bottom row ignores style and always uses a 36 step with no offset.
			count = (frameWidth - 73) / 36 + 1;
			
			for (index = 0; index < count; index++) {
				if (index == count - 1) {
					writer.DrawImage (TileSprites [7 + baseIndex], posX + frameWidth - 72, posY + frameHeight - 38, 0);
				} else {
					writer.DrawImage (TileSprites [7 + baseIndex], posX + 36 + index * 36, posY + frameHeight - 38, 0);
				}
			}
			
			// Side tiles step 38 down, starting under the 36-high top corner. For height 200,
			// count is 125 / 38 + 1 = 4, giving rows at 36, 74, 112 and then pinned at 124.
			count = (frameHeight - 36 - 39) / 38 + 1;
			
			for (index = 0; index < count; index++) {
				if (index == count - 1) {
					writer.DrawImage (TileSprites [3 + baseIndex], posX + 4, posY + frameHeight - 76, 0);
					writer.DrawImage (TileSprites [5 + baseIndex], posX + frameWidth - 4 - 36, posY + frameHeight - 76, 0);
				} else {
					writer.DrawImage (TileSprites [3 + baseIndex], posX + 4, posY + 36 + index * 38, 0);
					writer.DrawImage (TileSprites [5 + baseIndex], posX + frameWidth - 4 - 36, posY + 36 + index * 38, 0);
				}
			}
			
			writer.DrawImage (TileSprites [4 + baseIndex], posX + 4, posY + frameHeight - 38, 0);
			writer.DrawImage (TileSprites [6 + baseIndex], posX + frameWidth - 36 - 4, posY + frameHeight - 38, 0);
			
			// The inner ring uses sprites 8 to 15 and sits 12 in from each side, 22 down from the
			// top (26 for style 2), and is 24 narrower and 30 shorter. For width 200, frameWidth
			// is 176 and count is 3, placing tiles at 36, 72 and 104.
			baseIndex = 8;
			posX = left + 12;
			posY = top + 22;
			
			if (style == 2) {
				posY = top + 26;
			}
			
			frameHeight = height - 30;
			frameWidth = width - 24;
			
			writer.DrawImage (TileSprites [baseIndex], posX, posY, 0);
			writer.DrawImage (TileSprites [2 + baseIndex], posX + frameWidth - 36, posY, 0);
			
			count = (frameWidth - 73) / 36 + 1;
			
			for (index = 0; index < count; index++) {
				if (index == count - 1) {
					writer.DrawImage (TileSprites [1 + baseIndex], posX + frameWidth - 72, posY, 0);
					writer.DrawImage (TileSprites [7 + baseIndex], posX + frameWidth - 72, posY + frameHeight - 36, 0);
				} else {
					writer.DrawImage (TileSprites [1 + baseIndex], posX + 36 + index * 36, posY, 0);
					writer.DrawImage (TileSprites [7 + baseIndex], posX + 36 + index * 36, posY + frameHeight - 36, 0);
				}
			}
			
			count = (frameHeight - 36 - 37) / 36 + 1;
			
			for (index = 0; index < count; index++) {
				if (index == count - 1) {
					writer.DrawImage (TileSprites [3 + baseIndex], posX, posY + frameHeight - 72, 0);
					writer.DrawImage (TileSprites [5 + baseIndex], posX + frameWidth - 36, posY + frameHeight - 72, 0);
				} else {
					writer.DrawImage (TileSprites [3 + baseIndex], posX, posY + 36 + index * 36, 0);
					writer.DrawImage (TileSprites [5 + baseIndex], posX + frameWidth - 36, posY + 36 + index * 36, 0);
				}
			}
			
			writer.DrawImage (TileSprites [4 + baseIndex], posX, posY + frameHeight - 36, 0);
			writer.DrawImage (TileSprites [6 + baseIndex], posX + frameWidth - 36, posY + frameHeight - 36, 0);
			
			// The fill runs from 35 inside each edge of the inner ring, so it is 70 smaller than
			// the ring in each direction and is drawn after the ring's tiles.
			writer.SetColor (16246726);
			writer.FillRect (posX + 35, posY + 35, frameWidth - 70, frameHeight - 70);
			
			if (style == 0) {
				writer.DrawImage (TileSprites [16], left + width / 2 - 84, top - 24, 0);
				writer.DrawImage (TileSprites [18], left + width / 2 + 84 - 24, top - 24, 0);
				
				// The five middle tiles start 60 left of centre and step 24, filling the span up
				// to where the right end tile begins at 60 right of centre.
				for (index = 0; index < 5; index++) {
					writer.DrawImage (TileSprites [17], left + width / 2 - 84 + 24 + index * 24, top - 24, 0);
				}
			}
		}
	}
}
