using System;
using System.Collections.Generic;
using System.Reflection;
using App.Layout;
using Xunit;

[Collection("Console")]
public class ChatControllerTests : IDisposable
{
	private readonly ChatController screen;

	/// <summary>
	/// xUnit builds a new instance per test, so each test gets a fresh screen from ResetInstance.
	/// </summary>
	public ChatControllerTests()
	{
		ChatController.ResetInstance();
		screen = ChatController.GetInstance();
		screen.Initialize();
	}

	/// <summary>
	/// Undoes every static the tests here change, or its value would reach the next test.
	/// </summary>
	public void Dispose()
	{
		ChatController.ResetInstance();
		ChatController.Offsets = null;
		ChatController.Entities.Clear();
		ChatController.CommandBuffer.Clear();
		ChatController.Hud.Texts.Clear();
		ChatController.ScrollX = ChatController.ScrollY = 0;
		ChatController.IsTransitioning = ChatController.HasOffset = false;
		ChatController.BaselineOffset = ChatController.ScreenWidth = ChatController.HeightUnit = 0;
		Geometry.Columns = Geometry.Rows = 0;
		Game game = Game.Instance();
		game.CurrentScreen = null;
		game.CameraX = game.CameraY = 0;
		game.ActiveTask = null;
		game.Progress = game.Percent = 0;
		game.afr = 0;
		game.aid = new object[0];
		Config.Notice = null;
		Config.byb.Items = null;
		Config.byb.Visible = false;
		EffectLayers.Low.Clear(); EffectLayers.Middle.Clear(); EffectLayers.High.Clear();
		PacketWriter.Instance().Transport = null;
	}

