namespace App.Layout
{
	// The screen and its services: size (Width/Height = bxo/bxp, GridMetrics'), touch flags, tick (Sea's), the popup
	// menu (byb), the screen host (byc), the current screen (bya) and image loading (qje).
	public class Config
	{
		public static bool bwl;
		public static bool bwn;
		public static bool ShowToolbar;
		public static bool cea;
		public static bool cdz;
		public static int cdv;
		public static bool[] BlockedSlots = new bool[10];
		public static Sidebar Sidebar = new Sidebar();
		public static PopupMenu byb = new PopupMenu();
		public static string Notice;

		public static int Width => GridMetrics.frp;
		public static int Height => GridMetrics.frq;
		public static int bxi => Sea.Tick;
		public static int bxo => Width;
		public static int bxp => Height;
		public static int ScreenWidth => Width;
		public static int ScreenHeight => Height;
		public static ViewBase bya => Game.Instance().CurrentScreen;
		public static Shell byc => Shell.Instance();
		public static Cell qje(string path) => new Cell(path, 1, 1);
		public static void ShowNotice(string text) { Notice = text; }
		public static void qhr() { }
	}
}
