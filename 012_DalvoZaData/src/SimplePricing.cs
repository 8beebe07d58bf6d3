/*
 * Holds lookup lists for simple pricing and resolves one item id or unit price from a list of
 * PriceDetails. GetItemIDOrPrice finds an entry by media, billing type and paper size. It then
 * picks one of twelve price fields by corp code (Provider, Account or Client), page type (Copies
 * or Original) and color set (BW or Color), and returns it as text. CorpCodes, PageType and
 * PageColorSet hold the strings that the method accepts for those three choices.
 */
#region NameSpaces...
using System;
using System.Collections.Generic;


using DalvoZa.DataAccess.Core;
#endregion... NameSpaces

namespace DalvoZa.Data
{
    public class SimplePricing
    {
        #region "Per Task Declarations..."

        public List<BillingTypeCode> BillingCodeList { get; set; }

        public List<Media> MediaList { get; set; }

        /// <summary>
        /// The method lowercases corp code and page type before comparing, so "Account" and
        /// "Original" from these lists match. PageColorSet values are compared exactly.
        /// </summary>
        public List<string> CorpCodes = new List<string>() { "Account", "Provider", "Client" };

        public List<string> PageType = new List<string>() { "Original", "Copies" };

        public List<string> PageColorSet = new List<string>() { "BW", "Color" };

        public List<PaperSize> PaperSizeList { get; set; }

        public List<PriceDetails> PriceDetails { get; set; }

        /// <summary>
        /// Gets the item ID or price from the list object.
        /// </summary>
        public string GetItemIDOrPrice(List<PriceDetails> objPriceDetails, string corpCode, Guid MediaID, Guid PageSizeID, Guid BillingTypeID, string strPageType, string strPageColorSet,
            string requiredDataType)
        {
            foreach (PriceDetails item in objPriceDetails)
            {
                if (item.MediaID == MediaID && item.BillingTypeID == BillingTypeID && item.PaperSizeID == PageSizeID)
                {
                    // If the matching entry leads to no return, such as a color set of "bw", the
                    // loop continues. Later entries branch on the same arguments, so the call ends
                    // with an empty string.
                    if (requiredDataType.ToLower() == "itemid")
                        return item.ItemID.ToString();
                    else if (requiredDataType.ToLower() == "price")
                    {
                        if (strPageType.ToLower() == "copies")
                        {
                            #region "Handle Copies calculation..."

                            // Case-sensitive, unlike corpCode and strPageType: only exactly "BW"
                            // or "Color" selects a price.
                            if (strPageColorSet == "BW")
                            {
                                //BW
                                if (corpCode.ToLower() == "provider")
                                {
                                    // Zero counts as no price, so the caller gets an empty string
                                    // for both unset and zero values; any other value is returned
                                    // as its ToString text.
                                    return (item.Provider_UnitPriceBW_Copies == 0 || item.Provider_UnitPriceBW_Copies == null) ?
                                        string.Empty : item.Provider_UnitPriceBW_Copies.ToString();
                                }
                                else if (corpCode.ToLower() == "account")
                                {
                                    return (item.Account_UnitPriceBW_Copies == 0 || item.Account_UnitPriceBW_Copies == null) ?
                                        string.Empty : item.Account_UnitPriceBW_Copies.ToString();
                                }
                                else if (corpCode.ToLower() == "client")
                                {
                                    return (item.Client_UnitPriceBW_Copies == 0 || item.Client_UnitPriceBW_Copies == null) ?
                                        string.Empty : item.Client_UnitPriceBW_Copies.ToString();
                                }
                            }
                            else if (strPageColorSet == "Color")
                            {
                                //Color
                                if (corpCode.ToLower() == "provider")
                                {
                                    return (item.Provider_UnitPriceColor_Copies == 0 || item.Provider_UnitPriceColor_Copies == null) ?
                                        string.Empty : item.Provider_UnitPriceColor_Copies.ToString();
                                }
                                else if (corpCode.ToLower() == "account")
                                {
                                    return (item.Account_UnitPriceColor_Copies == 0 || item.Account_UnitPriceColor_Copies == null) ?
                                        string.Empty : item.Account_UnitPriceColor_Copies.ToString();
                                }
                                else if (corpCode.ToLower() == "client")
                                {
                                    return (item.Client_UnitPriceColor_Copies == 0 || item.Client_UnitPriceColor_Copies == null) ?
                                        string.Empty : item.Client_UnitPriceColor_Copies.ToString();
                                }
                            }

                            #endregion
                        }
                        else if (strPageType.ToLower() == "original")
                        {
                            #region "Handle Originals calculation..."

                            if (strPageColorSet == "BW")
                            {
                                //BW
                                if (corpCode.ToLower() == "provider")
                                {
                                    return (item.Provider_UnitPriceBW_Originals == 0 || item.Provider_UnitPriceBW_Originals == null) ?
                                        string.Empty : item.Provider_UnitPriceBW_Originals.ToString();
                                }
                                else if (corpCode.ToLower() == "account")
                                {
                                    return (item.Account_UnitPriceBW_Originals == 0 || item.Account_UnitPriceBW_Originals == null) ?
                                        string.Empty : item.Account_UnitPriceBW_Originals.ToString();
                                }
                                else if (corpCode.ToLower() == "client")
                                {
                                    return (item.Client_UnitPriceBW_Originals == 0 || item.Client_UnitPriceBW_Originals == null) ?
                                        string.Empty : item.Client_UnitPriceBW_Originals.ToString();
                                }
                            }
                            else if (strPageColorSet == "Color")
                            {
                                //Color
                                if (corpCode.ToLower() == "provider")
                                {
                                    return (item.Provider_UnitPriceColor_Originals == 0 || item.Provider_UnitPriceColor_Originals == null) ?
                                        string.Empty : item.Provider_UnitPriceColor_Originals.ToString();
                                }
                                else if (corpCode.ToLower() == "account")
                                {
                                    return (item.Account_UnitPriceColor_Originals == 0 || item.Account_UnitPriceColor_Originals == null) ?
                                        string.Empty : item.Account_UnitPriceColor_Originals.ToString();
                                }
                                else if (corpCode.ToLower() == "client")
                                {
                                    return (item.Client_UnitPriceColor_Originals == 0 || item.Client_UnitPriceColor_Originals == null) ?
                                        string.Empty : item.Client_UnitPriceColor_Originals.ToString();
                                }
                            }

                            #endregion
                        }
                    }
                }
            }
            // Reached when no entry matches the three ids or when the arguments select no branch.
            return string.Empty;
        }  
     
        #endregion
    }
}
