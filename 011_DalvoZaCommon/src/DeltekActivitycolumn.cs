/*
 * Numbers the columns of an activity record, giving each column a fixed integer from 1 to 53 with
 * no gaps, so a column can be stored or passed as its number and turned back into a name.
 */
using System;

namespace DalvoZa.Common
{
    [Serializable]
    public enum DeltekActivitycolumn
    {
        /// <summary>
        /// The six FieldValueID members take 1 through 6 and the named columns carry on from 7, so
        /// default(DeltekActivitycolumn), which is 0, matches no member.
        /// </summary>
        FieldValueID_1 = 1,
        FieldValueID_2 = 2,
        FieldValueID_3 = 3,
        FieldValueID_4 = 4,
        FieldValueID_5 = 5,
        FieldValueID_6 = 6,
        Jobname = 7,
        Type = 8,
        Department = 9,
        Device = 10,
        Media = 11,
        Pricing = 12,
        Copies = 13,
        Originals = 14,
        TotalQty = 15,
        Billing = 16,
        Width = 17,
        Length = 18,
        TotalArea = 19,
        TrackingMode = 20,
        CreateDate = 21,
        PrintBy = 22,
        Notes = 23,
        PrintFrom = 24,
        JobStatus = 25,
        ModifyDate = 26,
        ModifyBy = 27,
        StdWidth = 28,
        StdLength = 29,
        LocationKey = 30,
        ProviderKey = 31,
        DuplexPages = 32,
        ColorPages = 33,
        BWInkUsage = 34,
        ColorInkUsage = 35,
        ActivityDate = 36,
        TrackingSource = 37,
        ActivityCost = 38,
        OutputCategory = 39,
        Equipment = 40,
        Color = 41,
        Sfbwqty = 42,
        Sfclqty = 43,
        Lfbwqty = 44,
        Lfclqty = 45,
        ProductCode = 46,
        Description = 47,
        UnitField = 48,
        Account = 49,
        ChargeType = 50,
        UnitTable = 51,
        Organization = 52,
        PinNumber = 53

    }
}
