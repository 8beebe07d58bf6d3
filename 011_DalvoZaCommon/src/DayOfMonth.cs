/*
 * Represents days of the month as single bits in a long, so several days can be combined into one
 * value. Day n sets bit n-1: One is 1 and Thirtyone is bit 30, while Last takes bit 31. Each
 * Description holds the label, either a number or "Last".
 */
using System;
using System.ComponentModel;

namespace DalvoZa.Common
{
    [Serializable]
    public enum DayOfMonth : long
    {
        /// <summary>
        /// None is zero, so OR-ing it into a set changes nothing, and an empty set equals None.
        /// </summary>
        [Description("None")]
        None = 0b_0000_0000_0000_0000_0000_0000_0000_0000,

        [Description("1")]
        One = 0b_0000_0000_0000_0000_0000_0000_0000_0001,

        [Description("2")]
        Two = 0b_0000_0000_0000_0000_0000_0000_0000_0010,

        [Description("3")]
        Three = 0b_0000_0000_0000_0000_0000_0000_0000_0100,

        [Description("4")]
        Four = 0b_0000_0000_0000_0000_0000_0000_0000_1000,

        [Description("5")]
        Five = 0b_0000_0000_0000_0000_0000_0000_0001_0000,

        [Description("6")]
        Six = 0b_0000_0000_0000_0000_0000_0000_0010_0000,

        [Description("7")]
        Seven = 0b_0000_0000_0000_0000_0000_0000_0100_0000,

        [Description("8")]
        Eight = 0b_0000_0000_0000_0000_0000_0000_1000_0000,

        [Description("9")]
        Nine = 0b_0000_0000_0000_0000_0000_0001_0000_0000,

        [Description("10")]
        Ten = 0b_0000_0000_0000_0000_0000_0010_0000_0000,

        [Description("11")]
        Eleven = 0b_0000_0000_0000_0000_0000_0100_0000_0000,

        [Description("12")]
        Twelve = 0b_0000_0000_0000_0000_0000_1000_0000_0000,

        [Description("13")]
        Thirteen = 0b_0000_0000_0000_0000_0001_0000_0000_0000,

        [Description("14")]
        Fourteen = 0b_0000_0000_0000_0000_0010_0000_0000_0000,

        /// <summary>
        /// Worked example: One (1) OR Fifteen (16384, bit 14) gives 16385. Testing (value &amp;
        /// Fifteen) != 0 then shows that day 15 is in the set.
        /// </summary>
        [Description("15")]
        Fifteen = 0b_0000_0000_0000_0000_0100_0000_0000_0000,

        [Description("16")]
        Sixteen = 0b_0000_0000_0000_0000_1000_0000_0000_0000,

        [Description("17")]
        Seventeen = 0b_0000_0000_0000_0001_0000_0000_0000_0000,

        [Description("18")]
        Eighteen = 0b_0000_0000_0000_0010_0000_0000_0000_0000,

        [Description("19")]
        Nineteen = 0b_0000_0000_0000_0100_0000_0000_0000_0000,

        [Description("20")]
        Twenty = 0b_0000_0000_0000_1000_0000_0000_0000_0000,

        [Description("21")]
        Twentyone = 0b_0000_0000_0001_0000_0000_0000_0000_0000,

        [Description("22")]
        Twentytwo = 0b_0000_0000_0010_0000_0000_0000_0000_0000,

        [Description("23")]
        Twentythree = 0b_0000_0000_0100_0000_0000_0000_0000_0000,

        [Description("24")]
        Twentyfour = 0b_0000_0000_1000_0000_0000_0000_0000_0000,

        [Description("25")]
        Twentyfive = 0b_0000_0001_0000_0000_0000_0000_0000_0000,

        [Description("26")]
        Twentysix = 0b_0000_0010_0000_0000_0000_0000_0000_0000,

        [Description("27")]
        Twentyseven = 0b_0000_0100_0000_0000_0000_0000_0000_0000,

        [Description("28")]
        Twentyeight = 0b_0000_1000_0000_0000_0000_0000_0000_0000,

        [Description("29")]
        Twentynine = 0b_0001_0000_0000_0000_0000_0000_0000_0000,

        [Description("30")]
        Thirty = 0b_0010_0000_0000_0000_0000_0000_0000_0000,

        [Description("31")]
        Thirtyone = 0b_0100_0000_0000_0000_0000_0000_0000_0000,

        /// <summary>
        /// OR-ing every member gives 4294967295, which sets all of bits 0 to 31.
        /// </summary>
        [Description("Last")]
        Last = 0b_1000_0000_0000_0000_0000_0000_0000_0000,
    }
}
