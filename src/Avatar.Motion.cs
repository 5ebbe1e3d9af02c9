/*
 * Per-frame helpers for an avatar. MoveForward halves StepSize as it moves and records HomeX/HomeY
 * once StepSize reaches zero. ResolveCollision then compares the position with that home point and
 * sets PathLength, PathCount, Direction and ActionState to head back toward it. updateDySea
 * bounces MoveProgress between two limits and drives Controller calls. The remaining methods
 * manage the effect list and the chat bubble, damp Facing2, test the view rectangle and compute
 * integer distances.
 */
using System;
using UnityEngine;
namespace App.Rendering
{
	public partial class Avatar:TerrainBuilder
	{
		public virtual void updateDySea()
		{
			if (MathUtil.Next(40) == 0)
			{
				if (MathUtil.Next(2) == 0)
				{
					this.TargetOffset = 4;
				}
				else
				{
					this.TargetOffset = -4;
				}
			}
			// The bound checks run after the random flip, so they override it. Starting from 0,
			// MoveProgress stays between -52 and 4, changing by 4 each call.
			if (this.MoveProgress > 0 && this.TargetOffset > 0)
			{
				this.TargetOffset = -4;
			}
			else
			{
				if (this.MoveProgress < -50 && this.TargetOffset < 0)
				{
					this.TargetOffset = 4;
					if (this.ActionState == 1)
					{
						this.Controller.adp(this.PosX, this.PosY, 0, (sbyte)(((this.Direction2) == (0)) ? 2 : 0), 0);
					}
					else
					{
						this.Controller.adp(this.PosX, this.PosY, 1, 0, 0);
					}
				}
			}
			this.MoveProgress += this.TargetOffset;
			// Sea.Tick modulo fires these calls on every eighth and every sixth tick.
			if (this.ActionState == 1)
			{
				if (Sea.Tick % 8 == 0)
				{
					this.Controller.adp(this.PosX, this.PosY, -1, (sbyte)this.Direction2, 0);
				}
				if (MathUtil.Next(8) == 0)
				{
					this.Controller.adp(this.PosX, this.PosY, 0, (sbyte)(((this.Direction2) == (0)) ? 2 : 0), 0);
				}
				if (Sea.Tick % 6 == 0)
				{
					this.Controller.adp(this.PosX, this.PosY, 2, (sbyte)this.Direction2, 0);
				}
			}
			else
			{
				if (MathUtil.Next(20) == 0)
				{
					this.Controller.adp(this.PosX, this.PosY, 1, 0, 0);
				}
			}
			if (this.PathCount != 0)
			{
				this.Controller.tef();
			}
		}

		public void UpdateEffects2()
		{
			int i = 0;
			// After a removal the element at index i shifts down; i-- cancels the i++ so that
			// element is not skipped.
			while (i < this.Effects.Count())
			{
				Effect effect = (Effect)this.Effects.ItemAt(i);
				effect.umw();
				if (effect.dtt == true)
				{
					if (effect.dtu == true)
					{
						this.ApplySavedWearing();
						this.addEffBuff(3, 166, 0);
					}
					this.Effects.Remove(effect);
					i--;
				}
				i++;
			}
		}

		public void UpdateBubble(int offset)
		{
			// The pending message is shown first so the bubble it creates is positioned in this
			// same call.
			if (this.PendingMessage != null)
			{
				this.ShowMessage(this.PendingMessage, true);
				this.PendingMessage = null;
			}
			if (this.Bubble != null)
			{
				this.Bubble.hbj(this.PosX, this.PosY - this.HeightOffset - offset);
				// && binds tighter than ||, so the bubble is dropped when hbj() is true, or when
				// it is false while Level2 is 1 and ActionState is 4.
				if (!this.Bubble.hbj() && this.Level2 == 1 && this.ActionState == 4 || this.Bubble.hbj() == true)
				{
					this.Bubble = null;
				}
			}
		}

		public void ClampVelocity()
		{
			// Recoil drops by 2 each call while Facing2 is positive. Facing2 10 with Recoil 0 goes
			// 8, then 4, then -2, which flips to 2 with Recoil reset, and then snaps to 0.
			if (this.Facing2 > 0)
			{
				this.Recoil -= 2;
				this.Facing2 += this.Recoil;
			}
			if (this.Facing2 < 0)
			{
				this.Facing2 = -this.Facing2;
				this.Recoil = 0;
			}
			if (this.Facing2 < 3)
			{
				this.Facing2 = 0;
			}
		}

		public void MoveForward()
		{
			if (!this.IsMovementBlocked() && this.StepSize != 0 && this.PosX + this.StepSize > 0 && this.PosX + this.StepSize < Sea.Instance.Width)
			{
				this.PosX += this.StepSize;
				// Integer halving gives steps of 8, 4, 2, 1, 0, or -8 through 0 because division
				// truncates toward zero. A step that would leave the range 0 to Sea.Instance.Width is
				// skipped and StepSize is not halved.
				this.StepSize /= 2;
				if (this.StepSize == 0)
				{
					this.HomeX = this.PosX;
					this.HomeY = this.PosY;
				}
			}
		}

