/*
 * Plain data holder for one dm_yyfx_yhdy row, with only auto-properties and no logic. Code that
 * reads it can tell an unset date, number or byte from a stored value by comparing the member with
 * the DefaultValue constant it starts at. Strings start as null and bools as false.
 */
using System;
using eroStandComm;

namespace db
{
    /// <summary>
    /// One row of dm_yyfx_yhdy; a member starts at the DefaultValue sentinel of its type until it is set.
    /// </summary>
    public class UserMapping
    {
        public string sjid { get; set; }
        public string yhid { get; set; }
        public DateTime bbh { get; set; } = DefaultValue.DefaultValueForNullDate;
        public string cjczyid { get; set; }
        public string cjczyxm { get; set; }
        public DateTime cjrq { get; set; } = DefaultValue.DefaultValueForNullDate;
        public string cxmc { get; set; }
        public string dq { get; set; }
        public bool dy { get; set; }
        public bool gx { get; set; }
        public string gxdwmc { get; set; }
        public DateTime gxrq { get; set; } = DefaultValue.DefaultValueForNullDate;
        public string gxz { get; set; }
        public string jj { get; set; }
        public string ly { get; set; }
        /// <summary>
        /// The short members take the Int64 sentinel through a narrowing cast. A check for the
        /// unset state must therefore compare with (short)DefaultValue.DefaultValueForInt64, not
        /// with the Int64 value itself.
        /// </summary>
        public short qsnl { get; set; } = (short)DefaultValue.DefaultValueForInt64;
        public short qsyl { get; set; } = (short)DefaultValue.DefaultValueForInt64;
        public string ry { get; set; }
        public string sheng { get; set; }
        public string sm { get; set; }
        public string sp { get; set; }
        public string xb { get; set; }
        public short xh { get; set; } = (short)DefaultValue.DefaultValueForInt64;
        public int xycs { get; set; } = DefaultValue.DefaultValueForInt;
        public string yf { get; set; }
        public byte zt { get; set; } = DefaultValue.DefaultValueForByte;
        public short zznl { get; set; } = (short)DefaultValue.DefaultValueForInt64;
        public short zzyl { get; set; } = (short)DefaultValue.DefaultValueForInt64;
    }
}
