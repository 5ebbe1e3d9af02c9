/*
 * Manages the avatar's list of Handler entries, keyed by their aty value, and reloads three effect
 * sprites. UpdatePets calls thp on each entry and drops entries whose auo flag is set afterwards.
 * SetPet and SetPetWithStats remove entries with a matching aty before appending a new Handler,
 * and RemovePet does only the removal. Each Refresh method resets its tick counter, then loads a
 * sprite through Codec.ghv when its looked-up id is not -1.
 */
namespace App.Rendering
{
    public partial class Avatar : TerrainBuilder
    {
        public void SendStatus()
        {
            Phase4 = 5;
            Effects2.Add(new MoveMessage(165, this));
        }
        public static Handler FindPet(int f)
        {
            // -1 means no pet and returns null without a database lookup; otherwise the key is f
            // in decimal, so 42 looks up "42".
            if (f == -1)
                return null;
            return (Handler)Database.gdb(f.ToString() + string.Empty);
        }
        public void UpdatePets()
        {
            int i;
            Handler x;
            i = 0;
            while (i < Handlers.Count())
            {
                x = (Handler)Handlers.ItemAt(i);
                if (x != null)
                {
                    // thp runs before auo is tested, so an entry is updated once even on the pass
                    // that removes it.
                    x.thp();
                    if (x.auo)
                    {
                        // After RemoveAt at i, i is stepped back so the same index is checked again on
                        // the next pass.
                        Handlers.RemoveAt(i);
                        i -= 1;
                    }
                }
                i += 1;
            }
        }
        public void SetPet(short f, int t)
        {
            int i;
            Handler x;
            i = 0;
            while (i < Handlers.Count())
            {
                x = (Handler)Handlers.ItemAt(i);
                // Only aty is compared; the t value of an existing entry plays no part in the
                // match.
                if (x != null && x.aty == f)
                    Handlers.RemoveAt(i);
                i += 1;
            }
            // The new entry goes at the end of the list, so UpdatePets visits it last.
            Handlers.Add(new Handler(f, t));
        }
        public void SetPetWithStats(short f, int t, sbyte ge, sbyte od)
        {
            int i;
            Handler x;
            i = 0;
            while (i < Handlers.Count())
            {
                x = (Handler)Handlers.ItemAt(i);
                if (x != null && x.aty == f)
                    Handlers.RemoveAt(i);
                i += 1;
            }
            Handlers.Add(new Handler(f, t, ge, od));
        }
        public void RemovePet(short f)
        {
            int i;
            Handler x;
            i = 0;
            while (i < Handlers.Count())
            {
                x = (Handler)Handlers.ItemAt(i);
                if (x != null && x.aty == f)
                    Handlers.RemoveAt(i);
                i += 1;
            }
        }
        public void RefreshFireEffect()
        {
            FireTick = 0;
            // The tick is reset even when the id is -1, in which case Token keeps its earlier
            // sprite.
            short id = MapShirtToId();
            if (id != -1)
                Token = Codec.ghv(id, Codec.ghs, 23000);
        }
        public void RefreshSeaEffect()
        {
            SeaTick = 0;
            short id = GetAltFaceId();
            if (id != -1)
                seaSprite = Codec.ghv(id, Codec.ghs, 23000);
        }
        public void RefreshPosEffect()
        {
            PosTick = 0;
            short id = GetAltShoeId();
            if (id != -1)
                posSprite = Codec.ghv(id, Codec.ghs, 23000);
        }
        public virtual void setDataPet(short ID, short idImage, sbyte type)
        {
        }
        public virtual void setPetActionFire()
        {
        }
        public virtual void setNextSea()
        {
        }
        public virtual void setPosEvent()
        {
        }
        public virtual void loadInfoAgain(ActionSender cata)
        {
        }
        public void SetFireLevel(short f)
        {
            // Values from 0 to 299 are not stored, but the refresh still runs either way.
            if (f == -1 || f >= 300)
                FallbackPantsId = f;
            RefreshFireEffect();
        }
        public void SetSeaLevel(short f)
        {
            if (f == -1 || f >= 300)
                AltFaceId = f;
            RefreshSeaEffect();
        }
        public void SetPosLevel(short f)
        {
            if (f == -1 || f >= 300)
                AltShoeId = f;
            RefreshPosEffect();
        }
        public void ChangePet(short f)
        {
            FallbackFaceId = f;
            short id = MapFaceToId();
            // effectHandle is cleared first, so a negative id leaves it null instead of keeping
            // the old sprite.
            effectHandle = null;
            if (id >= 0)
            {
                Logger.Log(TextTable.tce(TextTable.qai) + id.ToString());
                effectHandle = Codec.ghv(id, Codec.ghs, 23000);
            }
        }
        public virtual bool IsEnabled()
        {
            // The base class reports false; subclasses may override this.
            return false;
        }
    }
}
