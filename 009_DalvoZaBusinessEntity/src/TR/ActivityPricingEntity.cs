/*
 * Holds the pricing figures for a single activity in three parallel sets, one each for provider,
 * account and client. Each set has black-and-white and color unit prices for originals and for
 * copies, an item code, a tax rate, and black-and-white and color totals. The totals are stored as
 * given and are not computed from the unit prices here. The object is filled through its long
 * positional constructor or through the property setters.
 */
using System;

using DalvoZa.Common;

namespace DalvoZa.Business.Entity.TR
{
    /// <summary>
    /// Activity Pricing Fields from PackageCalculationResultTable in DB
    /// Class also extends Base Entity
    /// </summary>
    /// 
    [Serializable]
    public class ActivityPricingEntity : BaseEntity
    {
        /// <summary>
        /// Default Constructor for ACtivityPricingEntity
        /// </summary>
        public ActivityPricingEntity()
        {
        }

        /// <summary>
        /// Arguments are positional and nearly all decimal, so swapping two of them still compiles.
        /// The order also differs from the property layout below: for copies, Color comes before
        /// BW; for originals, BW comes first; and the totals run Account, Provider, Client. Callers
        /// must match this parameter list exactly.
        /// </summary>
        public ActivityPricingEntity(Guid activityID, decimal provider_Originals_UnitPrice_BW, decimal account_Originals_UnitPrice_BW, decimal client_Originals_UnitPrice_BW, decimal provider_Copies_UnitPrice_Color, decimal account_Copies_UnitPrice_Color, decimal client_Copies_UnitPrice_Color, string provider_ItemCode, string account_ItemCode, string client_ItemCode, decimal provider_TaxRate, decimal account_TaxRate, decimal client_TaxRate, DateTime lastModifiedUtc, decimal provider_Copies_UnitPrice_BW, decimal account_Copies_UnitPrice_BW, decimal client_Copies_UnitPrice_BW, decimal provider_Originals_UnitPrice_Color, decimal account_Originals_UnitPrice_Color, decimal client_Originals_UnitPrice_Color, decimal account_Total_BW, decimal provider_Total_BW, decimal client_Total_BW, decimal account_Total_Color, decimal provider_Total_Color, decimal client_Total_Color)
            : this()
        {
            // Copies each argument onto the property of the same name, with no validation or
            // rounding.
            ActivityID = activityID;
            Provider_Originals_UnitPrice_BW = provider_Originals_UnitPrice_BW;
            Account_Originals_UnitPrice_BW = account_Originals_UnitPrice_BW;
            Client_Originals_UnitPrice_BW = client_Originals_UnitPrice_BW;
            Provider_Copies_UnitPrice_Color = provider_Copies_UnitPrice_Color;
            Account_Copies_UnitPrice_Color = account_Copies_UnitPrice_Color;
            Client_Copies_UnitPrice_Color = client_Copies_UnitPrice_Color;
            Provider_ItemCode = provider_ItemCode;
            Account_ItemCode = account_ItemCode;
            Client_ItemCode = client_ItemCode;
            Provider_TaxRate = provider_TaxRate;
            Account_TaxRate = account_TaxRate;
            Client_TaxRate = client_TaxRate;
            LastModifiedUtc = lastModifiedUtc;
            Provider_Copies_UnitPrice_BW = provider_Copies_UnitPrice_BW;
            Account_Copies_UnitPrice_BW = account_Copies_UnitPrice_BW;
            Client_Copies_UnitPrice_BW = client_Copies_UnitPrice_BW;
            Provider_Originals_UnitPrice_Color = provider_Originals_UnitPrice_Color;
            Account_Originals_UnitPrice_Color = account_Originals_UnitPrice_Color;
            Client_Originals_UnitPrice_Color = client_Originals_UnitPrice_Color;
            Account_Total_BW = account_Total_BW;
            Provider_Total_BW = provider_Total_BW;
            Client_Total_BW = client_Total_BW;
            Account_Total_Color = account_Total_Color;
            Provider_Total_Color = provider_Total_Color;
            Client_Total_Color = client_Total_Color;
        }

        public Guid ActivityID { get; set; }
        /// <summary>
        /// Unit prices use decimal, not double, so exact decimal amounts are kept when they are
        /// multiplied or added.
        /// </summary>
        public decimal Provider_Originals_UnitPrice_BW { get; set; }
        public decimal Account_Originals_UnitPrice_BW { get; set; }
        public decimal Client_Originals_UnitPrice_BW { get; set; }
        public decimal Provider_Copies_UnitPrice_Color { get; set; }
        public decimal Account_Copies_UnitPrice_Color { get; set; }
        public decimal Client_Copies_UnitPrice_Color { get; set; }
        /// <summary>
        /// The item codes carry the Trim attribute from DalvoZa.Common; what it does is defined
        /// there.
        /// </summary>
        [Trim]
        public string Provider_ItemCode { get; set; }
        [Trim]
        public string Account_ItemCode { get; set; }
        [Trim]
        public string Client_ItemCode { get; set; }
        /// <summary>
        /// Each party has its own tax rate. This class does not say whether it is stored as a
        /// fraction or as a percentage.
        /// </summary>
        public decimal Provider_TaxRate { get; set; }
        public decimal Account_TaxRate { get; set; }
        public decimal Client_TaxRate { get; set; }
        /// <summary>
        /// Set only by the constructor or by callers; nothing here updates it when other fields
        /// change.
        /// </summary>
        public DateTime LastModifiedUtc { get; set; }
        public decimal Provider_Copies_UnitPrice_BW { get; set; }
        public decimal Account_Copies_UnitPrice_BW { get; set; }
        public decimal Client_Copies_UnitPrice_BW { get; set; }
        public decimal Provider_Originals_UnitPrice_Color { get; set; }
        public decimal Account_Originals_UnitPrice_Color { get; set; }
        public decimal Client_Originals_UnitPrice_Color { get; set; }
        /// <summary>
        /// The totals are listed Account, Provider, Client, following the constructor's order for
        /// these arguments.
        /// </summary>
        public decimal Account_Total_BW { get; set; }
        public decimal Provider_Total_BW { get; set; }
        public decimal Client_Total_BW { get; set; }
        public decimal Account_Total_Color { get; set; }
        public decimal Provider_Total_Color { get; set; }
        public decimal Client_Total_Color { get; set; }
    }
}
