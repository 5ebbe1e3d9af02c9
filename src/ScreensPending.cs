// Stand-in for the map characters area's Avatar members the shop menu calls, until that area is merged.
namespace App.Rendering
{
	public partial class Avatar : TerrainBuilder
	{
		public int Mode2;
		public int Phase5;
		public short FaceId;
		public void SetFaceId(short a) { Phase5 = 0; FaceId = a; }
		public static void eul(Canvas g, short a, short b, short c, int x, int y, int trans) { }
	}
}
