/*
 * Data holder for one dm_dxpt_zsk row, with no logic. Strings start null and the bool member
 * starts false. Every date, short, int and byte member starts at its DefaultValue sentinel until
 * it is set.
 */
using System;
using eroStandComm;

namespace db
{
    /// <summary>
    /// One row of dm_dxpt_zsk; a member starts at the DefaultValue sentinel of its type until it is set.
    /// </summary>
    public class dm_dxpt_zsk
    {
        public string sjid { get; set; }
        public string yhid { get; set; }
        public DateTime bbh { get; set; } = DefaultValue.DefaultValueForNullDate;
        public DateTime last_modified { get; set; } = DefaultValue.DefaultValueForNullDate;
        public string lbid { get; set; }
        /// <summary>
        /// The short members here are seeded from the Int64 sentinel through a narrowing cast. A
        /// check for the unset state must use that same cast value.
        /// </summary>
        public short nl_s { get; set; } = (short)DefaultValue.DefaultValueForInt64;
        public short nl_y { get; set; } = (short)DefaultValue.DefaultValueForInt64;
        public int rl { get; set; } = DefaultValue.DefaultValueForInt;
        public bool ty { get; set; }
        public short xh { get; set; } = (short)DefaultValue.DefaultValueForInt64;
        public string xx { get; set; }
        public short yl { get; set; } = (short)DefaultValue.DefaultValueForInt64;
        public short zl { get; set; } = (short)DefaultValue.DefaultValueForInt64;
        public byte zt { get; set; } = DefaultValue.DefaultValueForByte;
    }
}
