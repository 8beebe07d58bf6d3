/*
 * Holds one import definition read from XML: the importtype, tabfilename and isactive attributes,
 * plus a connectorlist wrapper whose connectorset children each pair a data source name with a
 * query string.
 */
using DalvoZa.Common;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DalvoZa.Business.Entity.SM
{
    [Serializable]
    public class ImportItem
    {
        [Trim]
        [XmlAttribute("importtype")]
        public string ImportType
        {
            get;
            set;
        }

        [Trim]
        [XmlAttribute("tabfilename")]
        public string TabFileName
        {
            get;
            set;
        }

        [XmlAttribute("isactive")]
        public bool IsActive
        {
            get;
            set;
        }

        /// <summary>
        /// XmlArray places every item inside one connectorlist element. If that element is absent,
        /// the serializer leaves the list null rather than empty.
        /// </summary>
        [XmlArray("connectorlist")]
        [XmlArrayItem("connectorset", typeof(ConnectorSet))]
        public List<ConnectorSet> ConnectorList
        {
            get;
            set;
        }

        public ImportItem()
        {
        }
    }

    [Serializable]
    public class ConnectorSet
    {
        [Trim]
        [XmlAttribute("datasourcename")]
        public string DataSourceName
        {
            get;
            set;
        }

        [Trim]
        [XmlAttribute("query")]
        public string Query
        {
            get;
            set;
        }

        public ConnectorSet()
        {
        }
    }
}
