using System;
using System.Runtime.CompilerServices;
namespace App.Layout {
    public partial class ChatController : ViewBase, IInputHandler {
        public void LoadRecords(PacketReader a) {
            cs.qpp();
            try {
                // The first value read is the record count, and every parallel array is sized from
                // it, so all eight always have the same length.
                this.Ids = new int[a.Stream().ReadSByte()];
                this.Lefts = new int[this.Ids.Length];
                this.Tops = new int[this.Ids.Length];
                this.Widths = new int[this.Ids.Length];
                this.Kinds = new int[this.Ids.Length];
                this.Names = new string[this.Ids.Length];
                this.Flags = new int[this.Ids.Length];
                this.Titles = new string[this.Ids.Length];
                for(int num = 0; num < this.Ids.Length; num++) {
                    this.Ids[num] = a.Stream().ReadSByte();
                    this.Lefts[num] = a.Stream().ReadSByte();
                    this.Tops[num] = a.Stream().ReadSByte();
                    this.Widths[num] = a.Stream().ReadSByte();
                    // Each record has four integers and then a marker. Only a marker of 1 is
                    // followed by name, kind, title and flags. Otherwise those slots keep null or
                    // 0, and the read order must match the message exactly.
                    sbyte b = a.Stream().ReadSByte();
                    if(b == 1) {
                        this.Names[num] = a.Stream().ReadUTF();
                        this.Kinds[num] = a.Stream().ReadInt();
                        this.Titles[num] = a.Stream().ReadUTF();
                        this.Flags[num] = a.Stream().ReadInt();
                    }
                }
            } catch(Exception ex) {
                Diagnostics.qen(Localizer.prw(Localizer.muv) + ex.ToString());
            }
            App.Layout.Config.byc.rbw();
            App.Layout.Config.byc.rbx();
        }

        public void Initialize3() {
            ChatController.BaselineOffset = 3;
            ChatController.HasOffset = true;
            SetSelection(175, 200);
        }

        private void QueueStartupMessages() {
            EntityList v = new EntityList();
            v.Add(new ResourceEntry(Strings.ejq[1], 110381));
            v.Add(new ResourceEntry(Strings.ejq[2], 110382));
            v.Add(new ResourceEntry(Strings.ejq[3], 110383));
            App.Layout.Config.byb.qsk(v, 3);
        }

        public void SendPair(string a, ResourceEntry b, ResourceEntry c) {
            // Each call replaces any earlier Requests object.
            this.Requests = new Collider();
            this.Requests.fub(a, b, c);
        }

        public void SendStatus(int a, int b, string c, sbyte f) {
            Game v = this.qmv(a);
            if(v != null) {
                // Only f values 3 and 4 send anything. Any other value, or an unknown id, does
                // nothing.
                if(f == 3) {
                    this.SendPair(c, new ResourceEntry(Strings.eks, 2000, v), new ResourceEntry(Strings.ekd, 2009, v));
                }
                if(f == 4) {
                    this.SendPair(c, new ResourceEntry(Strings.eks, 2005, v), new ResourceEntry(Strings.ekd, 2009, v));
                }
            }
        }

        private static void ComputeBounds() {
            // Anchors are set only when ScreenLimit is nonzero, each inset by 45 pixels.
            if(ChatController.ScreenLimit != 0) {
                ChatController.IconX = ChatController.StatusY = App.Layout.Config.bxo - 45;
                if(App.Layout.Config.cea) {
                    ChatController.ContentWidth = App.Layout.Config.cdv + 20;
                    ChatController.Margin = 35;
                    ChatController.ColumnWidth = ChatController.StatusY - 45;
                } else if(App.Layout.Config.cdz) {
                    ChatController.ColumnWidth = ChatController.StatusY - 45;
                }
                ChatController.StatusX = App.Layout.Config.bxp - 45;
                ChatController.IconY = ChatController.StatusX - 45;
            }
        }
        public void LoadText(string a, string b) {
            this.CharCodes = new int[a.Length];
            this.CharWidths = new int[a.Length];
            this.CharSpacing = new int[a.Length];
            this.CharKerning = new int[a.Length];
            this.CharOffsets = new int[a.Length];
            int num;
            try {
                for(num = 0; num < a.Length; num++) {
                    // Each character must be a digit. The first non-digit throws and ends the
                    // loop, leaving later entries at 0.
                    this.CharCodes[num] = short.Parse(a[num].ToString());
                    this.CharWidths[num] = Bootstrap.Next(0, 11);
                    this.CharSpacing[num] = 1;
                    this.CharOffsets[num] = 0;
                }
            } catch(Exception) {
            }
            this.pageHeight = 100;
            this.LineGap = 0;
            this.sourceText = b;
            ChatController.StartTicks = (ChatController.LastTicks = Clock.CurrentTimeMillis());
        }

        public void SetPath(string a) {
            if(!this.isActive) {
                // Only the entry that starts an idle ticker is measured here. Later entries are
                // measured in Advance when they reach the front.
                this.currentPath = FontRenderer.dth.StringWidth(a);
                this.remainingTime = App.Layout.Config.bxo;
                this.isActive = true;
            }
            // A leading marker is stripped before queuing and sets IsPaused2, which clears when
            // the queue empties.
            if(a.StartsWith(Localizer.prw(Localizer.mvd))) {
                a = a.Substring(1);
                this.IsPaused2 = true;
            }
            ChatController.CommandBuffer.Add(a);
        }

        public void Reset2() {
            ChatController.CommandBuffer.Clear();
            this.remainingTime = App.Layout.Config.bxo;
            this.isActive = false;
        }

