/*
 * Tracks what an avatar is wearing and which assets go with it. setWearing reads a short array of
 * slot values, saves hair, head, body and face as a snapshot, logs them, then calls
 * ActivateFirstReadyItem, ResolveDirection and BuildReport in turn. ApplySavedWearing puts that
 * snapshot back. SetHairId and SetFaceId store an id, map it through FindHairIndex or MapFaceToId,
 * and ask Codec for a handle only when the mapped value is zero or more. Some lookup helpers also
 * move per-call animation counters as a side effect.
 */
using System;

namespace App.Rendering
{
public partial class Avatar : TerrainBuilder
{
    /// <summary>
    /// Moves the frame counters on every call, but the returned value depends only on a: true for 0
    /// or 1, false otherwise.
    /// </summary>
    private bool AdvanceSlot(int a)
    {
        // Index steps only when Sea.Tick is a multiple of 4, so the frame changes on one call in
        // four.
        if (Sea.Tick % 4 == 0)
        {
            Index++;
        }
        // At the end of the current group, Index wraps to 0 and MathUtil.Next picks the next Group
        // from frameTable.Length.
        if (Index >= frameTable[Group].Length)
        {
            Index = 0;
            Group = MathUtil.Next(frameTable.Length);
        }
        return a == 0 || a == 1;
    }

    private bool CheckFlag(int a)
    {
        return a == 0 || a == 1;
    }

    private short FindShirtIndex()
    {
        // Scans ShirtIds for EquipHead. The first match resets several fields, may step cooldown,
        // and returns 384; with no match it returns -1.
        for (int i = 0; i < ShirtIds.Length; i++)
        {
            if (EquipHead == ShirtIds[i])
            {
                lastTick = 3;
                tickCount = -47;
                Seed = 4;
                cachedKind = DefaultKind;
                // On ticks that are multiples of 5, and only when MathUtil.Next(2) is nonzero,
                // cooldown goes up by one and wraps at 4, so it cycles 0, 1, 2, 3.
                if (Sea.Tick % 5 == 0 && MathUtil.Next(2) != 0)
                {
                    cooldown++;
                    if (cooldown >= 4)
                    {
                        cooldown = 0;
                    }
                }
                return (short)384;
            }
        }
        return -1;
    }

    private short MapFaceToId()
    {
        short result;
        // Faces 714–718 map to 200–204 and 771–777 map to 205–211; for example 773 gives 207. Any
        // other FaceId gives FallbackFaceId.
        switch (FaceId)
        {
            case 714:
                result = 200;
                break;
            case 715:
                result = 201;
                break;
            case 716:
                result = 202;
                break;
            case 717:
                result = 203;
                break;
            case 718:
                result = 204;
                break;
            case 771:
                result = 205;
                break;
            case 772:
                result = 206;
                break;
            case 773:
                result = 207;
                break;
            case 774:
                result = 208;
                break;
            case 775:
                result = 209;
                break;
            case 776:
                result = 210;
                break;
            case 777:
                result = 211;
                break;
            default:
                result = FallbackFaceId;
                break;
        }
        return result;
    }

    private short MapShirtToId()
    {
        short result;
        // EquipHead 719 gives 301, 748 gives 300 and 756 gives 302; every other value gives
        // FallbackPantsId.
        if (EquipHead != 719)
        {
            if (EquipHead == 748)
            {
                result = 300;
            }
            else if (EquipHead == 756)
            {
                result = 302;
            }
            else
            {
                result = FallbackPantsId;
            }
        }
        else
        {
            result = 301;
        }
        return result;
    }

    private short GetAltFaceId()
    {
        return AltFaceId;
    }

    private short GetAltShoeId()
    {
        return AltShoeId;
    }

    private short FindHairIndex()
    {
        // When HairId is listed, each call advances a three-state cycle through Marker. State 0
        // needs CursorX above 400 and MathUtil.Next(60) equal to 0 to move to 1. State 1 moves to
        // 2 on its fifth call. State 2 needs CursorX above 120 and MathUtil.Next(30) equal to 0 to
        // return to 0. Any other Marker resets to 0.
        for (int i = 0; i < HairIds.Length; i++)
        {
            if (HairId == HairIds[i])
            {
                CursorX++;
                if (Marker == 0)
                {
                    if (CursorX > 400 && MathUtil.Next(60) == 0)
                    {
                        Marker = 1;
                        CursorX = 0;
                    }
                }
                else if (Marker == 1)
                {
                    if (CursorX > 4)
                    {
                        Marker = 2;
                        CursorX = 0;
                    }
                }
                else if (Marker == 2)
                {
                    if (CursorX > 120 && MathUtil.Next(30) == 0)
                    {
                        Marker = 0;
                        CursorX = 0;
                    }
                }
                else
                {
                    Marker = 0;
                    CursorX = 0;
                }
                return 303;
            }
        }
        return -1;
    }

