/*
 * Models an activities request that XmlSerializer can read or write: the root holds sender
 * details, two version attributes and an activities list, while RequestType stays out of the XML.
 * Copy builds a separate request with new sender and list objects, and passes each activity
 * through ActivityDispatch.Copy. ActivityDispatchList holds the activities. It offers lookups and
 * first-match removals by id, by id and message type, or by file path. It also offers derived
 * views: pending items with notifications first, per-type pending counts, archive selections and a
 * state and status query. Each view is rebuilt from Activities on every call.
 */
#region Namespace
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml;

using Cyvaro.FrameWork.LogManagement;

using DalvoZa.DataAccess.Core;
#endregion

namespace DalvoZa.Data
{
    [Serializable]
    [XmlRoot(ElementName = "activities_request")]
    public class ActivityDispatchRequest
    {
        /// <summary>
        /// RequestType is not serialized, so a request built by XmlSerializer keeps this
        /// ActivityStandard default until code sets the property.
        /// </summary>
        public ActivityDispatchRequest() { RequestType = RequestType.ActivityStandard; }

        [XmlElement(ElementName = "sender")]
        public SenderInfo Sender { get; set; }

        [XmlAttribute(AttributeName = "vmajor")]
        public string VersionMajor { get; set; }

        [XmlAttribute(AttributeName = "vminor")]
        public string VersionMinior { get; set; }

        [XmlElement(ElementName = "activities")]
        public ActivityDispatchList List { get; set; }

        [XmlIgnore]
        public RequestType RequestType { get; set; }
        
        /// <summary>
        /// Returns a request that shares no Sender, List or Activities list object with source. A
        /// null Sender, List or List.Activities in source stays null in the copy, and a null source
        /// throws on the first property read.
        /// </summary>
        public static ActivityDispatchRequest Copy(ActivityDispatchRequest source)
        {
            ActivityDispatchRequest x = new ActivityDispatchRequest();
            x.RequestType = source.RequestType;
            
            if (source.Sender != null)
            {
                x.Sender = new SenderInfo();
                x.Sender.Application = source.Sender.Application;
                x.Sender.Binding = source.Sender.Binding;
                x.Sender.Fqdn = source.Sender.Fqdn;
                x.Sender.IPAddress = source.Sender.IPAddress;
                x.Sender.Name = source.Sender.Name;
                x.Sender.Port = source.Sender.Port;
                x.Sender.Version = source.Sender.Version;
            }

            x.VersionMajor = source.VersionMajor;
            x.VersionMinior = source.VersionMinior;
            
            if (source.List != null)
            {
                x.List = new ActivityDispatchList();

                if (source.List.Activities != null)
                {
                    x.List.Activities = new List<ActivityDispatch>();
                    // Each element goes through ActivityDispatch.Copy and the result is appended,
                    // so the copy keeps the source order.
                    for (int m = 0; m < source.List.Activities.Count; m++)
                    {
                        ActivityDispatch activity = source.List.Activities[m];
                        ActivityDispatch act = ActivityDispatch.Copy(activity);
                        x.List.Activities.Add(act);
                    }
                }
            }

            return x;
        }
    }

    [Serializable]
    [XmlType(TypeName = "activities")]
    public class ActivityDispatchList
    {
        [XmlIgnore]
        public Int32 Count { get { if (Activities != null) return this.Activities.Count; return 0; } }

        [XmlElement("activity")]
        public List<ActivityDispatch> Activities { get; set; }

        [XmlIgnore]
        public IList<ActivityDispatch> PendingItems
        {
            get
            {
                IList<ActivityDispatch> activities = new List<ActivityDispatch>();

                /// Notifications first, then adhoc/standard print
                IList<ActivityDispatch> problems = new List<ActivityDispatch>();
                
                for (int i = 0; i < Activities.Count; i++)
                {
                    ActivityDispatch activity = Activities[i];
                    if ((activity.StatusEnum == eActivityStatus.Pending || activity.StatusEnum == eActivityStatus.Waiting))
                    {
                        if (activity.NotifyType == EnumMessageType.Message || activity.NotifyType == EnumMessageType.RuleNotification)
                        {
                            activities.Insert(0, activity);
                            
                            /// Notification comes on top of the list
                        }
                        else
                        {
                              problems.Add(activity);
                        }
                    }
                }

                if (activities != null && activities.Count > 0)
                {
                    foreach (ActivityDispatch activity in activities)
                    {
                        problems.Insert(0, activity);
                    }
                }
                
                return problems;
            }
        }

