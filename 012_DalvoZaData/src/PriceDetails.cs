/*
 * Carries one price catalog item for editing: item, catalog, media, paper size and billing type
 * identifiers with display names, plus a grid of prices and quantity ranges. The grid repeats for
 * three tiers, Account, Client and Provider. Each tier is split by black-and-white versus color
 * and by copies versus originals. Every numeric property wraps a private nullable field whose
 * getter substitutes a default when the field is null. Readers therefore always see a number even
 * though the property type stays nullable. Data annotations supply labels and required checks for
 * form validation; the class has no methods.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace DalvoZa.Data
{
    public class PriceDetails
    {
        public Guid ItemID { get; set; }
        public Guid CatalogID { get; set; }
        /// <summary>
        /// MediaID is a non-nullable Guid, so an unset instance holds Guid.Empty rather than null.
        /// </summary>
        [Required(ErrorMessage = "Selec an item")]
        public Guid MediaID { get; set; }
        [Display(Name = "Media")]
        public string MediaName { get; set; }
        /// <summary>
        /// MediaList holds the media choices alongside the selected MediaID; nothing here fills or
        /// checks it.
        /// </summary>
        public IEnumerable<Media> MediaList { get; set; }
        /// <summary>
        /// The paper size and billing type IDs are nullable, so an item may have neither. Their
        /// names are separate strings, not derived from the IDs.
        /// </summary>
        public Guid? PaperSizeID { get; set; }
        [Display(Name = "Paper Size")]
        public string PaperSizeName { get; set; }

        public Guid? BillingTypeID { get; set; }
        [Display(Name = "Billing code")]
        public string BillingTypeName { get; set; }
        /// <summary>
        /// ItemCode is the other required field; null or an empty string fails the Required check,
        /// while its getter and setter are plain.
        /// </summary>
        [Display(Name = "Item Code")]
        [Required(ErrorMessage = "Required")]
        public string ItemCode { get; set; }

        /// <summary>
        /// Backing field for the Account black-and-white copies price. The getter returns 0M when
        /// it is null: set the property to null, read it back, and you get 0, never null. Only this
        /// price property carries the DataType attribute.
        /// </summary>
        private Decimal? _Account_UnitPriceBW_Copies;
        [Display(Name = "B/W unit price($)[copies]")]
        [DataType(DataType.Text, ErrorMessage = "Not a price")]
        public Decimal? Account_UnitPriceBW_Copies
        {
            get { return _Account_UnitPriceBW_Copies ?? 0M; }
            set { _Account_UnitPriceBW_Copies = value; }
        }
        /// <summary>
        /// Same pattern for originals: a null field reads back as 0M.
        /// </summary>
        private Decimal? _Account_UnitPriceBW_Originals;
        [Display(Name = "B/W unit price($)[originals]")]
        public Decimal? Account_UnitPriceBW_Originals
        {
            get { return _Account_UnitPriceBW_Originals ?? 0M; }
            set { _Account_UnitPriceBW_Originals = value; }
        }

        /// <summary>
        /// Account color prices follow the black-and-white ones with the same 0M fallback, one for
        /// copies and one for originals.
        /// </summary>
        private Decimal? _Account_UnitPriceColor_Copies;
        [Display(Name = "Color unit price($)[copies]")]
        public Decimal? Account_UnitPriceColor_Copies
        {
            get { return _Account_UnitPriceColor_Copies ?? 0M; }
            set { _Account_UnitPriceColor_Copies = value; }
        }
        /// <summary>
        /// Color originals price; a null field reads back as 0M.
        /// </summary>
        private Decimal? _Account_UnitPriceColor_Originals;
        [Display(Name = "Color unit price($)[originals]")]
        public Decimal? Account_UnitPriceColor_Originals
        {
            get { return _Account_UnitPriceColor_Originals ?? 0M; }
            set { _Account_UnitPriceColor_Originals = value; }
        }

        /// <summary>
        /// Client prices repeat the four Account price properties with identical Display names, so
        /// the label alone does not tell the tiers apart. Each still falls back to 0M.
        /// </summary>
        private Decimal? _Client_UnitPriceBW_Copies;
        [Display(Name = "B/W unit price($)[copies]")]
        public Decimal? Client_UnitPriceBW_Copies
        {
            get { return _Client_UnitPriceBW_Copies ?? 0M; }
            set { _Client_UnitPriceBW_Copies = value; }
        }
        private Decimal? _Client_UnitPriceBW_Originals;
        [Display(Name = "B/W unit price($)[originals]")]
        public Decimal? Client_UnitPriceBW_Originals
        {
            get { return _Client_UnitPriceBW_Originals ?? 0M; }
            set { _Client_UnitPriceBW_Originals = value; }
        }

        /// <summary>
        /// Client color prices, also reading 0M when unset.
        /// </summary>
        private Decimal? _Client_UnitPriceColor_Copies;
        [Display(Name = "Color unit price($)[copies]")]
        public Decimal? Client_UnitPriceColor_Copies
        {
            get { return _Client_UnitPriceColor_Copies ?? 0M; }
            set { _Client_UnitPriceColor_Copies = value; }
        }
        private Decimal? _Client_UnitPriceColor_Originals;
        [Display(Name = "Color unit price($)[originals]")]
        public Decimal? Client_UnitPriceColor_Originals
        {
            get { return _Client_UnitPriceColor_Originals ?? 0M; }
            set { _Client_UnitPriceColor_Originals = value; }
        }

        /// <summary>
        /// Provider prices are the third copy of the same four properties with the same 0M
        /// fallback.
        /// </summary>
        private Decimal? _Provider_UnitPriceBW_Copies;
        [Display(Name = "B/W unit price($)[copies]")]
        public Decimal? Provider_UnitPriceBW_Copies
        {
            get { return _Provider_UnitPriceBW_Copies ?? 0M; }
            set { _Provider_UnitPriceBW_Copies = value; }
        }
        private Decimal? _Provider_UnitPriceBW_Originals;
        [Display(Name = "B/W unit price($)[originals]")]
        public Decimal? Provider_UnitPriceBW_Originals
        {
            get { return _Provider_UnitPriceBW_Originals ?? 0M; }
            set { _Provider_UnitPriceBW_Originals = value; }
        }

        private Decimal? _Provider_UnitPriceColor_Copies;
        [Display(Name = "Color unit price($)[copies]")]
        public Decimal? Provider_UnitPriceColor_Copies
        {
            get { return _Provider_UnitPriceColor_Copies ?? 0M; }
            set { _Provider_UnitPriceColor_Copies = value; }
        }
        private Decimal? _Provider_UnitPriceColor_Originals;
        [Display(Name = "Color unit price($)[originals]")]
        public Decimal? Provider_UnitPriceColor_Originals
        {
            get { return _Provider_UnitPriceColor_Originals ?? 0M; }
            set { _Provider_UnitPriceColor_Originals = value; }
        }

        /// <summary>
        /// Quantity ranges start here, again per tier and per copies or originals. Defaults differ
        /// by kind. A fresh instance reads Account_StartNum_Copies as 2 and Account_EndNum_Copies
        /// as 100000, while both originals bounds read 1. That gives a copies range of 2 to 100000
        /// and an originals range of 1 to 1.
        /// </summary>
        private Int32? _Account_StartNum_Copies;
        [Display(Name = "Sq. ft/Sheets range[copies]")]
        public Int32? Account_StartNum_Copies
        {
            get { return _Account_StartNum_Copies ?? 2; }
            set { _Account_StartNum_Copies = value; }
        }
        /// <summary>
        /// The originals start defaults to 1, not 2 as for copies.
        /// </summary>
        private Int32? _Account_StartNum_Originals;
        [Display(Name = "Sq. ft/Sheets range[original]")]
        public Int32? Account_StartNum_Originals
        {
            get { return _Account_StartNum_Originals ?? 1; }
            set { _Account_StartNum_Originals = value; }
        }
        /// <summary>
        /// The copies end defaults to 100000. Because the getter substitutes it, storing null and
        /// reading back yields 100000, so null cannot stand for no upper bound.
        /// </summary>
        private Int32? _Account_EndNum_Copies;
        [Display(Name = "Sq. ft/Sheets range[copies]")]
        public Int32? Account_EndNum_Copies
        {
            get { return _Account_EndNum_Copies ?? 100000; }
            set { _Account_EndNum_Copies = value; }
        }
        /// <summary>
        /// The originals end defaults to 1, the same as the originals start.
        /// </summary>
        private Int32? _Account_EndNum_Originals;
        [Display(Name = "Sq. ft/Sheets range[original]")]
        public Int32? Account_EndNum_Originals
        {
            get { return _Account_EndNum_Originals ?? 1; }
            set { _Account_EndNum_Originals = value; }
        }

        /// <summary>
        /// Client ranges copy the Account defaults: copies 2 to 100000, originals 1 to 1.
        /// </summary>
        private Int32? _Client_StartNum_Copies;
        [Display(Name = "Sq. ft/Sheets range[copies]")]
        public Int32? Client_StartNum_Copies
        {
            get { return _Client_StartNum_Copies ?? 2; }
            set { _Client_StartNum_Copies = value; }
        }
        private Int32? _Client_StartNum_Originals;
        [Display(Name = "Sq. ft/Sheets range[original]")]
        public Int32? Client_StartNum_Originals
        {
            get { return _Client_StartNum_Originals ?? 1; }
            set { _Client_StartNum_Originals = value; }
        }
        /// <summary>
        /// Client copies end, 100000 when unset.
        /// </summary>
        private Int32? _Client_EndNum_Copies;
        [Display(Name = "Sq. ft/Sheets range[copies]")]
        public Int32? Client_EndNum_Copies
        {
            get { return _Client_EndNum_Copies ?? 100000; }
            set { _Client_EndNum_Copies = value; }
        }
        private Int32? _Client_EndNum_Originals;
        [Display(Name = "Sq. ft/Sheets range[original]")]
        public Int32? Client_EndNum_Originals
        {
            get { return _Client_EndNum_Originals ?? 1; }
            set { _Client_EndNum_Originals = value; }
        }

        /// <summary>
        /// Provider ranges use the same defaults as the Account and Client ones.
        /// </summary>
        private Int32? _Provider_StartNum_Copies;
        [Display(Name = "Sq. ft/Sheets range[copies]")]
        public Int32? Provider_StartNum_Copies
        {
            get { return _Provider_StartNum_Copies ?? 2; }
            set { _Provider_StartNum_Copies = value; }
        }
        private Int32? _Provider_StartNum_Originals;
        [Display(Name = "Sq. ft/Sheets range[original]")]
        public Int32? Provider_StartNum_Originals
        {
            get { return _Provider_StartNum_Originals ?? 1; }
            set { _Provider_StartNum_Originals = value; }
        }
        private Int32? _Provider_EndNum_Copies;
        [Display(Name = "Sq. ft/Sheets range[copies]")]
        public Int32? Provider_EndNum_Copies
        {
            get { return _Provider_EndNum_Copies ?? 100000; }
            set { _Provider_EndNum_Copies = value; }
        }
        private Int32? _Provider_EndNum_Originals;
        [Display(Name = "Sq. ft/Sheets range[original]")]
        public Int32? Provider_EndNum_Originals
        {
            get { return _Provider_EndNum_Originals ?? 1; }
            set { _Provider_EndNum_Originals = value; }
        }

        /// <summary>
        /// Set ranges use different defaults from the sheet ranges. Start is 1 and end is 100000
        /// for both copies and originals, so a fresh instance reads 1 to 100000 in all four.
        /// </summary>
        private Int32? _Account_SetStartNum_Copies;
        [Display(Name = "Set range[copies]")]
        public Int32? Account_SetStartNum_Copies
        {
            get { return _Account_SetStartNum_Copies ?? 1; }
            set { _Account_SetStartNum_Copies = value; }
        }
        private Int32? _Account_SetStartNum_Originals;
        [Display(Name = "Set range[original]")]
        public Int32? Account_SetStartNum_Originals
        {
            get { return _Account_SetStartNum_Originals ?? 1; }
            set { _Account_SetStartNum_Originals = value; }
        }
        private Int32? _Account_SetEndNum_Copies;
        [Display(Name = "Set range[copies]")]
        public Int32? Account_SetEndNum_Copies
        {
            get { return _Account_SetEndNum_Copies ?? 100000; }
            set { _Account_SetEndNum_Copies = value; }
        }
        /// <summary>
        /// Unlike Account_EndNum_Originals, which defaults to 1, this set end for originals
        /// defaults to 100000.
        /// </summary>
        private Int32? _Account_SetEndNum_Originals;
        [Display(Name = "Set range[original]")]
        public Int32? Account_SetEndNum_Originals
        {
            get { return _Account_SetEndNum_Originals ?? 100000; }
            set { _Account_SetEndNum_Originals = value; }
        }

        /// <summary>
        /// Client set ranges follow the Account set defaults of 1 to 100000.
        /// </summary>
        private Int32? _Client_SetStartNum_Copies;
        [Display(Name = "Set range[copies]")]
        public Int32? Client_SetStartNum_Copies
        {
            get { return _Client_SetStartNum_Copies ?? 1; }
            set { _Client_SetStartNum_Copies = value; }
        }
        private Int32? _Client_SetStartNum_Originals;
        [Display(Name = "Set range[original]")]
        public Int32? Client_SetStartNum_Originals
        {
            get { return _Client_SetStartNum_Originals ?? 1; }
            set { _Client_SetStartNum_Originals = value; }
        }
        private Int32? _Client_SetEndNum_Copies;
        [Display(Name = "Set range[copies]")]
        public Int32? Client_SetEndNum_Copies
        {
            get { return _Client_SetEndNum_Copies ?? 100000; }
            set { _Client_SetEndNum_Copies = value; }
        }
        private Int32? _Client_SetEndNum_Originals;
        [Display(Name = "Set range[original]")]
        public Int32? Client_SetEndNum_Originals
        {
            get { return _Client_SetEndNum_Originals ?? 100000; }
            set { _Client_SetEndNum_Originals = value; }
        }

        /// <summary>
        /// Provider set ranges are the last repeat of the same four defaults.
        /// </summary>
        private Int32? _Provider_SetStartNum_Copies;
        [Display(Name = "Set range[copies]")]
        public Int32? Provider_SetStartNum_Copies
        {
            get { return _Provider_SetStartNum_Copies ?? 1; }
            set { _Provider_SetStartNum_Copies = value; }
        }

        private Int32? _Provider_SetStartNum_Originals;
        [Display(Name = "Set range[original]")]
        public Int32? Provider_SetStartNum_Originals
        {
            get { return _Provider_SetStartNum_Originals ?? 1; }
            set { _Provider_SetStartNum_Originals = value; }
        }

        private Int32? _Provider_SetEndNum_Copies;
        [Display(Name = "Set range[copies]")]
        public Int32? Provider_SetEndNum_Copies
        {
            get { return _Provider_SetEndNum_Copies ?? 100000; }
            set { _Provider_SetEndNum_Copies = value; }
        }
        /// <summary>
        /// Setters store values as given, with no comparison between start and end.
        /// </summary>
        private Int32? _Provider_SetEndNum_Originals;
        [Display(Name = "Set range[original]")]
        public Int32? Provider_SetEndNum_Originals
        {
            get { return _Provider_SetEndNum_Originals ?? 100000; }
            set { _Provider_SetEndNum_Originals = value; }
        }


    }
}
