/*
 * Draws a HUD cluster to the right of screen centre: a counter sprite, then four bar sprites whose
 * visible width comes from game values. Each bar follows the same sequence: set a clip rectangle
 * whose width is the derived value, draw the full sprite at a fixed position, then reset the clip
 * to the whole screen so the next step is not cut by it. The bars share a right reference of
 * ScreenWidth / 2 + 60.
 */
namespace App.Layout
{

public partial class ChatController : ViewBase, IInputHandler
{
    public void ArrangeControls(Canvas canvas, Game game) {
      // Scales Value into 0..BaseWidth. For example, Value 30, MaxValue 60 and BaseWidth 80 give
      // 40. Multiplying before dividing keeps integer precision. A MaxValue of zero throws
      // DivideByZeroException here.
      int valueWidth = game.Value * BaseWidth / game.MaxValue;
      // Unlike the other widths, Level is not divided by a maximum, so this width grows without
      // bound as Level rises.
      int levelWidth = game.Level * BaseHeight;
      int viewWidth = ViewWidth * BaseWidth / game.MaxValue;
      int heightWidth = HeightUnits * BaseHeight;

      Canvas portraitCanvas = canvas;
      int portraitX = Config.ScreenWidth / 2 + 58 - Canvas.GetWidth(CounterSprite);
      int portraitY = 0;
      int portraitWidth = 95;
      int portraitHeight = 100;
      // This clip is not reset before the counter draw, so the counter is also limited to this 95
      // by 100 region.
      portraitCanvas.SetClip(portraitX, portraitY, portraitWidth, portraitHeight);

      Canvas counterCanvas = canvas;
      Cell counterSprite = CounterSprite;
      int counterSourceX = 0;
      int counterSourceY = 0;
      int counterWidth = Canvas.GetWidth(CounterSprite);
      int counterHeight = Canvas.GetHeight(CounterSprite);
      int counterTransform = 2;
      int counterX = Config.ScreenWidth / 2 + 60;
      int counterY = 0;
      counterCanvas.DrawRegion(counterSprite, counterSourceX, counterSourceY, counterWidth, counterHeight, counterTransform, counterX, counterY, Canvas.Top | Canvas.Left);

      Canvas borderClipCanvas = canvas;
      int borderClipRight = Config.ScreenWidth / 2 + 60;
      // The BaseWidth terms cancel, so this is right - 83 - viewWidth. The clip's left edge moves
      // left as viewWidth grows.
      int borderClipX = borderClipRight - 83 - BaseWidth + BaseWidth - viewWidth;
      int borderClipY = 5;
      int borderClipWidth = viewWidth;
      borderClipCanvas.SetClip(borderClipX, borderClipY, borderClipWidth, 10);

      Canvas borderCanvas = canvas;
      Cell borderSprite = BorderSprite;
      int borderRight = Config.ScreenWidth / 2 + 60;
      int borderX = borderRight - 83;
      int borderY = 5;
      borderCanvas.DrawImage(borderSprite, borderX, borderY, Canvas.Top | Canvas.Left);

      Canvas borderResetCanvas = canvas;
      // Restores the full-screen clip so the next clip rectangle starts from a clean state.
      borderResetCanvas.SetClip(0, 0, Config.ScreenWidth, Config.ScreenHeight);

      Canvas bodyClipCanvas = canvas;
      int bodyClipRight = Config.ScreenWidth / 2 + 60;
      int bodyClipX = bodyClipRight - 83 - BaseWidth + BaseWidth - valueWidth;
      int bodyClipY = 5;
      int bodyClipWidth = valueWidth;
      bodyClipCanvas.SetClip(bodyClipX, bodyClipY, bodyClipWidth, 10);

      Canvas bodyCanvas = canvas;
      Cell bodySprite = Body;
      int bodyRight = Config.ScreenWidth / 2 + 60;
      int bodyX = bodyRight - 83;
      int bodyY = 5;
      bodyCanvas.DrawImage(bodySprite, bodyX, bodyY, Canvas.Top | Canvas.Left);

      Canvas bodyResetCanvas = canvas;
      bodyResetCanvas.SetClip(0, 0, Config.ScreenWidth, Config.ScreenHeight);

      Canvas markerClipCanvas = canvas;
      int markerClipRight = Config.ScreenWidth / 2 + 60;
      // Here BaseHeight and BaseWidth do not cancel, so this row's clip is offset from the one at
      // y 5 by BaseWidth - BaseHeight.
      int markerClipX = markerClipRight - 83 - BaseHeight + BaseWidth - heightWidth;
      int markerClipY = 20;
      int markerClipWidth = heightWidth;
      markerClipCanvas.SetClip(markerClipX, markerClipY, markerClipWidth, 6);

      Canvas markerCanvas = canvas;
      Cell markerSprite = MarkerSprite;
      int markerRight = Config.ScreenWidth / 2 + 60;
      int markerX = markerRight - 83;
      int markerY = 20;
      markerCanvas.DrawImage(markerSprite, markerX, markerY, Canvas.Top | Canvas.Left);

      Canvas markerResetCanvas = canvas;
      markerResetCanvas.SetClip(0, 0, Config.ScreenWidth, Config.ScreenHeight);

      Canvas footerClipCanvas = canvas;
      int footerClipRight = Config.ScreenWidth / 2 + 60;
      int footerClipX = footerClipRight - 83 - BaseHeight + BaseWidth - levelWidth;
      int footerClipY = 20;
      int footerClipWidth = levelWidth;
      footerClipCanvas.SetClip(footerClipX, footerClipY, footerClipWidth, 6);

      Canvas footerCanvas = canvas;
      Cell footerSprite = Footer;
      int footerRight = Config.ScreenWidth / 2 + 60;
      int footerX = footerRight - 83;
      int footerY = 20;
      footerCanvas.DrawImage(footerSprite, footerX, footerY, Canvas.Top | Canvas.Left);

      Canvas footerResetCanvas = canvas;
      // Leaves the canvas unclipped for whatever draws after this method.
      footerResetCanvas.SetClip(0, 0, Config.ScreenWidth, Config.ScreenHeight);
    }
}

}
