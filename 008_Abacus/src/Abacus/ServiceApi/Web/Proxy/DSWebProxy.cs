/*
 * Exposes the IDSApi operations as remote calls. Each method packs its arguments into a request
 * object and posts it to a fixed "api/DS/..." route, using the stored ApiFilter's BaseUrl and
 * AccountIDStr, then returns whatever ApiProxyHandler hands back. The ApiFilter given to the
 * constructor is the only state; most methods attach it to the request as ApiFilterRequest, while
 * some post a caller-built request as it is. Methods that expect a true/false answer as text turn
 * a null or empty reply into false and pass anything else to AsBool.
 * UpdateActivityTaskParsingSummary may point BaseUrl at the main server for one call, and
 * GetLicenseInfo alone posts to a caller-given URL through PostHTTPClientRequest.
 */
using Abacus.ServiceApi.Core;
using Abacus.ServiceApi.Helpers;
using DalvoZa.Business.Entity;
using DalvoZa.Business.Entity.AB;
using DalvoZa.Business.Entity.AM;
using DalvoZa.Business.Entity.BM;
using DalvoZa.Business.Entity.DM;
using DalvoZa.Business.Entity.RPT;
using DalvoZa.Business.Entity.SM;
using DalvoZa.Business.Entity.TR;
using DalvoZa.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Net.Http;


namespace Abacus.ServiceApi.Web.Proxy
{
    /// <summary>
    /// Implements IDSApi by forwarding each call to a service route named by a string literal.
    /// Those literals are the contract with the service: renaming a method here does not change
    /// which route it calls, and several routes already differ from their method names.
    /// </summary>
    public class DSWebProxy : IDSApi
    {
        /// <summary>
        /// Supplies the BaseUrl and AccountIDStr for every call except GetLicenseInfo, and is the
        /// value assigned to ApiFilterRequest on most requests. UpdateActivityTaskParsingSummary
        /// changes its BaseUrl for the length of one call.
        /// </summary>
        ApiFilter apiProviderFilter;

        #region Constructor

        /// <summary>
        /// Stores the filter without checking it. Given null, construction succeeds, but any later
        /// call that reads this.apiProviderFilter.BaseUrl fails with a NullReferenceException
        /// before anything is posted.
        /// </summary>
        public DSWebProxy(ApiFilter apiFilter)
        {
            this.apiProviderFilter = apiFilter;
        }

        #endregion

        #region IDSApi Members

