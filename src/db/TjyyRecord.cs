/*
 * Holds one row as settable properties: two string keys that start null, three byte members that
 * start at DefaultValueForByte, and a long run of bool flags that all start false, so a new
 * instance has every flag cleared.
 */
using eroStandComm;

namespace db
{
    /// <summary>
    /// One row of dm_etbj_tjyyb; a member starts at the DefaultValue sentinel of its type until it is set.
    /// </summary>
    public class TjyyRecord
    {
        /// <summary>
        /// sjid and yhid have no initializer and are null until assigned.
        /// </summary>
        public string sjid { get; set; }
        public string yhid { get; set; }
        /// <summary>
        /// These three byte members accept only 0 to 255 and start at DefaultValueForByte, not at a
        /// value the caller chose.
        /// </summary>
        public byte jsts_tq { get; set; } = DefaultValue.DefaultValueForByte;
        public byte txts_tc { get; set; } = DefaultValue.DefaultValueForByte;
        public byte txts_tq { get; set; } = DefaultValue.DefaultValueForByte;
        /// <summary>
        /// The flags are declared in string order (y1, y10, y11 …), not numeric order, so
        /// neighbouring lines are not neighbouring numbers.
        /// </summary>
        public bool y1 { get; set; }
        public bool y10 { get; set; }
        public bool y11 { get; set; }
        public bool y12 { get; set; }
        public bool y13 { get; set; }
        public bool y14 { get; set; }
        public bool y15 { get; set; }
        public bool y16 { get; set; }
        public bool y17 { get; set; }
        public bool y18 { get; set; }
        public bool y19 { get; set; }
        public bool y2 { get; set; }
        public bool y20 { get; set; }
        public bool y21 { get; set; }
        public bool y22 { get; set; }
        public bool y23 { get; set; }
        public bool y24 { get; set; }
        public bool y25 { get; set; }
        public bool y26 { get; set; }
        public bool y27 { get; set; }
        public bool y28 { get; set; }
        public bool y29 { get; set; }
        public bool y3 { get; set; }
        public bool y30 { get; set; }
        public bool y31 { get; set; }
        public bool y32 { get; set; }
        public bool y33 { get; set; }
        public bool y34 { get; set; }
        public bool y35 { get; set; }
        public bool y36 { get; set; }
        public bool y4 { get; set; }
        /// <summary>
        /// After y36 the numbers jump to y42 and then rise by six up to y84; names such as y37 or
        /// y40 do not exist.
        /// </summary>
        public bool y42 { get; set; }
        public bool y48 { get; set; }
        public bool y5 { get; set; }
        public bool y54 { get; set; }
        public bool y6 { get; set; }
        public bool y60 { get; set; }
        public bool y66 { get; set; }
        public bool y7 { get; set; }
        public bool y72 { get; set; }
        public bool y78 { get; set; }
        public bool y8 { get; set; }
        public bool y84 { get; set; }
        /// <summary>
        /// y9 comes last only because of the string ordering.
        /// </summary>
        public bool y9 { get; set; }
    }
}
