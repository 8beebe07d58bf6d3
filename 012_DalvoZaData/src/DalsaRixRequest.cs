/*
 * Carries the data for one outgoing request: the activities and files involved, a user action, a
 * service URL, partner and account identifiers, and a request type.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DalvoZa.Data
{
    public class DalsaRixRequest
    {
        /// <summary>
        /// Only RequestType gets a default, SendFiles; both lists stay null until they are
        /// assigned.
        /// </summary>
        public DalsaRixRequest()
        {
            RequestType = iShipRequestType.SendFiles;
        }

        public List<ActivityDispatch> Activities { get; set; }

        public List<String> FilesList{get;set;}

        public UserAction UserAction { get; set; }

        public String ServiceURL { get; set; }

        public String PartnerTokenKey { get; set; }

        public String PWPUserID { get; set; }

        public String PWPAccountID { get; set; }

        public iShipRequestType RequestType { get; set; }

    }

}
