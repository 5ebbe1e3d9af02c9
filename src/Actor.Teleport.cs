/*
 * Three per-tick effect routines on a partial Actor, each driven by the shared `time` counter: at
 * set tick values they spawn canvas effects, move or hide the player, and adjust its Facing2. Each
 * ends by spawning an effect at start_x/start_y and calling removeEff once time reaches
 * reload_time.
 */
using System;
using UnityEngine;

namespace App.Rendering
{
	public partial class Actor : ActorBase
	{
		public void DrawUnitEffects()
		{
			// From tick 3 on, every unit in Cooldown is checked with checkMiss on each call; at
			// tick 4 each also gets two effects at its position.
			if (this.time > 2)
			{
				for (int i = 0; i < this.Cooldown.Count(); i++)
				{
					Unit unit = (Unit)this.Cooldown.ItemAt(i);
					unit.checkMiss();
					if (this.time == 4)
					{
						Canvas.AddEffect(35, 0, unit.pos_x, unit.pos_y, this.to_right, this.island);
						Canvas.AddEffect(108, 5, unit.pos_x, unit.pos_y, this.to_right, this.island);
					}
				}
			}
			// This runs on every call where time is at least reload_time, not just the first.
			if (this.time >= this.reload_time)
			{
				Canvas.AddEffect(1, 0, this.start_x, this.start_y, this.to_right, this.island);
				this.removeEff();
			}
		}

		public void UpdateCursor()
		{
			if (this.time == 1)
			{
				this.savedX = this.pos_x;
			}
			// Tick 15 overwrites the position saved at tick 1, and tick 20 moves the player there.
			if (this.time == 15)
			{
				this.savedX = this.Target.PosX + 40 * this.stageWidth;
			}
			// The player is marked dead from tick 6 until tick 20, when it reappears at savedX.
			if (this.time == 6)
			{
				this.Player.IsDead = true;
				Canvas.AddEffect(80, 0, this.Player.PosX, this.pos_y, this.to_right, this.island);
			}
			if (this.time == 20)
			{
				this.Player.PosX = this.savedX;
				this.collibuleMove();
				this.Player.Direction = this.to_right;
				Canvas.AddEffect(80, 0, this.Player.PosX, this.pos_y, this.to_right, this.island);
				this.Player.IsDead = false;
			}
			if (this.time == 23)
			{
				Canvas.AddEffect(123, 2, this.Target.PosX, this.pos_y, this.to_right, this.island);
			}
			if (this.time >= this.reload_time)
			{
				this.removeEff();
			}
		}

		public void DrawOverlays()
		{
			if ((this.time == 4 || this.time == 10) && !this.IgnoreTile(1))
			{
				Canvas.AddEffect(30, 0, this.Player.PosX, this.Player.PosY - this.Player.HeightOffset / 2, 200, this.to_right, this.island);
			}
			// Facing2 rises by 14 per tick to 56 over ticks 1 to 4, holds at 56 through tick 13,
			// then falls to 42, 28, 14 and 0 over ticks 14 to 17.
			if (this.time >= 1 && this.time <= 4 && !this.IgnoreTile(1))
			{
				this.Player.Facing2 = this.time * 14;
			}
			if (this.time >= 5 && this.time <= 13 && !this.IgnoreTile(1))
			{
				this.Player.Facing2 = 56;
			}
			if (this.time >= 14 && this.time <= 17 && !this.IgnoreTile(1))
			{
				this.Player.Facing2 = (17 - this.time) * 14;
			}
			if (this.time == 5 || this.time == 11)
			{
				if (this.IsActive)
				{
					Audio.PlaySound(12, Audio.SoundChannel);
				}
				int offset = 20;
				// A to_right of 0 mirrors the offset to the left, giving -20.
				if (this.to_right == 0)
				{
					offset = -20;
				}
				if (!this.IgnoreTile(1))
				{
					int y = this.Player.PosY - this.Player.HeightOffset / 2 - 10 - this.Player.Facing2;
					Canvas.AddEffect(16, 0, this.pos_x, y, this.to_right, this.island);
					Canvas.AddEffect(16, 1, this.pos_x + offset, y, this.to_right, this.island);
				}
			}
			if (!this.IgnoreTile(3) && (this.time == 6 || this.time == 12))
			{
				this.Shake(5, 5, 10, true);
				sbyte side = 0;
				// side is 2 when the player is left of the target, otherwise 0.
				if (this.Player.PosX < this.Target.PosX)
				{
					side = 2;
				}
				int offset = 18;
				if (this.to_right == 0)
				{
					offset = -18;
				}
				Canvas.AddEffect(27, 2, this.Player.PosX + offset, this.Player.PosY - this.Player.Facing2 - this.Player.HeightOffset / 2, this.Target.Facing, this.Target.Level2, side, this.island);
			}
			// This routine ends only once Cooldown is empty.
			if (this.time >= this.reload_time && this.Cooldown.Count() == 0)
			{
				if (!this.IgnoreTile(1))
				{
					this.Player.Facing2 = 0;
				}
				Canvas.AddEffect(1, 0, this.start_x, this.start_y, this.to_right, this.island);
				this.removeEff();
			}
		}
	}
}
