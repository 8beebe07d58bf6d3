/*
 * Builds a sample activity request by hand and turns it into XML for tracing. TestActivityDispatch
 * fills one ActivityDispatchRequest with three entries: a print document with ink usage, a phone
 * call notification, and a job with a document and routing options. It then attaches sender info,
 * serializes the request with ExtensionUtil.ToXml and writes the XML to the trace log. Test runs
 * it inside a catch-all, so any failure is logged rather than thrown.
 */
using DalvoZa.Common;
using DalvoZa.Data;
using DalvoZa.Data.Context;
using DalvoZa.DataCache;
using DalvoZa.UI.BusinessLogic.TrackingService;
using DalvoZa.UI.Common.Events;
using DalvoZa.UI.Common.Plugin;
using DalvoZa.UI.Service;
using Cyvaro.FrameWork;
using Cyvaro.FrameWork.LogManagement;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;

namespace DalvoZa.Popup.Application
{
    public class Testclass
    {
        /// <summary>
        /// Its whole effect is whatever the ActivityDownloader constructor does; the instance is
        /// not kept.
        /// </summary>
        public static void DownloadActivitySync()
        {
            ActivityDownloader dr = new ActivityDownloader();
        }

        /// <summary>
        /// The list is attached to the request before any entry is added; since request.List refers
        /// to the same Activities collection, entries added later still end up in the serialized
        /// request.
        /// </summary>
        public static void TestActivityDispatch()
        {
            ActivityDispatchRequest request = new ActivityDispatchRequest();
            request.VersionMajor = "3600";
            request.VersionMinior = "3500";
            ActivityDispatchList list = new ActivityDispatchList();
            ActivityDispatch dispatch = new ActivityDispatch();
            list.Activities = new List<ActivityDispatch>();
            request.List = list;
            list.Activities.Add(dispatch);

            dispatch.JobUUID = "100020-4444";
            dispatch.Id = "100020-4444-222";
            // Service type, notify type and status are raw integers here, whereas the later
            // entries take their type codes from enums cast to int.
            dispatch.ServiceTypeInt = 1;
            dispatch.NotifyTypeInt = 1;
            dispatch.Status = 1;
            dispatch.TrackingMode = "regular";
            dispatch.Flags = 100;
            dispatch.UserName = "Administrator";
            dispatch.UserID = "1111111-3335-55";
            dispatch.UserExt = "204";
            dispatch.DeviceID = "ABABABBABA";
            dispatch.DeviceName = "\\abcd\asldansdsd";
            dispatch.Cost = 0.0f;
            dispatch.JobControl = "none";
            // This entry counts in pages while its ink usage is expressed in impressions.
            dispatch.Units = EnumUnits.EnumUnits_Pages;
            dispatch.MachineName = "TESTPC-01";
            dispatch.TrackingSource = "tracking";
            dispatch.SourceApplication = "MS WORd";
            dispatch.TaskId = "333";
            // printing job.
            dispatch.documnet = new Documnet();
            dispatch.documnet.ColorPages = 1;
            dispatch.documnet.Copies = 2;
            dispatch.documnet.DuplexPages = 1;
            dispatch.documnet.Flags = 1;
            dispatch.documnet.Ink = new InkUsage();
            dispatch.documnet.Ink.Bw = 10.1;
            dispatch.documnet.Ink.Color = 2.1;
            dispatch.documnet.Ink.Units = EnumUnits.EnumUnits_Impressions;
            dispatch.documnet.Ink.InkList = new List<Ink>();
            // Each ink entry is a new Ink object; reusing the variable without new would add the
            // same object twice, and the second set of assignments would overwrite the first.
            Ink ik = new Ink();
            ik.Id = "1";
            ik.Name = "black";
            ik.Value = 10.1;
            dispatch.documnet.Ink.InkList.Add(ik);
            // The XML from this call and the next two ToXml calls is not kept; they only run the
            // serializer on the ink, the ink usage and the whole entry, so a serialization error
            // surfaces through Test's catch.
            ExtensionUtil.ToXml(ik);
            ik = new Ink();
            ik.Id = "1";
            ik.Name = "white";
            ik.Value = 11.1;
            dispatch.documnet.Ink.InkList.Add(ik);
            ExtensionUtil.ToXml(dispatch.documnet.Ink);
            dispatch.documnet.Length = 1024.0f;
            dispatch.documnet.Name = "Print Job";
            dispatch.documnet.Originals = 1;
            dispatch.documnet.PagesizeName = "abcd";
            ExtensionUtil.ToXml(dispatch);

            // Second entry: a phone call notification that carries phoneCall details instead of a
            // document, with the same JobUUID and Id as the first entry.
            dispatch = new ActivityDispatch();
            // phne call
            list.Activities.Add(dispatch);

            dispatch.JobUUID = "100020-4444";
            dispatch.Id = "100020-4444-222";
            dispatch.ServiceTypeInt = (int)EnumServiceType.EnumServiceType_Notification;
            dispatch.NotifyTypeInt = (int)EnumNotificationType.EnumNotificationType_Phone;
            dispatch.Status = 2;
            dispatch.TrackingMode = "regular";
            dispatch.Flags = 100;
            dispatch.UserName = "Administrator";
            dispatch.UserID = "1111111-3335-55";
            dispatch.UserExt = "204";
            dispatch.DeviceID = "ABABABBABA";
            dispatch.DeviceName = "Phone Calls";
            dispatch.Cost = 0.0f;
            dispatch.JobControl = "none";
            dispatch.Units = EnumUnits.EnumUnits_Pages;
            dispatch.MachineName = "TESTPC-01";
            dispatch.TrackingSource = "tracking";
            dispatch.SourceApplication = "MS WORd";
            dispatch.TaskId = "333";
            dispatch.phoneCall = new PhoneCall();
            dispatch.phoneCall.CalleNnumber = "1234";
            dispatch.phoneCall.CallerCountry = "USA";
            dispatch.phoneCall.CallerCountryId = "1";
            dispatch.phoneCall.Category = "local";
            dispatch.phoneCall.Duration = 10.1f;
            dispatch.phoneCall.Flags = 1;
            dispatch.phoneCall.Receiver = "1234";
            dispatch.phoneCall.ReceiverCountry = "USA";
            dispatch.phoneCall.ReceiverCountryId = "1";
            dispatch.phoneCall.Type = "Incoming";


            // Third entry: a job with the email notification type, carrying both a document and a
            // notification with routing options.
            dispatch = new ActivityDispatch();
            // email 
            list.Activities.Add(dispatch);

            dispatch.JobUUID = "100020-4444";
            dispatch.Id = "100020-4444-222";
            dispatch.ServiceTypeInt = (int)EnumServiceType.EnumServiceType_Job;
            dispatch.NotifyTypeInt = (int)EnumNotificationType.EnumNotificationType_Email;
            dispatch.Status = 2;
            dispatch.TrackingMode = "regular";
            dispatch.Flags = 100;
            dispatch.UserName = "Administrator";
            dispatch.UserID = "1111111-3335-55";
            dispatch.UserExt = "204";
            dispatch.DeviceID = "ABABABBABA";
            dispatch.DeviceName = "\\abcd\asldansdsd";
            dispatch.Cost = 0.0f;
            dispatch.JobControl = "none";
            dispatch.Units = EnumUnits.EnumUnits_Pages;
            dispatch.MachineName = "TESTPC-01";
            dispatch.TrackingSource = "tracking";
            dispatch.SourceApplication = "MS WORd";
            dispatch.TaskId = "333";
            // printing job.
            dispatch.documnet = new Documnet();
            dispatch.documnet.ColorPages = 1;
            dispatch.documnet.Copies = 2;
            dispatch.documnet.DuplexPages = 1;
            dispatch.documnet.Flags = 1;
            dispatch.documnet.Ink = new InkUsage();
            dispatch.documnet.Ink.Bw = 10.1;
            dispatch.documnet.Ink.Color = 2.1;
            // Unlike the first entry, this ink usage is counted in pages.
            dispatch.documnet.Ink.Units = EnumUnits.EnumUnits_Pages;
            dispatch.documnet.Ink.InkList = new List<Ink>();
            ik = new Ink();
            ik.Id = "1";
            ik.Name = "black";
            ik.Value = 10.1;
            dispatch.documnet.Ink.InkList.Add(ik);
            ik = new Ink();
            ik.Id = "1";
            ik.Name = "white";
            ik.Value = 11.1;
            dispatch.documnet.Ink.InkList.Add(ik);
            dispatch.documnet.Length = 1024.0f;
            dispatch.documnet.Name = "Print Job";
            dispatch.documnet.Originals = 1;
            dispatch.documnet.PagesizeName = "abcd";

            // routing options - array
            // for email it is needed, nes binding, job, message notification(subject/Message Body)
            dispatch.notification = new Notification();
            // Notification text plus an options value from the routing-enabled enum member,
            // followed by two routing items, each with its own id, name and cost.
            dispatch.notification.Message = "Check this message as node text";
            dispatch.notification.Options = (int)EnumMessageNotificationOption.EnumMessageNotificationOption_RoutingEnabled;
            dispatch.notification.RoutingOptions = new RoutingItemList();
            dispatch.notification.RoutingOptions.List = new List<RoutingItem>();
            RoutingItem ri = new RoutingItem();
            ri.Id = "11111";
            ri.Name = "checkprinter1";
            ri.Cost = 10.1;
            dispatch.notification.RoutingOptions.List.Add(ri);
            ri = new RoutingItem();
            ri.Id = "2222";
            ri.Name = "checkprinter2";
            ri.Cost = 11.1;
            dispatch.notification.RoutingOptions.List.Add(ri);
            // Sender details are set only after all activities are built, just before the request
            // is serialized.
            request.Sender = new SenderInfo();
            request.Sender.Application = "Popup";
            request.Sender.Binding = "abcd";
            // This is the same list object filled above, serialized on its own before the whole
            // request.
            ActivityDispatchList activitylist = request.List;

            ExtensionUtil.ToXml(activitylist);
            ExtensionUtil.ToXml(request);
            // Only this serialization is kept; the request XML is written to the trace under the
            // name activityxmltest in the application category.
            String x = ExtensionUtil.ToXml(request);
            LogManager.Trace("activityxmltest", TraceCategoryType.Application, x);
        }

        

        /// <summary>
        /// Entry point for the sample: any exception from building or serializing is traced under
        /// the name Test and not rethrown.
        /// </summary>
        public static void Test()
        {
            try
            {
                TestActivityDispatch();
                
            }
            catch (Exception ex)
            {
                LogManager.Trace("Test", ex);
            }
        }        
    }
}
