/*
 * Drives a dice-board round on an Entity. Each update counts the countdown down once per 1000
 * units of Sea.byi, sends SendDiceBoard(0, 2) 3000 units after it reaches zero, and polls with
 * SendDiceBoard(0, 3) every 5000. SetMode stores the result and dice values and, when moving,
 * starts the step machine in UpdateStepQuaySo. That machine advances drd each step through drf
 * states 1, 3 and 4, calling Spin to alternate highlightedSide and reroll the faces. State 4 plays
 * the outcome against the side stored by SetTarget, then resets.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

namespace App.Rendering {
	public class DiceBoard : Entity {
		public override void update() {
			base.update();
			// A tick happens only after 1000 elapsed units and while countdown is positive, so the
			// countdown never goes below zero.
			long num = Sea.byi - this.lastCountdownTick;
			if (num >= 1000L && this.countdown > 0) {
				this.lastCountdownTick = Sea.byi;
				this.countdown -= 1;
				// The flag is set only on the step that reaches zero, and lastCountdownTick then
				// marks that moment, so the 3000-unit wait below counts from it.
				if (this.countdown == 0) {
					this.countdownFinished = true;
				}
			}
			if (this.countdownFinished && Sea.byi - this.lastCountdownTick >= 3000L) {
				PacketWriter.Instance().SendDiceBoard(0, 2);
				// Clearing the flag sends the finish message once per countdown.
				this.countdownFinished = false;
			}
			if (Sea.byi - this.lastPollTime >= 5000L) {
				this.lastPollTime = Sea.byi;
				PacketWriter.Instance().SendDiceBoard(0, 3);
			}
		}

		public override void updatePointer() {
			if (this.dqp != null) {
				// Each button in dqp gets UpdatePointer before the base handler runs.
				for (int i = 0; i < this.dqp.Count(); i++) {
					Button button = (Button)this.dqp.ItemAt(i);
					button.UpdatePointer();
				}
			}
			base.updatePointer();
		}

		private void Spin() {
			// highlightedSide alternates 0, 1, 0; after a reset to -1 the first spin gives 0.
			this.highlightedSide++;
			if (this.highlightedSide > 1) {
				this.highlightedSide = 0;
			}
			Audio.PlaySound(51, Audio.Volume);
			this.diceFace1 = MathUtil.Next(6);
			this.diceFace2 = MathUtil.Next(6);
			this.diceFace3 = MathUtil.Next(6);
		}

		public override void UpdateStepQuaySo() {
			// drd is incremented before any check, so the first step in a new state sees 1.
			this.drd++;
			// State 1 spins faster over time: every 6 steps below 12 (step 6), every 4 below 20
			// (12, 16), then every 3 (21, 24, and so on) until step 100.
			if (this.drf == 1) {
				if (this.drd >= 0) {
					if (this.drd < 12) {
						if (this.drd % 6 == 0) {
							this.Spin();
						}
					} else if (this.drd < 20) {
						if (this.drd % 4 == 0) {
							this.Spin();
						}
					} else if (this.drd % 3 == 0) {
						this.Spin();
					}
				}
				if (this.drd >= 100) {
					this.drf = 3;
					this.drd = 0;
				}
			} else if (this.drf == 3) {
				// State 3 slows the spins: every 4 steps below 20, then every 6.
				if (this.drd >= 0) {
					if (this.drd < 20) {
						if (this.drd % 4 == 0) {
							this.Spin();
						}
					} else if (this.drd % 6 == 0) {
						this.Spin();
					}
				}
				// The spinning ends only after step 50, once the alternating highlight lands on
				// resultSide.
				if (this.drd > 50 && this.highlightedSide == this.resultSide) {
					this.drf = 4;
					this.drd = 0;
				}
			} else {
				if (this.drf != 4) {
					return;
				}
				// At step 200 the board resets and sends SendDiceBoard(0, 0).
				if (this.drd == 200) {
					this.drf = 0;
					this.drd = 0;
					this.highlightedSide = -1;
					PacketWriter.Instance().SendDiceBoard(0, 0);
				}
				// The outcome plays only on step 1 of state 4, and only when a side was chosen (-1
				// means none).
				if (this.drd != 1) {
					return;
				}
				// The effects are placed 10 below the board centre; with boardX 100, width 40,
				// boardY 50, height 20 they go at (120, 80).
				int b = 10;
				if (this.chosenSide != -1) {
					if (this.resultSide == this.chosenSide) {
						Audio.PlaySound(28, Audio.Volume);
						int variant = 0;
						// Start and end points are equal, so the effect stays at the centre point.
						this.SendPacket(177, variant, this.boardX + this.boardWidth / 2, this.boardY + this.boardHeight / 2 + b, this.boardX + this.boardWidth / 2, this.boardY + this.boardHeight / 2 + b);
						this.SendPacket(76, 0, this.boardX + this.boardWidth / 2, this.boardY + this.boardHeight / 2 + b, this.boardX + this.boardWidth / 2, this.boardY + this.boardHeight / 2 + b);
					} else if (this.resultSide != this.chosenSide) {
						Audio.PlaySound(29, Audio.Volume);
						int variant = 1;
						this.SendPacket(177, variant, this.boardX + this.boardWidth / 2, this.boardY + this.boardHeight / 2 + b, this.boardX + this.boardWidth / 2, this.boardY + this.boardHeight / 2 + b);
						this.SendPacket(77, 0, this.boardX + this.boardWidth / 2, this.boardY + this.boardHeight / 2 + b, this.boardX + this.boardWidth / 2, this.boardY + this.boardHeight / 2 + b);
					}
				}
			}
		}

		public void SetMode(sbyte a, sbyte b, sbyte c, sbyte f, bool g) {
			this.resultSide = a;
			this.dice1 = b;
			this.dice2 = c;
			this.dice3 = f;
			this.IsMoving = g;
			// When g is false, drf and drd keep their values and no animation starts.
			if (g) {
				this.drf = 1;
				this.drd = 0;
			}
			// Faces are stored one lower than the dice values, so value 1 maps to face 0.
			this.diceFace1 = b - 1;
			this.diceFace2 = c - 1;
			this.diceFace3 = f - 1;
		}

		public void SetTarget(int a, int b, int c, sbyte f) {
			this.positionX = a;
			this.positionY = b;
			this.targetValue = c;
			this.chosenSide = f;
		}

		public void SetPosition(int a, int b) {
			this.positionX = a;
			this.positionY = b;
		}

		public void SendPacket(short a, int b, int c, int f, int g, int h) {
			short num = a;
			// b is narrowed to sbyte, so values outside -128..127 wrap; the effect is queued on
			// Effects, not sent directly.
			sbyte b2 = (sbyte)b;
			int c2 = c;
			int f2 = f;
			int num2 = g;
			int num3 = h;
			this.Effects.Add(new MoveMessage(num, b2, c2, f2, num2, num3, 0, null));
		}

		public string Tag;

		public static DiceBoard DefaultInstance;

		private int boardX;

		private int boardY;

		private int boardWidth;

		private int boardHeight;

		private Button button1;

		private Button button2;

		private Button button3;

		private Button button4;

		private Button button5;

		private Button button6;

		private Button button7;

		private Button button8;

		private Button button9;

		private Button button10;

		private Button button11;

		private Button button12;

		private Button button13;

		private Button button14;

		private Button button15;

		private Button button16;

		private Button button17;

		private Button button18;

		private Button button19;

		private Renderer renderer1;

		private Renderer renderer2;

		private int positionX;

		private int positionY;

		private int targetValue;

		private short countdown;

		/// <summary>
		/// -1 means no side was chosen; UpdateStepQuaySo then skips the outcome sound and effects.
		/// </summary>
		private sbyte chosenSide;

		private sbyte resultSide;

		private sbyte dice1;

		private sbyte dice2;

		private sbyte dice3;

		private HudLayer hudLayer;

		private long lastCountdownTick;

		private long lastPollTime;

		public bool IsMoving;

		private bool countdownFinished;

		private int highlightedSide;

		private int diceFace1;

		private int diceFace2;

		private int diceFace3;
	}
}
