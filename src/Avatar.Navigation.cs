/*
 * Per-frame movement bookkeeping for an avatar. The methods advance an action timer through frame
 * rows, pick a horizontal facing and walk back toward a home point. They also ease speed down to a
 * base value and jump to a stored placement. They share ActionState, ActionTimer, PathLength,
 * PathCount, HomeX/HomeY and PosX/PosY, and several of them reset ActionState to 0 and clear both
 * path counters together. LoadPlacement fills TargetX/TargetY, which TryMoveToTarget consumes and
 * then resets to -1.
 */
namespace App.Rendering;

public partial class Avatar : TerrainBuilder
{
  public void AdvanceMove(bool useCurrentState)
  {
    // The timer is incremented before the Tiles null check, so it still advances when there are no
    // frame rows.
    ++this.ActionTimer;
    if (this.Tiles == null)
      return;
    int state = this.ActionState;
    // With CanAct true, a controller present and state 1, the non-current-state check measures
    // against row 0 instead of row 1.
    if (this.CanAct() && this.Controller != null && this.ActionState == 1)
      state = 0;
    bool finished = false;
    if (useCurrentState)
    {
      // In reversed state 0 the limit is the Waypoints length, so with 4 waypoints the move
      // finishes when the timer reaches 4.
      if (this.Reversed && this.ActionState == 0)
      {
        if (this.ActionTimer > this.Waypoints.Length - 1)
          finished = true;
      }
      else if (this.ActionTimer > this.Tiles[this.ActionState].Length - 1)
        finished = true;
    }
    else if (this.ActionTimer > this.Tiles[state].Length - 1)
      finished = true;
    if (finished)
    {
      this.ActionTimer = 0;
      // States 2 and 3 play once and then return to state 0 with path counters cleared; other
      // states just restart at timer 0.
      if (this.ActionState == 3 || this.ActionState == 2)
      {
        this.ActionState = 0;
        this.PathLength = 0;
        this.PathCount = 0;
      }
    }
    // State 1 with no remaining path drops to state 0 whatever the timer says.
    if (this.ActionState == 1 && this.PathLength == 0 && this.PathCount == 0)
    {
      this.ActionState = 0;
      this.ActionTimer = 0;
    }
    if (this.Cooldown2 > 0)
      this.Cooldown2--;
  }

  public void UpdateHeading()
  {
    if (this.Direction == 1 || this.Direction == 3)
    {
      // Home to the right (greater X) gives 2, to the left gives 0, and equal X leaves Direction2
      // unchanged.
      if (this.HomeX > this.PosX)
        this.Direction2 = 2;
      else if (this.HomeX < this.PosX)
        this.Direction2 = 0;
    }
    // For Direction 0 or 2, Direction2 is forced to the same value.
    if (this.Direction == 0 && this.Direction2 == 2)
      this.Direction2 = 0;
    else if (this.Direction == 2 && this.Direction2 == 0)
      this.Direction2 = 2;
  }

  public virtual void updateAva() => this.ActionState = 0;

  public void ScanEntities()
  {
    // Stays 0 when no sprite matches; checking stops as soon as the value reaches 3.
    this.HeaderRow = (sbyte) 0;
    for (int index = 0; index < GameRegistry.PartyMembers.Count(); ++index)
    {
      Sprite sprite = (Sprite) GameRegistry.PartyMembers.ItemAt(index);
      if (sprite.evt == this.Facing)
      {
        if (this.HeaderRow == (sbyte) 0)
        {
          if (sprite.evr == (sbyte) 0)
            this.HeaderRow = (sbyte) 1;
          if (sprite.evr == (sbyte) 1)
            this.HeaderRow = (sbyte) 2;
          if (sprite.evr == (sbyte) 2)
            this.HeaderRow = (sbyte) 3;
        }
        else if (this.HeaderRow == (sbyte) 1)
        {
          if (sprite.evr == (sbyte) 2)
            this.HeaderRow = (sbyte) 3;
        }
        else if (this.HeaderRow == (sbyte) 2)
        {
          if (sprite.evr == (sbyte) 0)
            this.HeaderRow = (sbyte) 1;
          if (sprite.evr == (sbyte) 2)
            this.HeaderRow = (sbyte) 3;
        }
      }
      else if (sprite.evu == this.Facing && this.HeaderRow == (sbyte) 0)
        this.HeaderRow = (sbyte) 2;
      if (this.HeaderRow == (sbyte) 3)
        break;
    }
  }

  public virtual int isNPC_Area() => 1;