        /// <summary>
        /// Returns the first activity whose Id equals id with ordinal, case-sensitive string
        /// equality. It returns null when there is no match or the list is null or empty.
        /// </summary>
        public ActivityDispatch GetActivity(string id)
        {
            ActivityDispatch activity = null;
            if (this.Activities != null && this.Activities.Count > 0)
            {
                foreach (ActivityDispatch act in this.Activities)
                {
                    if (act.Id == id)
                    {
                        activity = act;
                        break;
                    }
                }
            }

            return activity;
        }
        
        /// <summary>
        /// Removes only the first activity with this Id. The break right after Remove is needed,
        /// because continuing a foreach over a List after changing it throws
        /// InvalidOperationException.
        /// </summary>
        public void Remove(string id)
        {
            if (this.Activities != null && this.Activities.Count > 0)
            {
                foreach (ActivityDispatch act in this.Activities)
                {
                    if (act.Id == id)
                    {
                        this.Activities.Remove(act);
                        break;
                    }
                }
            }
        }
        
        /// <summary>
        /// Same first-match removal, but both Id and NotifyType must match, so an activity with
        /// this Id and another message type stays.
        /// </summary>
        public void Remove(string id, EnumMessageType type)
        {
            if (this.Activities != null && this.Activities.Count > 0)
            {
                foreach(ActivityDispatch act in this.Activities)
                {
                    if(act.Id == id && act.NotifyType == type)
                    {
                        this.Activities.Remove(act);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Removes the first activity whose LocalFilePath equals the argument ignoring case, so
        /// a.PDF matches A.pdf; later matches stay in the list.
        /// </summary>
        public void RemoveByFileName(string LoalFileFullPath)
        {
            if (this.Activities != null && this.Activities.Count > 0)
            {
                for (int i = 0; i < this.Activities.Count; i++)
                {
                    ActivityDispatch act = this.Activities[i];
                    if (string.Compare(act.LocalFilePath, LoalFileFullPath, true) == 0)
                    {
                        this.Activities.RemoveAt(i);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// True at the first Pending or Waiting activity, the same statuses PendingItems keeps;
        /// false for a null or empty list.
        /// </summary>
        public bool HasPendingItems
        {
            get
            {
                if (Activities != null)
                {
                    foreach (ActivityDispatch a in Activities)
                        if (a.StatusEnum == eActivityStatus.Pending || a.StatusEnum == eActivityStatus.Waiting)
                        { return true; }
                }

                return false;
            }
        }

        [XmlIgnore]
        public Hashtable DistinctPendingList
        {
            get
            {
                Hashtable htPendingCol = new Hashtable();
                if (Activities != null)
                {
                    Int32 iValue;
                    
                    foreach (ActivityDispatch a in Activities)
                        if (a.StatusEnum == eActivityStatus.Pending || a.StatusEnum == eActivityStatus.Waiting)
                        {
                            iValue = 0;
                            if (!htPendingCol.ContainsKey(a.NotifyType))
                            {
                                iValue += 1;
                                htPendingCol.Add(a.NotifyType, iValue);
                            }
                            else
                            {
                                iValue = (Int32)htPendingCol[a.NotifyType];
                                iValue += 1;
                                htPendingCol[a.NotifyType] = iValue;
                            }
                        }
                }

                return htPendingCol;
            }
        }
       
        [XmlIgnore]
        public bool HasArchivalItems
        {
            get
            {
                foreach (ActivityDispatch a in Activities)
                    if (a.IsSelectedForArchive)
                        return true;

                return false;
            }
        }


        [XmlIgnore]
        public IList<ActivityDispatch> ArchivalList
        {
            get
            {
                IList<ActivityDispatch> activities = new List<ActivityDispatch> ();
                foreach (ActivityDispatch a in Activities)
                    if (a.IsSelectedForArchive)
                        activities.Add(a);
                return activities;
            }
        }

        /// <summary>
        /// Returns the activities whose State and StatusEnum both equal the arguments, in list
        /// order. The list is created on the first match, so the result is null, not empty, when
        /// nothing matches.
        /// </summary>
        public IList<ActivityDispatch> QueryActivityByState(ActivityState state, eActivityStatus eStatus)
        {
            IList<ActivityDispatch> activities = null;
            foreach (ActivityDispatch DP in Activities)
            {
                if (DP.State == state && DP.StatusEnum == eStatus)
                {
                    if (activities == null) activities = new List<ActivityDispatch>();
                    activities.Add(DP);
                }
            }

            return activities;
        }
    }
}
