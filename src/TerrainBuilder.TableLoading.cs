/*
 * Fills two eight-slot vertex buffer arrays, loading each slot from a name made of a TextTable
 * prefix, the slot index and a suffix.
 */
namespace App.Rendering
{
	public partial class TerrainBuilder
	{
		public void LoadTables()
		{
			int index, secondIndex;
			FirstTable = new VertexBuffer[8];
			for (index = 0; index < FirstTable.Length; index = index + 1)
			{
				FirstTable[index] = VertexBuffer.Load(TextTable.tce(TextTable.pdg) + index.ToString() + TextTable.tce(TextTable.pdh));
			}
			SecondTable = new VertexBuffer[8];
			for (secondIndex = 0; secondIndex < SecondTable.Length; secondIndex = secondIndex + 1)
			{
				// Uses the same pdh suffix as the first loop; only the prefix differs.
				SecondTable[secondIndex] = VertexBuffer.Load(TextTable.tce(TextTable.pdi) + secondIndex.ToString() + TextTable.tce(TextTable.pdh));
			}
		}
	}
}