  public void MoveTowardTarget()
  {
    // In phase 0, home is reset to the start point on every call.
    if (this.Phase == 0)
    {
      this.HomeX = this.StartX;
      this.HomeY = this.StartY;
    }
    if (this.PosX == this.HomeX && this.PosY == this.HomeY)
      return;
    // With ArriveRadius 5, PosX 100 and HomeX 103 the avatar counts as arrived, so home snaps to
    // 100 unless state is 2, 3 or 4.
    if (MathUtil.Abs(this.PosX - this.HomeX) > this.ArriveRadius || MathUtil.Abs(this.PosY - this.HomeY) > this.ArriveRadius)
    {
      this.UpdateMovement();
    }
    else if (this.ActionState != 2 && this.ActionState != 3 && this.ActionState != 4)
    {
      this.HomeX = this.PosX;
      this.HomeY = this.PosY;
      this.PathLength = 0;
      this.PathCount = 0;
      this.ActionState = 0;
    }
  }

  public virtual void updateActionUpBoat()
  {
  }

  public virtual void setActionSea(sbyte type, int xSea, int ySea)
  {
  }

  public virtual void StepDownAlt()
  {
  }

  public virtual void StepUpAlt()
  {
  }

  public virtual void updateActionDown()
  {
  }

  public virtual void updateActionUp()
  {
  }

  public bool IsFacingDone() => this.Direction3 != (sbyte) 2 && this.Direction3 != (sbyte) 3;

  public void UpdateScroll()
  {
    // With base 100 and current 400, Velocity becomes 20 and is then raised to 30; after more than
    // 10 calls, 30 is subtracted per call until the else branch snaps to base.
    if (this.CurSpeed > this.BaseSpeed)
    {
      ++this.Accum;
      if (this.Velocity <= 0)
        this.Velocity = 20;
      if (this.Velocity < (this.CurSpeed - this.BaseSpeed) / 10)
        this.Velocity = (this.CurSpeed - this.BaseSpeed) / 10;
      if (this.Accum > 10)
        this.CurSpeed -= this.Velocity;
    }
    else
    {
      this.CurSpeed = this.BaseSpeed;
      this.Velocity = 0;
      this.Accum = 0;
    }
  }

  public virtual int getTypeMoveMonster() => -1;

  public void InitStats()
  {
    // Name width 51 gives 59, which rounds up to even 60; Hp is then 66, raised to the minimum of
    // 74.
    this.Attack = Hasher.flt.StringWidth(this.DisplayName) + 8;
    this.Attack = this.Attack + this.Attack % 2;
    this.Hp = this.Attack + 6;
    if (this.Hp >= 74)
      return;
    this.Hp = 74;
  }

  public bool CanAct()
  {
    return Globals.dno == (sbyte) 0 || this.Lock != (sbyte) 0 || Sea.ActiveDialog == Sea.bzi || !Globals.dnt && (Globals.dno == (sbyte) 5 || Globals.dno == (sbyte) 8 || Globals.dno == (sbyte) 12);
  }

  public virtual void addEffBuff(sbyte typeBuff, short effBuff, short time)
  {
    // The list holds one entry built from this avatar's Facing, Level2 and BaseSpeed, and is
    // passed with the buff to addSkillFire.
    EffectList effects = new EffectList();
    BuffData data = new BuffData(this.Facing, this.Level2);
    data.gig(0, this.BaseSpeed, 0);
    effects.Add(data);
    Buff buff = new Buff((short) -1, effBuff);
    buff.exm(typeBuff, effBuff, time);
    this.addSkillFire(buff, effects);
  }

  public static Avatar FindBoatByCode(short code)
  {
    // Returns the first actor with Level2 10 and a matching TypeCode, or null.
    for (int index = 0; index < Canvas.Actors.Count(); ++index)
    {
      Avatar avatar = (Avatar) Canvas.Actors.ItemAt(index);
      if (avatar.Level2 == (sbyte) 10 && avatar.TypeCode == code)
        return avatar;
    }
    return (Avatar) null;
  }

  public void SetPosition(int x, int y)
  {
    this.PosX = x;
    this.PosY = y;
    // Home is moved too, so MoveTowardTarget sees the avatar as already arrived.
    this.HomeX = x;
    this.HomeY = y;
    this.Facing2 = 0;
    this.ActionState = 0;
    this.ActionTimer = 0;
  }

  public void LoadPlacement()
  {
    Placement placement = Canvas.FindPlacement(this.Facing, this.Level2);
    if (placement == null)
      return;
    this.TargetX = placement.gij;
    this.TargetY = placement.gik;
  }

  public void TryMoveToTarget()
  {
    // Negative coordinates mean no pending target; it is cleared afterwards so each target is
    // applied once.
    if (this.TargetX >= 0 && this.TargetY >= 0)
    {
      int distance = Avatar.DistanceBetween(this.PosX, this.PosY, this.TargetX, this.TargetY);
      // Only jumps longer than 48 relocate the avatar with effect 56; shorter ones leave the
      // position as it is.
      if (distance > 48)
      {
        Canvas.AddEffect((short) 56, 0, this.PosX, this.PosY, this.Facing, this.Level2, (sbyte) this.Direction, this);
        this.HomeX = this.TargetX;
        this.HomeY = this.TargetY;
        this.PosX = this.TargetX;
        this.PosY = this.TargetY;
      }
      this.TargetX = -1;
      this.TargetY = -1;
    }
  }
}
