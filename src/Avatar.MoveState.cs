/*
 * Maps equipment ids and frame data onto an avatar's look, and drives its per-tick action frames
 * and move states. Equipment arrives through setWearingMon, LoadFrameData or the first ready
 * Effect and lands in the hair, head, body, feet and face fields. ResolveDirection then reads
 * EquipFeet together with Kind to pick Direction4. ApplyMoveState reacts to move codes 1, 2 and 3.
 * UpdateAction increments ActionTimer and reads ActionValue from a frame array.
 */
namespace App.Rendering
{
	using System;

	public partial class Avatar : TerrainBuilder
	{
		/// <summary>
		/// Kind 4 sends unlisted feet ids to 0, but the Kind 2 switch has no default, so an
		/// unlisted id there leaves Direction4 as it was; any other Kind changes nothing.
		/// </summary>
		private void ResolveDirection()
		{
			sbyte kind = this.Kind;

			if (kind == 4)
			{
				short feet = this.EquipFeet;

				switch (feet)
				{
					case 182:

						{
							this.Direction4 = 1;
							break;
						}
					case 6:
					case 227:
					case 463:
						{
							this.Direction4 = 0;
							break;
						}
					case 177:
					case 246:
						{
							this.Direction4 = 2;
							break;
						}
					case 262:

						{
							this.Direction4 = 3;
							break;
						}
					case 467:

						{
							this.Direction4 = 4;
							break;
						}
					default:
						{
							this.Direction4 = 0;
							break;
						}
				}
			}
			else
			{
				sbyte otherKind = this.Kind;

				if (otherKind == 2)
				{
					short feet = this.EquipFeet;

					switch (feet)
					{
						case 5:
						case 225:
						case 244:
						case 260:
						case 461:
							{
								this.Direction4 = 0;
								break;
							}
						case 183:

							{
								this.Direction4 = 1;
								break;
							}
						case 465:

							{
								this.Direction4 = 2;
								break;
							}
					}
				}
			}
		}

		/// <summary>
		/// mWear must hold at least four entries, in the order hair, head, body, feet.
		/// </summary>
		public virtual void setWearingMon(short[] mWear)
		{
			this.SetHairId(mWear[0]);
			this.EquipHead = mWear[1];
			this.EquipBody = mWear[2];
			this.EquipFeet = mWear[3];
		}

		/// <summary>
		/// Only the first effect that is active and not yet used is applied, and its face is reset
		/// to -1; this method never sets IsUsed itself.
		/// </summary>
		public void ActivateFirstReadyItem()
		{
			for (int i = 0; i < this.Effects.Count(); i++)
			{
				Effect effect = (Effect)this.Effects.ItemAt(i);

				if (effect.IsActive)
				{
					if (!effect.IsUsed)
					{
						this.SetHairId(effect.HairId);
						this.EquipHead = effect.HeadId;
						this.EquipBody = effect.BodyId;
						this.SetFaceId(-1);
						this.HasActiveItem = true;
						this.BuildReport();
						break;
					}
				}
			}
		}

		/// <summary>
		/// A negative entry keeps the current value; entries 2 and 4 are never read, yet index 7
		/// needs eight entries.
		/// </summary>
		public void LoadFrameData(short[] a)
		{
			if (a[0] >= 0)
			{
				this.EquipFeet = a[0];
			}

			if (a[1] == -2)
			{
				this.ActionCode = -1;
			}
			else if (a[1] >= 0)
			{
				this.ActionCode = a[1];

				// A stored 0 becomes -1, the same result as the -2 code.
				if (this.ActionCode == 0)
				{
					this.ActionCode = -1;
				}
			}

			if (a[3] >= 0)
			{
				this.EquipHead = a[3];
			}

			if (a[5] >= 0)
			{
				this.EquipBody = a[5];
			}

			// -2 in a[1] outranks a[7]: a[1] = -2 with a[7] = 5 still gives face -1.
			if (a[1] == -2)
			{
				this.SetFaceId(-1);
			}
			else if (a[7] >= 0)
			{
				this.SetFaceId(a[7]);
			}

			if (a[6] >= 0)
			{
				this.SetHairId(a[6]);
			}
		}

