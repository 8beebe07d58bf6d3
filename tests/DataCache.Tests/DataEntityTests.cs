using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using DalvoZa.Data;
using DalvoZa.DataAccess.Core;
using Xunit;

namespace DataCache.Tests
{
    public class DataEntityTests
    {
        [Fact]
        public void BillingFieldsTakeTheLastValueAssigned()
        {
            Billing billing = new Billing();
            billing.Project = "P100";
            billing.Project = "P200";
            billing.CustomField1 = "C1";
            billing.CustomField1 = "C2";
            billing.CustomField2 = "D1";
            billing.CustomField2 = "D2";

            Assert.Equal("P200", billing.Project);
            Assert.Equal("C2", billing.CustomField1);
            Assert.Equal("D2", billing.CustomField2);
            Assert.Equal(string.Empty, billing.Phase);
        }

        [Fact]
        public void ActivitiesWithTheSameIdAreOneKey()
        {
            HashSet<ActivityDispatch> activities = new HashSet<ActivityDispatch>
            {
                new ActivityDispatch { Id = "A1" },
                new ActivityDispatch { Id = "A1" }
            };
            Assert.Single(activities);
        }

        public class PricedMedia : Media
        {
            [DatabaseColumn(DBColName = "Price")]
            public decimal Price { get; set; }
        }

        [Fact]
        public void FillManySetsADecimalColumn()
        {
            DataTable table = new DataTable();
            table.Columns.Add("Name", typeof(string));
            table.Columns.Add("Price", typeof(decimal));
            table.Rows.Add("A4 Plain", 0.25m);

            IList<PricedMedia> media;
            using (IDataReader reader = table.CreateDataReader())
                media = new Media().FillMany<PricedMedia>(reader);

            Assert.Equal(0.25m, media[0].Price);
        }

        [Fact]
        public void DevicePaperSizesKeepTheirSourceCodeAndAlias()
        {
            DataTable table = new DataTable();
            table.Columns.Add("SrcCode", typeof(string));
            table.Columns.Add("AliasName", typeof(string));
            table.Rows.Add("259", "Letter Plain");

            IList<DevicePaperSizes> sizes;
            using (IDataReader reader = table.CreateDataReader())
                sizes = new DevicePaperSizes().FillMany(reader);

            Assert.Equal("259", sizes[0].SrcCode);
            Assert.Equal("Letter Plain", sizes[0].AliasName);
        }

        [Fact]
        public void AttributesCopiedFromAnEmptyCollectionTakeLaterPairs()
        {
            JobAttributesCollection attributes = new JobAttributesCollection(new NameValueCollection());

            attributes.Add("color", "yes");

            Assert.Equal("yes", attributes.Properties["color"]);
            Assert.True(attributes.IsColorOverride);
        }
    }
}
