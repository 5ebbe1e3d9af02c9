/*
 * Holds an avatar's state as public fields, plus static sprite resources shared by every instance.
 * The constructor stores an id and type and places the avatar; Find looks it up in Canvas.Actors
 * by that same pair. update either runs UpdateMotion when ActionState is 4 or adds the
 * PathLength/PathCount step to the position, then updates the bubble. Body drawing builds the
 * avatar from "parts/<id>" glyphs and skips ids of zero or below.
 */
namespace App.Rendering
{
	public partial class Avatar : TerrainBuilder
	{
		// Frame tables that nothing in the code fills: placeholders of the sizes the animators index.
		public static int[][] FrameData2 = { new int[1], new int[1], new int[1] };
		/// <summary>
		/// Static initializers run once when the class is first used; IconGlyphs holds the two
		/// glyphs DrawSprites indexes as 0 and 1.
		/// </summary>
		public static Glyph ShadowImage = Glyph.Load("shadow");
		public static Glyph[] IconGlyphs = Glyph.LoadAll("icons/", 2);
		public static Renderer LevelDots = BitmapFactory.Create("leveldots", 6, 6);
		public static Renderer HeaderSprites = BitmapFactory.Create("headers", 16, 16);
		public static Renderer FooterSprites = BitmapFactory.Create("footers", 16, 16);
		public static Renderer MarkSprites = BitmapFactory.Create("marks", 16, 16);
		public static Renderer SmallIconSprites = BitmapFactory.Create("smallicons", 16, 16);
		/// <summary>
		/// These two stay null until Layout first needs them.
		/// </summary>
		public static Renderer LargeIconSprites;
		public static Glyph IntervalGlyph;
		public static string[] egx;
		public static int egy;
		// Only the ids the code itself tests for are listed (BuildReport: 748 and 798 are listed headgear, 798 a shirt).
		public static short[] Codes = { 748, 798 };
		public static short[] ShirtIds = { 798 };
		public static short[] Keys = { }, HairIds = { }, GloveIds = { };
		public int Facing;
		public sbyte Level2;
		public short TypeCode;
		public string DisplayName;
		public string Name { get => DisplayName; set => DisplayName = value; }
		public int PosX, PosY;
		public int HomeX, HomeY;
		public int StartX, StartY;
		public int TargetX = -1, TargetY = -1;
		public int SpawnX, SpawnY;
		public int PathLength, PathCount;
		public EffectList PathNodes;
		// Step sizes until SetTargetPosition sets others: a step within ArriveRadius arrives.
		public int ArriveRadius = 4;
		public int FastSpeed = 6;
		public int MoveSpeed;
		public int StepSize;
		public int Direction, Direction2, Direction4;
		public sbyte Direction3;
		/// <summary>
		/// -1 keeps DrawSprites from drawing either strip until a value from 0 to 3 is set.
		/// </summary>
		public int Direction5 = -1, Offset2 = -1, Offset3;
		public int ActionState, ActionTimer, ActionValue, CurrentValue;
		public int Frame, Phase, Phase2, Phase3, Phase4 = -1, Phase5;
		public int Mode, Mode2;
		public sbyte Kind, Lock;
		public int Level, Limit;
		/// <summary>
		/// HeightOffset is the height from PosY to the body top, used by every overhead placement.
		/// </summary>
		public int HeightOffset = 52, HitRadius, Facing2, Recoil, Tier;
		public int BaseSpeed, CurSpeed, Velocity, Accum;
		public int Attack, Hp;
		public int Delay, Delay2, DirY, BaseY2, FallSpeed, TargetOffset, MoveProgress;
		public short BaseY;
		public long Elapsed, LastTick;
		public int Interval, Ticks, Charge, Timer, Stage, Seed;
		public int Cooldown, Cooldown2, cooldown, lastTick, tickCount, cachedKind, DefaultKind;
		public int ColIndex, RowIndex, Index, Group, CursorX, Marker;
		/// <summary>
		/// -1 turns off the mark and the icon in Layout.
		/// </summary>
		public sbyte CursorX2 = -1, CursorY = -1, HeaderRow, FooterRow;
		public bool IsDead, IsFlagged, IsFlipped, IsLocked, IsLocked2, IsReady, Hidden, Reversed, HasActiveItem, HasMatch, env;
		public short EquipHead, EquipBody, EquipFeet, FaceId = -1, GloveId;
		public short SavedHairId, SavedShirtId, SavedPantsId, SavedFaceId;
		public short FallbackFaceId = -1, FallbackPantsId = -1, AltFaceId = -1, AltShoeId = -1;
		public int FireTick, SeaTick, PosTick;
		public Glyph Token, spriteHandle, effectHandle, seaSprite, posSprite;
		public Renderer Reading;
		public int[] FrameData = new int[1];
		public int[] FrameDataAlt = new int[1];
		public int[] Waypoints = new int[1];
		public new int[][] Tiles;
		public int[][] frameTable = { new int[1] };
		public EffectList Effects = new EffectList();
		public EffectList Effects2 = new EffectList();
		public EffectList Handlers = new EffectList();
		public EffectList Routes = new EffectList();
		public TrainRoute elr;
		public long enk;
		public ChatBubble Bubble;
		public string PendingMessage;
		public Avatar Target;
		public Controller Controller;
		public Emitter Launcher;
		public short[] PartIds, eoe;
		public sbyte Status, emn;
		public int StatusTime, emp, emq, ekb, ekd, ekj;

