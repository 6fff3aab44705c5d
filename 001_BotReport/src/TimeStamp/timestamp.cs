/*
 * Exposes fixed build metadata: a constant tick count as a DateTime, plus a literal string naming
 * the stamping tool.
 */
using System;

namespace TimeStamp
{
    public static class Timestamp
    {
        public static DateTime BuildAt
        {
            get
            {
                return new DateTime(637886614478452313);
            }
        }
        public static string TimeStampedBy
        {
            get
            {
                return "GenerateTimeStampFile V1.0";
            }
        }
    }
}
