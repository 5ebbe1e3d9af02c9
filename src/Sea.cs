global using Clock = global::Sea;

// The game's shared frame state: tick counter, graphics flag, key and pointer input, text metrics.
public class Sea
{
	public static int Tick;
	public static bool bxk;
	public static bool Enabled;
	public static int HeaderHeight = 30;
	public static int FontHeight = 15;
	public static bool[] Keys = new bool[32];
	public static bool TouchInput;

	public static int tick => Tick;
	public static bool IsKeyPressed(int key) => Keys[key];
	public static void ReleaseKey(int key) { Keys[key] = false; }
	public static bool IsTouchInput() => TouchInput;
	public static void ResetClip(Canvas canvas) { canvas.TranslateX = 0; canvas.TranslateY = 0; canvas.SetClip(0, 0, GridMetrics.frp, GridMetrics.frq); }
	public static void ResetTranslate(Canvas canvas) => ResetClip(canvas);
	public static InputState ActiveDialog;
	public static InputState input { get => ActiveDialog; set => ActiveDialog = value; }
	public static InputState activeDialog { get => ActiveDialog; set => ActiveDialog = value; }
	public static InputState blockingDialog = new InputState();
	public static DialogService dialogService = new DialogService();
	public static int gameTick => Tick;
	public static int PointerX;
	public static int PointerY;
	public static bool PointerDown;
	public static void Touch(int x, int y) { PointerX = x; PointerY = y; PointerDown = true; }
	// The play screen's own input: no dialog is open when it is the active one.
	public static InputState bzi = new InputState();
	public static int AnimationStep => Tick;
	public static int FrameCounter => Tick;
	// The time in ms, set by the host each frame.
	public static long byi;
	// The current map: its id, width and the kind of ground at a point (no map data is loaded, so all of it is open).
	public static Sea Instance = new Sea();
	public int MapId;
	public int Width = GridMetrics.frp;
	public int GroundAt(int x, int y) => 0;
	public static long CurrentTimeMillis() => System.DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
	public static InputState bzj = new InputState();
	// The play screen's input, which panels return to.
	public static InputState bzf => InputState.ewj;
	public static InputState Input => bzf;
	public static InputState View => InputState.ewj;
	public static TabbedPanel Panel;
	public static ItemListTab ItemTab;
	public static long TimeOffset;
	public static App.Layout.ChatController Chat => App.Layout.ChatController.GetInstance();
	// The open message dialog: its text and buttons (no text: none open).
	public static string DialogText;
	public static EffectList DialogButtons;
	public static void ShowDialog(string text, EffectList buttons, bool flag) { DialogText = text; DialogButtons = buttons; }
	public static void ShowMessage(string text) => ShowDialog(text, new EffectList(), false);
	public static void CloseDialog() { DialogText = null; DialogButtons = null; }
	public static Menu ActiveMenu;
	public static Menu ShowMenu(string[] items, string title, short id) => new Menu(items, title, id);
	public static Menu ShowMenu(string title, bool flag, short id, string[] items) => ActiveMenu = ShowMenu(items, title, id);
	// The talk popup over a character (its buttons under a page of its text).
	public static DialogService bzp = new DialogService();
	public static App.Layout.ChatController Root => App.Layout.ChatController.GetInstance();
	// The layers open over the play screen, newest last.
	public static EffectList Layers = new EffectList();
	public static void Push(HudLayer layer) { Layers.Add(layer); }
	public static Message CreateMessage(EffectList quests) => new Message { Quests = quests };
	// The last bytes the server handed over as they are (HandleByteData).
	public static ByteBuffer Received;
	public static void tyu(ByteBuffer buffer) { Received = buffer; }
}
