/*
 * Keeps static layout values, tile buffers and notice state for a grid painter, and paints two
 * layers, tiles then rows, when their registry sources are set. The setters only store their
 * arguments for later drawing.
 */
namespace App.Rendering
{
	public partial class GridPainter
	{
		public const int TileSize = 20;
		/// <summary>
		/// Copied once when the type initializes, so later changes to GridMetrics.frr are not
		/// picked up.
		/// </summary>
		public static int OriginX = GridMetrics.frr;
		public static int OriginY = 40;
		public static bool NeedsRedraw;
		public static int ScrollPosition;
		public static int SplitRow = -1;
		public static int PendingRows;
		public static int CarryCount;
		public static int czv;
		public static int czw = 100;
		public static int PendingCount;
		public static int CurrentStage;
		public static int Mode;
		public static int MaxDepth;
		public static int dbs;
		public static int dbt;
		public static sbyte Weather;
		public static string Notice;
		public static Hasher NoticeFont;
		public static VertexBuffer[] Tiles = Glyph.LoadAll("hotkeys/", 2);
		/// <summary>
		/// Stays null until uik assigns it.
		/// </summary>
		public static VertexBuffer[] Cells;
		// Layout and colour tables that nothing in the code fills: blank placeholders of the sizes the painters index.
		public static int[] RowOffsets = new int[3];
		public static int[][] RowValues = { new int[2], new int[2], new int[2] };
		public static int[][] RowSteps = { new int[2], new int[2], new int[2] };
		public static int[] StageByRow = new int[3];
		public static int[][] dbr = { new int[3] };
		public static int[] dbh = new int[4];
		public static int[] dbi = new int[4];

		private static bool uje() => false;
		private static void uik() { Cells = Glyph.LoadAll("duel/", 5); }
		public static void SetWeather(sbyte weather) { Weather = weather; }
		/// <summary>
		/// Replaces any earlier notice, setting text and font together.
		/// </summary>
		public static void ddy(string text, Hasher font) { Notice = text; NoticeFont = font; }

		public void Paint(Canvas canvas)
		{
			// Each layer is checked on its own, so either one can be drawn without the other. Rows
			// are always drawn after tiles.
			if (GameRegistry.guo != null) DrawTiles(canvas);
			if (GameRegistry.Cells != null) DrawRows(canvas);
		}
		public static Renderer Renderer = new Renderer();
		public static Renderer SubRenderer = new Renderer();
		public static int OffsetX;
		public static int OffsetY;
	}
}