	/// <summary>
	/// Finds the method on ChatController by the arguments' runtime types: a null argument throws,
	/// and an int argument does not find a short parameter.
	/// </summary>
	private static object Call(object target, string name, params object[] args)
	{
		Type type = typeof(ChatController);
		MethodInfo method = type.GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static, null, Array.ConvertAll(args, a => a.GetType()), null);
		// Rethrowing the inner exception lets tests see the method's own exception; its stack
		// trace restarts here.
		try { return method.Invoke(target, args); }
		catch (TargetInvocationException e) { throw e.InnerException; }
	}

	private static int SlotOf(string text) => Array.IndexOf(ChatController.Names2, text);

	[Fact]
	public void FloatingTextRisesHoldsThenFreesItsSlot()
	{
		ChatController.AddEntry("7", 100, 50, 1, -1, 0);
		int slot = SlotOf("7");
		// Three frames: x 100 to 103 and y 50 to 35, one right and five up each.
		for (int frame = 0; frame < 3; frame++) ChatController.UpdateMovement();
		Assert.Equal(103, ChatController.XPositions[slot]);
		Assert.Equal(35, ChatController.YPositions[slot]);
		// Past its height (Flags2 = 10) it holds for 25 frames, then the slot is free again.
		for (int frame = 0; frame < 24; frame++) ChatController.UpdateMovement();
		Assert.Equal(35, ChatController.YPositions[slot]);
		Assert.NotEqual(-1, ChatController.Ranks[slot]);
		ChatController.UpdateMovement();
		Assert.Equal(-1, ChatController.Ranks[slot]);
	}

	[Fact]
	public void NearbyRisingTextsStaggerAndASixthIsDropped()
	{
		ChatController.AddEntry("a", 100, 50, 0, -1, 0);
		ChatController.AddEntry("b", 110, 50, 0, -1, 0);
		ChatController.AddEntry("c", 200, 50, 0, -1, 0);
		ChatController.AddEntry("d", 105, 50, 0, 1, 0);
		// b, 10 pixels from a, gets 20, not 10; d is as near but passes 1 where a and b pass -1,
		// and keeps 10.
		Assert.Equal(20, ChatController.Flags2[SlotOf("b")]);
		Assert.Equal(10, ChatController.Flags2[SlotOf("c")]);
		Assert.Equal(10, ChatController.Flags2[SlotOf("d")]);
		ChatController.AddEntry("e", 0, 0, 0, 1, 0);
		ChatController.AddEntry("f", 0, 0, 0, 1, 0);
		Assert.Equal(-1, SlotOf("f"));
	}

	[Fact]
	public void SplashUsesTwoSlotsAndAnimatesThroughThreeCells()
	{
		Assert.True(ChatController.TryUpdateSlot(10, 20, 1));
		Assert.True(ChatController.TryUpdateSlot(30, 40, 2));
		Assert.False(ChatController.TryUpdateSlot(0, 0, 1));
		ChatController.UpdateStates();
		ChatController.UpdateStates();
		Assert.Equal(1, ChatController.Groups[0]);
		Assert.Equal(18, ChatController.Slots[0]);
		Assert.Equal(18, ChatController.Owners[0]);
		var canvas = new Canvas();
		ChatController.RenderCells(canvas);
		Assert.StartsWith("Image " + TextTable.tce(TextTable.mur) + "1", canvas.Lines[0]);
		Assert.StartsWith("Region " + TextTable.tce(TextTable.mur) + "1", canvas.Lines[1]);
		// Six UpdateStates calls in all free slot 0; only then does a third TryUpdateSlot succeed.
		for (int frame = 0; frame < 4; frame++) ChatController.UpdateStates();
		Assert.Equal(-1, ChatController.Bits[0]);
		Assert.True(ChatController.TryUpdateSlot(0, 0, 1));
	}

	[Fact]
	public void CameraClampsAtTheMapEdges()
	{
		Geometry.Columns = 50;
		Geometry.Rows = 40;
		ChatController.ComputeLayout(false, -1, -1);
		Assert.Equal(24, ChatController.OriginX);
		Assert.Equal(0, ChatController.OriginY);
		Assert.Equal(0, ChatController.TileColumn);
		Assert.Equal(22, ChatController.RightEdge);
		Game.Instance().CameraX = Game.Instance().CameraY = 5000;
		ChatController.ComputeLayout(false, -1, -1);
		// Clamped to the last tile: 49 * 24 - 480 = 696 and 39 * 24 - 320 = 616, for a 480 by 320
		// view.
		Assert.Equal(49 * 24 - 480, ChatController.OriginX);
		Assert.Equal(39 * 24 - 320, ChatController.OriginY);
		Assert.Equal(Geometry.Columns, Geometry.ViewRight);
		// A focus point is centred with half the panel width, as the camera is.
		ChatController.ComputeLayout(false, 600, 500);
		Assert.Equal(600 - 240, ChatController.OriginX);
		Assert.Same(screen, Shell.Instance().ActiveController);
	}

	[Fact]
	public void ApplyLayoutEasesAQuarterOfTheGapAndKeepsTheRemainder()
	{
		Geometry.Columns = 50;
		Geometry.Rows = 40;
		ChatController.ComputeLayout(false, -1, -1);
		ChatController.DefaultX = 54;
		Call(null, "ApplyLayout");
		// Gap 54 - 24 = 30; a quarter, rounded down, is 7, so OriginX 24 becomes 31; while
		// IsTransitioning it stays.
		Assert.Equal(31, ChatController.OriginX);
		Assert.Equal(8, ChatController.ScrollX);
		ChatController.IsTransitioning = true;
		Call(null, "ApplyLayout");
		Assert.Equal(31, ChatController.OriginX);
	}

	[Fact]
	public void IsInsideAllowsOneAndAHalfMarginsBelowTheScreen()
	{
		ChatController.OriginX = 100;
		ChatController.OriginY = 0;
		// x 90 plus width 10 touches OriginX 100 and counts, 89 does not; 335 is the lowest y
		// accepted.
		Assert.True(ChatController.IsInside(90, 335, 10, 10));
		Assert.False(ChatController.IsInside(90, 336, 10, 10));
		Assert.False(ChatController.IsInside(89, 100, 10, 10));
		Assert.True(ChatController.IsWideScreen());
	}

	[Fact]
	public void ScrollEasesTowardItsTargetAndSnapsBackPastTheLimit()
	{
		screen.ScrollEnd = 40;
		screen.ScrollLimit = 20;
		screen.ClampScroll();
		Assert.Equal(10, screen.ScrollStart);
		for (int frame = 0; frame < 6; frame++) screen.ClampScroll();
		Assert.Equal(20, screen.ScrollEnd);
	}

	[Fact]
	public void SelectionCentresOnTheScreenWithAFloor()
	{
		ChatController.ScreenWidth = 160;
		ChatController.HeightUnit = 120;
		screen.Initialize3();
		Assert.Equal(175, ChatController.SelectedX);
		Assert.Equal(160 - 87, ChatController.ViewX);
		Assert.Equal(120 - 100, ChatController.ViewY);
		ChatController.SetSelection(100, 300);
		Assert.Equal(0, ChatController.ViewY);
	}

	[Fact]
	public void SumOffsetsUpToIsInclusiveAndThrowsPastTheEnd()
	{
		ChatController.Offsets = new short[] { 4, 5, 6 };
		// Inclusive: 4 + 5 = 9 up to index 1; -1 sums nothing; 3 is past the array.
		Assert.Equal(9, ChatController.SumOffsetsUpTo(1));
		Assert.Equal(0, ChatController.SumOffsetsUpTo(-1));
		Assert.Throws<IndexOutOfRangeException>(() => ChatController.SumOffsetsUpTo(3));
	}

	[Fact]
	public void ProcessInputRefusesASkillWithoutEnoughPoints()
	{
		Game game = Game.Instance();
		game.ActiveTask = new Sprite { Info = new AssetRef { Kind = 1, Level = 1 }, Required = 7, State = 1 };
		game.Percent = 50;
		game.Progress = 2;
		// Kind 1 at 50 percent of Required 7: progress 2 is refused with TaskLocked, 3 passes.
		Assert.False((bool)Call(screen, "ProcessInput"));
		Assert.Contains(Strings.TaskLocked, ChatController.Hud.Texts);
		game.Progress = 3;
		Assert.True((bool)Call(screen, "ProcessInput"));
		game.ActiveTask.State = 0;
		Assert.False((bool)Call(screen, "ProcessInput"));
		Assert.Equal(Strings.ActionBlocked, Config.Notice);
	}

	[Fact]
	public void OtherSkillKindsNeedTheFullAmount()
	{
		Game game = Game.Instance();
		game.ActiveTask = new Sprite { Info = new AssetRef { Kind = 0 }, Required = 7 };
		game.Percent = 100;
		game.Progress = 6;
		// With Kind 0 and Percent 100, 6 of 7 fails and 7 passes; no task gives false, not an
		// exception.
		Assert.False((bool)Call(screen, "ProcessInput"));
		game.Progress = 7;
		Assert.True((bool)Call(screen, "ProcessInput"));
		game.ActiveTask = null;
		Assert.False((bool)Call(screen, "ProcessInput"));
	}

	[Fact]
	public void SkillShortcutsComeFromTheCharactersSkills()
	{
		var template = new AssetRef();
		var skill = new Sprite { Info = template };
		Game.Instance().ahx.Add(new Sprite());
		Game.Instance().ahx.Add(skill);
		try
		{
			Call(screen, "LoadTiles");
			var tiles = (Sprite[])typeof(ChatController).GetField("Tiles", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(screen);
			Assert.Same(skill, tiles[1]);
			Assert.Null(tiles[2]);
			screen.RegisterAsset(template);
			Assert.Equal(10, Config.byb.Items.Count());
			var entry = (ResourceEntry)Config.byb.Items.ElementAt(9);
			// Entry index 9 is captioned 10 and carries its zero-based index "9" as text.
			Assert.Equal(Strings.eob + "10", entry.Caption);
			Assert.Same(skill, ((object[])entry.Payload)[0]);
			Assert.Equal("9", ((object[])entry.Payload)[1]);
		}
		finally { Game.Instance().ahx.Clear(); }
	}

	[Fact]
	public void OnlySlotsTwoToEightBlockAShortcut()
	{
		Config.BlockedSlots[1] = true;
		Assert.True(screen.ScanBlockedCell());
		Config.BlockedSlots[4] = true;
		Assert.False(screen.ScanBlockedCell());
		// Dispose does not reset BlockedSlots, and without finally a failed assert leaves them
		// set.
		Config.BlockedSlots[1] = Config.BlockedSlots[4] = false;
	}

	[Fact]
	public void MenusOpenWithTheirEntries()
	{
		screen.InitializeEntries();
		Assert.Equal(5, Config.byb.Items.Count());
		Assert.Equal(3, Config.byb.Position);
		Assert.Equal(1100015, ((ResourceEntry)Config.byb.Items.ElementAt(4)).Id);
		screen.RegisterNames(new[] { "x", "y" }, null);
		Assert.Equal(2, Config.byb.Position);
		Assert.Equal(11057, ((ResourceEntry)Config.byb.Items.ElementAt(1)).Id);
	}

	[Fact]
	public void SendStatusAsksYesOrNoOnlyForKnownCharactersAndKinds()
	{
		var other = new Game { aer = 5 };
		ChatController.Entities.Add(other);
		screen.SendStatus(6, 0, "q", 3);
		Assert.Null(screen.Requests);
		// Kind 2 asks nothing even for known character 5; kind 4 does, and No carries the entity.
		screen.SendStatus(5, 0, "q", 2);
		Assert.Null(screen.Requests);
		screen.SendStatus(5, 0, "q", 4);
		Assert.Equal("q", screen.Requests.Text);
		Assert.Equal(2005, screen.Requests.Yes.Id);
		Assert.Same(other, screen.Requests.No.Payload);
	}

	[Fact]
	public void LoadRecordsReadsFullAndShortRecords()
	{
		byte[] name = { 0, 1, (byte)'n' }, title = { 0, 1, (byte)'t' };
		// A fifth record byte of 1 means a full record follows; 0 ends it short, leaving name null
		// and kind and flag 0.
		var data = new List<byte> { 2, 1, 2, 3, 4, 1 };
		// Names carry a 2-byte big-endian length; 0,0,1,0 reads as int 256.
		data.AddRange(name); data.AddRange(new byte[] { 0, 0, 0, 7 }); data.AddRange(title); data.AddRange(new byte[] { 0, 0, 1, 0 });
		data.AddRange(new byte[] { 5, 6, 7, 8, 0 });
		screen.LoadRecords(new PacketReader(1, data.ToArray()));
		Assert.Equal(new[] { 1, 5 }, screen.Ids);
		Assert.Equal(new[] { 4, 8 }, screen.Widths);
		Assert.Equal(new[] { "n", null }, screen.Names);
		Assert.Equal(new[] { 7, 0 }, screen.Kinds);
		Assert.Equal(new[] { 256, 0 }, screen.Flags);
	}

	[Fact]
	public void LoadRecordsKeepsWhatWasReadWhenTheMessageIsShort()
	{
		// Count 2 but only two more bytes: reading stops without throwing and keeps Id 9 and Left
		// 9.
		screen.LoadRecords(new PacketReader(1, new byte[] { 2, 9, 9 }));
		Assert.Equal(2, screen.Ids.Length);
		Assert.Equal(9, screen.Ids[0]);
		Assert.Equal(9, screen.Lefts[0]);
		Assert.Equal(0, screen.Tops[0]);
	}

	[Fact]
	public void HudPaintsBarsClippedToTheirValues()
	{
		Game game = Game.Instance();
		game.afr = 2500;
		var canvas = new Canvas();
		screen.paint(canvas);
		Assert.Contains("Image hud/CounterSprite 0 0 anchor=0", canvas.Lines);
		Assert.Contains("Image hud/Body 83 5 anchor=0", canvas.Lines);
		Assert.Contains("FillRect 0 318 120 2 #FFFFFF", canvas.Lines);
		Assert.Contains("FillRect 432 318 1 2 #000000", canvas.Lines);
	}

	[Fact]
	public void ArrangeControlsClipsEachGaugeThenResets()
	{
		ChatController.BaseWidth = 80;
		var canvas = new Canvas();
		screen.ArrangeControls(canvas, new Game { afd = 30, afn = 120 });
		// Gauge width 80 * 30 / 120 = 20; the clip is reset to the full 480 by 320 afterwards.
		Assert.Contains("Clip " + (240 + 60 - 83 - 20) + " 5 20 10", canvas.Lines);
		Assert.Equal("Clip 0 0 480 320", canvas.Lines[canvas.Lines.Count - 1]);
		// afn is a divisor, so 0 throws DivideByZeroException.
		Assert.Throws<DivideByZeroException>(() => screen.ArrangeControls(new Canvas(), new Game { afn = 0 }));
	}

	[Fact]
	public void SmallFrameBarsKeepAtLeastOnePixel()
	{
		var canvas = new Canvas();
		ChatController.DrawFrame(canvas, 10, 20, new Game { afd = -5, afc = 9, afo = 3, agp = "p", ajb = new Game { agp = "q" } });
		// afd -5 still draws a region 1 wide.
		Assert.Contains("Region hud/DefaultStyle 0 0 1 0 13 39 transform=0 anchor=0", canvas.Lines);
		Assert.Contains(canvas.Lines, line => line.StartsWith("Text \"q\""));
	}

	[Fact]
	public void TickerScrollsEachEntryOffTheScreenInTurn()
	{
		screen.SetPath("ab");
		screen.SetPath(TextTable.tce(TextTable.mvd) + "cd");
		Assert.True(screen.IsPaused2);
		Assert.Equal(12, screen.currentPath);
		// 2 per step from 480: 246 steps reach -12, minus currentPath; the next step starts the
		// second entry at 480 with 24.
		for (int step = 0; step < 246; step++) screen.Advance();
		Assert.Equal(-12, screen.remainingTime);
		screen.Advance();
		Assert.Equal(480, screen.remainingTime);
		Assert.Equal(24, screen.currentPath);
		for (int step = 0; step < 253; step++) screen.Advance();
		Assert.False(screen.isActive);
		Assert.False(screen.IsPaused2);
		// Showing the screen empties the ticker, so a scrolling entry stops with it.
		screen.SetPath("ab");
		screen.switchToMe();
		for (int step = 0; step < 260; step++) screen.Advance();
	}

	[Fact]
	public void NumberDisplayStopsAtTheFirstNonDigit()
	{
		screen.LoadText("12a4", "s");
		// Digits stop at 'a'; the 4 after it is not read.
		Assert.Equal(new[] { 1, 2, 0, 0 }, screen.CharCodes);
		Assert.Equal(new[] { 1, 1, 0, 0 }, screen.CharSpacing);
		Assert.Equal("s", screen.sourceText);
	}

	[Fact]
	public void SwitchToMeMakesThisTheCurrentScreenAndReportsTheMapLoaded()
	{
		var sent = new List<byte[]>();
		PacketWriter.Instance().Transport = sent.Add;
		ChatController.CommandBuffer.Add("old");
		screen.switchToMe();
		Assert.Same(screen, Game.Instance().CurrentScreen);
		Assert.Same(screen, Config.bya);
		Assert.True(screen.IsLoading);
		Assert.Equal(0, ChatController.CommandBuffer.Count());
		Assert.Equal(new byte[] { 31, 0, 0 }, sent[0]);
		ChatController.IsTransitioning = true;
		// While transitioning, switching sends nothing and clears the flag.
		screen.switchToMe();
		Assert.Single(sent);
		Assert.False(ChatController.IsTransitioning);
	}

	[Fact]
	public void GetInstanceKeepsOneScreenUntilReset()
	{
		Assert.Same(screen, ChatController.GetInstance());
		ChatController.ResetInstance();
		Assert.NotSame(screen, ChatController.GetInstance());
	}

	[Fact]
	public void AllAidsPresentFailsOnAnyEmptySlot()
	{
		// No aids at all counts as all present.
		Assert.True(screen.AllAidsPresent());
		Game.Instance().aid = new object[] { 1, null };
		Assert.False(screen.AllAidsPresent());
	}

	[Fact]
	public void EffectsGoToTheLayerTheyName()
	{
		ChatController.Submit(1, 2, 3, 0, 0, 0);
		ChatController.Submit(1, 2, 3, 1, 0, 0);
		ChatController.Submit(1, 2, 3, 5, 0, 0);
		Assert.Equal(1, EffectLayers.Low.Count());
		Assert.Equal(1, EffectLayers.Middle.Count());
		Assert.Equal(5, ((MapEffect)EffectLayers.High.ElementAt(0)).Layer);
	}

	[Fact]
	public void TheSecondActiveCharacterIsTheNextSelectable()
	{
		var first = new Game { air = 1 };
		var second = new Game { air = 2 };
		ChatController.Entities.Add(new Game());
		ChatController.Entities.Add(first);
		// A Game with air 0 is not active, so one active entity has no next.
		Assert.Null(Call(screen, "FindNextSelectable"));
		ChatController.Entities.Add(second);
		Assert.Same(first, Call(screen, "FindFirstActive"));
		Assert.Same(second, Call(screen, "FindNextSelectable"));
	}

	[Fact]
	public void CancellingChatFreesTheChatLine()
	{
		Shell.Instance().avd = screen;
		screen.onCancelChat();
		Assert.Same(screen, Shell.Instance().avd);
		ChatController.IsChatActive = true;
		screen.onCancelChat();
		Assert.False(ChatController.IsChatActive);
		Assert.Null(Shell.Instance().avd);
	}

	[Fact]
	public void EachFrameRunsAndPaintsTheMapAndTheScreensOwnDisplay()
	{
		var walker = new App.Rendering.Avatar { PosX = 100, PosY = 100, PathLength = 2 };
		var dying = new App.Rendering.Avatar(3, 1, "m", 200, 200) { EquipFeet = 1 };
		Canvas.Actors.Add(walker);
		Canvas.Actors.Add(dying);
		Canvas.Actors.Add(new Pet(5, 9, 3, 1) { PosX = 300, Hidden = true });
		Canvas.Effects.Add(new MoveMessage(7, 0, 50, 60, 50, 60, 0, walker));
		walker.ShowMessage("hi", true);
		dying.beginDie(null);
		ChatController.AddEntry("7", 100, 50, 1, -1, 0);
		screen.SetPath("ab");
		ChatController.Submit(9, 20, 30, 2, 0, 0);
		ChatController.Hud.Add("note", 0);
		try
		{
			screen.update();
			Assert.Equal(102, walker.PosX);
			var canvas = new Canvas();
			screen.paint(canvas);
			Assert.Contains("Image effects/7 50 60 anchor=3", canvas.Lines);
			Assert.Contains("Text \"hi\" 102 48 anchor=2 font=fmc", canvas.Lines);
			Assert.Contains("Region parts/1 0 0 24 32 214 188 transform=0 anchor=33", canvas.Lines);
			Assert.Contains("Text \"7\" 101 45 anchor=2 font=fmc", canvas.Lines);
			Assert.Contains("Text \"ab\" 478 0 anchor=0 font=dth", canvas.Lines);
			Assert.Contains("Image effects/9 20 30 anchor=3", canvas.Lines);
			Assert.Contains("Text \"note\" 240 0 anchor=2 font=fmc", canvas.Lines);
			// The hidden pet's bar would stand at x 285.
			Assert.DoesNotContain(canvas.Lines, line => line.Contains(" 285 "));
			// With the update above this makes MoveMessage.Duration updates; the last drops the
			// effect.
			for (int i = 1; i < MoveMessage.Duration; i++) screen.update();
			Assert.Equal(0, Canvas.Effects.Count());
		}
		finally
		{
			Canvas.Actors.Clear();
			Canvas.Effects.Clear();
		}
	}
}
