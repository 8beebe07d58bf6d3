/*
 * Persists failed activities, users and jobstores as XML rows in a local SQLite store through the
 * SqlLite*DA classes, then reads them back in chunks for pushing and removes them once pushed.
 * Activities are stored with a reference built from their identifying fields and with their source
 * type, so a later read can fetch only one type of activity. If storing activities fails, the same
 * list is handed to ApiCommonHelper.DumpFailedActivity, which appends it to a file instead. Every
 * public method catches and logs its own exceptions and returns a default (empty list, false or 0)
 * rather than throwing.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;

using DalvoZa.Business.Entity;
using DalvoZa.Business.Entity.AM;
using DalvoZa.Business.Entity.TR;
using DalvoZa.Common;
using DalvoZa.LogManagement;

namespace Abacus.ServiceApi.Helpers
{
    public class AbacusDumpHelper
    {
        /// <summary>
        /// Each activity is inserted on its own, so an exception partway through leaves the earlier
        /// rows in the store; the catch then passes the whole list to the file dump, including any
        /// activities already inserted.
        /// </summary>
        public static void DumpFailedActivity(List<Activity> failedActivities, ApiFilter apiFilter, ActivitySourceType activitySourceType)
        {
            LogFields logFields = new LogFields(apiFilter);
            try
            {
                DumpActivityEntity dumpActivityModel = null;
                SqlLiteActivityDA sqlLiteActivityDA = new SqlLiteActivityDA();
                foreach (Activity act in failedActivities)
                {
                    // The reference is computed by CommonUtils.GetHashCode from job name, user,
                    // device, task, activity date, job UUID, copies and originals, so two
                    // activities that agree on all of these get the same reference.
                    string actRef = CommonUtils.GetHashCode(act.ActivityEntity.JobName,
                                                            act.ActivityEntity.UserID.AsString(),
                                                            act.ActivityEntity.DeviceID.AsString(),
                                                            act.ActivityEntity.TaskID.AsString(),
                                                            act.ActivityEntity.ActivityDate.AsString(),
                                                            act.ActivityEntity.JobUUID,
                                                            act.ActivityEntity.PrintActivity.Copies.AsString(),
                                                            act.ActivityEntity.PrintActivity.Originals.AsString());

                    dumpActivityModel = new DumpActivityEntity();

                    dumpActivityModel.ActivityId = act.ActivityEntity.ActivityID.AsGuid();
                    dumpActivityModel.ActivityReference = actRef;
                    // The XML is written without a declaration or namespace attributes;
                    // GetDumpedActivitiesToPush turns it back into an Activity with
                    // FromXMLToObject.
                    dumpActivityModel.ActivityData = SerializeToString<Activity>(act);
                    dumpActivityModel.ActivityDate = act.ActivityEntity.ActivityDate.AsDateTime();
                    // Stored as an int so GetDumpedActivitiesToPush can pass the same enum value
                    // to GetList and read back only rows of this source type.
                    dumpActivityModel.Type = (int)activitySourceType;
                    // A false result from Insert is neither logged nor retried; only successful
                    // inserts are logged.
                    if (sqlLiteActivityDA.Insert(dumpActivityModel))
                    {
                        ApiCommonHelper.ApiLogInformation("Activity Dumped in SateliteServer for activity id: " + dumpActivityModel.ActivityId, logFields);
                    }
                }
            }
            catch (Exception ex)
            {
                ApiCommonHelper.ApiLogException(ex, "Exception in DumpFailedActivity method.", logFields);
                ApiCommonHelper.DumpFailedActivity(failedActivities, apiFilter, null);
            }
        }

        /// <summary>
        /// If GetList or the parsing of a row throws, the activities parsed before it are still
        /// returned, so the caller can get fewer rows than were read.
        /// </summary>
        public static List<Activity> GetDumpedActivitiesToPush(ApiFilter apiFilter, int pushActivityChunkCount, ActivitySourceType activitySourceType)
        {
            List<Activity> activityList = new List<Activity>();
            LogFields logFields = new LogFields(apiFilter);
            try
            {
                SqlLiteActivityDA sqlLiteActivityDA = new SqlLiteActivityDA();

                foreach (DumpActivityEntity dumpActivityModel in sqlLiteActivityDA.GetList(pushActivityChunkCount, (int)activitySourceType))
                {
                    activityList.Add(dumpActivityModel.ActivityData.FromXMLToObject<Activity>());
                }
            }
            catch (Exception ex)
            {
                ApiCommonHelper.ApiLogException(ex, "Exception in GetDumpedActivitiesToPush method.", logFields);
            }
            return activityList;
        }

        /// <summary>
        /// Returns true only when every DeleteMultiple call finished without throwing; an empty id
        /// list returns true. On an exception the ids deleted before it stay deleted and false is
        /// returned.
        /// </summary>
        public static bool DeleteDumpedActivitiesAfterPush(ApiFilter apiFilter, List<string> pushedActIds)
        {
            bool isSuccess = false;

            LogFields logFields = new LogFields(apiFilter);
            try
            {
                SqlLiteActivityDA sqlLiteActivityDA = new SqlLiteActivityDA();
                foreach (string actId in pushedActIds)
                {
                    sqlLiteActivityDA.DeleteMultiple(actId);
                }

                isSuccess = true;
            }
            catch (Exception ex)
            {
                ApiCommonHelper.ApiLogException(ex, "Exception in DeleteDumpedActivitiesAfterPush method.", logFields);
            }
            return isSuccess;
        }


        /// <summary>
        /// Returns 0 both when the store is empty and when reading the count throws, so callers
        /// cannot tell the two apart from the value.
        /// </summary>
        public static int GetDumpedActivitiesCount(ApiFilter apiFilter)
        {
            LogFields logFields = new LogFields(apiFilter);
            int activityCount = 0;

            try
            {
                SqlLiteActivityDA sqlLiteActivityDA = new SqlLiteActivityDA();
                activityCount = sqlLiteActivityDA.GetCount("");
            }
            catch (Exception ex)
            {
                ApiCommonHelper.ApiLogException(ex, "Exception in GetDumpedActivitiesCount method.", logFields);
            }
            return activityCount;
        }

        /// <summary>
        /// False comes either from the DA's own result or from a caught exception, which is logged.
        /// </summary>
        public static bool ClearDumpDB(ApiFilter apiFilter)
        {
            LogFields logFields = new LogFields(apiFilter);
            try
            {
                SqlLiteActivityDA sqlLiteActivityDA = new SqlLiteActivityDA();
                return sqlLiteActivityDA.ClearDumpDB();
            }
            catch (Exception ex)
            {
                ApiCommonHelper.ApiLogException(ex, "Exception in ClearDumpDB method.", logFields);
                return false;
            }
        }

        /// <summary>
        /// The serializer is built from the runtime type, so a derived object is written with its
        /// own members; a null value throws at GetType, which the callers' catch blocks log.
        /// </summary>
        private static string SerializeToString<T>(T value)
        {
            System.Xml.Serialization.XmlSerializer xmlSerializer = new System.Xml.Serialization.XmlSerializer(value.GetType());
            System.Xml.XmlWriterSettings settings = new System.Xml.XmlWriterSettings();
            // With no declaration and the empty default namespace mapping below, the output is a
            // bare element with no xmlns:xsi or xmlns:xsd attributes.
            settings.OmitXmlDeclaration = true;
            using (var textWriter = new StringWriter())
            {
                using (var xmlWriter = System.Xml.XmlWriter.Create(textWriter, settings))
                {
                    var ns = new System.Xml.Serialization.XmlSerializerNamespaces();
                    ns.Add(String.Empty, String.Empty);
                    xmlSerializer.Serialize(xmlWriter, value, ns);
                    return textWriter.ToString();
                }
            }
        }

        #region USERS

        public static void DumpFailedUser(string userXML, ApiFilter apiFilter)
        {
            LogFields logFields = new LogFields(apiFilter);
            try
            {
                // The input is parsed as a list of users, and each user is stored as its own row.
                var userModel = userXML.FromXMLToObject<List<PrintServerAuthenticatedUser>>();
                DumpUserEntity dumpUserModel = null;
                SqlLiteUserDA sqlLiteUserDA = new SqlLiteUserDA();
                foreach (PrintServerAuthenticatedUser user in userModel)
                {
                    dumpUserModel = new DumpUserEntity();
                    // A new Guid is made for each row, so dumping the same user twice stores two
                    // rows; CreateDate is local time.
                    dumpUserModel.UserId = Guid.NewGuid();
                    dumpUserModel.UserData = user.ToXml();
                    dumpUserModel.CreateDate = DateTime.Now;

                    // The Insert result is not checked, and an exception on one user leaves the
                    // users before it stored.
                    sqlLiteUserDA.Insert(dumpUserModel);
                }
            }
            catch (Exception ex)
            {
                ApiCommonHelper.ApiLogException(ex, "Exception in DumpFailedUser method.", logFields);
            }
        }

        #endregion USERS

        #region JOBSTORE

        /// <summary>
        /// Logs with LogHelper directly because no ApiFilter is given, so there are no task or
        /// account prefixes.
        /// </summary>
        public static void DumpFailedJobStore(Jobstore4x jobstore4x)
        {
            try
            {
                DumpJobstoreEntity dumpJbStoreModel = new DumpJobstoreEntity();
                // The store id is converted with AsGuid and becomes the row key.
                dumpJbStoreModel.JobstoreId = jobstore4x.Storeid.AsGuid();
                dumpJbStoreModel.JobstoreData = jobstore4x.ToXml();

                SqlLiteJobStoreDA sqlLiteJobStoreDA = new SqlLiteJobStoreDA();
                sqlLiteJobStoreDA.Insert(dumpJbStoreModel);
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "Exception in DumpFailedJobStore method.");
            }
        }

        /// <summary>
        /// As with activities, an exception while reading or parsing returns the jobstores parsed
        /// up to that point.
        /// </summary>
        public static List<Jobstore4x> GetDumpedJbStoreToPush(int pushChunkCount)
        {
            List<Jobstore4x> jbStoreList = new List<Jobstore4x>();
            try
            {
                SqlLiteJobStoreDA sqlLiteJobStoreDA = new SqlLiteJobStoreDA();

                foreach (DumpJobstoreEntity jbStore in sqlLiteJobStoreDA.GetList(pushChunkCount))
                {
                    jbStoreList.Add(jbStore.JobstoreData.FromXMLToObject<Jobstore4x>());
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "Exception in GetDumpedJbStoreToPush method.");
            }
            return jbStoreList;
        }

        #endregion

    }
}
