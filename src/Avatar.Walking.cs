/*
 * Moves an avatar toward a home point one axis at a time, starts its death, and draws its status
 * bar and body layers. The walking methods write a per-tick step into PathLength (x) and PathCount
 * (y), and each call fills at most one of the two. UpdateMovement chooses which axis to step and
 * zeroes both steps once the avatar is within ArriveRadius of home on both axes. SyncPosition,
 * SyncOrigin and resetAction move home to the current position, so later UpdateMovement calls
 * yield no step. AdvanceFrame and TryAdvanceTable cycle animation values from their tables.
 */
namespace App.Rendering {
	public partial class Avatar : TerrainBuilder {

		public void Draw(Canvas canvas) {
			bool @bool = this.IsDead;
			int barX;
			int barY;
			int barWidth;
			int barHeight;
			sbyte style;
			if (@bool == false) {
				// The bar sits 4 px above the raised head position, and it moves back down 4 px
				// when Level is above zero.
				barY = ((this.PosY - this.Facing2) - this.HeightOffset) - 4;
				barWidth = 40;
				barHeight = 4;
				if (this.Level > 0) {
					barY = barY + 4;
				}
				barX = this.PosX - barWidth / 2;
				barWidth = 30;
				// With the final width of 30, the bar is centred on PosX: PosX 100 gives barX 85.
				barX = this.PosX - barWidth / 2;
				style = 102;
				if (this.Limit >= 100) {
					style = 106;
				}
				GridPainter.LayoutLine(canvas, style, this.BaseSpeed, this.Phase2, barX, barY, 0, barHeight, barWidth, -1, false, 0, false, this.Mode);
			}
		}

		public void SyncPosition() {
			this.HomeX = this.PosX;
			this.HomeY = this.PosY;
			this.StartX = this.PosX;
			this.StartY = this.PosY;
			this.PathLength = 0;
			this.PathCount = 0;
		}

		public virtual void beginDie(Avatar objFire) {
			this.resetAction();
			// resetAction runs first, so state 4 is not yet set when it decides whether to clear
			// the state and frame.
			if (this.IsDead == true) {
				this.IsDead = false;
			}
			if (this.ActionState != 4) {
				this.ActionState = 4;
			}
			// Only the first call while unlocked records the spawn point and knockback, so repeat
			// calls leave the motion alone.
			if (this.IsLocked == false) {
				this.IsLocked = true;
				this.env = false;
				this.Elapsed = 0L;
				this.SpawnX = this.PosX;
				this.SpawnY = this.PosY;
				this.DirY = -12;
				this.BaseY2 = 0;
				// The Delay sign pushes the avatar away from the attacker. With no attacker, or
				// one to the left, Delay is +12 and the effect appears 10 px to the right.
				if (objFire == null || objFire.PosX < this.PosX) {
					this.Delay = 12;
					Canvas.AddEffect(82, 0, this.PosX + 10, this.PosY, 2, this);
				} else {
					this.Delay = -12;
					Canvas.AddEffect(82, 0, this.PosX - 10, this.PosY, 0, this);
				}
			}
		}

		public virtual void resetAction() {
			this.ActionTimer = 0;
			this.PathCount = (this.PathLength = 0);
			this.HomeX = this.PosX;
			this.HomeY = this.PosY;
			// Avatars in states 2, 3 or 4 keep their state and frame, and every other state goes
			// back to idle frame 0.
			if (this.ActionState != 2 && this.ActionState != 4 && this.ActionState != 3) {
				this.ActionState = 0;
				this.Frame = 0;
			}
		}

		public void SyncOrigin() {
			this.PathCount = 0;
			this.PathLength = 0;
			this.HomeX = this.PosX;
			this.HomeY = this.PosY;
		}

		public void UpdateMovement() {
			// IsFlagged sets the axis order. With an offset of (30, 20) and radius 10, a flagged
			// avatar steps on x and an unflagged one steps on y.
			if (this.IsFlagged == true) {
				if (MathUtil.Abs(this.PosX - this.HomeX) >= this.ArriveRadius) {
					this.UpdateHorizontal();
				} else if (MathUtil.Abs(this.PosY - this.HomeY) >= this.ArriveRadius) {
					this.UpdateVertical();
				} else {
					this.PathLength = 0;
					this.PathCount = 0;
				}
			} else if (MathUtil.Abs(this.PosY - this.HomeY) >= this.ArriveRadius) {
				this.UpdateVertical();
			} else if (MathUtil.Abs(this.PosX - this.HomeX) >= this.ArriveRadius) {
				this.UpdateHorizontal();
			} else {
				this.PathLength = 0;
				this.PathCount = 0;
			}
		}

