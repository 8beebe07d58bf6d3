/*
 * Builds the tab report's data table by copying columns of an activity data set into string
 * columns of a new table. GenerateCyvonorTabReport chooses the column mapping. It is either read
 * from a text file under the install directory or taken from the built-in default list, through
 * ReadMappingFile, which also puts billing-field plural names from the BillingFields table into
 * the column headings. CreateDestinationTable then makes one string column per mapping. Each
 * source row becomes one destination row: plain mappings copy a named source column, and mappings
 * marked NA are computed per heading in a switch. If anything fails while the file mapping is in
 * use, the whole run is repeated once with the default list; a failure with the default list is
 * rethrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using DalvoZa.LogManagement;

namespace DalvoZa.Common
{
    public static class ReportTabFileGenerator
    {
        /// <summary>
        /// Resolved once when the type initializes. The install directory path is joined to the
        /// ReportResource folder name by plain concatenation, so no separator is inserted between
        /// them.
        /// </summary>
        private static string mappingFilePath = Path.Combine(RegistrySettingsReader.GetInstallDirPath() + @"ReportResource\RdlcTemplateFiles", "CyvonorTabReportColumnMapping.txt");
        /// <summary>
        /// Pairs of destination heading and source column. A source of NA marks a column computed
        /// in GenerateCyvonorTabReport, whose switch needs a case for that exact heading.
        /// BillingField_n_PluralName tokens and &amp;nbsp; inside headings are replaced in
        /// ReadMappingFile.
        /// </summary>
        private static List<string[]> defaultMappings = new List<string[]>
    {
        new [] { "Job", "JobName" },
        new [] { "Type", "ServiceTypeName" },
        new [] { "Department", "DepartmentNumber" },
        new [] { "BillingField_1_PluralName_Name", "FieledValueName_1" },
        new [] { "BillingField_1_PluralName_Number", "FieldValueNumber_1" },
        new [] { "BillingField_2_PluralName&nbsp;Number", "FieledValueNumber_2" },
        new [] { "Billing_Code", "NA" },
        new [] { "BillingField_3_PluralName", "FieledValueNumber_3" },
        new [] { "Device", "NA" },
        new [] { "Media", "NA" },
        new [] { "Pricing_Model", "NA" },
        new [] { "Originals", "Quantity" },
        new [] { "Copies", "Copies" },
        new [] { "Total_Quantity", "TotalQty" },
        new [] { "Actual_Width", "NA" },
        new [] { "Actual_Height", "NA" },
        new [] { "Actual_Area(Sq.Ft)", "NA" },
        new [] { "Standard_Width", "NA" },
        new [] { "Standard_Height", "NA" },
        new [] { "Standard_Area(Sq.Ft)", "NA" },
        new [] { "Tracking_Mode", "TrackingModeName" },
        new [] { "Create_Date", "NA" },
        new [] { "User", "UserName" },
        new [] { "Notes", "Note" },
        new [] { "Source", "NA" },
        new [] { "Status", "ActivityTypeName" },
        new [] { "Color", "NA" },
        new [] { "LocationKey", "EqLocationName" },
        new [] { "ProviderKey", "ProviderKey" },
        new [] { "SmallBW", "SFBWQTY" },
        new [] { "SmallColor", "SFCLQTY" },
        new [] { "LargeBW", "NA" },
        new [] { "LargeColor", "NA" },
        new [] { "Print&nbsp;Category", "OutputCategory" },
        new [] { "LocationID", "LocationID" }
    };


        /// <summary>
        /// Returns the mappings in file or list order, which also sets the column order of the
        /// report. In each heading, BillingField_n_PluralName tokens become the matching plural
        /// names from the first BillingFields row, and &amp;nbsp; becomes a space.
        /// </summary>
        private static List<Mapping> ReadMappingFile(string filePath, DataSet sourceDS, bool isReadFileBasedMapping = true)
        {
            List<Mapping> mappings = new List<Mapping>();
            // These stay empty when the data set, the BillingFields table or its first row is
            // absent, so tokens are then replaced with nothing.
            string BillingField_1_PluralName = "";
            string FieldValuePluralName_2 = "";
            string FieldValuePluralName_3 = "";
            string FieldValuePluralName_4 = "";
            string FieldValuePluralName_5 = "";
            string FieldValuePluralName_6 = "";
            if (sourceDS != null && sourceDS.Tables.Count > 0)
            {
                DataTable unitTable = sourceDS.Tables["BillingFields"];
                if (unitTable != null && unitTable.Rows.Count > 0)
                {
                    // Columns 1 to 3 must exist, or the DataRow indexer throws. Concatenating with
                    // an empty string turns DBNull into an empty string.
                    BillingField_1_PluralName = unitTable.Rows[0]["FieldValuePluralName_1"] + "";
                    FieldValuePluralName_2 = unitTable.Rows[0]["FieldValuePluralName_2"] + "";
                    FieldValuePluralName_3 = unitTable.Rows[0]["FieldValuePluralName_3"] + "";
                    // Columns 4 to 6 are optional and stay empty when the table lacks them.
                    if (unitTable.Columns.Contains("FieldValuePluralName_4"))
                        FieldValuePluralName_4 = unitTable.Rows[0]["FieldValuePluralName_4"] + "";
                    if (unitTable.Columns.Contains("FieldValuePluralName_5"))
                        FieldValuePluralName_5 = unitTable.Rows[0]["FieldValuePluralName_5"] + "";
                    if (unitTable.Columns.Contains("FieldValuePluralName_6"))
                        FieldValuePluralName_6 = unitTable.Rows[0]["FieldValuePluralName_6"] + "";
                }
            }

            if (isReadFileBasedMapping)
            {
                // The file's first line is a header; each further line holds a heading and a
                // source column name.
                string[] lines = File.ReadAllLines(filePath);
                int index = 0;
                LogHelper.LogInformation("Start to generate report using file based column mapping");
                foreach (string line in lines)
                {
                    if (index++ == 0) continue; // Skip header
                    // Splitting on spaces as well as tabs means a column name cannot contain a
                    // space; "&nbsp;" stands for a space and is replaced below.
                    string[] parts = line.Split(new[] { '\t', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    // Blank lines and lines with a single token are skipped, and tokens after the
                    // second are ignored.
                    if (parts.Length < 2) continue;

                    // In the file, only a source of NA, in any letter case, marks a computed
                    // column, and its Source is then stored empty.
                    bool isLogic = parts[1].Equals("NA", StringComparison.OrdinalIgnoreCase);
                    mappings.Add(new Mapping
                    {
                        Destination = parts[0]
                                     .Replace("BillingField_1_PluralName", BillingField_1_PluralName)
                                            .Replace("BillingField_2_PluralName", FieldValuePluralName_2)
                                            .Replace("BillingField_3_PluralName", FieldValuePluralName_3)
                                            .Replace("BillingField_4_PluralName", FieldValuePluralName_4)
                                            .Replace("BillingField_5_PluralName", FieldValuePluralName_5)
                                            .Replace("BillingField_6_PluralName", FieldValuePluralName_6)
                                            .Replace("&nbsp;", " "),
                        Source = isLogic ? "" : parts[1],
                        IsLogic = isLogic
                    });
                }
            }
            else
            {
                foreach (var pair in defaultMappings)
                {
                    string key = pair[0];
                    string value = pair[1];
                    // In the default list, a computed column is any value that contains the
                    // capital letters NA, or an empty value.
                    bool isLogic = value.Contains("NA") || string.IsNullOrEmpty(value);
                    key = key.Replace("BillingField_1_PluralName", BillingField_1_PluralName)
                                            .Replace("BillingField_2_PluralName", FieldValuePluralName_2)
                                            .Replace("BillingField_3_PluralName", FieldValuePluralName_3)
                                            .Replace("BillingField_4_PluralName", FieldValuePluralName_4)
                                            .Replace("BillingField_5_PluralName", FieldValuePluralName_5)
                                            .Replace("BillingField_6_PluralName", FieldValuePluralName_6)
                                            .Replace("&nbsp;", " ");
                    // If a heading made only of a token is replaced by an empty plural name, the
                    // raw token is kept so the column still gets a non-empty name. Example: with
                    // an empty third plural name, the heading BillingField_3_PluralName stays
                    // BillingField_3_PluralName.
                    if (string.IsNullOrEmpty(key))
                        key = pair[0];
                    mappings.Add(new Mapping
                    {
                        Destination = key,
                        Source = isLogic ? "" : value,
                        IsLogic = isLogic
                    });
                }
            }

            return mappings;
        }

        /// <summary>
        /// Every column is typed string. DataTable column names must be unique ignoring case, so
        /// two mappings with the same heading make Columns.Add throw.
        /// </summary>
        private static DataTable CreateDestinationTable(List<Mapping> mappings)
        {
            var table = new DataTable();
            foreach (var mapping in mappings)
            {
                table.Columns.Add(mapping.Destination, typeof(string));
            }

            return table;
        }

        /// <summary>
        /// destTable is always replaced, never appended to. isReadFileBasedMapping asks for the
        /// file mapping, but a missing file switches to the default list before anything is read.
        /// </summary>
        public static void GenerateCyvonorTabReport(ref DataTable destTable, DataSet sourceDS, bool isReadFileBasedMapping = true)
        {
            try
            {
                if(!File.Exists(mappingFilePath))
                {
                    isReadFileBasedMapping = false;
                    LogHelper.LogInformation("Column mapping file not exist, Continuing... generate report with default column mapping.");
                }

                var mappings = ReadMappingFile(mappingFilePath, sourceDS, isReadFileBasedMapping);

                destTable = CreateDestinationTable(mappings);

                DataTable sourceTable = new DataTable();

                // With no data set or no tables, an empty table is used and the result has columns
                // but no rows.
                if (sourceDS != null && sourceDS.Tables.Count > 0)
                {
                    sourceTable = sourceDS.Tables[0];
                }
                
                if (sourceTable != null && sourceTable.Rows.Count > 0)
                {
                    // ActivityDate must be a DateTime column without nulls here, or
                    // Field<DateTime> throws and control goes to the catch.
                    DataTable orderDt = sourceTable.AsEnumerable().OrderByDescending(row => row.Field<DateTime>("ActivityDate")).CopyToDataTable();
                    // Rows are added in the source table's own order, one destination row per
                    // source row.
                    foreach (DataRow sourceRow in sourceTable.Rows)
                    {
                        DataRow destRow = destTable.NewRow();

                        foreach (var mapping in mappings)
                        {
                            if (!mapping.IsLogic)
                            {
                                // A plain mapping copies the value as it is. A missing source
                                // column throws, which leads to the fallback to the default list
                                // when the file mapping is in use.
                                destRow[mapping.Destination] = sourceRow[mapping.Source];
                            }
                            else
                            {
                                // Read for every computed column, so the source needs FormatType
                                // and BillingName columns whenever any mapping is computed. A
                                // FormatType value that can't be read as an int is passed to
                                // ConvertToEnum as 0.
                                FormatType formatType = Extensions.ConvertToEnum<FormatType>(Extensions.AsInt(sourceRow["FormatType"], 0));
                                string billingName=Extensions.AsString(sourceRow["BillingName"],"");
                                switch (mapping.Destination)
                                {
                                    case "Billing_Code":
                                        // An empty bill code description shows as Unassigned.
                                        // Media and Pricing_Model below follow the same rule with
                                        // their own columns.
                                        destRow[mapping.Destination] = string.IsNullOrEmpty(Extensions.AsString(sourceRow["BillCodeDesc"], "")) ? "Unassigned" : sourceRow["BillCodeDesc"];
                                        break;

                                    case "Device":
                                        // The billing name, when it isn't blank or whitespace,
                                        // takes the place of the device name.
                                        destRow[mapping.Destination] = string.IsNullOrWhiteSpace(billingName)
                                                                        ? sourceRow["DeviceName"]
                                                                        : billingName;
                                        break;

                                    case "Media":
                                        destRow[mapping.Destination] = string.IsNullOrEmpty(Extensions.AsString(sourceRow["Medianame"], "")) ? "Unassigned" : sourceRow["Medianame"];
                                        break;

                                    case "Pricing_Model":
                                        destRow[mapping.Destination] = string.IsNullOrEmpty(Extensions.AsString(sourceRow["CalcType"], "")) ? "Unassigned" : sourceRow["CalcType"];
                                        break;
                                    case "Actual_Width":
                                        // Example: a Width of 2159 gives 2159 / 254 = 8.5, written
                                        // as 8.50. Height and Standard_Width are computed the same
                                        // way.
                                        destRow[mapping.Destination] = (Extensions.AsDouble(sourceRow["Width"], 0) / 254).ToString("F2");
                                        break;

                                    case "Actual_Height":
                                        destRow[mapping.Destination] = (Extensions.AsDouble(sourceRow["Length"], 0) / 254).ToString("F2");
                                        break;

                                    case "Actual_Area(Sq.Ft)":
                                        // Filled only for large-format rows; other rows get an
                                        // empty string.
                                        destRow[mapping.Destination] = formatType == FormatType.LargeFormat ? (Extensions.AsDouble(sourceRow["UnitSqft"], 0)).ToString("F2") : "";
                                        break;

                                    case "Standard_Width":
                                        destRow[mapping.Destination] = (Extensions.AsDouble(sourceRow["StdWidth"], 0) / 254).ToString("F2");
                                        break;

                                    case "Standard_Height":
                                        // Unlike Standard_Width, this is rounded up to a whole
                                        // number: a StdLength of 2800 gives 11.02, written as 11.
                                        destRow[mapping.Destination] = Extensions.AsString(Math.Ceiling(Extensions.AsDouble(sourceRow["StdLength"], 0) / 254), "");
                                        break;

                                    case "Standard_Area(Sq.Ft)":
                                        // Large format only. Example: StdWidth 2540 and StdLength
                                        // 5080 give 10 × 20 / 144 ≈ 1.389. Multiplied by Copies 2
                                        // × Quantity 3 this gives ≈ 8.33, which is rounded up to
                                        // 9.
                                        destRow[mapping.Destination] = formatType == FormatType.LargeFormat ? Math.Ceiling(Extensions.AsDouble(sourceRow["StdWidth"], 0) / 254 * (Extensions.AsDouble(sourceRow["StdLength"], 0) / 254) / 144 * (Extensions.AsInt(sourceRow["Copies"], 0) * Extensions.AsInt(sourceRow["Quantity"], 0))).ToString() : "";
                                        break;

                                    case "Create_Date":
                                        // Formatted with the invariant culture, so the text does
                                        // not depend on the server's regional settings.
                                        destRow[mapping.Destination] = Extensions.AsDateTime(sourceRow["ActivityDate"]).ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture);
                                        break;

                                    case "Source":
                                        // Shows the DisplayText of the ModuleTypeAttribute on the
                                        // tracking source value, or an empty string when it has
                                        // none.
                                        var trackingSource = Extensions.ConvertToEnum<InputSources>(Extensions.AsInt(sourceRow["TrackingSource"], 0));
                                        var attribute = trackingSource.GetCustiomAttribute<ModuleTypeAttribute>();
                                        destRow[mapping.Destination] = attribute != null ? attribute.DisplayText : string.Empty;
                                        break;

                                    case "Color":
                                        // Yes when the row has at least one color page, No for
                                        // zero or an unreadable value.
                                        destRow[mapping.Destination] = (Extensions.AsInt(sourceRow["TotalColorPages"], 0)) > 0 ? "Yes" : "No";
                                        break;

                                    case "LargeBW":
                                        // Small-format rows report 0. Other rows report TotalQty
                                        // minus TotalColorPages, e.g. 10 - 4 = 6.
                                        destRow[mapping.Destination] = (formatType == FormatType.SmallFormat) ? 0 : (Extensions.AsInt(sourceRow["TotalQty"], 0) - Extensions.AsInt(sourceRow["TotalColorPages"], 0));
                                        break;

                                    case "LargeColor":
                                        destRow[mapping.Destination] = formatType == FormatType.SmallFormat ? 0 : sourceRow["TotalColorPages"];
                                        break;

                                    default:
                                        // A computed heading with no case here makes the run fail.
                                        // With the file mapping it falls back to the default list;
                                        // with the default list it is rethrown.
                                        throw new ArgumentException($"Unhandled mapping destination: {mapping.Destination}");
                                }
                            }
                        }

                        destTable.Rows.Add(destRow);
                    }

                }
            }
            catch(Exception ex)
            {
                // Every failure is logged with this text, whichever mapping was in use.
                LogHelper.LogInformation($"ReportTabFileGenerator.GenerateCyvonorTabReport- Failed to generate report using file based column mapping, Error Message:{ex.Message}");

                // The retry runs at most once: it passes false, and a failure in that call takes
                // the rethrow branch.
                if(isReadFileBasedMapping)
                {
                    LogHelper.LogInformation("Continuing... generate report with default column mapping");
                    isReadFileBasedMapping = false;
                    destTable = new DataTable("Activity");
                    GenerateCyvonorTabReport(ref destTable, sourceDS, isReadFileBasedMapping);
                }
                else
                {
                    throw;
                }
            }
        }
    }

    /// <summary>
    /// Destination is the report heading and column name, and Source is the source column to copy.
    /// IsLogic marks a column computed in GenerateCyvonorTabReport, whose Source is then empty.
    /// </summary>
    public class Mapping
    {
     
            public string Destination { get; set; }
            public string Source { get; set; }
            public bool IsLogic { get; set; }
    }
}