        public void Advance() {
            if(this.isActive) {
                this.remainingTime -= 2;
                // Text scrolls 2 pixels per call. Once it has moved its whole measured width past
                // the left edge, it restarts at the right edge and the next queued entry is
                // measured.
                if(this.remainingTime < -this.currentPath) {
                    this.remainingTime = App.Layout.Config.bxo;
                    ChatController.CommandBuffer.RemoveAt(0);
                    if(ChatController.CommandBuffer.Count() == 0) {
                        this.IsPaused2 = false;
                        this.isActive = false;
                    } else {
                        this.currentPath = FontRenderer.dtf.StringWidth((string)ChatController.CommandBuffer.ItemAt(0));
                    }
                }
            }
        }

        public void SetLabel(string a) {
            this.labelText = a;
            this.labelLines = FontRenderer.dtn.SplitLines(this.labelText, 500);
        }

        public static void InitializeDisplay(string a) {
            App.Layout.Config.qhr();
            LoadContext blackOverlayStyle = new LoadContext(-1, 0, 0, 0, 0, 0) {
                aiv = 1139
            };
            Leaderboard.auu(a, 100000, blackOverlayStyle);
            Leaderboard.atw.att = new ResourceEntry(Strings.ekd, Leaderboard.atw, 1001, null);
            // Placed 35 pixels left of the horizontal centre and 35 above the bottom edge.
            Leaderboard.atw.att.bim = App.Layout.Config.bxo / 2 - 35;
            Leaderboard.atw.att.bin = App.Layout.Config.bxp - 35;
        }

        public static void DrawFrame(Canvas a, int b, int c, Game f) {
            a.DrawImage(ChatController.FallbackStyle, b, c, 0);
            int num = b + 3;
            int num2 = c + 19;
            int num3 = 0;
            int num4 = 0;
            int num5 = ChatController.DefaultStyle.Width;
            int num6 = ChatController.DefaultStyle.Height / 2;
            // Bar length is current * width / max, clamped to 1..width. For example, 30 of 120
            // with a width of 60 gives 15. A zero or negative value still shows one pixel.
            num3 = f.afd * num5 / f.afn;
            if(num3 <= 0) {
                num3 = 1;
            } else if(num3 > num5) {
                num3 = num5;
            }
            // The first bar takes the lower half of the sprite. The second bar below takes the
            // upper half and is drawn 6 pixels lower.
            a.DrawRegion(ChatController.DefaultStyle, 0, num6, num3, num6, 0, num, num2, 0);

            num4 = f.afc * num5 / f.afo;
            if(num4 <= 0) {
                num4 = 1;
            } else if(num4 > num5) {
                num4 = num5;
            }
            a.DrawRegion(ChatController.DefaultStyle, 0, 0, num4, num6, 0, num, num2 + 6, 0);

            int num7 = b + ChatController.FallbackStyle.Width / 2 + 1;
            int num8 = num2 + 13;
            FontRenderer.dtq.DrawText(a, f.agp, num7, c + 4, 2);
            // Only one second label is drawn, chosen in the order aix, then aja, then ajb.
            if(f.aix != null) {
                if(f.aix.Template != null) {
                    FontRenderer.dtq.DrawText(a, f.aix.Template.ecm, num7, num8, 2);
                }
            } else if(f.aja != null) {
                FontRenderer.dtq.DrawText(a, f.aja.fbm.fcg, num7, num8, 2);
            } else if(f.ajb != null) {
                FontRenderer.dtq.DrawText(a, f.ajb.agp, num7, num8, 2);
            }
        }

        public static void Submit(int a, int b, int c, int f, int g, int h) {
            ChatController.Route(new MapEffect(a, b, c, f, g, h));
        }

        public static void Route(MapEffect a) {
            if(a.Layer == 0) {
                EffectLayers.AddLow(a);
            } else if(a.Layer == 1) {
                EffectLayers.AddMiddle(a);
            } else {
                EffectLayers.AddHigh(a);
            }
        }

        public static bool IsInside(int a, int b, int c, int f) {
            int y;
            if(a >= (ChatController.OriginX - c) && a <= (ChatController.OriginX + App.Layout.Config.bxo + c) && b >= (ChatController.OriginY - f)) {
                int r = b;
                int s = ChatController.OriginY + App.Layout.Config.bxp;
                int t = f;
                int w = t * 3;
                int x = 2;
                // Below the screen, the allowed overshoot is 1.5 times f. For example, f = 10
                // allows 15 pixels past the bottom.
                y = (r > (s + (w / x)) ? 1 : 0);
            } else {
                y = 1;
            }
            return y == 0;
        }

        public static bool IsWideScreen() {
            bool wide = App.Layout.Config.bxo > 320;
            return wide;
        }

        private void DrawLayout(Canvas a) {
            a.SetColor(8421504);
            a.FillRect(0, App.Layout.Config.bxp - 2, App.Layout.Config.bxo, 2);
            // afr is read as a fraction of 10000. For example, 2500 on a 320-wide screen fills 80
            // pixels.
            int num = (int)(Game.Instance().afr * App.Layout.Config.bxo / 10000);
            a.SetColor(16777215);
            a.FillRect(0, App.Layout.Config.bxp - 2, num, 2);
            a.SetColor(0);
            int num2 = App.Layout.Config.bxo / 10;
            int num3 = 1;
            // Nine one-pixel marks split the bar into tenths. At width 320 they fall at 32, 64 and
            // so on up to 288.
            while(num3 < 10) {
                a.FillRect(num3 * num2, App.Layout.Config.bxp - 2, 1, 2);
                num3++;
            }
        }
    }
}
