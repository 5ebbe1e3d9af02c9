/*
 * Computes the screen and camera layout kept in static fields of ChatController and Geometry, then
 * eases the camera origin toward its target on later calls. ComputeLayout derives sizes from
 * Config.Width and Config.Height, places the origin from the game camera or a given point, clamps
 * it to the map and fills the visible tile range in Geometry. ApplyLayout reuses TileOffsetX/Y,
 * MaxX/MaxY and Geometry.ViewColumns/ViewRows set there, so ComputeLayout must run first. Two
 * instance checks read game and config state to decide whether an action may go ahead.
 */
using System;

namespace App.Layout {
    using System;
    using UnityEngine;

    public partial class ChatController : ViewBase, IInputHandler {

        /// <summary>
        /// Rebuilds every derived layout value from the current config size. When b and c are both
        /// -1 the game camera position is the focus point, and any other pair is used instead.
        /// Example: width 320 gives ScreenWidth 160, InvertedWidth 106, ScaledWidth 240 and
        /// CellWidth 53.
        /// </summary>
        public static void ComputeLayout(bool a, int b, int c) {
            ChatController.PanelWidth = Config.Width;
            ChatController.HeaderHeight = 39;
            ChatController.ScreenHeight = Config.Height;
            ChatController.PreviousWidth = ChatController.PanelWidth;
            ChatController.TopInset = 0;
            ChatController.ContentHeight = Config.Height - Metrics.FooterHeight - ChatController.HeaderHeight;
            ChatController.BottomInset = 0;
            // A sixth of the height with a floor of 48, so height 240 gives 40, which is raised to
            // 48.
            ChatController.ColumnSize = Config.Height / 6;
            if (ChatController.ColumnSize < 48) {
                ChatController.ColumnSize = 48;
            }
            ChatController.ScreenWidth = PanelWidth >> 1;
            ChatController.HeightUnit = ScreenHeight >> 1;
            ChatController.InvertedWidth = PanelWidth / 3;
            ChatController.InvertedHeight = ScreenHeight / 3;
            ChatController.HeightOffset = ScreenHeight - 120;
            ChatController.DoubleHeight = ScreenHeight * 2 / 3;
            ChatController.ScaledWidth = 3 * PanelWidth / 4;
            ChatController.ScaledHeight = 3 * ScreenHeight / 4;
            ChatController.CellWidth = PanelWidth / 6;
            ChatController.CellHeight = ScreenHeight / 6;
            // Whole tiles that fit on screen plus two. Example with width 240 and tile size 24:
            // 240/24+2 = 12, and since 240 % 24 is 0 no extra column is added.
            ChatController.TileOffsetX = PanelWidth / Geometry.TileSize + 2;
            ChatController.TileOffsetY = ScreenHeight / Geometry.TileSize + 2;
            if (PanelWidth % 24 != 0) {
                ChatController.TileOffsetX = TileOffsetX + 1;
            }
            // Largest origin that keeps the screen inside the map short of its last column or row.
            ChatController.MaxX = (Geometry.Columns - 1) * Geometry.TileSize - PanelWidth;
            ChatController.MaxY = (Geometry.Rows - 1) * Geometry.TileSize - ScreenHeight;
            if (b == -1 && c == -1) {
                // The focus point sits ScreenWidth left of the origin, shifted by CellWidth per
                // Facing step, and DoubleHeight below it. Example: camera X 500, width 320, Facing
                // 1 gives 500-160+53 = 393. Setting DefaultX/Y to the same value means ApplyLayout
                // sees no gap right after this call.
                ChatController.OriginX = ChatController.DefaultX = Game.Instance().CameraX - ScreenWidth + CellWidth * Game.Instance().Facing;
                ChatController.OriginY = ChatController.DefaultY = Game.Instance().CameraY - DoubleHeight;
            } else {
                ChatController.OriginX = ChatController.DefaultX = b - ScreenWidth + CellWidth * Game.Instance().Facing;
                ChatController.OriginY = ChatController.DefaultY = c - DoubleHeight;
            }
            // Records origin Y before it is clamped.
            ChatController.LastCursorY = OriginY;
            // Lower bounds are applied before upper ones, so if MaxX is below 24 the origin ends
            // at MaxX.
            if (OriginX < 24) {
                ChatController.DefaultX = 24;
                ChatController.OriginX = 24;
            }
            if (OriginX > MaxX) {
                ChatController.OriginX = ChatController.DefaultX = MaxX;
            }
            if (OriginY < 0) {
                ChatController.DefaultY = 0;
                ChatController.OriginY = 0;
            }
            if (OriginY > MaxY) {
                ChatController.OriginY = ChatController.DefaultY = MaxY;
            }
            // Tile column one left of the origin's tile, floored at 0.
            ChatController.TileColumn = OriginX / Geometry.TileSize - 1;
            if (TileColumn < 0) {
                ChatController.TileColumn = 0;
            }
            ChatController.TileRow = OriginY / Geometry.TileSize;
            ChatController.RightEdge = TileColumn + TileOffsetX;
            ChatController.BottomEdge = TileRow + TileOffsetY;
            if (TileRow < 0) {
                ChatController.TileRow = 0;
            }
            if (BottomEdge > Geometry.Rows - 1) {
                ChatController.BottomEdge = Geometry.Rows - 1;
            }
            // Four times the on-screen tile span, capped at the map size.
            Geometry.ViewColumns = (RightEdge - TileColumn) * 4;
            if (Geometry.ViewColumns > Geometry.Columns) {
                Geometry.ViewColumns = Geometry.Columns;
            }
            Geometry.ViewRows = (BottomEdge - TileRow) * 4;
            if (Geometry.ViewRows > Geometry.Rows) {
                Geometry.ViewRows = Geometry.Rows;
            }
            // Starts two screen widths left of the camera, in tiles, floored at 0. Here ViewLeft
            // is not pulled back when ViewRight is capped.
            Geometry.ViewLeft = (Game.Instance().CameraX - 2 * PanelWidth) / Geometry.TileSize;
            if (Geometry.ViewLeft < 0) {
                Geometry.ViewLeft = 0;
            }
            Geometry.ViewRight = Geometry.ViewLeft + Geometry.ViewColumns;
            if (Geometry.ViewRight > Geometry.Columns) {
                Geometry.ViewRight = Geometry.Columns;
            }
            Geometry.ViewTop = (Game.Instance().CameraY - 2 * ScreenHeight) / Geometry.TileSize;
            if (Geometry.ViewTop < 0) {
                Geometry.ViewTop = 0;
            }
            Geometry.ViewBottom = Geometry.ViewTop + Geometry.ViewRows;
            if (Geometry.ViewBottom > Geometry.Rows) {
                Geometry.ViewBottom = Geometry.Rows;
            }
            // Makes this controller active and puts the panel 35 pixels above its own height from
            // the bottom.
            Shell.Instance().ActiveController = ChatController.Current;
            Frame panel = Shell.Instance().Panel;
            panel.Y = Config.Height - 35 - Shell.Instance().Panel.Height;
            Shell.Instance().Relayout();
            // Toolbar coordinates change only when ShowToolbar is set. Widths up to 240 and widths
            // from 450 get their own offsets.
            if (Config.ShowToolbar) {
                ChatController.PanelX = ScreenHeight - 88;
                ChatController.PanelY = PanelWidth - 40;
                ChatController.PanelInset = 2;
                if (Config.Width <= 240) {
                    ChatController.PanelY = PanelWidth - 35;
                    ChatController.PanelInset = 5;
                }
                ChatController.StatusY = PanelWidth - 55;
                ChatController.StatusX = PanelX + 35;
                ChatController.IconX = PanelWidth - 37;
                ChatController.IconY = PanelX - 1;
                if (Config.Width >= 450) {
                    ChatController.IconY = IconY - 12;
                    ChatController.Marker = Marker - 7;
                    ChatController.StatusY = StatusY - 10;
                    ChatController.StatusX = StatusX - 5;
                    ChatController.IconX = IconX - 10;
                }
            }
            UpdateBounds();
            // CellSize is 40 for widths over 200, otherwise 30.
            ChatController.CellSize = Config.Width > 200 ? 40 : 30;
            Sidebar sidebar = Config.Sidebar;
            sidebar.Visible = true;
        }

