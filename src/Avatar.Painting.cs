/*
 * Paints an avatar, its attached handlers and its effects, and advances its per-tick movement and
 * action state. Sea.Tick drives the animation frames and the effect spawn timing. ActionState
 * links the methods: UpdatePosition starts and ends moves (1) and emitter actions (2),
 * UpdateEffects picks what to spawn from it, and UpdateMotion runs only in state 4.
 */
namespace App.Rendering
{
	public partial class Avatar : TerrainBuilder
	{
		private void RenderPhase(global::Canvas canvas, int x, int y)
		{
			int frame;
			if (this.Phase3 == 0)
			{
				// Sea.Tick / 6 % 10 gives 0 to 9, and anything above 3 becomes frame 0. Frames 0 to
				// 3 play, then frame 0 holds for the other six steps. For example, Tick 30 gives 5,
				// which becomes 0.
				frame = Sea.Tick / 6 % 10;
				if (frame > 3)
				{
					frame = 0;
				}
				TerrainBuilder.yu.bwl(frame, x, y, 0, 3, canvas);
			}
			else if (this.Phase3 == 1)
			{
				// Values above 2 become 0, so this phase cycles through frames 4 to 6. For
				// example, a value of 7 gives frame 4.
				frame = Sea.Tick / 6 % 10;
				if (frame > 2)
				{
					frame = 0;
				}
				TerrainBuilder.yu.bwl(4 + frame, x, y, 0, 3, canvas);
			}
			else if (this.Phase3 == 2)
			{
				TerrainBuilder.yu.bwl(7, x, y, 0, 3, canvas);
			}
			else if (this.Phase3 < 10)
			{
				// Phase3 values from 3 to 9, and negative values, show frame 8. Values of 10 and
				// above show frame 9.
				TerrainBuilder.yu.bwl(8, x, y, 0, 3, canvas);
			}
			else
			{
				TerrainBuilder.yu.bwl(9, x, y, 0, 3, canvas);
			}
		}

		public void PaintFrame(global::Canvas canvas, int x, int y, int mode, bool animate)
		{
			// Handlers drawn with pass 1 go under the body frame, and those drawn with pass 0 go
			// over it.
			this.PaintHandlers(canvas, x, y, 1);
			uqz(canvas, x + 1, y, 0);
			int frame = this.FrameData[0];
			if (animate)
			{
				// FrameData must hold at least one entry. For example, with 4 entries, Tick 10
				// picks index 2.
				frame = this.FrameData[Sea.Tick % this.FrameData.Length];
			}
			Resolve();
			this.eul(canvas, x, y, frame, 0, animate);
			ura(canvas, x + 1, y + 1, 0);
			this.PaintHandlers(canvas, x, y, 0);
		}

		public void PaintCell(global::Canvas canvas, int x, int y, int layer, int cell)
		{
			Resolve();
			this.eul(canvas, x, y, cell, layer, true);
		}

		private void UpdateEffects()
		{
			for (int i = 0; i < this.Effects2.Count(); i++)
			{
				ActorBase effect = (ActorBase)this.Effects2.ItemAt(i);
				effect.update();
				if (effect.dxc)
				{
					// Stepping i back after removal keeps the item that shifted into slot i from
					// being skipped.
					this.Effects2.RemoveAt(i);
					i--;
				}
			}
			if (this.Phase4 != 1)
			{
				return;
			}
			if (this.ActionState == 0)
			{
				// Delay2 counts down one per call. When it drops below zero, a type 161 effect is
				// spawned and the countdown restarts at 10 plus a random amount.
				this.Delay2 = this.Delay2 - 1;
				if (this.Delay2 < 0)
				{
					this.Delay2 = 10 + MathUtil.Next(25);
					// Variant is 1 only when Kind is 0.
					int variant = this.Kind != 0 ? 0 : 1;
					this.Effects2.Add(Canvas.CreateEffect((short)161, variant, this.PosX, this.PosY, this.Facing, this.Level2, (sbyte)this.Direction, this));
				}
			}
			else
			{
				// While moving in state 1, a type 160 effect is spawned on every even tick.
				bool spawn = this.ActionState == 1 && Sea.Tick % 2 == 0;
				if (spawn)
				{
					int variant = this.Kind != 0 ? 0 : 1;
					this.Effects2.Add(Canvas.CreateEffect((short)160, variant, this.PosX, this.PosY, this.Facing, this.Level2, (sbyte)this.Direction, this));
				}
			}
		}

