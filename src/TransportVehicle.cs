/*
 * Runs a map vehicle's per-frame update: it steps the animation or movement, takes queued routes
 * one at a time, and snaps back to its start when it, its home point and its start point are all
 * out of view. After that it calls the base update, unless the off-screen reset has already
 * returned. Giaotiep picks an interaction from Level2 and Direction3. RefreshSchedule sends a
 * throttled request.
 */
namespace App.Rendering
{
public class TransportVehicle : MapObject{
public override void paintOnlyShadown(Canvas g)
{
g.DrawImage(Avatar.ShadowImage, PosX, PosY, 3);
g.DrawImage(TerrainBuilder.wg, PosX, PosY, 33);
}
public override void update()
{
if (ActionState == 4)
{
if (IsFacingDone())
{
AdvanceFrame();
}
}
else
{
if (Lock != 0)
{
updateActionUpBoat();
if (ActionState != 5)
{
UpdateMovement();
}
}
urw();
if (Globals.dno == 3)
{
updateMapTrain();
}
RefreshSchedule();
if (IsFacingDone())
{
AdvanceFrame();
}
else
{
AdvanceMove(false);
UpdateHeading();
if (ActionState != 2)
{
ClampVelocity();
}
}
// The next route is taken only when none is active, and it is dequeued after its placement loads.
if (elr == null && Routes.Count() > 0)
{
elr = (TrainRoute)Routes.ItemAt(0);
SyncOrigin();
LoadPlacement();
Routes.RemoveAt(0);
}
if (elr != null)
{
if (elr.iiy)
{
elr = null;
}
else if (MathUtil.Abs(PosX - HomeX) < ArriveRadius && MathUtil.Abs(PosY - HomeY) < ArriveRadius)
{
TryMoveToTarget();
elr.vqb();
}
}
if (!Avatar.IsOnScreen(this) && !IsWithinView(HomeX, HomeY, HitRadius, HeightOffset) && !IsWithinView(StartX, StartY, HitRadius, HeightOffset))
{
HomeX = StartX;
HomeY = StartY;
PosX = HomeX;
PosY = HomeY;
PathLength = 0;
PathCount = 0;
if (ActionState != 4)
{
ActionState = 0;
}
// The early return skips both the motion step and base.update for this frame.
return;
}
if (Lock == 0 && ActionState != 2)
{
MoveTowardTarget();
int y = Sea.Instance.GroundAt(PosX + PathLength, PosY + PathCount);
UpdateMotion(1, y);
}
}
base.update();
}
public override void Giaotiep()
{
if (Level2 == 2)
{
upx();
}
else if (Direction3 == 0)
{
upy();
}
else if (Direction3 == 1)
{
ShowMessage(StringTable.Text173, true);
}
else if (Direction3 == 2)
{
ShowMessage(StringTable.Text208, true);
}
}
public void RefreshSchedule()
{
// The check runs on every 20th tick, and only once byi is at least 11000 past the value stored in
// enk at the last send.
if (!IsFlipped && Sea.Tick % 20 == 0 && (Sea.byi - enk) / 1000 > 10)
{
enk = Sea.byi;
PacketWriter.Instance().SendRequest(Facing);
}
}
public TransportVehicle(int id, sbyte type, string name, int x, int y) : base(id, type, name, x, y)
{
}
}
}