        /// <summary>
        /// Looks up one equipment entity by its ID. A fresh TaskFilters carries only the equipment
        /// ID and the account filter, and the handler's reply is returned as given.
        /// </summary>
        public EquipmentEntity GetEquipmentDetailsByEquipmentID(Guid equipmentID)
        {
            // The catch only rethrows with a bare throw, which keeps the original exception and
            // stack trace. The same pattern repeats in every method below, so handler failures
            // always reach the caller unchanged.
            try
            {
                TaskFilters taskFilters = new TaskFilters();
                taskFilters.EquipmentID = equipmentID;
                taskFilters.ApiFilterRequest = apiProviderFilter;
                // The handler's arguments are the base URL, the route, the request body and the
                // account ID string. The first and last come from apiProviderFilter here and in
                // nearly every method, so the stored filter decides where all calls go and which
                // account they name.
                return ApiProxyHandler.PostDeflatedObjectAsync<TaskFilters, EquipmentEntity>(this.apiProviderFilter.BaseUrl, "api/DS/GetEquipmentDetailsByEquipmentID", taskFilters, apiProviderFilter.AccountIDStr);

            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Works the same as the equipment lookup above but is keyed on a device ID. EquipmentID is
        /// not set here, and a separate route selects the device-based lookup.
        /// </summary>
        public EquipmentEntity GetEquipmentByDeviceId(Guid deviceId)
        {
            try
            {
                TaskFilters taskFilters = new TaskFilters();
                taskFilters.DeviceId = deviceId;
                taskFilters.ApiFilterRequest = apiProviderFilter;
                return ApiProxyHandler.PostDeflatedObjectAsync<TaskFilters, EquipmentEntity>(this.apiProviderFilter.BaseUrl, "api/DS/GetEquipmentByDeviceId", taskFilters, apiProviderFilter.AccountIDStr);

            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Fetches a task. The (taskId, isScheduleRequired) constructor puts both values into the
        /// request, and the service acts on the flag.
        /// </summary>
        public TasksEntity GetTaskById(Guid taskId, bool isScheduleRequired)
        {
            // Built before the try, so a failure in the constructor skips the catch. Because the
            // catch only rethrows, the caller sees the same exception either way.
            TaskFilters filters = new TaskFilters(taskId, isScheduleRequired);
            try
            {
                filters.ApiFilterRequest = apiProviderFilter;

                TasksEntity taskEntity = ApiProxyHandler.PostDeflatedObjectAsync<TaskFilters, TasksEntity>(this.apiProviderFilter.BaseUrl, "api/DS/GetTaskById", filters, apiProviderFilter.AccountIDStr);

                return taskEntity;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Variant of GetTaskById used when a run starts. It also sends a TaskRunFilters carrying
        /// the run session ID, which may be null, and posts to its own route.
        /// </summary>
        public TasksEntity GetTaskByIdForStartExecution(Guid taskId, bool isScheduleRequired, Guid? sessionId)
        {
            TaskFilters filters = new TaskFilters(taskId, isScheduleRequired);
            try
            {
                filters.ApiFilterRequest = apiProviderFilter;
                // TaskRunFilters is created fresh here, so only RunJobSessionId is set on it.
                filters.TaskRunFilters = new TaskRunFilters();
                filters.TaskRunFilters.RunJobSessionId = sessionId;
                TasksEntity taskEntity = ApiProxyHandler.PostDeflatedObjectAsync<TaskFilters, TasksEntity>(this.apiProviderFilter.BaseUrl, "api/DS/GetTaskByIdForStartExecution", filters, apiProviderFilter.AccountIDStr);

                return taskEntity;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Asks the service to validate and apply a run status change, and reports whether it
        /// changed. The reply comes back as a string: null or empty gives false without calling
        /// AsBool, and any other text is converted by AsBool. For example, a reply of "" returns
        /// false.
        /// </summary>
        public bool ValidateAndUpdateRunJobStatus(TaskRunStatus taskRunStatus)
        {

            // Default answer, kept when the reply is null or empty.
            bool isStatusChanged = false;
            TaskFilters filters = new TaskFilters(taskRunStatus);
            try
            {
                filters.ApiFilterRequest = apiProviderFilter;

                string result = ApiProxyHandler.PostDeflatedObjectAsync<TaskFilters, string>(this.apiProviderFilter.BaseUrl, "api/DS/ValidateAndUpdateRunJobStatus", filters, apiProviderFilter.AccountIDStr);

                if (!string.IsNullOrEmpty(result))
                {
                    isStatusChanged = result.AsBool();
                }

                return isStatusChanged;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Fetches push data using the caller's filters object. ApiFilterRequest on that object is
        /// overwritten with this proxy's filter before the post, so any value the caller placed
        /// there is replaced.
        /// </summary>
        public PushJobData GetOCEPushData(PushJobDataFilters pushJobDataFilters)
        {
           
            try
            {
                pushJobDataFilters.ApiFilterRequest = apiProviderFilter;
                return ApiProxyHandler.PostDeflatedObjectAsync<PushJobDataFilters, PushJobData>(this.apiProviderFilter.BaseUrl, "api/DS/GetOCEPushData", pushJobDataFilters, apiProviderFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Posts a push-run summary and returns the service's string reply untouched. Unlike the
        /// status methods, there is no AsBool conversion.
        /// </summary>
        public string SubmitPushJobRunSummary(PushJobSubmitFilters pushJobSubmitFilters)
        {
           
            try
            {
                pushJobSubmitFilters.ApiFilterRequest = apiProviderFilter;
                return ApiProxyHandler.PostDeflatedObjectAsync<PushJobSubmitFilters, string>(this.apiProviderFilter.BaseUrl, "api/DS/SubmitPushJobRunSummary", pushJobSubmitFilters, apiProviderFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Uses the same request type and handling as SubmitPushJobRunSummary. Only the route
        /// differs, so the service decides what an import-run summary means.
        /// </summary>
        public string SubmitImportJobRunSummary(PushJobSubmitFilters pushJobSubmitFilters)
        {
            
            try
            {
                pushJobSubmitFilters.ApiFilterRequest = apiProviderFilter;
                return ApiProxyHandler.PostDeflatedObjectAsync<PushJobSubmitFilters, string>(this.apiProviderFilter.BaseUrl, "api/DS/SubmitImportJobRunSummary", pushJobSubmitFilters, apiProviderFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the user list for a push job. As in GetOCEPushData, the caller's filter object
        /// is reused and its ApiFilterRequest replaced.
        /// </summary>
        public List<UsersEntity> GetUsersPushData(PushJobDataFilters pushJobDataFilters)
        {
            try
            {
                pushJobDataFilters.ApiFilterRequest = apiProviderFilter;
                return ApiProxyHandler.PostDeflatedObjectAsync<PushJobDataFilters, List<UsersEntity>>(this.apiProviderFilter.BaseUrl, "api/DS/GetUsersPushData", pushJobDataFilters, apiProviderFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Sends billing field values for import and returns the ResponseStatusList reply.
        /// UpdateBillingFieldValuesParsingSummary posts the same request type to a summary route.
        /// </summary>
        public ResponseStatusList ImportBillingFieldValuesData(BillingFieldImportFilter bfvImportValuesData)
        {
            try
            {
                bfvImportValuesData.ApiFilterRequest = apiProviderFilter;
                return ApiProxyHandler.PostDeflatedObjectAsync<BillingFieldImportFilter, ResponseStatusList>(this.apiProviderFilter.BaseUrl, "api/DS/ImportBillingFieldValuesData", bfvImportValuesData, apiProviderFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Posts to the ImportDepartmentValuesData route, not a route named after this method.
        /// Searching the service for the method name alone will not find it.
        /// </summary>
        public ResponseStatusList ImportDepartmentsData(DepartMentImportFilter deptImportData)
        {

            try
            {
                deptImportData.ApiFilterRequest = apiProviderFilter;
                return ApiProxyHandler.PostDeflatedObjectAsync<DepartMentImportFilter, ResponseStatusList>(this.apiProviderFilter.BaseUrl, "api/DS/ImportDepartmentValuesData", deptImportData, apiProviderFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Device import. The parameter is named for equipment, but its type is DeviceImportFilter
        /// and the route is ImportDeviceData.
        /// </summary>
        public ResponseStatusList ImportDeviceData(DeviceImportFilter equipmentImportData)
        {
            try
            {
                equipmentImportData.ApiFilterRequest = apiProviderFilter;
                return ApiProxyHandler.PostDeflatedObjectAsync<DeviceImportFilter, ResponseStatusList>(this.apiProviderFilter.BaseUrl, "api/DS/ImportDeviceData", equipmentImportData, apiProviderFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the Guid that the handler produces from the reply. The request is the caller's
        /// billing field filter with this proxy's ApiFilterRequest set on it.
        /// </summary>
        public Guid GetFieldIDByPredefineType(BillingFieldFilter billingFieldData)
        {
           
            try
            {
                billingFieldData.ApiFilterRequest = apiProviderFilter;
                return ApiProxyHandler.PostDeflatedObjectAsync<BillingFieldFilter, Guid>(this.apiProviderFilter.BaseUrl, "api/DS/GetFieldIDByPredefineType", billingFieldData, apiProviderFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Posts the caller-built department list for insert-or-update and returns the handler's
        /// bool. Compare AddDepartment, which builds a one-item list itself and uses the
        /// AddDepartments route.
        /// </summary>
        public bool UpSertDepartments(DepartMentImportFilter depImportValuesData)
        {
          
            try
            {
                depImportValuesData.ApiFilterRequest = apiProviderFilter;
                return ApiProxyHandler.PostDeflatedObjectAsync<DepartMentImportFilter, bool>(this.apiProviderFilter.BaseUrl, "api/DS/UpSertDepartments", depImportValuesData, apiProviderFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Asks the service to export activities to the external database and returns its bool
        /// reply. The local variant below uses the same request type and differs only in route.
        /// </summary>
        public bool ExportActivitiesForDeltekDB(DeltekVisionActivityExportFilter activityExportFilter)
        {
            try
            {
                activityExportFilter.ApiFilterRequest = apiProviderFilter;
                return ApiProxyHandler.PostDeflatedObjectAsync<DeltekVisionActivityExportFilter, bool>(this.apiProviderFilter.BaseUrl, "api/DS/ExportActivitiesForDeltekDB", activityExportFilter, apiProviderFilter.AccountIDStr);

            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Same request and handling as ExportActivitiesForDeltekDB, sent to the local-export
        /// route.
        /// </summary>
        public bool ExportActivitiesForLocalDeltekDB(DeltekVisionActivityExportFilter activityExportFilter)
        {
            try
            {
                activityExportFilter.ApiFilterRequest = apiProviderFilter;
                return ApiProxyHandler.PostDeflatedObjectAsync<DeltekVisionActivityExportFilter, bool>(this.apiProviderFilter.BaseUrl, "api/DS/ExportActivitiesForLocalDeltekDB", activityExportFilter, apiProviderFilter.AccountIDStr);

            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Posts the same request type as ImportBillingFieldValuesData to a summary route. Both
        /// methods overwrite ApiFilterRequest, so one filter object can go through the import call
        /// and then the summary call.
        /// </summary>
        public ResponseStatusList UpdateBillingFieldValuesParsingSummary(BillingFieldImportFilter bfvImportValuesData)
        {
            try
            {
                bfvImportValuesData.ApiFilterRequest = apiProviderFilter;
                return ApiProxyHandler.PostDeflatedObjectAsync<BillingFieldImportFilter, ResponseStatusList>(this.apiProviderFilter.BaseUrl, "api/DS/UpdateBillingFieldValuesParsingSummary", bfvImportValuesData, apiProviderFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Department counterpart of the billing summary call. It posts DepartMentImportFilter to
        /// UpdateDepartmentsParsingSummary and returns the status list.
        /// </summary>
        public ResponseStatusList UpdateDepartmentsParsingSummary(DepartMentImportFilter deparmentValuesData)
        {
            try
            {
                deparmentValuesData.ApiFilterRequest = apiProviderFilter;
                return ApiProxyHandler.PostDeflatedObjectAsync<DepartMentImportFilter, ResponseStatusList>(this.apiProviderFilter.BaseUrl, "api/DS/UpdateDepartmentsParsingSummary", deparmentValuesData, apiProviderFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }

        }

        /// <summary>
        /// Media import. It sets ApiFilterRequest on the caller's MediaImportFilter and returns the
        /// ResponseStatusList from ImportMediaData.
        /// </summary>
        public ResponseStatusList ImportMediaData(MediaImportFilter mediaImportValuesData)
        {
           
            try
            {
                mediaImportValuesData.ApiFilterRequest = apiProviderFilter;
                return ApiProxyHandler.PostDeflatedObjectAsync<MediaImportFilter, ResponseStatusList>(this.apiProviderFilter.BaseUrl, "api/DS/ImportMediaData", mediaImportValuesData, apiProviderFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Summary route paired with ImportMediaData. It takes the same request type, so the
        /// caller's object can be passed to both.
        /// </summary>
        public ResponseStatusList UpdateMediaParsingSummary(MediaImportFilter mediaImportValuesData)
        {
           
            try
            {
                mediaImportValuesData.ApiFilterRequest = apiProviderFilter;
                return ApiProxyHandler.PostDeflatedObjectAsync<MediaImportFilter, ResponseStatusList>(this.apiProviderFilter.BaseUrl, "api/DS/UpdateMediaParsingSummary", mediaImportValuesData, apiProviderFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Notes import. The request type is GlobalCommentsImportFilter, and the route is
        /// ImportNotesData.
        /// </summary>
        public ResponseStatusList ImportNotesData(GlobalCommentsImportFilter notesImportValuesData)
        {
           
            try
            {
                notesImportValuesData.ApiFilterRequest = apiProviderFilter;
                return ApiProxyHandler.PostDeflatedObjectAsync<GlobalCommentsImportFilter, ResponseStatusList>(this.apiProviderFilter.BaseUrl, "api/DS/ImportNotesData", notesImportValuesData, apiProviderFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Summary call paired with ImportNotesData, using the same request type.
        /// </summary>
        public ResponseStatusList UpdateNotesParsingSummary(GlobalCommentsImportFilter notesImportValuesData)
        {
           
            try
            {
                notesImportValuesData.ApiFilterRequest = apiProviderFilter;
                return ApiProxyHandler.PostDeflatedObjectAsync<GlobalCommentsImportFilter, ResponseStatusList>(this.apiProviderFilter.BaseUrl, "api/DS/UpdateNotesParsingSummary", notesImportValuesData, apiProviderFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Paper size import. It sets the account filter on the caller's PaperSizesImportFilter and
        /// returns the service's status list.
        /// </summary>
        public ResponseStatusList ImportPaperSizeData(PaperSizesImportFilter paperSizeImportValuesData)
        {
          
            try
            {
                paperSizeImportValuesData.ApiFilterRequest = apiProviderFilter;
                return ApiProxyHandler.PostDeflatedObjectAsync<PaperSizesImportFilter, ResponseStatusList>(this.apiProviderFilter.BaseUrl, "api/DS/ImportPaperSizeData", paperSizeImportValuesData, apiProviderFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Summary call paired with ImportPaperSizeData, using the same request type.
        /// </summary>
        public ResponseStatusList UpdatePaperSizeParsingSummary(PaperSizesImportFilter paperSizeImportValuesData)
        {
            try
            {
                paperSizeImportValuesData.ApiFilterRequest = apiProviderFilter;
                return ApiProxyHandler.PostDeflatedObjectAsync<PaperSizesImportFilter, ResponseStatusList>(this.apiProviderFilter.BaseUrl, "api/DS/UpdatePaperSizeParsingSummary", paperSizeImportValuesData, apiProviderFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// User import. It posts the caller's UserImportFilter with ApiFilterRequest replaced and
        /// returns the status list.
        /// </summary>
        public ResponseStatusList ImportUserData(UserImportFilter userImportValuesData)
        {
           
            try
            {
                userImportValuesData.ApiFilterRequest = apiProviderFilter;
                return ApiProxyHandler.PostDeflatedObjectAsync<UserImportFilter, ResponseStatusList>(this.apiProviderFilter.BaseUrl, "api/DS/ImportUserData", userImportValuesData, apiProviderFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Summary call paired with ImportUserData, using the same request type.
        /// </summary>
        public ResponseStatusList UpdateUserParsingSummary(UserImportFilter userImportValuesData)
        {
          
            try
            {
                userImportValuesData.ApiFilterRequest = apiProviderFilter;
                return ApiProxyHandler.PostDeflatedObjectAsync<UserImportFilter, ResponseStatusList>(this.apiProviderFilter.BaseUrl, "api/DS/UpdateUserParsingSummary", userImportValuesData, apiProviderFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Validates and adds activities. Unlike the import methods above, it returns
        /// ResponseActivityStatusList rather than ResponseStatusList.
        /// </summary>
        public ResponseActivityStatusList ValidateAndAddActivity(ActivityFilters activityFilters)
        {
            try
            {
                activityFilters.ApiFilterRequest = apiProviderFilter;
                return ApiProxyHandler.PostDeflatedObjectAsync<ActivityFilters, ResponseActivityStatusList>(this.apiProviderFilter.BaseUrl, "api/DS/ValidateAndAddActivity", activityFilters, apiProviderFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Posts the activity parsing summary, redirected to the main server when this process is
        /// in print-server mode but not main-server mode. Example: with print-server mode on and
        /// main-server mode off, BaseUrl becomes MainServerURL() before the post reads
        /// this.apiProviderFilter.BaseUrl. With main-server mode on, or print-server mode off, the
        /// stored BaseUrl is used.
        /// </summary>
        public ResponseActivityStatusList UpdateActivityTaskParsingSummary(ActivityFilters activityFilters)
        {
            // Captured before the try, so the finally block can put the value back even when the
            // post throws.
            string baseUrl = this.apiProviderFilter.BaseUrl;
            try
            {
                activityFilters.ApiFilterRequest = apiProviderFilter;
                // Both checks matter: a server that is in print-server mode and also in
                // main-server mode keeps its own BaseUrl.
                if (ApiCommonHelper.IsPrintServerMode() && !ApiCommonHelper.IsMainServerMode())
                {
                    // This writes through activityFilters.ApiFilterRequest, which was just set to
                    // the proxy's own filter object. The original BaseUrl is restored once the
                    // post completes, so later calls on this proxy are not affected.
                    activityFilters.ApiFilterRequest.BaseUrl = ApiCommonHelper.MainServerURL();
                }
                return ApiProxyHandler.PostDeflatedObjectAsync<ActivityFilters, ResponseActivityStatusList>(this.apiProviderFilter.BaseUrl, "api/DS/UpdateActivityTaskParsingSummary", activityFilters, apiProviderFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
            finally
            {
                // Runs on success and failure alike. When no redirect happened, this just
                // reassigns the same value.
                this.apiProviderFilter.BaseUrl = baseUrl;
            }
        }
        
        /// <summary>
        /// Fetches a report for one task over a date range. All three values go through the
        /// ReportFilters constructor, and nothing here checks the order of startDate and endDate.
        /// </summary>
        public ReportEntity GetReportByTaskID(Guid taskID, DateTime startDate, DateTime endDate)
        {
            
            try
            {
                ReportFilters filters = new ReportFilters(taskID, startDate, endDate);
                filters.ApiFilterRequest = apiProviderFilter;
                return ApiProxyHandler.PostDeflatedObjectAsync<ReportFilters, ReportEntity>(this.apiProviderFilter.BaseUrl, "api/DS/GetReportByTaskID", filters, apiProviderFilter.AccountIDStr);

            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Sets a task's publish status and can ask the service to increment its retry count. The
        /// string reply becomes a bool as in ValidateAndUpdateRunJobStatus, with null or empty
        /// giving false.
        /// </summary>
        public bool UpdateTaskPublishStatus(Guid taskId, TaskScheduleStatus taskScheduleStatus, bool incrementRetryCount)
        {
            try
            {
                bool isUpdate = false;
                // The three-argument constructor carries the task ID, the new status and the retry
                // flag.
                TaskFilters filters = new TaskFilters(taskId, taskScheduleStatus, incrementRetryCount);

                filters.ApiFilterRequest = apiProviderFilter;

                string result = ApiProxyHandler.PostDeflatedObjectAsync<TaskFilters, string>(this.apiProviderFilter.BaseUrl, "api/DS/UpdateTaskPublishStatus", filters, apiProviderFilter.AccountIDStr);
                if (!string.IsNullOrEmpty(result))
                {
                    isUpdate = result.AsBool();
                }
                return isUpdate;
            }
            catch
            {
                throw;
            }

        }

        /// <summary>
        /// Finds a server by IP address and role number. Both values pass through the ServerFilters
        /// constructor unchecked, and the reply entity is returned as given.
        /// </summary>
        public ServersEntity GetServerWithIPAndRole(string ipAddress, int role)
        {
            try
            {

                ServerFilters filters = new ServerFilters(ipAddress, role);
                filters.ApiFilterRequest = apiProviderFilter;
                return ApiProxyHandler.PostDeflatedObjectAsync<ServerFilters, ServersEntity>(this.apiProviderFilter.BaseUrl, "api/DS/GetServerWithIPAndRole", filters, apiProviderFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }

        }

        /// <summary>
        /// Updates a server's port and reports success from the string reply, with null or empty
        /// giving false. It uses the same (Guid, int) ServerFilters constructor that
        /// GetServerDetails fills with 0.
        /// </summary>
        public bool UpdateServerPort(Guid serverId, int port)
        {
            try
            {
                bool isUpdate = false;
                ServerFilters filters = new ServerFilters(serverId, port);
                filters.ApiFilterRequest = apiProviderFilter;
                string result = ApiProxyHandler.PostDeflatedObjectAsync<ServerFilters, string>(this.apiProviderFilter.BaseUrl, "api/DS/UpdateServerPort", filters, apiProviderFilter.AccountIDStr);
                if (!string.IsNullOrEmpty(result))
                {
                    isUpdate = result.AsBool();
                }
                return isUpdate; ;
            }
            catch
            {
                throw;
            }

        }

        /// <summary>
        /// Registers the caller's server entity and returns the entity the service sends back, not
        /// the argument. Callers wanting service-side values should keep the returned object.
        /// </summary>
        public ServersEntity RegisterServer(ServersEntity server)
        {
            try
            {
                ServerFilters filters = new ServerFilters(server);
                filters.ApiFilterRequest = apiProviderFilter;
                return ApiProxyHandler.PostDeflatedObjectAsync<ServerFilters, ServersEntity>(this.apiProviderFilter.BaseUrl, "api/DS/RegisterServer", filters, apiProviderFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }

        }

        /// <summary>
        /// Lists tasks. The TaskFilters(bool) constructor carries the scheduled flag.
        /// </summary>
        public List<TasksEntity> GetTasks(bool isScheduled)
        {
            try
            {
                TaskFilters filters = new TaskFilters(isScheduled);
                filters.ApiFilterRequest = apiProviderFilter;
                return ApiProxyHandler.PostDeflatedObjectAsync<TaskFilters, List<TasksEntity>>(this.apiProviderFilter.BaseUrl, "api/DS/GetTasks", filters, apiProviderFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }

        }

        /// <summary>
        /// Records a negative run history status for one task and run session. If taskId is
        /// Guid.Empty, nothing is sent and false is returned. Otherwise the reply text becomes a
        /// bool, with null or empty giving false. The message defaults to an empty string.
        /// </summary>
        public bool UpdateNegativeHistoryStatus(Guid taskId, Guid sessionId, TaskRunHistoryStatus taskRunHistoryStatus, string message = "")
        {

            try
            {
                bool isUpdate = false;
                // Guard: an empty task ID skips the post entirely, so the service never sees such
                // calls.
                if (taskId != Guid.Empty)
                {
                    TaskFilters filters = new TaskFilters(taskId);
                    filters.ApiFilterRequest = apiProviderFilter;
                    filters.TaskRunHistoryStatus = taskRunHistoryStatus;
                    filters.TaskRunFilters = new TaskRunFilters();
                    filters.TaskRunFilters.RunJobSessionId = sessionId;
                    // The caller's message travels in the ExportMessage field.
                    filters.ExportMessage = message;
                    string result = ApiProxyHandler.PostDeflatedObjectAsync<TaskFilters, string>(this.apiProviderFilter.BaseUrl, "api/DS/UpdateNegativeHistoryStatus", filters, apiProviderFilter.AccountIDStr);
                    if (!string.IsNullOrEmpty(result))
                    {
                        isUpdate = result.AsBool();
                    }
                }

                return isUpdate;
            }
            catch
            {
                throw;
            }

        }

        /// <summary>
        /// Writes an error log summary for a task and run session, guarded like
        /// UpdateNegativeHistoryStatus. If taskId is Guid.Empty, nothing is posted and false is
        /// returned; otherwise the reply text becomes a bool.
        /// </summary>
        public bool InsertErrorLogSummary(Guid taskId, Guid sessionId, string errorMessage, string errorMessageDetails)
        {

            try
            {
                bool isUpdate = false;
                if (taskId != Guid.Empty)
                {
                    // TaskErrorFilters takes the task ID in its constructor, while the session and
                    // both message strings are set afterwards.
                    TaskErrorFilters filters = new TaskErrorFilters(taskId);

                    filters.ApiFilterRequest = apiProviderFilter;
                    filters.RunJobSessionId = sessionId;
                    filters.ErrorMessage = errorMessage;
                    filters.ErrorMessageDetails = errorMessageDetails;
                    string result = ApiProxyHandler.PostDeflatedObjectAsync<TaskErrorFilters, string>(this.apiProviderFilter.BaseUrl, "api/DS/InsertErrorLogSummary", filters, apiProviderFilter.AccountIDStr);
                    if (!string.IsNullOrEmpty(result))
                    {
                        isUpdate = result.AsBool();
                    }
                }

                return isUpdate;
            }
            catch
            {
                throw;
            }

        }

        /// <summary>
        /// Runs the maintenance job for a task on the service and reports success from the text
        /// reply. Unlike the history and error-log methods, there is no Guid.Empty guard, so an
        /// empty ID is still posted.
        /// </summary>
        public bool ProcessMaintenanceJob(Guid taskId)
        {

            try
            {
                bool status = false;
                TaskFilters filters = new TaskFilters(taskId);
                filters.ApiFilterRequest = apiProviderFilter;
                string result = ApiProxyHandler.PostDeflatedObjectAsync<TaskFilters, string>(this.apiProviderFilter.BaseUrl, "api/DS/ProcessMaintenanceJob", filters, apiProviderFilter.AccountIDStr);
                if (!string.IsNullOrEmpty(result))
                {
                    status = result.AsBool();
                }
                return status;
            }
            catch
            {
                throw;
            }

        }

        /// <summary>
        /// Runs the audit job for a task, sending the possibly-null run session ID inside a fresh
        /// TaskRunFilters. Success is read from the text reply the same way as in
        /// ProcessMaintenanceJob.
        /// </summary>
        public bool ProcessAuditJob(Guid taskId, Guid? sessionId)
        {

            try
            {
                bool status = false;
                TaskFilters filters = new TaskFilters(taskId);
                filters.ApiFilterRequest = apiProviderFilter;
                filters.TaskRunFilters = new TaskRunFilters();
                filters.TaskRunFilters.RunJobSessionId = sessionId;
                string result = ApiProxyHandler.PostDeflatedObjectAsync<TaskFilters, string>(this.apiProviderFilter.BaseUrl, "api/DS/ProcessAuditJob", filters, apiProviderFilter.AccountIDStr);

                if (!string.IsNullOrEmpty(result))
                {
                    status = result.AsBool();
                }
                return status;
            }
            catch
            {
                throw;
            }

        }

        /// <summary>
        /// Runs the regular cleanup job for a task. It builds the same request as
        /// ProcessMaintenanceJob, posts to a different route and handles the reply the same way.
        /// </summary>
        public bool ProcessRegularCleanUp(Guid taskId)
        {

            try
            {
                bool status = false;
                TaskFilters filters = new TaskFilters(taskId);
                filters.ApiFilterRequest = apiProviderFilter;
                string result = ApiProxyHandler.PostDeflatedObjectAsync<TaskFilters, string>(this.apiProviderFilter.BaseUrl, "api/DS/ProcessRegularCleanUp", filters, apiProviderFilter.AccountIDStr);
                if (!string.IsNullOrEmpty(result))
                {
                    status = result.AsBool();
                }
                return status;
            }
            catch
            {
                throw;
            }

        }


        /// <summary>
        /// Takes no arguments: an empty TaskFilters carries only ApiFilterRequest. The other
        /// no-argument list calls below send the account context the same way.
        /// </summary>
        public List<ReviewSettingsEntity> GetReviewSettingsList()
        {
            try
            {
                TaskFilters filters = new TaskFilters();
                filters.ApiFilterRequest = apiProviderFilter;
                return ApiProxyHandler.PostDeflatedObjectAsync<TaskFilters, List<ReviewSettingsEntity>>(this.apiProviderFilter.BaseUrl, "api/DS/GetReviewSettingsList", filters, apiProviderFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// This overload posts DSActivityExportFilters with a module type to the
        /// GetBillingCalendarDates route. The parameterless overload posts a TaskFilters to
        /// GetBillingCalendarDatesWithTaskFilter instead.
        /// </summary>
        public List<BillingCalendarEntity> GetBillingCalendarDates(BillingCalenderModuleType billingCalenderModuleType)
        {
            try
            {
                DSActivityExportFilters filters = new DSActivityExportFilters();
                filters.ApiFilterRequest = apiProviderFilter;
                filters.BillingCalenderModuleType = billingCalenderModuleType;
                return ApiProxyHandler.PostDeflatedObjectAsync<DSActivityExportFilters, List<BillingCalendarEntity>>(this.apiProviderFilter.BaseUrl, "api/DS/GetBillingCalendarDates", filters, apiProviderFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the billing product code list, sending only the account filter.
        /// </summary>
        public List<BillingProductCodeEntity> GetBillingProductCodeList()
        {
            try
            {
                TaskFilters filters = new TaskFilters();
                filters.ApiFilterRequest = apiProviderFilter;
                return ApiProxyHandler.PostDeflatedObjectAsync<TaskFilters, List<BillingProductCodeEntity>>(this.apiProviderFilter.BaseUrl, "api/DS/GetBillingProductCodeList", filters, apiProviderFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The dates go to the service as the given strings and are not parsed here, so their
        /// format must be one the service accepts. The review-mode flag goes in isReviewSetMode,
        /// and SegregateBW defaults to false.
        /// </summary>
        public DataSet GetActivitiesForDeltek(string startDate, string endDate, bool isReviewMode, bool SegregateBW = false)
        {
            try
            {
                DSActivityExportFilters filters = new DSActivityExportFilters();
                filters.ApiFilterRequest = apiProviderFilter;
                filters.StartDateStr = startDate;
                filters.EndDateStr = endDate;
                filters.isReviewSetMode = isReviewMode;
                filters.SegregateBW = SegregateBW;
                return ApiProxyHandler.PostDeflatedObjectAsync<DSActivityExportFilters, DataSet>(this.apiProviderFilter.BaseUrl, "api/DS/GetActivitiesForDeltek", filters, apiProviderFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Reuses the (serverId, port) constructor with port 0 just to carry the server ID.
        /// </summary>
        public ServersEntity GetServerDetails(Guid serverId)
        {
            try
            {
                ServerFilters filters = new ServerFilters(serverId, 0);
                filters.ApiFilterRequest = apiProviderFilter;
                return ApiProxyHandler.PostDeflatedObjectAsync<ServerFilters, ServersEntity>(this.apiProviderFilter.BaseUrl, "api/DS/GetServerDetails", filters, apiProviderFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }

        }

        /// <summary>
        /// The account to look up goes in CommonFilters.AccountId, separately from the AccountIDStr
        /// passed to the handler. The two values are set independently.
        /// </summary>
        public AccountsEntity GetAccountDetails(Guid accountId)
        {
            try
            {
                CommonFilters filters = new CommonFilters();
                filters.ApiFilterRequest = apiProviderFilter;
                filters.AccountId= accountId;
                return ApiProxyHandler.PostDeflatedObjectAsync<CommonFilters, AccountsEntity>(this.apiProviderFilter.BaseUrl, "api/DS/GetAccountDetails", filters, apiProviderFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }

        }

        /// <summary>
        /// Sends a DataTable, a source file name and query text together in one RelayDataRequest,
        /// and returns the DataTable the service sends back.
        /// </summary>
        public DataTable FetchDataFromDynamictable(DataTable dt, string sourceFile, string Query)
        {
            
            try
            {
                RelayDataRequest filters = new RelayDataRequest();
                filters.ApiFilterRequest = apiProviderFilter;
                filters.RequestObject = dt;
                filters.SourceFileName = sourceFile;
                filters.Query = Query;
                return ApiProxyHandler.PostDeflatedObjectAsync<RelayDataRequest, DataTable>(this.apiProviderFilter.BaseUrl, "api/DS/FetchDataFromDynamictable", filters, apiProviderFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns all departments, sending only the account filter.
        /// </summary>
        public List<DepartmentsEntity> GetAllDepartments()
        {
            try
            {
                TaskFilters filters = new TaskFilters();
                filters.ApiFilterRequest = apiProviderFilter;
                return ApiProxyHandler.PostDeflatedObjectAsync<TaskFilters, List<DepartmentsEntity>>(this.apiProviderFilter.BaseUrl, "api/DS/GetAllDepartments", filters, apiProviderFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Wraps a single department in a one-element list, so it can share the
        /// DepartMentImportFilter request type with the bulk calls. It posts to AddDepartments and
        /// returns the handler's bool.
        /// </summary>
        public bool AddDepartment(DepartmentsEntity department)
        {
            try
            {
                DepartMentImportFilter filters = new DepartMentImportFilter();
                filters.ApiFilterRequest = apiProviderFilter;
                filters.DepartMentList = new List<DepartmentsEntity>() { department };
                return ApiProxyHandler.PostDeflatedObjectAsync<DepartMentImportFilter, bool>(this.apiProviderFilter.BaseUrl, "api/DS/AddDepartments", filters, apiProviderFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Posts the caller's CommonFilters as given; this method does not set ApiFilterRequest on
        /// it. It returns the count produced by the handler.
        /// </summary>
        public int RelayImportResultCount(CommonFilters filter)
        {
            
            try
            {
                return ApiProxyHandler.PostDeflatedObjectAsync<CommonFilters, int>(this.apiProviderFilter.BaseUrl, "api/DS/RelayImportResultCount", filter, apiProviderFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns all locations, sending only the account filter.
        /// </summary>
        public List<LocationsEntity> GetAllLocations()
        {
            try
            {
                TaskFilters filters = new TaskFilters();
                filters.ApiFilterRequest = apiProviderFilter;
                return ApiProxyHandler.PostDeflatedObjectAsync<TaskFilters, List<LocationsEntity>>(this.apiProviderFilter.BaseUrl, "api/DS/GetAllLocations", filters, apiProviderFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Parameterless overload; it posts to a different route and request type than the
        /// module-type overload.
        /// </summary>
        public List<BillingCalendarEntity> GetBillingCalendarDates()
        {
            try
            {
                TaskFilters filters = new TaskFilters();
                filters.ApiFilterRequest = apiProviderFilter;
                return ApiProxyHandler.PostDeflatedObjectAsync<TaskFilters, List<BillingCalendarEntity>>(this.apiProviderFilter.BaseUrl, "api/DS/GetBillingCalendarDatesWithTaskFilter", filters, apiProviderFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Updates one billing calendar run status, identified by the ID carried in
        /// CommonFilters.FilterId.
        /// </summary>
        public bool UpdateBillingCalenderRunstatus(Guid filterId)
        {
           
            try
            {
                CommonFilters filter = new CommonFilters();
                filter.ApiFilterRequest = apiProviderFilter;
                filter.FilterId = filterId;
                return ApiProxyHandler.PostDeflatedObjectAsync<CommonFilters, bool>(this.apiProviderFilter.BaseUrl, "api/DS/UpdateBillingCalenderRunstatus", filter, apiProviderFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Queues an email through the service. The request is posted as given, ApiFilterRequest is
        /// not set here, and the bool reply is discarded.
        /// </summary>
        public void QueueEmailNotification(EmailRequest filter)
        {
            
            try
            {
                ApiProxyHandler.PostDeflatedObjectAsync<EmailRequest, bool>(this.apiProviderFilter.BaseUrl, "api/DS/QueueEmailNotification", filter, apiProviderFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Sends a whole list of run status IDs in one request and returns the service's bool. The
        /// list is passed by reference, not copied.
        /// </summary>
        public bool UpdateBillingCalendarRunStatusList(List<Guid> runStatusIds)
        {
            
            try
            {
                BillingCalendarRunStatusFilters filter = new BillingCalendarRunStatusFilters();
                filter.ApiFilterRequest = apiProviderFilter;
                filter.RunStatusIds = runStatusIds;
                return ApiProxyHandler.PostDeflatedObjectAsync<BillingCalendarRunStatusFilters, bool>(this.apiProviderFilter.BaseUrl, "api/DS/UpdateBillingCalendarRunStatusList", filter, apiProviderFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Same shape as UpdateBillingCalenderRunstatus, on the review settings route.
        /// </summary>
        public bool UpdateReviewSettingsRunStatus(Guid filterId)
        {
            try
            {
                CommonFilters filter = new CommonFilters();
                filter.ApiFilterRequest = apiProviderFilter;
                filter.FilterId = filterId;
                return ApiProxyHandler.PostDeflatedObjectAsync<CommonFilters, bool>(this.apiProviderFilter.BaseUrl, "api/DS/UpdateReviewSettingsRunStatus", filter, apiProviderFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Fetches an activity filter's details by ID. isDeleted defaults to false and travels in
        /// the request for the service to apply.
        /// </summary>
        public ActivityFiltersEntity ActivityFilterDetailByFilterID(Guid filterId, bool isDeleted = false)
        {
            try
            {
                ReportActivityFilters filter = new ReportActivityFilters();
                filter.ApiFilterRequest = apiProviderFilter;
                filter.FilterId = filterId;
                filter.isDeleted = isDeleted;
                return ApiProxyHandler.PostDeflatedObjectAsync<ReportActivityFilters, ActivityFiltersEntity>(this.apiProviderFilter.BaseUrl, "api/DS/ActivityFilterDetailByFilterID", filter, apiProviderFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the billing calendar list, using a request type that carries only the account
        /// filter here.
        /// </summary>
        public List<BillingCalendarEntity> GetBillingcalenderList()
        {
            try
            {
                BillingCalendarListFilters filter = new BillingCalendarListFilters();
                filter.ApiFilterRequest = apiProviderFilter;
                return ApiProxyHandler.PostDeflatedObjectAsync<BillingCalendarListFilters, List<BillingCalendarEntity>>(this.apiProviderFilter.BaseUrl, "api/DS/GetBillingcalenderList", filter, apiProviderFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Sends a calendar list to the service and returns the list it sends back. Any filtering
        /// happens on the service side, not here.
        /// </summary>
        public List<BillingCalendarEntity> UniqueBillingCalenderListOnPresentItems(List<BillingCalendarEntity> uniqueListFromDB)
        {
            
            try
            {
                UniqueBillingCalendarListFilters filter = new UniqueBillingCalendarListFilters();
                filter.ApiFilterRequest = apiProviderFilter;
                filter.uniqueListFromDB = uniqueListFromDB;
                return ApiProxyHandler.PostDeflatedObjectAsync<UniqueBillingCalendarListFilters, List<BillingCalendarEntity>>(this.apiProviderFilter.BaseUrl, "api/DS/UniqueBillingCalenderListOnPresentItems", filter, apiProviderFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Sends two lists in one request: uniqueListData as listData and billingCalendarListInDB
        /// as deletedlistData. The string reply is not read, so this method reports only by
        /// throwing.
        /// </summary>
        public void InsertMultipleBillingCalendar(List<BillingCalendarEntity> uniqueListData, List<BillingCalendarEntity> billingCalendarListInDB)
        {
            
            try
            {
                BillingCalendarImportFilters filter = new BillingCalendarImportFilters();
                filter.ApiFilterRequest = apiProviderFilter;
                filter.listData = uniqueListData;
                filter.deletedlistData = billingCalendarListInDB;
                ApiProxyHandler.PostDeflatedObjectAsync<BillingCalendarImportFilters,string>(this.apiProviderFilter.BaseUrl, "api/DS/InsertMultipleBillingCalendar", filter, apiProviderFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Posts only deletedlistData; listData is not set here. The reply is stored in a local and
        /// never used.
        /// </summary>
        public void DeleteOldBillingCalendarData(List<BillingCalendarEntity> billingCalendarListInDB)
        {
            
            try
            {
                BillingCalendarImportFilters filter = new BillingCalendarImportFilters();
                filter.ApiFilterRequest = apiProviderFilter;
                filter.deletedlistData = billingCalendarListInDB;
                var result = ApiProxyHandler.PostDeflatedObjectAsync<BillingCalendarImportFilters, string>(this.apiProviderFilter.BaseUrl, "api/DS/DeleteOldBillingCalendarData", filter, apiProviderFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the recipient profile details for a report filter as a DataTable.
        /// </summary>
        public DataTable GetReportRecipientProfileDetail(Guid filterId)
        {
            try
            {
                ReportActivityFilters filter = new ReportActivityFilters();
                filter.ApiFilterRequest = apiProviderFilter;
                filter.FilterId = filterId;
                return ApiProxyHandler.PostDeflatedObjectAsync<ReportActivityFilters, DataTable>(this.apiProviderFilter.BaseUrl, "api/DS/GetReportRecipientProfileDetail", filter, apiProviderFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Posts the caller's RelayDataRequest as given, without setting ApiFilterRequest. The bool
        /// reply is discarded.
        /// </summary>
        public void ExecutePostProcessCommand(RelayDataRequest filter)
        {
            
            try
            {
                ApiProxyHandler.PostDeflatedObjectAsync<RelayDataRequest, bool>(this.apiProviderFilter.BaseUrl, "api/DS/ExecutePostProcessCommand", filter, apiProviderFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Posts the caller's request without setting ApiFilterRequest. The bool reply lands in a
        /// local and is not returned.
        /// </summary>
        public void UpdateLastExecutedReference(LastExecutedStatusRequest filter)
        {
            try
            {
                var result = ApiProxyHandler.PostDeflatedObjectAsync<LastExecutedStatusRequest, bool>(this.apiProviderFilter.BaseUrl, "api/DS/UpdateLastExecutedReference", filter, apiProviderFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Posts the caller's ReportFilters as given, without setting ApiFilterRequest, and returns
        /// the report entity from the reply.
        /// </summary>
        public ReportEntity GetReportWithCategoryDetails(ReportFilters filter)
        {
            try
            {
                return ApiProxyHandler.PostDeflatedObjectAsync<ReportFilters, ReportEntity>(this.apiProviderFilter.BaseUrl, "api/DS/GetReportWithCategoryDetails", filter, apiProviderFilter.AccountIDStr);
            }
            catch 
            {
                throw;
            }
        }

        /// <summary>
        /// Posts the caller's request unchanged and returns the user entity from the reply.
        /// </summary>
        public UsersEntity GetUserDetails(UserDetailsRequest userDetailsRequest)
        {
            try
            {
                return ApiProxyHandler.PostDeflatedObjectAsync<UserDetailsRequest, UsersEntity>(this.apiProviderFilter.BaseUrl, "api/DS/GetUserDetails", userDetailsRequest, apiProviderFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns a condition string prepared by the service. The request is posted as given, and
        /// the text comes back unparsed.
        /// </summary>
        public string PrepareActivityDBCondition(ActivityDBConditionRequest filter)
        {
            try
            {
                return ApiProxyHandler.PostDeflatedObjectAsync<ActivityDBConditionRequest, string>(this.apiProviderFilter.BaseUrl, "api/DS/PrepareActivityDBCondition", filter, apiProviderFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns a DataSet for an activity report. It is the only method here that calls the
        /// PostDeflatedObjectAsyncNoCompress variant of the handler.
        /// </summary>
        public DataSet BuildActivityReportDataSet(BuildActivityReportDataSetRequest filter)
        {

            try
            {
                return ApiProxyHandler.PostDeflatedObjectAsyncNoCompress<BuildActivityReportDataSetRequest, DataSet>(this.apiProviderFilter.BaseUrl, "api/DS/BuildActivityReportDataSet", filter, apiProviderFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }

        }

        /// <summary>
        /// Processes a review template on the service. The request is posted as given, and the bool
        /// reply is discarded.
        /// </summary>
        public void ProcessReviewTemplate(ProcessReviewTemplateRequest filter)
        {
            try
            {
                ApiProxyHandler.PostDeflatedObjectAsync<ProcessReviewTemplateRequest, bool>(this.apiProviderFilter.BaseUrl, "api/DS/ProcessReviewTemplate", filter, apiProviderFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }

        }

        /// <summary>
        /// Returns the review templates, sending only the account filter.
        /// </summary>
        public List<ReviewTemplatesEntity> GetReviewTemplate()
        {
            try
            {
                TaskFilters filters = new TaskFilters();
                filters.ApiFilterRequest = apiProviderFilter;
                return ApiProxyHandler.PostDeflatedObjectAsync<TaskFilters, List<ReviewTemplatesEntity>>(this.apiProviderFilter.BaseUrl, "api/DS/GetReviewTemplate", filters, apiProviderFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Asks the service to refresh review settings and reviewer users. Only the account filter
        /// is sent, and the bool reply is ignored.
        /// </summary>
        public void UpdateReviewSettingsandReviewerUsers()
        {
           
            try
            {
                TaskFilters filters = new TaskFilters();
                filters.ApiFilterRequest = apiProviderFilter;
                var result =ApiProxyHandler.PostDeflatedObjectAsync<TaskFilters, bool>(this.apiProviderFilter.BaseUrl, "api/DS/UpdateReviewSettingsandReviewerUsers", filters, apiProviderFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The template ID is carried in the TaskId field of TaskFilters, not in a
        /// template-specific field.
        /// </summary>
        public List<ReviewSettingsEntity> GetReviewSettingByTemplateID(Guid reviewTemplateID)
        {
            try
            {
                TaskFilters filters = new TaskFilters();
                filters.ApiFilterRequest = apiProviderFilter;
                filters.TaskId = reviewTemplateID;
                return ApiProxyHandler.PostDeflatedObjectAsync<TaskFilters, List<ReviewSettingsEntity>>(this.apiProviderFilter.BaseUrl, "api/DS/GetReviewSettingByTemplateID", filters, apiProviderFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Posts the caller's GetActivitesRequest as given and returns the DataSet reply.
        /// ApiFilterRequest on that request is not set here.
        /// </summary>
        public DataSet GetActivities(GetActivitesRequest filter)
        {
           
            try
            {
                TaskFilters filters = new TaskFilters();
                filters.ApiFilterRequest = apiProviderFilter;
                return ApiProxyHandler.PostDeflatedObjectAsync<GetActivitesRequest, DataSet>(this.apiProviderFilter.BaseUrl, "api/DS/GetActivities", filter, apiProviderFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }

        }

        /// <summary>
        /// Posts the caller's GetUserRequest as given and returns the user export DataSet.
        /// </summary>
        public DataSet GetUserExportDetails(GetUserRequest filter)
        {

            try
            {
                TaskFilters filters = new TaskFilters();
                filters.ApiFilterRequest = apiProviderFilter;
                return ApiProxyHandler.PostDeflatedObjectAsync<GetUserRequest, DataSet>(this.apiProviderFilter.BaseUrl, "api/DS/GetUserExportDetails", filter, apiProviderFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }

        }

        /// <summary>
        /// Posts the caller's BillingFieldRequest as given to the master-field route and returns a
        /// DataSet.
        /// </summary>
        public DataSet GetMasterBillingFieldDetails(BillingFieldRequest filter)
        {
            try
            {
                TaskFilters filters = new TaskFilters();
                filters.ApiFilterRequest = apiProviderFilter;
                return ApiProxyHandler.PostDeflatedObjectAsync<BillingFieldRequest, DataSet>(this.apiProviderFilter.BaseUrl, "api/DS/GetMasterBillingFieldDetails", filter, apiProviderFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }

        }

        /// <summary>
        /// Posts the same request type as GetMasterBillingFieldDetails, to the child-field route.
        /// </summary>
        public DataSet GetChildBillingFieldDetails(BillingFieldRequest filter)
        {

            try
            {
                TaskFilters filters = new TaskFilters();
                filters.ApiFilterRequest = apiProviderFilter;
                return ApiProxyHandler.PostDeflatedObjectAsync<BillingFieldRequest, DataSet>(this.apiProviderFilter.BaseUrl, "api/DS/GetChildBillingFieldDetails", filter, apiProviderFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }

        }

        /// <summary>
        /// Posts the same request type, to the non-master-field route.
        /// </summary>
        public DataSet GetNonMasterBillingFieldDetails(BillingFieldRequest filter)
        {
            try
            {
                TaskFilters filters = new TaskFilters();
                filters.ApiFilterRequest = apiProviderFilter;
                return ApiProxyHandler.PostDeflatedObjectAsync<BillingFieldRequest, DataSet>(this.apiProviderFilter.BaseUrl, "api/DS/GetNonMasterBillingFieldDetails", filter, apiProviderFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }

        }

        /// <summary>
        /// Returns the billing field list, sending only the account filter.
        /// </summary>
        public List<BillingFieldsEntity> GetBillingFieldList()
        {
            try
            {
                TaskFilters filters = new TaskFilters();
                filters.ApiFilterRequest = apiProviderFilter;
                return ApiProxyHandler.PostDeflatedObjectAsync<TaskFilters, List<BillingFieldsEntity>>(this.apiProviderFilter.BaseUrl, "api/DS/GetBillingFieldList", filters, apiProviderFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Posts the caller's request as given and returns the DataSet the service formats.
        /// </summary>
        public DataSet FormatGridData(FormatGridDataRequest filter)
        {
           
            try
            {
                return ApiProxyHandler.PostDeflatedObjectAsync<FormatGridDataRequest, DataSet>(this.apiProviderFilter.BaseUrl, "api/DS/FormatGridData", filter, apiProviderFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }

        }

        /// <summary>
        /// Posts the caller's ExportListRequest as given and returns the sync request entities from
        /// the reply.
        /// </summary>
        public List<MellaTiaBulkUserSyncRequestEntity> GetExportedRequestList(ExportListRequest filter)
        {
            try
            {
                return ApiProxyHandler.PostDeflatedObjectAsync<ExportListRequest, List<MellaTiaBulkUserSyncRequestEntity>>(this.apiProviderFilter.BaseUrl, "api/DS/GetExportedRequestList", filter, apiProviderFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Asks the service to process pending activity, sending only the account filter. The bool
        /// reply is not used.
        /// </summary>
        public void ProcessPendingActivity()
        {
            try
            {
                TaskFilters filters = new TaskFilters();
                filters.ApiFilterRequest = apiProviderFilter;
                var result = ApiProxyHandler.PostDeflatedObjectAsync<TaskFilters, bool>(this.apiProviderFilter.BaseUrl, "api/DS/ProcessPendingActivity", filters, apiProviderFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Asks the service to run activity summary statistics, sending only the account filter.
        /// The bool reply is not used.
        /// </summary>
        public void ExecuteActivitySummaryStatistics()
        {
            try
            {
                TaskFilters filters = new TaskFilters();
                filters.ApiFilterRequest = apiProviderFilter;
                var result =ApiProxyHandler.PostDeflatedObjectAsync<TaskFilters, bool>(this.apiProviderFilter.BaseUrl, "api/DS/ExecuteActivitySummaryStatistics", filters, apiProviderFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The ApiFilter itself is the request body here, rather than a wrapper holding it as
        /// ApiFilterRequest.
        /// </summary>
        public LicenseInfoEntity CheckAndGetLicenseInfo()
        {

            try
            {
                return ApiProxyHandler.PostDeflatedObjectAsync<ApiFilter, LicenseInfoEntity>(this.apiProviderFilter.BaseUrl, "api/DS/CheckAndGetLicenseInfo", apiProviderFilter, apiProviderFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Sets the account filter on the caller's LicenseResponse and posts it, returning the
        /// service's bool.
        /// </summary>
        public bool UpdateNewLicensInfo(LicenseResponse licenseInfo)
        {

            try
            {
                licenseInfo.ApiFilterRequest = apiProviderFilter;
                return ApiProxyHandler.PostDeflatedObjectAsync<LicenseResponse, bool>(this.apiProviderFilter.BaseUrl, "api/DS/UpdateNewLicensInfo", licenseInfo, apiProviderFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Bypasses apiProviderFilter completely. It uses the caller's baseUrl, a path outside
        /// api/DS that starts with a slash, PostHTTPClientRequest and no account ID string.
        /// </summary>
        public LicenseResponse GetLicenseInfo(LicenseInfoEntity request, string baseUrl)
        {
            try
            {

                return ApiProxyHandler.PostHTTPClientRequest<LicenseInfoEntity, LicenseResponse>(baseUrl, "/AccountingService/GetLicenseInfo", request);

            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Create, update-export and update-import wrap the same entity in MellaTiaSyncRequest. They
        /// return the service's updated copy.
        /// </summary>
        public MellaTiaBulkUserSyncRequestEntity CreateSyncRequestInDatabase(MellaTiaBulkUserSyncRequestEntity filter)
        {
            try
            {
                // The entity travels as UserSyncRequest, while the account filter sits on the
                // wrapper, not on the entity.
                MellaTiaSyncRequest request = new MellaTiaSyncRequest();
                request.ApiFilterRequest = apiProviderFilter;
                request.UserSyncRequest = filter;
                return ApiProxyHandler.PostDeflatedObjectAsync<MellaTiaSyncRequest, MellaTiaBulkUserSyncRequestEntity>(this.apiProviderFilter.BaseUrl, "api/DS/CreateSyncRequestInDatabase", request, apiProviderFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Same wrapping as CreateSyncRequestInDatabase, posted to the export-details route.
        /// </summary>
        public MellaTiaBulkUserSyncRequestEntity UpdateExportDetails(MellaTiaBulkUserSyncRequestEntity filter)
        {
            try
            {
                MellaTiaSyncRequest request = new MellaTiaSyncRequest();
                request.ApiFilterRequest = apiProviderFilter;
                request.UserSyncRequest = filter;
                return ApiProxyHandler.PostDeflatedObjectAsync<MellaTiaSyncRequest, MellaTiaBulkUserSyncRequestEntity>(this.apiProviderFilter.BaseUrl, "api/DS/UpdateExportDetails", request, apiProviderFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Same wrapping again, posted to the import-details route.
        /// </summary>
        public MellaTiaBulkUserSyncRequestEntity UpdateImportDetails(MellaTiaBulkUserSyncRequestEntity filter)
        {
            try
            {
                MellaTiaSyncRequest request = new MellaTiaSyncRequest();
                request.ApiFilterRequest = apiProviderFilter;
                request.UserSyncRequest = filter;
                return ApiProxyHandler.PostDeflatedObjectAsync<MellaTiaSyncRequest, MellaTiaBulkUserSyncRequestEntity>(this.apiProviderFilter.BaseUrl, "api/DS/UpdateImportDetails", request, apiProviderFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns configuration entries as GlobalSettingsEntity items, sending only the account
        /// filter.
        /// </summary>
        public List<GlobalSettingsEntity> GetMellaTiaConfiguration()
        {
            try
            {
                TaskFilters filters = new TaskFilters();
                filters.ApiFilterRequest = apiProviderFilter;
                return ApiProxyHandler.PostDeflatedObjectAsync<TaskFilters, List<GlobalSettingsEntity>>(this.apiProviderFilter.BaseUrl, "api/DS/GetMellaTiaConfiguration", filters, apiProviderFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// Posts an ExportListRequest that holds only ApiFilterRequest, and returns the user list
        /// from the reply.
        /// </summary>
        public List<UsersEntity> GetUsersList(Criterion criterion = null)
        {

            try
            {
                ExportListRequest filter = new ExportListRequest();
                filter.ApiFilterRequest = apiProviderFilter;

                return ApiProxyHandler.PostDeflatedObjectAsync<ExportListRequest, List<UsersEntity>>(this.apiProviderFilter.BaseUrl, "api/DS/GetUsersList", filter, apiProviderFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The request holds the account filter and the emails to look up.
        /// </summary>
        public List<UsersEntity> GetUsersByEmail(IEnumerable<string> userEmails)
        {

            try
            {
                GetUsersRequest filters = new GetUsersRequest();
                filters.ApiFilterRequest = apiProviderFilter;
                // Copies the emails into a new list, so the sequence is enumerated once here. A
                // null sequence makes the List constructor throw ArgumentNullException before any
                // post.
                filters.userEmails = new List<string>(userEmails);

                return ApiProxyHandler.PostDeflatedObjectAsync<GetUsersRequest, List<UsersEntity>>(this.apiProviderFilter.BaseUrl, "api/DS/GetUsersByEmail", filters, apiProviderFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Sends a user's key, primary-user number and user ID in one request. The bool reply is
        /// assigned to a local and not returned, so failures show only as exceptions.
        /// </summary>
        public void UpdateMellaTiaDetailsForUser(string mellaTiaUserKey, int mellaTiaPrimaryUser, Guid userID)
        {
            
            try
            {
                MellaTiaDetailsRequest mellaTiaDetailsRequest = new MellaTiaDetailsRequest()
                {
                    mellaTiaPrimaryUser = mellaTiaPrimaryUser,
                    mellaTiaUserKey = mellaTiaUserKey,
                    userID = userID,
                    ApiFilterRequest = apiProviderFilter
                };


                var result = ApiProxyHandler.PostDeflatedObjectAsync<MellaTiaDetailsRequest, bool>(this.apiProviderFilter.BaseUrl, "api/DS/UpdateMellaTiaDetailsForUser", mellaTiaDetailsRequest, apiProviderFilter.AccountIDStr);
            

               
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The admin flag goes in IsAdminUser; no other user details are set on the request.
        /// </summary>
        public List<UsersEntity> GetMellatiaImportUser(bool isAdmin)
        {
            try
            {
                 UserDetailsRequest filter = new UserDetailsRequest();
                 filter.ApiFilterRequest = apiProviderFilter;
              
                filter.IsAdminUser=isAdmin;
                return ApiProxyHandler.PostDeflatedObjectAsync<UserDetailsRequest, List<UsersEntity>>(this.apiProviderFilter.BaseUrl, "api/DS/GetMellatiaImportUser", filter, apiProviderFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Posts the caller's credential filter as given, without setting ApiFilterRequest, and
        /// turns the text reply into a bool. Null or empty gives false.
        /// </summary>
        public bool IsValidUserCredential(UserValidationFilter filter)
        {
            bool isValid = false;
            try
            {
                string result = ApiProxyHandler.PostDeflatedObjectAsync<UserValidationFilter, string>(this.apiProviderFilter.BaseUrl, "api/DS/IsValidUserCredential", filter, apiProviderFilter.AccountIDStr);
                if (!string.IsNullOrEmpty(result))
                {
                    isValid = result.AsBool();
                }
                return isValid;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Starts a task run on the service. The task ID and the caller's run filters are placed in
        /// a TaskFilters built before the try, and the reply is the handler's bool.
        /// </summary>
        public bool ExecuteLiveTask(Guid taskId, TaskRunFilters runFilters)
        {
            TaskFilters filters = new TaskFilters();
            filters.ApiFilterRequest = apiProviderFilter;
            filters.TaskId = taskId;
            filters.TaskRunFilters = runFilters;
            try
            {

                return ApiProxyHandler.PostDeflatedObjectAsync<TaskFilters, bool>(this.apiProviderFilter.BaseUrl, "api/DS/ExecuteLiveTask", filters, apiProviderFilter.AccountIDStr);

            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Sends the task ID, run filters and task entity together, and returns the LogDataResponse
        /// from the service. The request is built before the try, as in ExecuteLiveTask.
        /// </summary>
        public LogDataResponse ImportDSImportLogDataFromSatellite(Guid taskId, TaskRunFilters runFilters, TasksEntity entity)
        {
            TaskFilters filters = new TaskFilters();
            filters.ApiFilterRequest = apiProviderFilter;
            filters.TaskId = taskId;
            filters.TaskRunFilters = runFilters;
            filters.TaskEntity = entity;

            try
            {
                return ApiProxyHandler.PostDeflatedObjectAsync<TaskFilters, LogDataResponse>(this.apiProviderFilter.BaseUrl, "api/DS/ImportDSImportLogDataFromSatellite", filters, apiProviderFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }

        #endregion

    }
}