		public void UpdateHorizontal() {
			this.PathCount = 0;
			this.ActionState = 1;
			if (MathUtil.Abs(this.PosX - this.HomeX) >= this.ArriveRadius) {
				if (this.PosX >= this.HomeX) {
					this.PathLength = -this.ArriveRadius;
					this.Direction = 0;
				} else {
					this.PathLength = this.ArriveRadius;
					this.Direction = 2;
				}
			} else {
				// Here the remaining gap is smaller than ArriveRadius, so the step lands exactly
				// on HomeX.
				this.PathLength = this.HomeX - this.PosX;
			}
		}

		public void UpdateVertical() {
			this.PathLength = 0;
			this.ActionState = 1;
			if (MathUtil.Abs(this.PosY - this.HomeY) >= this.ArriveRadius) {
				if (this.PosY > this.HomeY) {
					if (this.CanAct()) {
						this.PathCount = -this.FastSpeed;
					} else {
						this.PathCount = -this.ArriveRadius;
					}
					this.Direction = 1;
				} else {
					if (this.CanAct()) {
						this.PathCount = this.FastSpeed;
					} else {
						this.PathCount = this.ArriveRadius;
					}
					this.Direction = 3;
				}
			} else {
				this.PathCount = this.HomeY - this.PosY;
			}
		}

		/// <summary>
		/// Directions 0 to 3 map to -x, -y, +x and +y. Any other value leaves both steps unchanged.
		/// </summary>
		public void ApplyDirection(int speed) {
			int direction = this.Direction;
			if (direction == 0) {
				this.PathCount = 0;
				this.PathLength = -speed;
			} else if (direction != 1) {
				if (direction != 2) {
					if (direction == 3) {
						this.PathCount = speed;
						this.PathLength = 0;
					}
				} else {
					this.PathCount = 0;
					this.PathLength = speed;
				}
			} else {
				this.PathCount = -speed;
				this.PathLength = 0;
			}
		}

		public virtual void addSkillFire(Buff skill, EffectList vec) {
		}

		public virtual void setDataBeginSkill(Buff skill, EffectList vec) {
		}

		public void Fire(Canvas canvas, int x, int y) {
			bool drawExtra = false;
			int offset = 1;
			// The extra layers show from tick 40 on, or when Charge is at least 4. From tick 35 to
			// 39 they flicker off whenever Ticks % 3 is 2, which is at ticks 35 and 38.
			if (this.Ticks >= 40 || (this.Ticks > 34 && this.Ticks % 3 != 2) || this.Charge >= 4) {
				if (this.Direction2 == 2) {
					offset = -1;
				}
				drawExtra = true;
			}
			if (drawExtra) {
				this.uqz(canvas, x + offset, y, this.Direction2);
			}
			// Drawing order runs from back to front: extra layer, handler layer 1, body (skipped
			// while blocked), second extra layer, handler layer 0.
			this.PaintHandlers(canvas, x, y, 1);
			if (!this.CheckBlocked()) {
				this.eul(canvas, x, y, this.ActionValue, this.Direction2, true);
			}
			if (drawExtra) {
				this.ura(canvas, x + offset, y + 1, this.Direction2);
			}
			this.PaintHandlers(canvas, x, y, 0);
		}

		public bool CheckBlocked() {
			int count = this.Handlers.Count();
			if (count != 0) {
				int index = 0;
				// Null entries are skipped, and the first handler whose auj is 2 ends the scan.
				while (index < this.Handlers.Count()) {
					Handler handler = (Handler)this.Handlers.ItemAt(index);
					if (handler != null && handler.auj == 2) {
						return true;
					}
					index++;
				}
				return false;
			}
			return false;
		}

		public void AdvanceFrame() {
			if (this.ActionState == 0 || this.ActionState == 1 || this.ActionState == 2) {
				this.Offset3 += 1;
				// The index wraps to 0 after the last entry of the row for the current state. In
				// states other than 0 to 2, CurrentValue stays frozen.
				if (this.Offset3 > Avatar.FrameData2[this.ActionState].Length - 1) {
					this.Offset3 = 0;
				}
				this.CurrentValue = Avatar.FrameData2[this.ActionState][this.Offset3];
			}
		}

		private bool ClassifyDirection(int value) {
			return value != 17 && value != 18 && value != 53 && value != 58 && value != 59;
		}

		private bool IsAboveThreshold(int value) {
			return value <= 7;
		}

		private bool TryAdvanceTable(int value) {
			// The column advances on every fourth Sea.Tick value. After the last column it wraps
			// and picks a new row.
			if (Sea.Tick % 4 == 0) {
				this.ColIndex++;
			}
			if (this.ColIndex >= this.frameTable[this.RowIndex].Length) {
				this.ColIndex = 0;
				this.RowIndex = MathUtil.Next(this.frameTable.Length);
			}
			// The result depends only on value and not on the table step made above.
			return value == 0 || value == 1;
		}

	}

}