		public Avatar()
		{
		}

		public Avatar(int id, sbyte type, string name, int x, int y)
		{
			// Facing and Level2 form the id/type pair that Find matches.
			Facing = id;
			Level2 = type;
			DisplayName = name;
			SetPosition(x, y);
			SyncPosition();
		}

		// Each frame after the subclass's own logic: the death motion, or the step along the path, and the bubble.
		public virtual void update()
		{
			// While ActionState is 4, the path step is not applied.
			if (ActionState == 4)
			{
				UpdateMotion();
			}
			else
			{
				// PathLength and PathCount act as per-frame deltas, e.g. 2 and -1 move the avatar
				// 2 px right and 1 px up on each call.
				PosX += PathLength;
				PosY += PathCount;
			}
			UpdateBubble(0);
		}

		// Each frame's timers and lists: effects, wearing effects, pets, the time-safe interval and the HP bar.
		public void urw()
		{
			UpdateEffects();
			UpdateEffects2();
			UpdatePets();
			updateTimeSafe();
			UpdateScroll();
		}



		public static Avatar Find(int id, sbyte type)
		{
			// A linear scan that returns the first match, or null when none matches.
			for (int i = 0; i < Canvas.Actors.Count(); i++)
			{
				Avatar avatar = (Avatar)Canvas.Actors.ItemAt(i);
				if (avatar.Facing == id && avatar.Level2 == type)
				{
					return avatar;
				}
			}
			return null;
		}


		// One body frame: feet, body and headgear at the frame, mirrored facing +X, then the head.
		public void eul(Canvas g, int x, int y, int frame, int dir, bool animate)
		{
			// Transform 2 is passed for dir 2 and 0 for every other dir.
			int trans = dir == 2 ? 2 : 0;
			int top = y - Facing2;
			DrawPart(g, EquipFeet, frame, x, top, trans);
			DrawPart(g, EquipBody, frame, x, top, trans);
			// Headgear is raised by HeightOffset less Tier; the head is drawn 38 px higher and
			// offset by Shift and Rank.
			DrawPart(g, EquipHead, frame, x, top - HeightOffset + Tier, trans);
			paintHead(g, x + Shift, top - HeightOffset - 38 + Rank, trans);
		}

		/// <summary>
		/// Draws hair, face and action at frame 0, all at the same point and in that order, so
		/// later parts cover earlier ones.
		/// </summary>
		public static void eul(Canvas g, short hair, short face, short action, int x, int y, int trans)
		{
			DrawPart(g, hair, 0, x, y, trans);
			DrawPart(g, face, 0, x, y, trans);
			DrawPart(g, action, 0, x, y, trans);
		}

		private static void DrawPart(Canvas g, short id, int frame, int x, int y, int trans)
		{
			if (id > 0)
			{
				// Frame selects a 24 × 32 column, e.g. frame 3 reads from srcX 72; the glyph is
				// loaded by id on every draw.
				g.DrawRegion(Glyph.Load("parts/" + id), frame * 24, 0, 24, 32, trans, x, y, 33);
			}
		}

		// The layers behind and in front of the body: the seat and sea overlays, then the fire and face ones.
		public void uqz(Canvas g, int x, int y, int dir)
		{
			// These counters advance only on calls that draw.
			PosTick++;
			SeaTick++;
			g.DrawImage(posSprite, x, y, 33);
			g.DrawImage(seaSprite, x, y, 33);
		}

		public void ura(Canvas g, int x, int y, int dir)
		{
			FireTick++;
			g.DrawImage(Token, x, y - HeightOffset, 33);
			g.DrawImage(effectHandle, x, y - HeightOffset, 33);
		}

		public void DrawTargetMarker(Canvas g, int x, int y)
		{
			g.DrawImage(Glyph.Load("target"), x, y, 3);
		}

		public virtual void updateActionFire()
		{
			// Once ActionTimer passes the last index, both the timer and ActionState go back to 0,
			// keeping the FrameData lookup in range. This method does not advance the timer
			// itself.
			if (ActionTimer > FrameData.Length - 1)
			{
				ActionTimer = 0;
				ActionState = 0;
			}
			ActionValue = FrameData[ActionTimer];
		}

		public virtual void paintOnlyShadown(Canvas g)
		{
			// The shadow is drawn at the avatar's own position, unaffected by HeightOffset or
			// Facing2.
			g.DrawImage(ShadowImage, PosX, PosY, 3);
		}
	}
}
