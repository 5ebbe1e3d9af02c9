namespace App.Rendering
{
    public partial class TerrainBuilder
    {
        public const int aax = 0;
        public const int aay = 1;
        public static Renderer MainSheet, AltSheet, renderer, yu, xj, xs, xy, WaveRenderer;
        public static VertexBuffer[] Tiles2, Tiles3, Vertices, FirstTable, SecondTable, ws, wr, xb, zo, Cells;
        public static VertexBuffer wi, wg, vb, wa, vf, vg, ur, Overlay;
        public static int[] RowOffsets;
        public static int[] SlotOrder;

        // Art and colour tables that nothing in the code fills: blank placeholders of the sizes the painters index.
        static TerrainBuilder()
        {
            // Runs once, before any static member of the class is first used, so every sheet and
            // table is loaded before a wrapper below can draw with it.
            Tiles = Glyph.LoadAll("tiles/", 2);
            // Each LoadAll call fills an array with the given count of entries from its folder: 26
            // here, 29 for xb, 2 for zo and 17 for Cells.
            wr = Glyph.LoadAll("wr/", 26);
            xb = Glyph.LoadAll("xb/", 29);
            zo = Glyph.LoadAll("zo/", 2);
            Cells = Glyph.LoadAll("cells/", 17);
            wi = Glyph.Load("wi");
            wg = Glyph.Load("wg");
            vb = Glyph.Load("vb");
            wa = Glyph.Load("wa");
            vf = Glyph.Load("vf");
            vg = Glyph.Load("vg");
            ur = Glyph.Load("ur");
            Overlay = Glyph.Load("overlay");
            // Both sheets are wrapped with 6 and 6, while the remaining renderers use 16 and 16.
            MainSheet = new Renderer(Glyph.Load("mainsheet"), 6, 6);
            AltSheet = new Renderer(Glyph.Load("altsheet"), 6, 6);
            renderer = new Renderer(Glyph.Load("tabs"), 16, 16);
            yu = new Renderer(Glyph.Load("yu"), 16, 16);
            xs = new Renderer(Glyph.Load("xs"), 16, 16);
            xy = new Renderer(Glyph.Load("xy"), 16, 16);
            WaveRenderer = new Renderer(Glyph.Load("wave"), 16, 16);
            // Jagged tables of zeros: three rows of two ints here and three rows of five below, so
            // any index past those bounds throws.
            TileRows = new[] { new int[2], new int[2], new int[2] };
            TileIndexMap = new[] { new int[5], new int[5], new int[5] };
            // Six zeroed offsets, and SlotOrder holds a single zero entry.
            RowOffsets = new int[6];
            SlotOrder = new int[1];
        }

        /// <summary>
        /// These entry points only pass their arguments unchanged to DrawLabelAt, DrawLabelPair,
        /// DrawTile and DrawTileGrid.
        /// </summary>
        public static void DrawLabel(BatchWriter g, string text, int x, int y, int align, sbyte idColorFont) => DrawLabelAt(g, text, x, y, align, idColorFont);
        /// <summary>
        /// The shadow colour is passed ahead of the id colour, in that order.
        /// </summary>
        public static void DrawLabel(BatchWriter g, string text, int x, int y, int align, sbyte shadowColorFont, sbyte idColorFont) => DrawLabelPair(g, text, x, y, align, shadowColorFont, idColorFont);
        public static void EmitGlyphs(BatchWriter writer, int x, int y, int width, int height, sbyte style, int row) => DrawTile(writer, x, y, width, height, style, row);
        public static void PaintPanel(Canvas canvas, int x, int y, int width, int height, int style) => DrawTileGrid(canvas, x, y, width, height, style);
    }
}
