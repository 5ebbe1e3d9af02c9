using System;
using System.Collections.Generic;
using System.Reflection;
using App.Rendering;
using Xunit;

/// <summary>
/// xUnit runs one collection's tests one at a time; they share statics such as Sea.Tick.
/// </summary>
[Collection("Map")]
public class AvatarTests
{
	/// <summary>
	/// Every packet sent through the shared PacketWriter lands in the list; Reset must clear
	/// Transport again.
	/// </summary>
	static List<byte[]> Capture()
	{
		var sent = new List<byte[]>();
		PacketWriter.Instance().Transport = sent.Add;
		return sent;
	}

	/// <summary>
	/// Puts back the statics these tests change.
	/// </summary>
	static void Reset()
	{
		PacketWriter.Instance().Transport = null;
		Sea.Tick = 0;
		Sea.byi = 0;
		Canvas.Actors = new EffectList();
		Canvas.Effects = new EffectList();
		Canvas.Placements = new EffectList();
		Sea.PointerX = Sea.PointerY = 0;
		Audio.Lines.Clear();
	}

	/// <summary>
	/// Id 7, type 0: Find, the queued placement and the talk packet's last byte all rely on it.
	/// </summary>
	static TransportVehicle Vehicle(int x, int y)
	{
		var vehicle = new TransportVehicle(7, 0, "boat", x, y);
		vehicle.Phase = 1;
		return vehicle;
	}

	[Fact]
	public void WalkingReachesTheTargetAndStands()
	{
		try
		{
			var vehicle = Vehicle(100, 100);
			vehicle.HomeX = 131;
			vehicle.HomeY = 60;
			for (int i = 0; i < 30; i++) vehicle.update();
			Assert.InRange(vehicle.PosX, 131 - vehicle.ArriveRadius, 131 + vehicle.ArriveRadius);
			Assert.InRange(vehicle.PosY, 60 - vehicle.ArriveRadius, 60 + vehicle.ArriveRadius);
			Assert.Equal(0, vehicle.ActionState);
			Assert.Equal((vehicle.PosX, vehicle.PosY), (vehicle.HomeX, vehicle.HomeY));
			// Going down toward a target on its right, it turns to face right, as going up does.
			var walker = new Avatar { Direction = 3, HomeX = 131, PosX = 100 };
			walker.UpdateHeading();
			Assert.Equal(2, walker.Direction2);
		}
		finally { Reset(); }
	}

	[Fact]
	public void BlockedStepsToggleTheAxisOrderAndCoolDown()
	{
		var avatar = new Avatar();
		// Ten blocked steps set the cooldown to 25; the eleventh counts it down, and Lock = 1
		// freezes it.
		for (int i = 0; i < 10; i++) avatar.UpdateMotion(1, 1);
		Assert.Equal(25, avatar.Cooldown);
		avatar.UpdateMotion(1, 1);
		Assert.Equal(24, avatar.Cooldown);
		avatar.Lock = 1;
		avatar.UpdateMotion(1, 0);
		Assert.Equal(24, avatar.Cooldown);
	}

	[Fact]
	public void DeathKnocksBackAwayFromTheAttackerOnce()
	{
		try
		{
			var avatar = new Avatar(3, 1, "m", 100, 100);
			var attacker = new Avatar(4, 0, "p", 150, 100);
			avatar.beginDie(attacker);
			Assert.Equal(4, avatar.ActionState);
			Assert.Equal(-12, avatar.Delay);
			Assert.Equal(1, Canvas.Effects.Count());
			for (int i = 0; i < 25; i++) avatar.update();
			Assert.True(avatar.env);
			// 100 - 12 * 20 = -140: SpawnX moves left, away from the attacker at x 150, while PosX
			// stays 100.
			Assert.True(avatar.SpawnX < 100 - 12 * 20);
			Assert.Equal(100, avatar.PosX);
			avatar.beginDie(null);
			Assert.Equal(1, Canvas.Effects.Count());
			Assert.Equal(4, avatar.ActionState);
		}
		finally { Reset(); }
	}

	[Fact]
	public void ActionFramesPlayInOrderAndWrap()
	{
		var avatar = new Avatar();
		avatar.FrameData = new[] { 5, 6, 7 };
		var seen = new List<int>();
		for (int i = 0; i < 4; i++)
		{
			avatar.UpdateAction();
			seen.Add(avatar.ActionValue);
		}
		// The index moves before it is read, so the first value is 6, and after 7 it wraps to 5.
		Assert.Equal(new[] { 6, 7, 5, 6 }, seen);
	}

