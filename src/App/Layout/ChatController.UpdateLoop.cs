namespace App.Layout
{
	public partial class ChatController : ViewBase, IInputHandler
	{
		public static ChatController Current;
		public static int[] Ranks;
		public static int[] Kinds2;
		public static string[] Names2;
		public static int[] XPositions;
		public static int[] YPositions;
		public static int[] Priorities;
		public static int[] Weights;
		public static int[] Timers;
		public static int[] Flags2;
		public static Cell[] Cells;
		public static int[] Slots;
		public static int[] Owners;
		public static int[] Bits;
		public static int[] Groups;
		public static int[] Widths2;
		public static short[] Offsets;
		public static EntityList Entities = new EntityList();
		public static EntityList CommandBuffer = new EntityList();
		public static MessageLog Hud = new MessageLog();
		public static MessageLog cmd = new MessageLog();
		public static ViewCache ActiveView = new ViewCache();
		public static ViewCache cacheTable = new ViewCache();
		public static Cell FallbackStyle;
		public static Cell DefaultStyle;
		public static bool IsTransitioning;
		public static bool IsLoading2;
		public static bool IsAnimating;
		public static bool IsGameEnded;
		public static bool IsReplay;
		public static bool IsDragging;
		public static bool IsSelecting;
		public static bool IsLocked;
		public static bool IsPaused;
		public static bool IsChatActive;
		public static bool HasOffset;
		public static int BaselineOffset;
		public static int CursorIndex;
		public static int SelectedX;
		public static int SelectedY;
		public static int ViewX;
		public static int ViewY;
		public static int BaseWidth;
		public static int BaseHeight;
		public static int PanelY2;
		public static int PanelWidth;
		public static int ScreenWidth;
		public static int ScreenHeight;
		public static int HeightUnit;
		public static int HeaderHeight;
		public static int PreviousWidth;
		public static int TopInset;
		public static int ContentHeight;
		public static int BottomInset;
		public static int ColumnSize;
		public static int InvertedWidth;
		public static int InvertedHeight;
		public static int HeightOffset;
		public static int DoubleHeight;
		public static int ScaledWidth;
		public static int ScaledHeight;
		public static int CellWidth;
		public static int CellHeight;
		public static int TileOffsetX;
		public static int TileOffsetY;
		public static int MaxX;
		public static int MaxY;
		public static int OriginX;
		public static int OriginY;
		public static int DefaultX;
		public static int DefaultY;
		public static int LastCursorY;
		public static int TileColumn;
		public static int TileRow;
		public static int RightEdge;
		public static int BottomEdge;
		public static int PanelX;
		public static int PanelY;
		public static int PanelInset;
		public static int StatusX;
		public static int StatusY;
		public static int IconX;
		public static int IconY;
		public static int Marker;
		public static int CellSize;
		public static int DeltaX;
		public static int DeltaY;
		public static int ScrollX;
		public static int ScrollY;
		public static int ScreenLimit;
		public static int ContentWidth;
		public static int Margin;
		public static int ColumnWidth;
		public static long StartTicks;
		public static long LastTicks;
		public bool IsLoading;
		public bool IsDirty;
		public bool isVisible;
		public bool isActive;
		public bool IsPaused2;
		public int layoutTop;
		public int LabelX;
		public int LabelY;
		public int MarginY;
		public int ScrollStart;
		public int ScrollEnd;
		public int ScrollStep;
		public int ScrollOffset;
		public int ScrollLimit;
		public int LastResult;
		public int ViewWidth;
		public int HeightUnits;
		public int initialIndex;
		public int originX;
		public int originY;
		public int pageHeight;
		public int LineGap;
		public int currentPath;
		public int remainingTime;
		public long spawnTicks;
		public long lastTicks;
		public string sourceText;
		public string labelText;
		public string[] labelLines;
		public int[] Ids;
		public int[] Lefts;
		public int[] Tops;
		public int[] Widths;
		public int[] Kinds;
		public int[] Flags;
		public string[] Names;
		public string[] Titles;
		public int[] CharCodes;
		public int[] CharWidths;
		public int[] CharSpacing;
		public int[] CharKerning;
		public int[] CharOffsets;
		public Collider Requests;
		public ResourceEntry NameEntry;
		public ResourceEntry LabelEntry;
		public ResourceEntry IconEntry;
		public ResourceEntry HintEntry;
		public ResourceEntry TagEntry;
		private Sprite[] Tiles = new Sprite[10];
		private Sprite[] Sprites = new Sprite[10];
		private Cell CounterSprite;
		private Cell BorderSprite;
		private Cell Body;
		private Cell MarkerSprite;
		private Cell Footer;
		private Cell FrameSprite;
		private Cell IconSprite;

		// The five floating-text slots start free (-1); the HUD images are placeholders named by field.
		private void InitializeSlots()
		{
			// A slot is free while its rank is -1, and paint draws slot n only when Ranks[n] is
			// not -1. Each array here holds five entries because paint loops over exactly five
			// slots.
			Ranks = new int[] { -1, -1, -1, -1, -1 };
			Kinds2 = new int[5];
			Names2 = new string[5];
			XPositions = new int[5];
			YPositions = new int[5];
			Priorities = new int[5];
			Weights = new int[5];
			Timers = new int[5];
			Flags2 = new int[5];
			CounterSprite = Config.qje("hud/CounterSprite");
			BorderSprite = Config.qje("hud/BorderSprite");
			Body = Config.qje("hud/Body");
			MarkerSprite = Config.qje("hud/MarkerSprite");
			Footer = Config.qje("hud/Footer");
			FrameSprite = Config.qje("hud/FrameSprite");
			IconSprite = Config.qje("hud/IconSprite");
			FallbackStyle = Config.qje("hud/FallbackStyle");
			DefaultStyle = Config.qje("hud/DefaultStyle");
		}

		private static void UpdateBounds() => ComputeBounds();

		/// <summary>
		/// Linear search by aer that returns the first match, or null when none matches. Every
		/// entry is cast to Game, so any other type in Entities throws InvalidCastException.
		/// </summary>
		private Game qmv(int id)
		{
			for (int n = 0; n < Entities.Count(); n++)
			{
				Game character = (Game)Entities.ItemAt(n);
				if (character.aer == id)
				{
					return character;
				}
			}
			return null;
		}

		private void qjn()
		{
		}

		private void qkn()
		{
		}

		private void qju()
		{
		}

		private void qjv()
		{
		}

		private static readonly App.Rendering.GridPainter Painter = new App.Rendering.GridPainter();

		/// <summary>
		/// The steps run in this fixed order each frame. Actors update before effects, so an effect
		/// added during an actor's update gets its first update in the same frame.
		/// </summary>
		public override void update()
		{
			UpdateMovement();
			UpdateStates();
			ApplyLayout();
			ClampScroll();
			Advance();
			for (int n = 0; n < Canvas.Actors.Count(); n++)
			{
				// Each actor gets update and then urw, in list order. The cast means a non-Avatar
				// entry throws.
				App.Rendering.Avatar character = (App.Rendering.Avatar)Canvas.Actors.ItemAt(n);
				character.update();
				character.urw();
			}
			// Walks backwards so RemoveAt(n) shifts only entries already visited; a forward walk
			// would skip the effect after each removed one. An effect is removed only after its
			// update has run and set dxc.
			for (int n = Canvas.Effects.Count() - 1; n >= 0; n--)
			{
				ActorBase effect = (ActorBase)Canvas.Effects.ItemAt(n);
				effect.update();
				if (effect.dxc)
				{
					Canvas.Effects.RemoveAt(n);
				}
			}
		}

		/// <summary>
		/// Later calls land later in the display list and so on top. The order is frame, low layer,
		/// actors, middle layer, effects, high layer, then texts and overlays.
		/// </summary>
		public override void paint(Canvas g)
		{
			DrawFrame(g);
			PaintLayer(g, EffectLayers.Low);
			for (int n = 0; n < Canvas.Actors.Count(); n++)
			{
				App.Rendering.Avatar character = (App.Rendering.Avatar)Canvas.Actors.ItemAt(n);
				// A hidden character is skipped entirely, its bubble included.
				if (character.Hidden)
				{
					continue;
				}
				// A dying character (state 4) is drawn where its death motion (UpdateMotion) has moved it.
				bool dying = character.ActionState == 4;
				character.PaintFrame(g, dying ? character.SpawnX : character.PosX, dying ? character.SpawnY : character.PosY, 0, true);
				character.Draw(g);
				character.PaintEffectsOfKind(g, 0);
				character.Bubble?.Paint(g);
			}
			PaintLayer(g, EffectLayers.Middle);
			for (int n = 0; n < Canvas.Effects.Count(); n++)
			{
				((ActorBase)Canvas.Effects.ItemAt(n)).paint(g);
			}
			PaintLayer(g, EffectLayers.High);
			// Five matches the slot arrays made in InitializeSlots.
			for (int n = 0; n < 5; n++)
			{
				if (Ranks[n] != -1)
				{
					Hasher.fmc.DrawText(g, Names2[n], XPositions[n], YPositions[n], 2);
				}
			}
			if (CommandBuffer.Count() > 0)
			{
				// Only the oldest queued command is drawn, at x = remainingTime, y = 0.
				FontRenderer.dth.DrawText(g, (string)CommandBuffer.ItemAt(0), remainingTime, 0, 0);
			}
			if (CharCodes != null)
			{
				// string.Concat joins the numbers with no separator, so { 1, 23 } prints as "123".
				Hasher.fmc.DrawText(g, string.Concat(CharCodes), Config.bxo / 2, pageHeight, 2);
			}
			RenderCells(g);
			DrawItem(g, true, Game.Instance());
			DrawLayout(g);
			Painter.Paint(g);
			for (int n = 0; n < Hud.Texts.Count; n++)
			{
				Hasher.fmc.DrawText(g, Hud.Texts[n], Config.bxo / 2, n * Sea.FontHeight, 2);
			}
			if (Config.byb.Visible)
			{
				for (int n = 0; n < Config.byb.Items.Count(); n++)
				{
					Hasher.fmc.DrawText(g, ((ResourceEntry)Config.byb.Items.ItemAt(n)).Caption, Config.bxo / 2, Config.bxp / 3 + n * Sea.FontHeight, 2);
				}
			}
		}

		// An effect layer that Submit fills: each effect's image at its point.
		private static void PaintLayer(Canvas g, EffectList layer)
		{
			for (int n = 0; n < layer.Count(); n++)
			{
				MapEffect effect = (MapEffect)layer.ItemAt(n);
				// Each entry is cast to MapEffect, so another type in the layer throws.
				g.DrawImage(Codec.ghv(effect.Id, Codec.ghs, 23000), effect.X, effect.Y, 3);
			}
		}
		public ChatLog PublicLog = new ChatLog();
		public ChatLog PrivateLog = new ChatLog();
	}
}