		public virtual void setTouchPoint()
		{
		}

		public virtual void setFireObject(int value)
		{
		}

		public virtual void setImgMonSterforOtherPlayer(sbyte typeMove)
		{
		}

		public void SetTargetPosition(int a, int b)
		{
			this.ArriveRadius = a;
			this.FastSpeed = b;
		}

		public void ApplyMoveState(sbyte a)
		{
			int target;
			int index;
			int r;
			Behavior last;

			// Code 2 snaps PosX to a map edge only within 100 of it, keeping the old X in HomeX.
			if (a == 2)
			{
				if (this.PosX < 100)
				{
					this.HomeX = this.PosX;
					this.PosX = 0;
				}
				else if (this.PosX > Sea.Instance.Width - 100)
				{
					this.HomeX = this.PosX;
					this.PosX = Sea.Instance.Width;
				}
			}
			else if (a == 1)
			{
				this.IsDead = true;
				this.MoveSpeed = 6;

				if (Canvas.IsActive)
				{
					Canvas.AddEffect(32, 0, this.PosX, this.PosY, this.Facing, this.Level2, (sbyte)this.Direction2, (Avatar)null);
				}
			}
			else
			{
				if (a != 3)
				{
					return;
				}

				target = 0;
				index = -1;

				// The first route whose entry 0 matches the current MapId is used; no match
				// returns without moving.
				for (r = 0; r < Globals.SeaRoutes.Length; r++)
				{
					if (Globals.SeaRoutes[r][0] == Sea.Instance.MapId)
					{
						target = Globals.SeaRoutes[r][3];
						index = r;
						break;
					}
				}

				if (index == -1)
				{
					return;
				}

				if (Canvas.Behaviors.Count() > 0)
				{
					// Spacing drops with crowding: up to 6 behaviors gives 40, 7 to 10 gives 20,
					// over 10 gives 5. With 8 behaviors, the last at X 300 and route entry 5 equal
					// to 2, target is 340; with none, target stays route entry 3.
					int spacing = 40;

					if (Canvas.Behaviors.Count() > 6)
					{
						spacing = 20;
					}

					if (Canvas.Behaviors.Count() > 10)
					{
						spacing = 5;
					}

					if (Canvas.Behaviors.Count() > 0)
					{
						last = (Behavior)Canvas.Behaviors.ItemAt(Canvas.Behaviors.Count() - 1);

						if (index != -1)
						{
							target = last.PosX + Globals.SeaRoutes[index][5] * spacing;
						}
					}
				}

				this.setActionSea((sbyte)Globals.SeaRoutes[index][2], target, Globals.SeaRoutes[index][4]);
			}
		}

		public void UpdateAction()
		{
			this.ActionTimer++;

			switch (this.ActionState)
			{
				case 0:
					this.actionStand();
					break;
				case 1:
					{
						int[] c = this.FrameDataAlt;

						if (this.CanAct() && this.Controller != null)
						{
							c = this.FrameData;
						}

						// The timer was already incremented, so it wraps to 0 once past the chosen
						// array's end, keeping c[ActionTimer] in range.
						if (this.ActionTimer > c.Length - 1)
						{
							this.ActionTimer = 0;
						}

						// When no path remains the state falls back to 0, but this tick still
						// reads c[0].
						if (this.PathLength == 0 && this.PathCount == 0 && this.PathNodes == null)
						{
							this.ActionState = 0;
							this.ActionTimer = 0;
						}

						this.ActionValue = c[this.ActionTimer];
						break;
					}

				case 2:
					this.updateActionFire();
					break;
			}
		}

		public virtual void actionStand()
		{
			// Same wrap as state 1, against FrameData only.
			if (this.ActionTimer > this.FrameData.Length - 1)
			{
				this.ActionTimer = 0;
			}

			this.ActionValue = this.FrameData[this.ActionTimer];
		}
	}
}