    private bool HasGlove()
    {
        // Returns false when GloveId appears in GloveIds, and true otherwise, including when the
        // array is empty.
        for (int i = 0; i < GloveIds.Length; i++)
        {
            if (GloveId == GloveIds[i])
            {
                return false;
            }
        }
        return true;
    }

    public static Item CreateItem(int a)
    {
        Item result = null;
        // Any negative a returns null without a catalog lookup.
        if (a > -1)
        {
            result = ItemCatalog.Get((short)a);
        }
        return result;
    }

    public virtual void paintHead(Canvas g, int x, int y, int trans)
    {
        short num = -1;
        // ActionCode is drawn only when Mode2 is 0; otherwise -1 is passed.
        if (Mode2 == 0)
        {
            num = ActionCode;
        }
        eul(g, HairId, FaceId, num, x, y + 38, trans);
    }

    public virtual void Giaotiep()
    {
    }

    public EffectList CollectSlotItems()
    {
        EffectList result = new EffectList();
        // Each party member is cast to Sprite and kept if either evt or evu equals Facing.
        for (int i = 0; i < GameRegistry.PartyMembers.Count(); i++)
        {
            Sprite sprite = (Sprite)GameRegistry.PartyMembers.ItemAt(i);
            if (sprite.evt == Facing || sprite.evu == Facing)
            {
                result.Add(sprite);
            }
        }
        return result;
    }

    public virtual Button getCenterCmd()
    {
        return null;
    }

    public void ApplySavedWearing()
    {
        // Hair and face go through their setters so their handles are rebuilt; head and body are
        // assigned directly.
        SetHairId(SavedHairId);
        EquipHead = SavedShirtId;
        EquipBody = SavedPantsId;
        SetFaceId(SavedFaceId);
        HasActiveItem = false;
        BuildReport();
    }

    public virtual void setWearing(short[] mWear)
    {
        // Reads indices 0, 1, 3 and 5, so mWear needs at least six entries; indices 2 and 4 are
        // ignored.
        EquipFeet = mWear[0];
        ActionCode = mWear[1];
        if (ActionCode == 0)
        {
            ActionCode = -1;
        }
        EquipHead = mWear[3];
        EquipBody = mWear[5];
        // The snapshot takes head and body from mWear, but keeps hair and face at their current
        // values.
        SavedHairId = HairId;
        SavedShirtId = EquipHead;
        SavedPantsId = EquipBody;
        SavedFaceId = FaceId;

        // Fourteen pieces alternate a text-table label with a value, and are joined into a single
        // log line.
        string[] sfull = new string[14];
        sfull[0] = TextTable.tce(TextTable.qad);
        sfull[1] = DisplayName;
        sfull[2] = TextTable.tce(TextTable.pdv);
        sfull[3] = EquipFeet.ToString();
        sfull[4] = TextTable.tce(TextTable.qae);
        sfull[5] = ActionCode.ToString();
        sfull[6] = TextTable.tce(TextTable.qae);
        sfull[7] = EquipHead.ToString();
        sfull[8] = TextTable.tce(TextTable.qae);
        sfull[9] = EquipBody.ToString();
        sfull[10] = TextTable.tce(TextTable.qae);
        sfull[11] = FaceId.ToString();
        sfull[12] = TextTable.tce(TextTable.qae);
        sfull[13] = HairId.ToString();
        Logger.Log((string.Concat(sfull)));
        ActivateFirstReadyItem();
        ResolveDirection();
        BuildReport();
    }

    public void SetHairId(short a)
    {
        HairId = a;
        Stage = 0;
        // spriteHandle is cleared first, so a hair not found in HairIds leaves it null. The lookup
        // also advances Marker and CursorX.
        short num = FindHairIndex();
        spriteHandle = null;
        if (num >= 0)
        {
            spriteHandle = Codec.ghv(num, Codec.ghs, 23000);
        }
    }

    public void ResetTimer()
    {
        Timer = 0;
    }

    public void SetFaceId(short a)
    {
        Phase5 = 0;
        FaceId = a;
        short num = MapFaceToId();
        effectHandle = null;
        // If MapFaceToId falls back to a negative FallbackFaceId, effectHandle stays null.
        if (num >= 0)
        {
            effectHandle = Codec.ghv(num, Codec.ghs, 23000);
        }
    }
}

}
