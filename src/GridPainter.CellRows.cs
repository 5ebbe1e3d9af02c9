/*
 * Draws each row's cell at a position that slides back along that row's step as czv grows, adding
 * a tile or terrain overlay, then advances czv and flips GameRegistry.Frame when it reaches czw.
 */
namespace App.Rendering
{
public partial class GridPainter
{
	private void DrawRows(BatchWriter canvas) {
		int row = 0;
		while (row < RowOffsets.Length) {
			// Multiplying before dividing keeps integer precision: value 200, step 50, czv 40
			// gives 200 - 2000/100 = 180.
			int x = RowValues[row][0] - RowSteps[row][0] * czv / 100;
			int y = RowValues[row][1] - RowSteps[row][1] * czv / 100;
			Cell cell = GameRegistry.Cells[GameRegistry.Frame][row];
			if (Sea.Enabled) {
				int frame = 0;
				// Frame 1 picks the second 50-pixel band of the tile sheet.
				if (PendingCount > 0 && CurrentStage == StageByRow[row]) {
					frame = 1;
				}
				DrawCell(canvas, cell, x, y, 20, false);
				if (cell.Unit == null || cell.Unit.State == 0) {
					if (row == 2 && Mode == 0) {
						canvas.Draw(Tiles[1], 0, frame * 50, 50, 50, 0, x, y, 3);
					} else {
						canvas.Draw(Tiles[0], 0, frame * 50, 50, 50, 0, x, y, 3);
					}
				}
			} else {
				DrawCell(canvas, cell, x, y, 20, false);
				canvas.Draw(TerrainBuilder.Overlay, x, y, 3);
			}
			row = row + 1;
		}
		czv = czv + 1;
		if (czv >= czw) {
			czv = 0;
			GameRegistry.Frame = (sbyte)(GameRegistry.Frame != 0 ? 0 : 1);
		}
	}

	private void DrawCell(BatchWriter canvas, Cell cell, int x, int y, int size, bool waving) {
		if (waving) {
			Renderer renderer = TerrainBuilder.WaveRenderer;
			// With a non-negative Tick, the y offset moves through -2, -1 and 0, one step every 5
			// ticks.
			renderer.DrawWave(2, x, y - 2 + Sea.Tick / 5 % 3, 0, 3, canvas);
		} else {
			cell.Draw(canvas, x, y, size);
			ShapeBuilder shape = ShapeBuilder.For(cell.GetShapeKey());
			shape.Draw(canvas, x - 10, y - 10, size);
		}
	}
}
}
