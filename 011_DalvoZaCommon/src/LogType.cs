/*
 * Which log list or component is meant. Each member is serialized by XmlSerializer as its own
 * number, so renumbering a member changes the stored text.
 */
using System;
using System.Xml.Serialization;
namespace DalvoZa.Common
{
    [Serializable()]
    public enum LogType
    {
        [XmlEnum(Name = "0")]
        None = 0,
        [XmlEnum(Name = "1")]
        TrackingList = 1,
        [XmlEnum(Name = "2")]
        PopupList = 2,
        [XmlEnum(Name = "3")]
        SatelliteServerList = 3,
        [XmlEnum(Name = "4")]
        SchedulerAgentList = 4,
        [XmlEnum(Name = "5")]
        MainServer = 5,
        [XmlEnum(Name = "6")]
        Task = 6,
    }
}
