using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using DalvoZa.Business.Entity;
using DalvoZa.Business.Entity.BI;
using DalvoZa.Business.Entity.DO;
using DalvoZa.Business.Entity.SM;
using DalvoZa.Business.Entity.TR;
using DalvoZa.Central.Business.Entity.Sync;
using DalvoZa.Common;
using Xunit;

namespace Entities.Tests
{
    public class EntityJobTests
    {
        [Fact]
        public void SilentActionSummaryListsTheDefaultsAndBillingItems()
        {
            RuleAction action = new RuleAction();
            action.ActionItem.ActionMethod = "silent";
            action.ActionItem.ActionItemDefault = new RuleActionItemDefault
            {
                BillCode = "B7",
                MediaName = "A4",
                Notes = "night run",
                BillingItems = new List<BillingItems> { new BillingItems { FieldDisplayName = "Project", BillingFieldDisplayName = "Bridge" } }
            };

            Assert.Equal("Track in silent mode for\r\n\tBill Code: B7\r\n\tMedia ID: A4\r\n\tNotes: night run\r\n\tProject: Bridge\r\n", action.GetActionSummary());
        }

        [Fact]
        public void UserPromptSummaryFromStoredXmlFollowsTheValueBits()
        {
            RuleAction action = "<actions><action type=\"Tracking\" method=\"USERPROMPT\" value=\"6\" /></actions>".FromXMLToObject<RuleAction>();

            string[] lines = action.GetActionSummary().Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);

            Assert.Equal(new[] { "Prompt User Action", "Recommend to reroute to another printer if available", "Otherwise Allow to continue" }, lines);
        }

        [Fact]
        public void TaskWithConnectorXmlRoundTripsWithItsNestedLists()
        {
            TaskCommunicatorEntity connector = new TaskCommunicatorEntity
            {
                ConnectorTypeValue = "12",
                TaskConnectorProcessDetail = new TaskConnectorProcessDetailEntity
                {
                    ProcessFilters = new TaskConnectorProcessFiltersEntity
                    {
                        GeneralFilters = new List<TaskConnectorGeneralFilterEntity>
                        {
                            new TaskConnectorGeneralFilterEntity { GeneralFilterKeyValue = "GmtDiff", GeneralFilterValue = "+2", GeneralFilterTypeValue = "CiscoCallManager" },
                            new TaskConnectorGeneralFilterEntity { GeneralFilterKeyValue = "GmtDiff", GeneralFilterValue = "+5", GeneralFilterTypeValue = "Fiery" },
                            new TaskConnectorGeneralFilterEntity { GeneralFilterKeyValue = "DiscardBadData", GeneralFilterValue = "true" }
                        }
                    }
                }
            };
            TasksEntity task = new TasksEntity { TaskID = Guid.NewGuid(), TaskConnectorText = connector.ToXml() };

            TasksEntity back = task.ToXml().FromXMLToObject<TasksEntity>();

            Assert.Equal(task.TaskID, back.TaskID);
            Assert.Equal(InputSources.CiscoCallManager, back.TaskCommunicatorInfo.ConnectorType);
            TaskConnectorProcessFiltersEntity filters = back.TaskCommunicatorInfo.TaskConnectorProcessDetail.ProcessFilters;
            Assert.Equal(3, filters.GeneralFilters.Count);
            Assert.Equal("+2", filters.GetGeneralFilterValueByKey(ProcessFilterKey.GmtDiff));
            Assert.Equal("+5", filters.GetGeneralFilterValueByKey(ProcessFilterKey.GmtDiff, ProcessFilterType.Fiery));
            Assert.Equal("true", filters.GetGeneralFilterValueByKey(ProcessFilterKey.DiscardBadData));
        }

        [Fact]
        public void SyncErrorInfoNamesEachStatus()
        {
            SyncResponse response = new SyncResponse();
            Assert.Equal("Unknown Error", response.GetErrorInfo());

            response.eStatus = eStatusType.Success;
            Assert.Equal("Success", response.GetErrorInfo());
            response.eStatus = eStatusType.DataNotExists;
            Assert.Equal("Data Doesn't Exists", response.GetErrorInfo());
            response.eStatus = eStatusType.ProcessedWithErrors;
            Assert.Equal("Processed With Error", response.GetErrorInfo());
            response.eStatus = eStatusType.UnabletoAccessFile;
            Assert.Equal("Unable To Access File", response.GetErrorInfo());
            response.eStatus = eStatusType.NoNewFileForProcessing;
            Assert.Equal("No New File For Processing", response.GetErrorInfo());
            response.eStatus = eStatusType.NotSynced;
            Assert.Equal("Unknown Error", response.GetErrorInfo());
        }

        [Fact]
        public void ActivityDisplayTakesItsWordsFromTheResources()
        {
            Activity occupancy = new Activity { ActivityEntity = new ActivityEntity { ServiceType = ServiceType.Occupancy, PrintActivity = new PrintActivityEntity { Originals = 150 } } };

            Assert.Equal("2 minutes 30 seconds", occupancy.TotalCopiesDisplay);
        }

        [Fact]
        public void StoredSettingsReadBackAsWritten()
        {
            ScanSettingsConfigutaionEntity scan = new ScanSettingsConfigutaionEntity { ScanConfigSettingsValue = 1 };
            Assert.Equal(1, scan.ScanConfigSettingsValue);

            Assert.Equal(-1, new TaskAdditionalInfoPREntity { Hours = -1 }.ToXml().FromXMLToObject<TaskAdditionalInfoPREntity>().Hours);

            DateTime submitted = new DateTime(2021, 3, 5, 14, 7, 9);
            Assert.Equal(submitted, new JobReleaseState { CreateDateutc = submitted }.ToXml().FromXMLToObject<JobReleaseState>().CreateDateutc);

            Assert.Equal(FieldType.PIN, new TaskPushJobXeroxJBAEntity { AuthenticationField = "PIN" }.AuthenticationType);
        }

        [Fact]
        public void ActivityDatesAndPageSizeKeepTheirFormat()
        {
            CultureInfo before = Thread.CurrentThread.CurrentCulture;
            CultureInfo thai = new CultureInfo("th-TH");
            thai.DateTimeFormat.Calendar = new ThaiBuddhistCalendar();
            try
            {
                Thread.CurrentThread.CurrentCulture = thai;
                Assert.Equal("2021-03-05 14:07:09", new ActivityEntity { ActivityDate = new DateTime(2021, 3, 5, 14, 7, 9) }.ActivityDateStr);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = before;
            }

            Activity activity = new Activity { Units = Units.mm, ActivityEntity = new ActivityEntity { PrintActivity = new PrintActivityEntity { Width = 2100, Length = 2970 } } };
            Assert.Equal("210 x 297 mm", activity.PageSizeDisplay);
        }

        [Fact]
        public void RecordedDateReadsBackUnderAnotherCulture()
        {
            CultureInfo before = Thread.CurrentThread.CurrentCulture;
            try
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                string written = new ActivityEntity { RecordedDate = new DateTime(2021, 3, 5, 14, 7, 9) }.RecordedDateStr;
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-GB");
                Assert.Equal(new DateTime(2021, 3, 5, 14, 7, 9), new ActivityEntity { RecordedDateStr = written }.RecordedDate);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = before;
            }
        }
    }
}