	[Fact]
	public void AFinishedFireRowReturnsTheVehicleToStanding()
	{
		try
		{
			var vehicle = Vehicle(100, 100);
			vehicle.Direction3 = 2;
			// Only the third row has three entries; state 2 holds for two updates and ends on the
			// third.
			vehicle.Tiles = new[] { new[] { 0, 1 }, new[] { 0, 1 }, new[] { 0, 1, 2 } };
			vehicle.ActionState = 2;
			vehicle.update();
			vehicle.update();
			Assert.Equal(2, vehicle.ActionState);
			vehicle.update();
			Assert.Equal(0, vehicle.ActionState);
		}
		finally { Reset(); }
	}

	[Fact]
	public void AQueuedRouteJumpsToItsPlacementThenEnds()
	{
		try
		{
			var vehicle = Vehicle(100, 100);
			// Id 7 and type 0 match the vehicle, so the route jumps to (300, 200).
			Canvas.Placements.Add(new Placement { Id = 7, Type = 0, gij = 300, gik = 200 });
			var route = new TrainRoute();
			vehicle.Routes.Add(route);
			vehicle.update();
			Assert.Equal((300, 200), (vehicle.PosX, vehicle.PosY));
			Assert.Equal(-1, vehicle.TargetX);
			Assert.Equal(1, Canvas.Effects.Count());
			Assert.True(route.iiy);
			vehicle.update();
			Assert.Null(vehicle.elr);
			Assert.Equal(0, vehicle.Routes.Count());
		}
		finally { Reset(); }
	}

	[Fact]
	public void MoveEventsSnapToTheNearEdgeOrMarkDeath()
	{
		try
		{
			var avatar = new Avatar(1, 0, "a", 50, 80);
			avatar.ApplyMoveState(2);
			Assert.Equal((0, 50), (avatar.PosX, avatar.HomeX));
			avatar.ApplyMoveState(1);
			Assert.True(avatar.IsDead);
			Assert.Equal(1, Canvas.Effects.Count());
		}
		finally { Reset(); }
	}

	[Fact]
	public void AWandererPastTheEdgeItSwimsTowardHides()
	{
		var avatar = new Avatar(1, 0, "a", GridMetrics.frp + 31, 80) { FallSpeed = -1 };
		avatar.UpdatePosition();
		Assert.True(avatar.Hidden);
		Assert.True(avatar.IsMovementBlocked());
	}

	[Fact]
	public void TheBubbleShowsTextThenTimesOut()
	{
		var avatar = new Avatar(1, 0, "a", 50, 80);
		avatar.PendingMessage = "hi";
		avatar.UpdateBubble(0);
		Assert.Equal("hi", avatar.Bubble.Text);
		Assert.Null(avatar.PendingMessage);
		// The loop ends with Tick at Life + 1: the bubble lasts through Life and goes on the next
		// call.
		for (Sea.Tick = 1; Sea.Tick <= ChatBubble.Life; Sea.Tick++) avatar.UpdateBubble(0);
		Assert.NotNull(avatar.Bubble);
		avatar.UpdateBubble(0);
		Assert.Null(avatar.Bubble);
		Sea.Tick = 0;
	}

	[Fact]
	public void FindMatchesIdAndType()
	{
		try
		{
			var vehicle = Vehicle(10, 10);
			var boat = new Avatar(9, 10, "b", 0, 0) { TypeCode = 33 };
			Canvas.Actors.Add(vehicle);
			Canvas.Actors.Add(boat);
			Assert.Same(vehicle, Avatar.Find(7, 0));
			Assert.Same(vehicle, Avatar.Find(7, (sbyte)0));
			Assert.Null(Avatar.Find(7, 1));
			Assert.Same(boat, Avatar.FindBoatByCode(33));
			Assert.Null(Avatar.FindBoatByCode(34));
		}
		finally { Reset(); }
	}

