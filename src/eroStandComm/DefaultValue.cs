using System;

namespace eroStandComm
{
    /// <summary>
    /// The "not set" values that a model's members start with. The data checks compare against
    /// them, so none is 0: a real 0 (an age, a status) counts as set.
    /// </summary>
    public static class DefaultValue
    {
        public const byte DefaultValueForByte = byte.MaxValue;
        public const int DefaultValueForInt = -1;
        public const long DefaultValueForInt64 = -1;
        public const double DefaultValueForDouble = -1;
        /// <summary>
        /// The earliest day SQL Server's datetime type holds without trouble.
        /// </summary>
        public static readonly DateTime DefaultValueForNullDate = new DateTime(1900, 1, 1);
    }
}
