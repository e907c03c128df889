/*
 * Flat data holder for one dm_yyfx_swbm row: about fifty double measurements plus string and flag
 * members, with no behaviour of its own. Every double starts at
 * DefaultValue.DefaultValueForDouble, so an unmeasured value can be told apart from a stored zero.
 * Strings start null and bools start false. The food-code actions in the tests use swid as the key
 * for update and delete.
 */
using System;
using eroStandComm;

namespace db
{
    /// <summary>
    /// One row of dm_yyfx_swbm; a member starts at the DefaultValue sentinel of its type until it is set.
    /// </summary>
    public class dm_yyfx_swbm
    {
        public string swid { get; set; }
        public string yhid { get; set; }
        /// <summary>
        /// The ajs_ members form one block of nineteen doubles, all starting at the double
        /// sentinel. Code reading them can tell each unset entry from a measured zero, but only by
        /// comparing with that constant.
        /// </summary>
        public double ajs_bb { get; set; } = DefaultValue.DefaultValueForDouble;
        public double ajs_bin { get; set; } = DefaultValue.DefaultValueForDouble;
        public double ajs_dan { get; set; } = DefaultValue.DefaultValueForDouble;
        public double ajs_gan { get; set; } = DefaultValue.DefaultValueForDouble;
        public double ajs_gu { get; set; } = DefaultValue.DefaultValueForDouble;
        public double ajs_guang { get; set; } = DefaultValue.DefaultValueForDouble;
        public double ajs_jie { get; set; } = DefaultValue.DefaultValueForDouble;
        public double ajs_jing { get; set; } = DefaultValue.DefaultValueForDouble;
        public double ajs_lai { get; set; } = DefaultValue.DefaultValueForDouble;
        public double ajs_liang { get; set; } = DefaultValue.DefaultValueForDouble;
        public double ajs_luo { get; set; } = DefaultValue.DefaultValueForDouble;
        public double ajs_pu { get; set; } = DefaultValue.DefaultValueForDouble;
        public double ajs_se { get; set; } = DefaultValue.DefaultValueForDouble;
        public double ajs_si { get; set; } = DefaultValue.DefaultValueForDouble;
        public double ajs_su { get; set; } = DefaultValue.DefaultValueForDouble;
        public double ajs_td { get; set; } = DefaultValue.DefaultValueForDouble;
        public double ajs_yl { get; set; } = DefaultValue.DefaultValueForDouble;
        public double ajs_zl { get; set; } = DefaultValue.DefaultValueForDouble;
        public double ajs_zu { get; set; } = DefaultValue.DefaultValueForDouble;
        /// <summary>
        /// The three dates start at DefaultValue.DefaultValueForNullDate, not at an implicit
        /// default. An unset check must compare with that constant.
        /// </summary>
        public DateTime bbh { get; set; } = DefaultValue.DefaultValueForNullDate;
        public string bh { get; set; }
        public string cd { get; set; }
        public string cjczyid { get; set; }
        public string cjczyxm { get; set; }
        public DateTime cjrq { get; set; } = DefaultValue.DefaultValueForNullDate;
        public double dbz { get; set; } = DefaultValue.DefaultValueForDouble;
        public double dgc { get; set; } = DefaultValue.DefaultValueForDouble;
        public string dl { get; set; }
        /// <summary>
        /// The bool members have no initializer and start false. Unlike the numbers, an unset flag
        /// cannot be told apart from a stored false.
        /// </summary>
        public bool dw { get; set; }
        public double gai { get; set; } = DefaultValue.DefaultValueForDouble;
        public DateTime gxrq { get; set; } = DefaultValue.DefaultValueForNullDate;
        public double hf { get; set; } = DefaultValue.DefaultValueForDouble;
        public double hlbs { get; set; } = DefaultValue.DefaultValueForDouble;
        public double jia { get; set; } = DefaultValue.DefaultValueForDouble;
        public double lin { get; set; } = DefaultValue.DefaultValueForDouble;
        public string mc { get; set; }
        public double mei { get; set; } = DefaultValue.DefaultValueForDouble;
        public double meng { get; set; } = DefaultValue.DefaultValueForDouble;
        public double na { get; set; } = DefaultValue.DefaultValueForDouble;
        public double nks { get; set; } = DefaultValue.DefaultValueForDouble;
        public double nl { get; set; } = DefaultValue.DefaultValueForDouble;
        public string pysx { get; set; }
        /// <summary>
        /// The only short in this record takes the Int64 sentinel through a narrowing cast. An
        /// unset check here must compare with that cast value, not with the double sentinel used by
        /// its neighbours.
        /// </summary>
        public short sb { get; set; } = (short)DefaultValue.DefaultValueForInt64;
        public bool sc { get; set; }
        public double sf { get; set; } = DefaultValue.DefaultValueForDouble;
        public double ssxw { get; set; } = DefaultValue.DefaultValueForDouble;
        public double tie { get; set; } = DefaultValue.DefaultValueForDouble;
        public double tong { get; set; } = DefaultValue.DefaultValueForDouble;
        public double tshhw { get; set; } = DefaultValue.DefaultValueForDouble;
        /// <summary>
        /// Like the ajs_ block, va through ve each start at the double sentinel. Code that sums
        /// these must leave out members still holding it, or the sentinel is added as if it were a
        /// measured amount.
        /// </summary>
        public double va { get; set; } = DefaultValue.DefaultValueForDouble;
        public double vb1 { get; set; } = DefaultValue.DefaultValueForDouble;
        public double vb12 { get; set; } = DefaultValue.DefaultValueForDouble;
        public double vb2 { get; set; } = DefaultValue.DefaultValueForDouble;
        public double vb6 { get; set; } = DefaultValue.DefaultValueForDouble;
        public double vc { get; set; } = DefaultValue.DefaultValueForDouble;
        public double vd { get; set; } = DefaultValue.DefaultValueForDouble;
        public double ve { get; set; } = DefaultValue.DefaultValueForDouble;
        public double xi { get; set; } = DefaultValue.DefaultValueForDouble;
        public double xin { get; set; } = DefaultValue.DefaultValueForDouble;
        public string xl { get; set; }
        public double ys { get; set; } = DefaultValue.DefaultValueForDouble;
        public bool yssc { get; set; }
        public double zf { get; set; } = DefaultValue.DefaultValueForDouble;
        public double zfs { get; set; } = DefaultValue.DefaultValueForDouble;
        public byte zt { get; set; } = DefaultValue.DefaultValueForByte;
        public bool zw { get; set; }
    }
}
