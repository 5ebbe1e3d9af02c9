using UnityEngine;

namespace App.Rendering
{
    public partial class Avatar : TerrainBuilder
    {
        public short HairId;
        public short ActionCode;
        
        public sbyte Rank;
        public sbyte Shift;
        public sbyte Offset;
        
        /// <summary>
        /// Sets Rank, Shift and Offset from ActionCode, HairId and Canvas.fop. An Offset of -1
        /// marks no adjustment. The tables below only produce 0 to 4, so -1 never clashes with a
        /// real setting. On both -1 paths, Rank and Shift keep whatever values they already held.
        /// </summary>
        private void Resolve()
        {
            // This is checked first, so action 460 overrides every HairId, including the ones
            // listed below.
            if(this.ActionCode == 460)
                this.Offset = -1;
            else if((this.HairId == 0 || this.HairId == 487 || this.HairId == 488 || this.HairId == 489 || this.HairId == 573 || this.HairId == 574 || this.HairId == 575 || this.HairId == 614 || this.HairId == 769 || this.HairId == 770 || this.HairId == 768 || this.HairId == 731))
            {
                // Each listed hair has two tables. The first applies when Canvas.fop exceeds 1,
                // and the second otherwise. For example, hair 573 gets Rank 2 here and Rank 3
                // below.
                if(Canvas.fop > 1)
                {
                    if(this.HairId == 573)
                    {
                        this.Rank = 2;
                        this.Shift = 0;
                        this.Offset = 0;
                    }
                    else if(this.HairId == 574)
                    {
                        this.Rank = 0;
                        this.Shift = 0;
                        this.Offset = 1;
                    }
                    else if(this.HairId == 575)
                    {
                        this.Rank = 0;
                        this.Shift = -1;
                        this.Offset = 0;
                    }
                    else if(this.HairId == 731)
                    {
                        // 731 and 614 hold identical values in both tables.
                        this.Rank = 0;
                        this.Shift = -1;
                        this.Offset = 2;
                    }
                    else if(this.HairId == 614)
                    {
                        this.Rank = 0;
                        this.Shift = -1;
                        this.Offset = 2;
                    }
                    else if(this.HairId == 768)
                    {
                        this.Rank = 4;
                        this.Shift = -2;
                        this.Offset = 3;
                    }
                    else if(this.HairId == 769)
                    {
                        this.Rank = 1;
                        this.Shift = -1;
                        this.Offset = 4;
                    }
                    else if(this.HairId == 770)
                    {
                        this.Rank = 1;
                        this.Shift = -1;
                        this.Offset = 0;
                    }
                    else
                    {
                        // Only HairId 0, 487, 488 and 489 reach this branch. They are listed
                        // above, so they get a zero adjustment rather than the -1 marker.
                        this.Rank = 0;
                        this.Shift = 0;
                        this.Offset = 0;
                    }
                }
                else
                {
                    if(this.HairId == 573)
                    {
                        this.Rank = 3;
                        this.Shift = 0;
                        this.Offset = 0;
                    }
                    else if(this.HairId == 574)
                    {
                        this.Rank = 1;
                        this.Shift = -1;
                        this.Offset = 1;
                    }
                    else if(this.HairId == 575)
                    {
                        this.Rank = 1;
                        this.Shift = 0;
                        this.Offset = 0;
                    }
                    else if(this.HairId == 731)
                    {
                        this.Rank = 2;
                        this.Shift = -1;
                        this.Offset = 2;
                    }
                    else if(this.HairId == 614)
                    {
                        this.Rank = 2;
                        this.Shift = -1;
                        this.Offset = 2;
                    }
                    else if(this.HairId == 768)
                    {
                        this.Rank = 5;
                        this.Shift = -2;
                        this.Offset = 3;
                    }
                    else if(this.HairId == 769)
                    {
                        this.Rank = 1;
                        this.Shift = -1;
                        this.Offset = 4;
                    }
                    else if(this.HairId == 770)
                    {
                        this.Rank = 1;
                        this.Shift = 0;
                        this.Offset = 0;
                    }
                    else
                    {
                        // Same as the first table: 0, 487, 488 and 489 are zeroed here.
                        this.Rank = 0;
                        this.Shift = 0;
                        this.Offset = 0;
                    }
                }
            }
            else
                this.Offset = -1;
        }
    }
}
