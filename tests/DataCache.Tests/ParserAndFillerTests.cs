using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using DalvoZa.Data;
using DalvoZa.DataAccess.Core;
using DalvoZa.DataCache;
using Xunit;
using Cache = DalvoZa.DataCache.DataCache;

namespace DataCache.Tests
{
    public class ParserAndFillerTests
    {
        [Fact]
        public void ParserOnACacheWithoutConfigLeavesThePopupSettingsUnbuilt()
        {
            XDocument xml = XDocument.Load(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "AbacusServerData", "datacache.xml"));
            xml.Root.Element("datacache").Element("billingpopupdata").Element("config").Remove();
            Cache cache;
            DataCacheDownloadStatus status;
            using (XmlReader reader = xml.CreateReader())
                status = new DataCacheParser3x(reader, null).Parse(out cache);

            // The sections before billingpopupdata parse; without config no PopupSettings is made,
            // and the search for the next popup section runs past the sections that follow it.
            Assert.Equal(DataCacheDownloadStatus.DataOk, status);
            Assert.NotNull(cache.Enumerator.GetFieldValue(Cache._DefaultProjectFieldID, "P100"));
            Assert.Null(cache.Settings);
            Assert.False(cache.Enumerator.GetFieldDef(Cache._DefaultProjectFieldID).IsRequired);
            Assert.Null(cache.Enumerator.GetFieldDef(Cache._DefaultCustomFieldFiledID));
            Assert.Null(cache.DispacthOptions);
        }

        /// <summary>A 012 entity with an enum column, as a server entity would add one.</summary>
        public class MediaWithUnits : DalvoZa.Data.Media
        {
            [DatabaseColumn(DBColName = "Units")]
            public EnumUnits Units { get; set; }
        }

        [Fact]
        public void FillManyMapsDataTableRowsOntoEntities()
        {
            DataTable table = new DataTable();
            table.Columns.Add("MediaID", typeof(string));
            table.Columns.Add("Name", typeof(string));
            table.Columns.Add("Status", typeof(int));
            table.Columns.Add("Units", typeof(string));
            table.Rows.Add("M1", "A4 Plain", 1, "MM");
            table.Rows.Add("M2", "A3 Plain", 2, "1");

            IList<MediaWithUnits> media;
            using (IDataReader reader = table.CreateDataReader())
                media = new DalvoZa.Data.Media().FillMany<MediaWithUnits>(reader);

            Assert.Equal(2, media.Count);
            Assert.Equal("A4 Plain", media[0].Name);
            Assert.Equal(2, media[1].Status);
            Assert.Equal(EnumUnits.MM, media[0].Units);
            Assert.Equal(EnumUnits.Inches, media[1].Units);
            // PricingModel has no column here and keeps its default.
            Assert.Equal(0, media[0].PricingModel);
        }
    }
}