        /// <summary>
        /// Each call moves the origin about a quarter of the way to DefaultX/Y. The gap times 4 is
        /// kept in sixteenths, and the fraction carries over in ScrollX/ScrollY. Example: gap 10
        /// gives DeltaX 40, ScrollX 40, origin +2, ScrollX 8. Nothing changes, including the
        /// refreshes, while IsTransitioning is set.
        /// </summary>
        private static void ApplyLayout() {
            if (ChatController.IsTransitioning) {
                return;
            }
            if (OriginX != DefaultX || OriginY != DefaultY) {
                ChatController.DeltaX = (DefaultX - OriginX) << 2;
                ChatController.DeltaY = (DefaultY - OriginY) << 2;
                ChatController.ScrollX = ScrollX + DeltaX;
                ChatController.OriginX = OriginX + (ScrollX >> 4);
                // Keeps only the fractional sixteenths. For negative sums the shift rounds down
                // and the mask keeps a non-negative remainder: -40 gives -3 and 8, since -48+8 =
                // -40.
                ChatController.ScrollX = ScrollX & 15;
                ChatController.ScrollY = ScrollY + DeltaY;
                ChatController.OriginY = OriginY + (ScrollY >> 4);
                ChatController.ScrollY = ScrollY & 15;
                if (OriginX < 24) {
                    ChatController.OriginX = 24;
                }
                if (OriginX > MaxX) {
                    ChatController.OriginX = MaxX;
                }
                if (OriginY < 0) {
                    ChatController.OriginY = 0;
                }
                if (OriginY > MaxY) {
                    ChatController.OriginY = MaxY;
                }
            }
            ChatController.TileColumn = OriginX / Geometry.TileSize - 1;
            if (TileColumn < 0) {
                ChatController.TileColumn = 0;
            }
            ChatController.TileRow = OriginY / Geometry.TileSize;
            ChatController.RightEdge = TileColumn + TileOffsetX;
            ChatController.BottomEdge = TileRow + TileOffsetY;
            if (TileRow < 0) {
                ChatController.TileRow = 0;
            }
            if (BottomEdge > Geometry.Rows - 1) {
                ChatController.BottomEdge = Geometry.Rows - 1;
            }
            Geometry.ViewLeft = (Game.Instance().CameraX - 2 * PanelWidth) / Geometry.TileSize;
            if (Geometry.ViewLeft < 0) {
                Geometry.ViewLeft = 0;
            }
            // When capped, ViewLeft moves back to keep a full ViewColumns width. ViewColumns never
            // exceeds Columns, so ViewLeft stays at 0 or above.
            Geometry.ViewRight = Geometry.ViewLeft + Geometry.ViewColumns;
            if (Geometry.ViewRight > Geometry.Columns) {
                Geometry.ViewRight = Geometry.Columns;
                Geometry.ViewLeft = Geometry.ViewRight - Geometry.ViewColumns;
            }
            Geometry.ViewTop = (Game.Instance().CameraY - 2 * ScreenHeight) / Geometry.TileSize;
            if (Geometry.ViewTop < 0) {
                Geometry.ViewTop = 0;
            }
            Geometry.ViewBottom = Geometry.ViewTop + Geometry.ViewRows;
            if (Geometry.ViewBottom > Geometry.Rows) {
                Geometry.ViewBottom = Geometry.Rows;
                Geometry.ViewTop = Geometry.ViewBottom - Geometry.ViewRows;
            }
            // Runs only after the view range is final, so both refreshes see the new bounds.
            ActiveView.Refresh();
            cacheTable.Refresh();
        }

