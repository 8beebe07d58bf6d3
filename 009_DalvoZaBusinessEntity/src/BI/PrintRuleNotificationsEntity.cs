/*
 * Holds one print-rule notification: the user, machine and port it concerns, the stored job, a
 * dispatch flag byte, a prompt flag byte, a message, the user's chosen action and a list of
 * routing items. PromptFlags is a bit field, and the five static masks together with the five
 * read-only Is… properties each test one bit of it. Redirection_List is a string view over
 * RoutingItems: its setter parses XML into the list and its getter serializes the list back to
 * XML. For XML serialization, the mask fields and the Is… properties are ignored, so only the raw
 * PromptFlags byte is written, as the "options" attribute.
 */
using DalvoZa.Common;
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace DalvoZa.Business.Entity.BI
{
    [Serializable]
    public class PrintRuleNotificationsEntity
    {

        public PrintRuleNotificationsEntity() { }

        /// <summary>
        /// Copies each argument into its property; storejobid goes to StoredJobID and dispatchflags
        /// to DispatchFlag. redirection_list passes through the Redirection_List setter, so a
        /// non-empty XML string is parsed into RoutingItems, while null or empty leaves
        /// RoutingItems null, because the parameterless constructor sets nothing.
        /// </summary>
        public PrintRuleNotificationsEntity(
            Guid notificationid,
            Guid userid,
            string machinename,
            string port,
            Guid storejobid,
            byte dispatchflags,
            byte promptflags,
            string message,
            string redirection_list
             )
            : this()
        {
            this.NotificationID = notificationid;
            this.UserID = userid;
            this.MachineName = machinename;
            this.Port = port;
            this.StoredJobID = storejobid;
            this.DispatchFlag = dispatchflags;
            this.PromptFlags = promptflags;
            this.Message = message;
            this.Redirection_List = redirection_list;
        }

        public Guid UserID { get; set; }
        public string MachineName { get; set; }
        public string Port { get; set; }
        public Guid StoredJobID { get; set; }
        public Guid NotificationID { get; set; }
        [XmlElement("message")]
        public string Message { get; set; }
        public byte DispatchFlag { get; set; }
        /// <summary>
        /// Bit field read by the Is… properties below; for example, a value of 6 (2 | 4) makes
        /// IsRerouteEnabled and IsContinueEnabled true and the other three false.
        /// </summary>
        [XmlAttribute("options")]
        public byte PromptFlags { get; set; }
        /// <summary>
        /// Setting any non-empty string replaces RoutingItems with the list parsed from that XML;
        /// null or empty leaves RoutingItems as it was. Reading returns the XML of
        /// RoutingItems, or an empty string when the list is null or empty.
        /// </summary>
        public string Redirection_List
        {
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    this.RoutingItems = value.FromXMLToObject<List<RuleRoutingItemsEntity>>();

                }

            }
            get
            {
                if (this.RoutingItems == null)
                {
                    return string.Empty;
                }
                // Only a non-null list reaches this check, so an empty list falls through to the
                // empty string rather than producing XML for an empty collection.
                if (this.RoutingItems != null && this.RoutingItems.Count > 0)
                {
                    return RoutingItems.ToXml();
                }
                return string.Empty;
            }
        }
        [XmlElement("useraction")]
        public UserAction Action { set; get; }


        [XmlArray(ElementName = "routinglist")]
        public List<RuleRoutingItemsEntity> RoutingItems { get; set; }

        /// <summary>
        /// The masks are distinct powers of two, so each one picks out a single bit of PromptFlags;
        /// because they are int, the byte widens to int for the &amp; comparison.
        /// </summary>
        [XmlIgnore]
        public static int Bit_Value_1_PROMPT_RESUBMIT_CANCEL = 1;
        [XmlIgnore]
        public static int Bit_Value_1_PROMPT_REROUTE = 2;
        [XmlIgnore]
        public static int Bit_Value_1_PROMPT_CONTINUE = 4;
        [XmlIgnore]
        public static int Bit_Value_1_PROMPT_EDIT_JOBATTRIBUTES = 8;
        [XmlIgnore]
        public static int Bit_Value_1_PROMPT_RULEMATCHMAINSERVEROFF = 16;

        [XmlIgnore]
        public bool IsContinueEnabled
        {
            get
            {
                if ((PromptFlags & Bit_Value_1_PROMPT_CONTINUE) == Bit_Value_1_PROMPT_CONTINUE)
                {
                    return true;
                }
                return false;
            }
        }
        [XmlIgnore]
        public bool IsCancelEnabled
        {
            get
            {
                if ((PromptFlags & Bit_Value_1_PROMPT_RESUBMIT_CANCEL) == Bit_Value_1_PROMPT_RESUBMIT_CANCEL)
                {
                    return true;
                }
                return false;
            }
        }
        [XmlIgnore]
        public bool IsRerouteEnabled
        {
            get
            {
                if ((PromptFlags & Bit_Value_1_PROMPT_REROUTE) == Bit_Value_1_PROMPT_REROUTE)
                {
                    return true;
                }
                return false;
            }
        }

        [XmlIgnore]
        public bool IsEditJobAttributes
        {
            get
            {
                if ((PromptFlags & Bit_Value_1_PROMPT_EDIT_JOBATTRIBUTES) == Bit_Value_1_PROMPT_EDIT_JOBATTRIBUTES)
                {
                    return true;
                }
                return false;
            }
        }


        [XmlIgnore]
        public bool IsRuleMatchedandMainServerOff
        {
            get
            {
                if ((PromptFlags & Bit_Value_1_PROMPT_RULEMATCHMAINSERVEROFF) == Bit_Value_1_PROMPT_RULEMATCHMAINSERVEROFF)
                {
                    return true;
                }
                return false;
            }
        }


    }
}
