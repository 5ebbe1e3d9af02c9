/*
 * Runs a frame-timed effect sequence driven by the Frame counter. At chosen frames it plays a
 * sound (only when IsActive is true), sets the target's action, and draws effects at the target
 * and beside the player. The target-side drawing is gated by CheckLayer(2) and the player-side
 * drawing by CheckLayer(1). When Direction is 0, the horizontal offsets are mirrored.
 * UpdateAndDraw and DrawOverlay are separate sequences, and each calls removeEff once Frame
 * reaches Duration.
 */
namespace App.Rendering
{
	public partial class Actor : ActorBase
	{
		public bool IsActive;

		public void UpdateAndDraw()
		{
			// Fixed vertical shift of 5 added to the player-side effect's Y in every burst below.
			int rise = 5;
			if (Frame == 5)
			{
				if (IsActive)
				{
					Audio.Play(7, Audio.Volume);
				}
				int offsetX = 20;
				// Direction 0 flips the offset sign, so the effect lands at X-20 instead of X+20.
				if (Direction == 0)
				{
					offsetX = -20;
				}
				SetTargetAction(0, Target);
				if (!CheckLayer(2))
				{
					Canvas.DrawEffect((short)10, 0, Target.PosX, Target.PosY - Target.HeightOffset / 2, Direction, Layer);
					Canvas.DrawEffect((short)93, 0, Target.PosX, Target.PosY - Target.HeightOffset / 2, Direction, Layer);
				}
				if (!CheckLayer(1))
				{
					int handY = Player.PosY - Player.HeightOffset / 2;
					// Example: with Player.PosY 100 and HeightOffset 40, handY is 80, so the
					// effect is drawn at Y 80-10+5 = 75.
					Canvas.DrawEffect((short)16, 1, X + offsetX, handY - 10 + rise, Direction, Layer);
				}
			}
			if (Frame == 10)
			{
				if (IsActive)
				{
					Audio.Play(7, Audio.Volume);
				}
				int offsetX = 30;
				if (Direction == 0)
				{
					offsetX = -30;
				}
				SetTargetAction(0, Target);
				if (!CheckLayer(2))
				{
					Canvas.DrawEffect((short)10, 0, Target.PosX, Target.PosY - Target.HeightOffset / 2, Direction, Layer);
					Canvas.DrawEffect((short)93, 0, Target.PosX, Target.PosY - Target.HeightOffset / 2, Direction, Layer);
				}
				if (!CheckLayer(1))
				{
					// This burst has no -10 and draws frame 2, so with the same numbers Y is 85.
					Canvas.DrawEffect((short)16, 2, X + offsetX, Player.PosY - Player.HeightOffset / 2 + rise, Direction, Layer);
				}
			}
			if (Frame == 15)
			{
				if (IsActive)
				{
					Audio.Play(7, Audio.Volume);
				}
				int offsetX = 20;
				if (Direction == 0)
				{
					offsetX = -20;
				}
				SetTargetAction(1, Target);
				if (!CheckLayer(2))
				{
					Canvas.DrawEffect((short)19, 0, Target.PosX, Target.PosY - Target.HeightOffset / 2, Direction, Layer);
					Canvas.DrawEffect((short)93, 0, Target.PosX, Target.PosY - Target.HeightOffset / 2, Direction, Layer);
				}
				if (!CheckLayer(1))
				{
					int handY = Player.PosY - Player.HeightOffset / 2;
					Canvas.DrawEffect((short)16, 1, X + offsetX, handY - 10 + rise, Direction, Layer);
				}
			}
			// Using >= still removes the effect if Frame steps past Duration without equalling it.
			if (Frame >= Duration)
			{
				removeEff();
			}
		}

		public void DrawOverlay()
		{
			// Fires on frames 0, 5, 10 and 15, giving four hits before the finisher at 20.
			if (Frame < 20 && Frame % 5 == 0)
			{
				if (IsActive)
				{
					Audio.Play(2, Audio.Volume);
				}
				int offsetX = 28;
				if (Direction == 0)
				{
					offsetX = -28;
				}
				if (!CheckLayer(2))
				{
					AffectTarget(-6, Target);
					// Forces action state 3 only when Level2 is 1, leaving a target already in
					// state 4 untouched.
					if (Target.Level2 == 1 && Target.ActionState != 4)
					{
						Target.ActionState = 3;
					}
					Canvas.DrawEffect((short)8, 0, Target.PosX, Target.PosY - Player.HeightOffset / 2, Direction, Layer);
				}
				if (!CheckLayer(1))
				{
					int baseY = Player.PosY - Player.Facing2;
					// Integer division happens first: a HeightOffset of 40 gives 40/3 = 13, then
					// 26, so Y is baseY-26+10.
					Canvas.DrawEffect((short)25, 2, Player.PosX + offsetX, baseY - Player.HeightOffset / 3 * 2 + 10, Direction, Layer);
				}
			}
			if (Frame == 20)
			{
				if (IsActive)
				{
					Audio.Play(6, Audio.Volume);
				}
				// Sign is reversed from the other bursts here: the offset is -15 unless Direction
				// is 0.
				int offsetX = -15;
				if (Direction == 0)
				{
					offsetX = 15;
				}
				Canvas.DrawEffect((short)171, 0, X + offsetX, Y, 450, Direction, Layer);
			}
			if (Frame == 32)
			{
				if (IsActive)
				{
					Audio.Play(5, Audio.Volume);
				}
				CheckLayer(5, 5, 10, true);
				SetTargetAction(2, Target);
				int offsetX = 28;
				if (Direction == 0)
				{
					offsetX = -28;
				}
				if (!CheckLayer(2))
				{
					Canvas.DrawEffect((short)8, 0, Target.PosX, Target.PosY - Player.HeightOffset / 2, Direction, Layer);
				}
				if (!CheckLayer(1))
				{
					int baseY = Player.PosY - Player.Facing2;
					Canvas.DrawEffect((short)54, 2, Player.PosX + offsetX, baseY - Player.HeightOffset / 3 * 2 + 10, Direction, Layer);
				}
			}
			if (Frame >= Duration)
			{
				removeEff();
			}
		}
	}
}
