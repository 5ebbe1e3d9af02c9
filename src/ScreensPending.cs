// Stand-ins for the painting area's members these screens call, until the lead's versions are merged.
namespace App.Rendering
{
	public partial class TerrainBuilder
	{
		public static Renderer renderer = new Renderer();
		public static Glyph wa;
		public static Glyph vb;
		public static void DrawLabel(Canvas g, string text, int x, int y, int align, sbyte shadow, sbyte color) => Hasher.instance.DrawText(g, text, x, y, align);
		public static void EmitGlyphs(Canvas g, int x, int y, int w, int h, sbyte style, int row) => g.DrawRect(x, y, w, h);
		public static void PaintPanel(Canvas g, int x, int y, int w, int h, int style) => g.DrawRect(x, y, w, h);
		public static void BuildTerrainStrip(Canvas g, int x, int y, int w, int h, int style, int padding) => g.DrawRect(x, y, w, h);
		public static int Wrap(int v, int max, bool wrap) => v > max ? (wrap ? 0 : max) : v < 0 ? (wrap ? max : 0) : v;
		public static int abd(int v, int max, bool wrap) => Wrap(v, max, wrap);
		public static int Clamp(int v, int max, bool wrap) => Wrap(v, max, wrap);
	}
	public partial class Avatar : TerrainBuilder
	{
		public int Mode2;
		public int Phase5;
		public short FaceId;
		public void SetFaceId(short a) { Phase5 = 0; FaceId = a; }
		public static void eul(Canvas g, short a, short b, short c, int x, int y, int trans) { }
	}
}
public class Renderer
{
	public int frameCount = 1;
	public void DrawTabs(int frame, int x, int y, int transform, int anchor, Canvas g) { }
	public void PaintFrame(int frame, int x, int y, int transform, int anchor, Canvas g) => DrawTabs(frame, x, y, transform, anchor, g);
}
public class Hasher
{
	public static Hasher instance = new Hasher(), flv = instance, fmc = instance, emptyFont = instance, titleFont = instance, pageFont = instance;
	public void DrawText(Canvas g, string text, int x, int y, int anchor) => g.DrawText(text, x, y, anchor);
	public void fnu(Canvas g, string text, int x, int y, int anchor) => DrawText(g, text, x, y, anchor);
	public void DrawString(Canvas g, string text, int x, int y, int anchor) => DrawText(g, text, x, y, anchor);
}
public class Cleaner { public static int touchMode; }
public class TileDrawer { }
public class InputTarget
{
	public int flags;
	public int dispatched = -1;
	public bool HasFlag(int f) => (flags & f) != 0;
	public bool use(int f) => HasFlag(f);
	public void Dispatch(int key) { dispatched = key; }
	public void ewl(int key) => Dispatch(key);
}
public class Sea
{
	public static bool[] keys = new bool[16];
	public static bool touch;
	public static InputTarget input = new InputTarget();
	public static InputTarget byy => input;
	public static object activeDialog, blockingDialog;
	public static int tick, gameTick, fontHeight = 12, headerHeight = 20;
	public static int byo => tick;
	public static int byl => fontHeight;
	public static bool IsKeyPressed(int k) => keys[k];
	public static void ReleaseKey(int k) { keys[k] = false; }
	public static bool IsTouchInput() => touch;
	public static bool tzb(int k) => IsKeyPressed(k);
	public static void tzc(int k) => ReleaseKey(k);
	public static bool tyi() => IsTouchInput();
	public static void ResetClip(Canvas g) { g.TranslateX = 0; g.TranslateY = 0; }
	public static void ResetTranslate(Canvas g) => ResetClip(g);
	public static void cbp(Canvas g) => ResetClip(g);
	public static DialogService dialogService = new DialogService();
	public static DialogService bzo => dialogService;
	public static int pointerX, pointerY;
	public static bool pointerReleased;
}
