/*
 * Carries a user's answer to a print-rule prompt as the XML type useraction. Callers assign a word
 * to SetAction, which turns it into the integer Action code from PrintRuleNotificationsEntity;
 * route fields travel alongside as attributes.
 */
using System;
using System.Xml.Serialization;
using DalvoZa.Common;

namespace DalvoZa.Business.Entity.BI
{
    [Serializable]
    [XmlType("useraction")]
    public class UserAction
    {
        /// <summary>
        /// Write-only and left out of XML, so only the resulting Action code is serialized.
        /// </summary>
        [XmlIgnore]
        public string SetAction
        {
            set
            {
                // Matching ignores case, so "Redirect" and "reroute" give the same code. Any other
                // word falls back to the cancel code. A null value throws at ToLower.
                switch (value.ToLower())
                {
                    case "cancel":
                        Action = PrintRuleNotificationsEntity.Bit_Value_1_PROMPT_RESUBMIT_CANCEL;
                        break;
                    case "continue":
                        Action = PrintRuleNotificationsEntity.Bit_Value_1_PROMPT_CONTINUE;
                        break;
                    case "reroute":
                    case "redirect":
                        Action = PrintRuleNotificationsEntity.Bit_Value_1_PROMPT_REROUTE;
                        break;
                    default:
                        Action = PrintRuleNotificationsEntity.Bit_Value_1_PROMPT_RESUBMIT_CANCEL;
                        break;
                }
            }
        }

        [XmlAttribute("action")]
        public int Action { get; set; }
        
        [XmlAttribute("routeid")]
        public String RouteId { get; set; }

        [XmlAttribute("routename")]
        public String RouteName { get; set; }
        
        [XmlAttribute("routefollowmedriver")]
        public String RouteFollomeDriver { get; set; }
    }
}