		public void UpdateMotion(int moveX, int moveY)
		{
			// Ten vertical presses raise Cooldown from 0 to 10, which jumps to 25. Later presses
			// only count down until Cooldown is below 12 again, and toggling of IsFlagged resumes.
			if (this.Lock == 0)
			{
				if (moveY == 1 || moveY == -1)
				{
					if (this.Cooldown < 12)
					{
						this.PathLength = 0;
						this.PathCount = 0;
						this.IsFlagged = !this.IsFlagged;
						this.Cooldown++;
						if (this.Cooldown >= 10)
						{
							this.Cooldown = 25;
						}
					}
					else
					{
						if (this.Cooldown > 0)
						{
							this.Cooldown--;
						}
					}
				}
				else
				{
					if (this.Cooldown > 0)
					{
						this.Cooldown--;
					}
				}
			}
		}

		public bool IsWithinView(int x, int y, int marginX, int marginY)
		{
			bool result;
			// The vertical margin is uneven: half of it above and 1.5 times it below. With marginY
			// 40 that is 20 above and 60 below.
			if (x < InputState.ewj.adu - marginX || x > InputState.ewj.adu + GridMetrics.frp + marginX || y < InputState.ewj.adv - marginY / 2 || y > InputState.ewj.adv + GridMetrics.frq + marginY * 3 / 2)
			{
				result = false;
			}
			else
			{
				result = true;
			}
			return result;
		}

		public static bool IsOnScreen(Avatar avatar)
		{
			bool result;
			// This mirrors IsWithinView, using HitRadius as the horizontal margin and HeightOffset
			// as the vertical one.
			if (avatar.PosX >= InputState.ewj.adu - avatar.HitRadius && avatar.PosX <= InputState.ewj.adu + GridMetrics.frp + avatar.HitRadius && avatar.PosY >= InputState.ewj.adv - avatar.HeightOffset && (avatar.PosY <= InputState.ewj.adv + GridMetrics.frq + avatar.HeightOffset * 3 / 2))
			{
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		public static int DistanceBetween(int x1, int y1, int x2, int y2)
		{
			return Avatar.Magnitude(x1 - x2, y1 - y2);
		}

		public static int Magnitude(int dx, int dy)
		{
			// The integer sum of squares is passed to MathUtil.Sqrt; for example, (3, 4) passes
			// 25.
			return MathUtil.Sqrt(dx * dx + dy * dy);
		}

		public void ShowMessage(string text, bool mode)
		{
			if (this.Bubble == null)
			{
				this.Bubble = new ChatBubble();
			}
			short num = PacketWriter.ufc(text);
			// A result of -1 makes the bubble take the raw text; any other value is passed on as a
			// short id.
			if (num == -1)
			{
				this.Bubble.hbj(text, mode);
			}
			else
			{
				this.Bubble.hbj(num);
			}
			// The bubble is anchored 30 units above the top given by HeightOffset.
			this.Bubble.hbj(this.PosX, this.PosY - this.HeightOffset - 30);
		}

		public void ShowBubble(short bubbleId, sbyte kind, short param)
		{
			// Any exception is caught and ignored, leaving the bubble as far as it got.
			try
			{
				if (this.Bubble == null)
				{
					this.Bubble = new ChatBubble();
				}
				this.Bubble.hbj(bubbleId, kind, param);
				this.Bubble.hbj(this.PosX, this.PosY - this.HeightOffset - 30);
			}
			catch (System.Exception)
			{
			}
		}

		public void ResolveCollision()
		{
			// X is handled first; Y is only considered once X is within ArriveRadius. With PosX
			// 100, HomeX 80 and ArriveRadius 10, the result is PathLength -10 and Direction 0.
			if (MathUtil.Abs(this.PosX - this.HomeX) > this.ArriveRadius)
			{
				this.PathCount = 0;
				this.ActionState = 1;
				if (MathUtil.Abs(this.PosX - this.HomeX) > this.ArriveRadius)
				{
					if (this.PosX > this.HomeX)
					{
						this.PathLength = -this.ArriveRadius;
						this.Direction = 0;
					}
					else
					{
						this.PathLength = this.ArriveRadius;
						this.Direction = 2;
					}
				}
				else
				{
					this.PathLength = this.HomeX - this.PosX;
				}
			}
			else
			{
				if (MathUtil.Abs(this.PosY - this.HomeY) > this.ArriveRadius)
				{
					this.PathLength = 0;
					this.ActionState = 1;
					if (MathUtil.Abs(this.PosY - this.HomeY) > this.ArriveRadius)
					{
						if (this.PosY > this.HomeY)
						{
							if (this.CanAct())
							{
								this.PathCount = -this.FastSpeed;
							}
							else
							{
								this.PathCount = -this.ArriveRadius;
							}
							this.Direction = 1;
						}
						else
						{
							if (Globals.dno != 4 && this.Lock == 0 && Sea.ActiveDialog == Sea.bzi)
							{
								this.PathCount = this.FastSpeed;
							}
							else
							{
								this.PathCount = this.ArriveRadius;
							}
							this.Direction = 3;
						}
					}
					else
					{
						this.PathCount = this.HomeY - this.PosY;
					}
				}
				else
				{
					// Both axes are within ArriveRadius, so all path movement is cleared.
					this.PathLength = 0;
					this.PathCount = 0;
				}
			}
		}

		public bool IsMovementBlocked()
		{
			// The last clause needs Level2 equal to 0 and IsFlipped false together.
			return this.Hidden == true || this.IsLocked2 == true || this.Level2 == 0 && this.IsFlipped == false;
		}
	}
}