	[Fact]
	public void AVehicleOffScreenWithItsHomeAndStartSnapsBackToStart()
	{
		try
		{
			var vehicle = Vehicle(2000, 2000);
			vehicle.PosX = 3000;
			vehicle.HomeX = 3000;
			vehicle.PathLength = 6;
			vehicle.ActionState = 1;
			vehicle.update();
			Assert.Equal((2000, 2000), (vehicle.PosX, vehicle.PosY));
			Assert.Equal(0, vehicle.PathLength);
			Assert.Equal(0, vehicle.ActionState);

			vehicle.StartX = 50;
			vehicle.StartY = 50;
			vehicle.update();
			Assert.Equal(2000, vehicle.PosX);
		}
		finally { Reset(); }
	}

	[Fact]
	public void TheScheduleIsAskedEveryTwentyTicksAtMostOnceInTenSeconds()
	{
		try
		{
			var sent = Capture();
			var vehicle = Vehicle(100, 100);
			vehicle.Facing = 300;
			Sea.Tick = 20;
			Sea.byi = 11000;
			vehicle.update();
			Assert.Single(sent);
			// Command 1, body length 4, then Facing 300 as a big-endian int: 1 * 256 + 44.
			Assert.Equal(new byte[] { 1, 0, 4, 0, 0, 1, 44 }, sent[0]);
			// Tick 40 is due but only 10000 byi after the last send; 41 is not a multiple of 20.
			Sea.Tick = 40;
			Sea.byi = 21000;
			vehicle.update();
			Sea.Tick = 41;
			Sea.byi = 30000;
			vehicle.update();
			Assert.Single(sent);
			Sea.Tick = 60;
			vehicle.update();
			Assert.Equal(2, sent.Count);
		}
		finally { Reset(); }
	}

	[Fact]
	public void TalkingOpensTheMenuOrSaysTheVehicleLine()
	{
		try
		{
			var sent = Capture();
			var vehicle = Vehicle(100, 100);
			vehicle.Giaotiep();
			// Command 11, length 2, then the vehicle id 7 as a big-endian short.
			Assert.Equal(new byte[] { 11, 0, 2, 0, 7 }, sent[0]);
			vehicle.Direction3 = 1;
			vehicle.Giaotiep();
			Assert.NotNull(vehicle.Bubble);
		}
		finally { Reset(); }
	}

	[Fact]
	public void UpdateRunsEffectsAndDropsTheFinishedOnes()
	{
		var avatar = new Avatar(1, 0, "a", 50, 80);
		avatar.SendStatus();
		avatar.Phase4 = -1;
		// The effect SendStatus adds lasts exactly MoveMessage.Duration calls to urw.
		for (int i = 0; i < MoveMessage.Duration - 1; i++) avatar.urw();
		Assert.Equal(1, avatar.Effects2.Count());
		avatar.urw();
		Assert.Equal(0, avatar.Effects2.Count());
	}

	[Fact]
	public void PetsLeaveWhenTheirTimeIsUpAndReplaceTheSameId()
	{
		var avatar = new Avatar();
		avatar.SetPet(5, 2);
		// Same id replaces, so id 5 has time 3 and leaves on the third update; id 6 needs
		// RemovePet.
		avatar.SetPet(5, 3);
		avatar.SetPet(6, 0);
		Assert.Equal(2, avatar.Handlers.Count());
		avatar.UpdatePets();
		avatar.UpdatePets();
		Assert.Equal(2, avatar.Handlers.Count());
		avatar.UpdatePets();
		Assert.Equal(1, avatar.Handlers.Count());
		avatar.RemovePet(6);
		Assert.Equal(0, avatar.Handlers.Count());
	}

	[Fact]
	public void TheHpBarEasesDownAfterTenFrames()
	{
		var avatar = new Avatar { BaseSpeed = 100, CurSpeed = 500 };
		for (int i = 0; i < 10; i++) avatar.UpdateScroll();
		Assert.Equal(500, avatar.CurSpeed);
		avatar.UpdateScroll();
		// 500 - (500 - 100) / 10 = 460; below BaseSpeed it jumps up to 100.
		Assert.Equal(460, avatar.CurSpeed);
		avatar.CurSpeed = 90;
		avatar.UpdateScroll();
		Assert.Equal(100, avatar.CurSpeed);
	}

