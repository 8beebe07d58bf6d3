/*
 * Holds a widget definition: query ID and text, a widget identifier, access level, status flag,
 * ordinal and whether it is a default dash card. The full constructor assigns all seven values.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using DalvoZa.Common;

namespace DalvoZa.Business.Entity
{
    [Serializable]
    public class WidgetEntity : BaseEntity
    {
        public WidgetEntity()
        {
        }

        /// <summary>
        /// Does not chain to this(), unlike the other full constructors here; the empty constructor
        /// has no body, so the result is the same.
        /// </summary>
        public WidgetEntity(int queryId, int widgetIdentifier, string query, int accessLevel, bool status, int ordinal, bool defaultDashCard)
        {
            this.QueryId = queryId;
            this.WidgetIdentifier = widgetIdentifier;
            this.Query = query;
            this.AccessLevel = accessLevel;
            this.Status = status;
            this.Ordinal = ordinal;
            DefaultDashCard = defaultDashCard;
        }

        public int QueryId {get;set;}

        public int WidgetIdentifier {get;set;}

        public string Query {get;set;}

        /// <summary>
        /// A plain int with no range check; this class does not compare it with anything.
        /// </summary>
        public int AccessLevel {get;set;}

        public bool Status {get;set;}

        public int Ordinal {get;set;}

        public bool DefaultDashCard { get; set; }
    }
}
