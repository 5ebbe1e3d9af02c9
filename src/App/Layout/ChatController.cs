using UnityEngine;
namespace App.Layout
{
    public partial class ChatController : ViewBase, IInputHandler
    {
        public override void switchToMe()
        {
            CommandBuffer.Clear();
            isActive = false;
            GraphicsConfig.fzm = false;
            if (PlatformInfo.pwf())
            {
                GameRuntime.glk().rry();
            }
            DisplaySettings.dly = false;
            Game.ams = false;
            // IsTransitioning is read here before it is cleared further down. Clearing it earlier
            // would make this call run on every switch.
            if (!IsTransitioning)
            {
                PacketWriter.Instance().rmn();
            }
            if (Geometry.rvd())
            {
                qjn();
            }
            Hud.czz = true;
            cmd.czz = true;
            qkn();
            IsLoading = true;
            IsTransitioning = false;
            ComputeLayout(false, -1, -1);
            // The base switch runs last, after all flags above are set.
            base.switchToMe();
        }
        public static int SumOffsetsUpTo(int last)
        {
            int sum = 0;
            // The bound is inclusive, so last = 2 sums Offsets[0..2]. A negative last returns 0,
            // and a last past the end of Offsets throws.
            for (int index = 0; index <= last; index++)
            {
                sum += (int) Offsets[index];
            }
            return sum;
        }
        public void OnActivated()
        {
        }
        private void LoadTiles()
        {
            Diagnostics.bjz(Localizer.prw(Localizer.mrm));
            // The loop stops at whichever is shorter, Tiles or the source count. Extra source
            // items are ignored, and any Tiles slots beyond the count keep their old values.
            for (int index = 0; index < Tiles.Length && index < Game.Instance().ahx.Count(); index++)
            {
                Sprite sprite = (Sprite) Game.Instance().ahx.ItemAt(index);
                Tiles[index] = sprite;
            }
            qju();
        }
        private void LoadSprites()
        {
            Diagnostics.bjz(Localizer.prw(Localizer.mrn));
            // Same double bound as the tile loop, applied to Sprites.
            for (int index = 0; index < Sprites.Length && index < Game.Instance().ahx.Count(); index++)
            {
                Sprite sprite = (Sprite) Game.Instance().ahx.ItemAt(index);
                Sprites[index] = sprite;
            }
            qjv();
        }
        public void RegisterAsset(AssetRef asset)
        {
            Sprite sprite = Game.Instance().FindSprite(asset);
            EntityList entries = new EntityList();
            // This builds ten entries whose names end in 1..10, while the payload index runs 0..9
            // as a string.
            for (int index = 0; index < 6 + 4; index++)
            {
                entries.Add(new ResourceEntry(Strings.eob + (index + 1), 11120, new object[]{
                    sprite,
                    index + string.Empty
                }));
            }
            Config.byb.qsk(entries, 0);
        }
        public void RegisterLocalized(AssetRef asset)
        {
            Diagnostics.bjz(Localizer.prw(Localizer.mro));
            Sprite sprite = Game.Instance().FindSprite(asset);
            // Both name arrays must hold at least ten items, or the loop throws.
            string[] names = !Frame.gsa ? Strings.ejl : Strings.ejk;
            EntityList entries = new EntityList();
            for (int index = 0; index < 6 + 4; index++)
            {
                entries.Add(new ResourceEntry(names[index], 11121, new object[]{
                    sprite,
                    index + string.Empty
                }));
            }
            Config.byb.qsk(entries, 0);
        }
        public void HandleSignal(sbyte signal)
        {
        }
        public bool AllAidsPresent()
        {
            // An empty array passes. Any single null slot fails the check.
            for (int index = Game.Instance().aid.Length - 1; index >= 0; index--)
            {
                if (Game.Instance().aid[index] == null)
                {
                    return false;
                }
            }
            return true;
        }
        public void RegisterNames(string[] names, LoadContext context)
        {
            EntityList entries = new EntityList();
            for (int index = 0; index < names.Length; index++)
            {
                entries.Add(new ResourceEntry(names[index], 11057, context));
            }
            Config.byb.qsk(entries, 2);
        }
        /// <summary>
        /// The instance is created lazily on first call, and later calls return the same object
        /// until ResetInstance clears it.
        /// </summary>
        public static ChatController GetInstance()
        {
            if (Current == null)
            {
                Current = new ChatController();
            }
            return Current;
        }
        public static void ResetInstance()
        {
            Current = null;
        }
        public void Initialize()
        {
            InitializeArrays();
            InitializeSlots();
            Bootstrap.fxg();
            ComputeLayout();
        }
        public void InitializeEntries()
        {
            ActiveView.Refresh();
            cacheTable.Refresh();
            IsDirty = false;
            // Strings.ejc needs at least five items for these lookups.
            NameEntry = new ResourceEntry(Strings.ejc[0], 1100011);
            LabelEntry = new ResourceEntry(Strings.ejc[1], 1100012);
            IconEntry = new ResourceEntry(Strings.ejc[2], 1100013);
            HintEntry = new ResourceEntry(Strings.ejc[3], 1100014);
            TagEntry = new ResourceEntry(Strings.ejc[4], 1100015);
            EntityList entries = new EntityList();
            entries.Add(NameEntry);
            entries.Add(LabelEntry);
            entries.Add(IconEntry);
            entries.Add(HintEntry);
            entries.Add(TagEntry);
            Config.byb.qsk(entries, 3);
        }
        public void BuildHeaderEntries()
        {
            EntityList entries = new EntityList();
            entries.Add(new ResourceEntry(Strings.ejr[0], 110002));
            entries.Add(new ResourceEntry(Strings.ejr[1], 1100032));
            entries.Add(new ResourceEntry(Strings.ejr[2], 1100033));
            Config.byb.qsk(entries, 3);
        }
    }
}
