/*
 * A plain data holder with no methods: callers assign properties and read them back, and each
 * value-type member begins at a DefaultValue field.
 */
using System;
using eroStandComm;

namespace db
{
    /// <summary>
    /// One row of dm_yyfx_bzz; a member starts at the DefaultValue sentinel of its type until it is set.
    /// </summary>
    public class StandardEntry
    {
        /// <summary>
        /// Until assigned, bzzid equals DefaultValue.DefaultValueForInt, so an unset check should
        /// compare with that field.
        /// </summary>
        public int bzzid { get; set; } = DefaultValue.DefaultValueForInt;
        /// <summary>
        /// String members have no initializer and start as null.
        /// </summary>
        public string lb { get; set; }
        public string dwid { get; set; }
        public string yhid { get; set; }
        /// <summary>
        /// DateTime cannot be null, so an unset date holds DefaultValueForNullDate instead.
        /// </summary>
        public DateTime bbh { get; set; } = DefaultValue.DefaultValueForNullDate;
        public int bzz1 { get; set; } = DefaultValue.DefaultValueForInt;
        public int bzz2 { get; set; } = DefaultValue.DefaultValueForInt;
        public int bzz3 { get; set; } = DefaultValue.DefaultValueForInt;
        public string cjczyid { get; set; }
        public string cjczyxm { get; set; }
        public DateTime cjrq { get; set; } = DefaultValue.DefaultValueForNullDate;
        public DateTime gxrq { get; set; } = DefaultValue.DefaultValueForNullDate;
        public int qsz1 { get; set; } = DefaultValue.DefaultValueForInt;
        public int qsz2 { get; set; } = DefaultValue.DefaultValueForInt;
        public int qsz3 { get; set; } = DefaultValue.DefaultValueForInt;
        public string xm { get; set; }
        /// <summary>
        /// zt is a byte, so assigned values must fit 0 to 255.
        /// </summary>
        public byte zt { get; set; } = DefaultValue.DefaultValueForByte;
    }
}