        /// <summary>
        /// True only when none of slots 2, 4, 6 and 8 is blocked. BlockedSlots must have at least 9
        /// entries.
        /// </summary>
        public bool ScanBlockedCell() {
            for (sbyte a = 2; a < 9; a = (sbyte)(a + 2)) {
                if (Config.BlockedSlots[a]) {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// With no active task, the lock check passes. A kind-1 task stays locked while Progress is
        /// below Percent% of Required: Required 200 and Percent 50 lock below 100. Other kinds stay
        /// locked until Progress reaches Required.
        /// </summary>
        private bool ProcessInput() {
            bool locked;
            if (Game.Instance().ActiveTask != null) {
                if (Game.Instance().ActiveTask.Info.Kind == 1 || Game.Instance().Progress >= Game.Instance().ActiveTask.Required) {
                    if (Game.Instance().ActiveTask.Info.Kind == 1) {
                        locked = Game.Instance().Progress < Game.Instance().Percent * Game.Instance().ActiveTask.Required / 100;
                    } else {
                        locked = false;
                    }
                } else {
                    locked = true;
                }
            } else {
                locked = false;
            }
            // A locked task logs a message, sets LastResult to 0 and fails without reaching the
            // second check.
            if (locked) {
                MessageLog hud = ChatController.Hud;
                hud.Add(Strings.TaskLocked, 0);
                this.LastResult = 0;
                return false;
            }
            // The second gate fails with a notice when there is no task, or when the task has
            // Level above 0 and State 0. So true needs an active, unlocked task whose Level is 0
            // or less or whose State is nonzero.
            bool showNotice;
            if (Game.Instance().ActiveTask != null) {
                if (Game.Instance().ActiveTask.Info.Level > 0) {
                    showNotice = Game.Instance().ActiveTask.State == 0;
                } else {
                    showNotice = false;
                }
            } else {
                showNotice = true;
            }
            if (showNotice) {
                Config.ShowNotice(Strings.ActionBlocked);
                return false;
            }
            return true;
        }
    }
}
