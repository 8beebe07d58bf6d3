/*
 * Carries one pricing entry: a decimal price, the media, page size, billing code and item ids, and
 * the page type, color set and corp code strings.
 */
#region Namespace...

using System;


using DalvoZa.DataAccess.Core;

#endregion

namespace DalvoZa.Data
{
    public class SimplePricingData
    {
        public decimal Price { get; set; }

        public Guid MediaID { get; set; }

        public Guid PageSizeID { get; set; }

        public Guid BillCodeID { get; set; }

        public string PageType { get; set; }

        public string PageColorSet { get; set; }

        public Guid ItemID { get; set; }
        public string CorpCode { get; set; }

    }
}