	[Fact]
	public void WearingSavesTheLookAndSetsHeightFromTheHeadgear()
	{
		var avatar = new Avatar();
		avatar.SetHairId(12);
		avatar.setWearing(new short[] { 3, 0, 0, 950, 0, 40 });
		Assert.Equal(-1, avatar.ActionCode);
		Assert.Equal(72, avatar.HeightOffset);
		Assert.Equal(950, avatar.SavedShirtId);
		avatar.LoadFrameData(new short[] { -1, -2, 0, 810, 0, -1, -1, 5 });
		Assert.Equal(-1, avatar.FaceId);
		Assert.Equal(810, avatar.EquipHead);
		avatar.BuildReport();
		Assert.Equal(1, avatar.Phase4);
		Assert.Equal(52, avatar.HeightOffset);
		avatar.ApplySavedWearing();
		Assert.Equal(950, avatar.EquipHead);
		Assert.Equal(12, avatar.HairId);
	}

	[Fact]
	public void DrawingPutsTheHpBarHeadAndShadowOnTheCanvas()
	{
		var canvas = new Canvas();
		var avatar = new Avatar(1, 0, "a", 50, 80) { HairId = 30, FaceId = 31 };
		avatar.paintHead(canvas, 10, 20, 0);
		Assert.Equal(2, canvas.Lines.Count);
		Assert.Contains(" 10 58 ", canvas.Lines[0]);
		canvas = new Canvas();
		avatar.BaseSpeed = 30;
		avatar.Phase2 = 100;
		avatar.Draw(canvas);
		Assert.NotEmpty(canvas.Lines);
		avatar.EquipBody = 40;
		avatar.PaintFrame(canvas, 50, 80, 0, false);
		Assert.Contains(canvas.Lines, l => l.StartsWith("Region parts/40 0 0 24 32 50 80 "));
		avatar.CursorY = 2;
		avatar.Layout(canvas);
		Assert.Contains(canvas.Lines, l => l.StartsWith("Region smallicons "));
		var vehicle = Vehicle(40, 60);
		vehicle.paintOnlyShadown(canvas);
		Assert.Contains(canvas.Lines, l => l.StartsWith("Image") && l.Contains(" 40 60 anchor=33"));
	}

	[Fact]
	public void TheBoardHandsThePointerToItsButtons()
	{
		try
		{
			var board = new DiceBoard();
			var button = new Button { xPos = 0, yPos = 0 };
			board.dqp.Add(button);
			Sea.PointerX = 10;
			Sea.PointerY = 10;
			board.updatePointer();
			Assert.True(button.isFocused);
		}
		finally { Reset(); }
	}

	/// <summary>
	/// A wrong name makes GetField return null, so the test fails with NullReferenceException.
	/// </summary>
	static object Field(object o, string name) => o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
	static void SetField(object o, string name, object v) => o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(o, v);

	[Fact]
	public void TheDiceCountdownAsksForTheResultThreeSecondsAfterZeroAndPollsEveryFive()
	{
		try
		{
			var sent = Capture();
			var board = new DiceBoard();
			SetField(board, "countdown", (short)1);
			Sea.byi = 1000;
			board.update();
			Assert.Equal((short)0, Field(board, "countdown"));
			Assert.Empty(sent);
			Sea.byi = 4000;
			board.update();
			board.update();
			// Two updates at byi 4000 send once: command 10, length 2, value 2; byi 5000 brings
			// value 3.
			Assert.Equal(new byte[] { 10, 0, 2, 0, 2 }, Assert.Single(sent));
			Sea.byi = 5000;
			board.update();
			Assert.Equal(new byte[] { 10, 0, 2, 0, 3 }, sent[1]);
		}
		finally { Reset(); }
	}

	[Fact]
	public void TheRollReachesTheResultThenResetsAtStepTwoHundred()
	{
		try
		{
			var sent = Capture();
			var board = new DiceBoard();
			board.SetTarget(0, 0, 10, 1);
			board.SetMode(1, 6, 2, 3, true);
			Assert.Equal(5, Field(board, "diceFace1"));
			int phaseFourAt = -1;
			// The 600 cap makes a roll that never returns to 0 fail instead of hang.
			for (int i = 0; i < 600 && board.drf != 0; i++)
			{
				board.update();
				if (board.drf == 4 && phaseFourAt < 0) phaseFourAt = i;
			}
			Assert.True(phaseFourAt >= 150);
			Assert.Equal(0, board.drf);
			Assert.Equal(-1, Field(board, "highlightedSide"));
			Assert.Equal(new byte[] { 10, 0, 2, 0, 0 }, sent[sent.Count - 1]);
			Assert.Contains("Sound 51", Audio.Lines);
			Assert.Contains("Sound 28", Audio.Lines);
		}
		finally { Reset(); }
	}
}