		public void PaintHandlers(global::Canvas canvas, int x, int y, int pass)
		{
			for (int i = 0; i < this.Handlers.Count(); i++)
			{
				Handler handler = (Handler)this.Handlers.ItemAt(i);
				if (handler != null)
				{
					if (pass == 0)
					{
						handler.aur(canvas, x, y, this.HeightOffset);
					}
					if (pass == 1)
					{
						handler.thq(canvas, x, y, this.HeightOffset);
					}
				}
			}
		}

		public void PaintEffectsOfKind(global::Canvas canvas, int kind)
		{
			for (int i = 0; i < this.Effects2.Count(); i++)
			{
				ActorBase effect = (ActorBase)this.Effects2.ItemAt(i);
				if (effect.dwx == kind)
				{
					effect.paint(canvas);
				}
			}
		}

		public virtual void updateTimeSafe()
		{
			bool expired = false;
			if (this.Interval > 0)
			{
				long elapsed = Sea.byi - this.LastTick;
				// This uses integer division. With Interval 5, an elapsed value of 5999 gives 5,
				// which has not expired, while 6000 gives 6, which has.
				expired = elapsed / 1000 > this.Interval;
			}
			if (expired)
			{
				this.Interval = 0;
			}
		}

		public void UpdatePosition()
		{
			this.PosX += this.PathLength;
			this.PosY += this.PathCount;
			UpdateMovement();
			UpdateAction();
			UpdateHeading();
			// A move that has stopped ends state 1 and resets its timer.
			if (this.PathLength == 0 && this.PathCount == 0 && this.ActionState == 1)
			{
				this.ActionState = 0;
				this.ActionTimer = 0;
			}
			if (this.Controller != null)
			{
				if (this.ActionState == 0 && MathUtil.Next(20) == 0)
				{
					int offset = MathUtil.Next(40, 120);
					// The target lies behind the current heading: it moves left when FallSpeed is
					// zero or more.
					this.HomeX = this.PosX + (this.FallSpeed >= 0 ? -offset : offset);
					this.HomeY = this.PosY + MathUtil.Next(24, 48);
					// When a controller is present, HomeY is clamped between frq-170 and frq-100.
					if (this.HomeY < GridMetrics.frq - 170)
					{
						this.HomeY = GridMetrics.frq - 170;
					}
					if (this.HomeY > GridMetrics.frq - 100)
					{
						this.HomeY = GridMetrics.frq - 100;
					}
					this.ActionState = 1;
				}
			}
			else if (this.ActionState == 0 && MathUtil.Next(40) == 0)
			{
				if (MathUtil.Next(2) == 0)
				{
					// Half of the idle triggers start an emitter and enter state 2.
					Buff skill = new Buff((short)0, this.BaseY);
					this.Launcher = new Emitter(skill, this, (EffectList)null, true);
					SyncOrigin();
					this.ActionState = 2;
				}
				else
				{
					int offset = MathUtil.Next(40, 120);
					this.HomeX = this.PosX + (this.FallSpeed >= 0 ? -offset : offset);
					this.HomeY = this.PosY + MathUtil.Next(24, 48);
					// Without a controller, HomeY is clamped between frq-70 and frq.
					if (this.HomeY < GridMetrics.frq - 70)
					{
						this.HomeY = GridMetrics.frq - 70;
					}
					if (this.HomeY > GridMetrics.frq)
					{
						this.HomeY = GridMetrics.frq;
					}
					this.ActionState = 1;
				}
			}
			// The avatar hides once it passes 30 beyond the edge it is heading toward.
			if (this.FallSpeed < 0 && this.PosX > GridMetrics.frp + 30)
			{
				this.Hidden = true;
			}
			else if (this.FallSpeed > 0 && this.PosX < -30)
			{
				this.Hidden = true;
			}
		}

		public void UpdateMotion()
		{
			if (this.ActionState == 4 && !this.env)
			{
				// Delay grows by 2 per tick away from zero, and zero counts as negative. After 20
				// ticks, env is set, which stops the motion.
				if (this.Delay > 0)
				{
					this.Delay = this.Delay + 2;
				}
				else
				{
					this.Delay = this.Delay - 2;
				}
				this.SpawnX += this.Delay;
				this.SpawnY += this.DirY;
				this.BaseY2 = this.BaseY2 + 10;
				this.Elapsed = this.Elapsed + 1;
				if (this.Elapsed >= 20)
				{
					this.env = true;
					this.Elapsed = 0;
				}
			}
		}
	}
}
