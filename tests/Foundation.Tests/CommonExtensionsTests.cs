using System;
using System.Collections.Generic;
using System.Data;
using DalvoZa.Common;
using Xunit;

namespace Foundation.Tests
{
    public class CommonExtensionsTests
    {
        public class Sample
        {
            public string Name { get; set; }
            public List<int> Values { get; set; }
        }

        [Fact]
        public void AsBoolReadsOneTrueAndZero()
        {
            Assert.True("1".AsBool());
            Assert.True("true".AsBool());
            Assert.True("True".AsBool());
            Assert.False("0".AsBool(true));
            Assert.True("not a flag".AsBool(true));
            Assert.False(((object)null).AsBool());
        }

        [Fact]
        public void AsGuidOfBadInputGivesTheDefault()
        {
            Guid fallback = Guid.NewGuid();
            Assert.Equal(Guid.Empty, "not a guid".AsGuid());
            Assert.Equal(fallback, "not a guid".AsGuid(fallback));
            Assert.Equal(fallback, fallback.ToString().AsGuid());
        }

        [Fact]
        public void ToXmlAndFromXmlToObjectRoundTrip()
        {
            Sample sample = new Sample { Name = "queue <1> & 2", Values = new List<int> { 3, 5 } };

            Sample back = sample.ToXml().FromXMLToObject<Sample>();

            Assert.Equal(sample.Name, back.Name);
            Assert.Equal(sample.Values, back.Values);
        }

        [Fact]
        public void EncriptDecriptRoundTripIsSafeOnACommandLine()
        {
            string data = "op=InstallPrinter|p1=\\\\server\\queue one|p2=<xml a=\"1\"/>";

            string encrypted = data.Encript();

            Assert.Matches("^[A-Za-z0-9_-]+$", encrypted);
            Assert.DoesNotContain("InstallPrinter", encrypted);
            Assert.Equal(data, ExtensionClass.Decript(encrypted));
        }

        [Fact]
        public void RegistryPathsEndInASeparator()
        {
            Assert.True(EndsInSeparator(RegistrySettingsReader.GetTempFolderPath()));
            Assert.True(EndsInSeparator(RegistrySettingsReader.GetInstallDirPath()));
        }

        private static bool EndsInSeparator(string path)
        {
            return path.EndsWith("\\") || path.EndsWith("/");
        }

        [Fact]
        public void ExceptionMessageWithBracesAndNoArgumentsIsKept()
        {
            Assert.Equal("reply {not json}", new AbacusBusinessException("AM_1", "reply {not json}").Message);
            Assert.Equal("server {a} down", new AbacusServiceUnavailableException("svc", "server {a} down").Message);
        }

        [Fact]
        public void TabReportWithoutBillingFieldsWritesTheRow()
        {
            DataTable source = new DataTable("Activity");
            foreach (string column in new[] { "JobName", "ServiceTypeName", "DepartmentNumber", "FieledValueName_1", "FieldValueNumber_1",
                "FieledValueNumber_2", "FieledValueNumber_3", "Quantity", "Copies", "TotalQty", "TrackingModeName", "UserName", "Note",
                "ActivityTypeName", "EqLocationName", "ProviderKey", "SFBWQTY", "SFCLQTY", "OutputCategory", "LocationID", "FormatType",
                "BillingName", "BillCodeDesc", "DeviceName", "Medianame", "CalcType", "Width", "Length", "UnitSqft", "StdWidth",
                "StdLength", "TrackingSource", "TotalColorPages" })
                source.Columns.Add(column);
            source.Columns.Add("ActivityDate", typeof(DateTime));
            DataRow row = source.NewRow();
            row["JobName"] = "report.pdf";
            row["ActivityDate"] = new DateTime(2021, 3, 5, 14, 7, 9);
            source.Rows.Add(row);
            DataSet data = new DataSet();
            data.Tables.Add(source);

            DataTable report = null;
            ReportTabFileGenerator.GenerateCyvonorTabReport(ref report, data);

            Assert.Single(report.Rows);
            Assert.Equal("report.pdf", report.Rows[0]["Job"]);
        }
    }
}
