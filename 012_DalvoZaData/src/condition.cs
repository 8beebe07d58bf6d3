/*
 * XML-serializable rule condition with type, method and join attributes and a list of item
 * strings. Setting lblruleitemsName stores the text and splits it on commas into item, which is
 * written out as the list element. The name itself and the deleted flag are not serialized.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Xml;
using System.Xml.Serialization;

namespace DalvoZa.Data
{
    #region MyRegion

    [XmlRoot("condition")]
    public class condition
    {       
        public condition() { }
        public condition(string ConditionType,string Conditionmethod,string Conditionjoin)
        {
            this.Conditionmethod = Conditionmethod;
            this.ConditionType = ConditionType;
            this.Conditionjoin = Conditionjoin;
        }
        
        [XmlAttribute("type")]
        public string ConditionType { get; set; }

        [XmlAttribute("method")]
        public string Conditionmethod { get; set; }

        [XmlAttribute("join")]
        public string Conditionjoin { get; set; }

        [XmlIgnore]
        bool _deleted;

        [XmlIgnore]
        public bool deleted
        {
            get { return _deleted; }
            set { _deleted = value; }
        }
        [XmlIgnore]
        public string lblruleitemsName1;

       
        [XmlIgnore]
        public string lblruleitemsName
        {
            get
            {
                return lblruleitemsName1;
            }
            set
            {
                lblruleitemsName1 = value;
                // Appends rather than replaces: setting "a,b" and then "c" leaves item as a, b, c.
                // Split pieces keep surrounding spaces, so "a, b" yields "a" and " b". A null or
                // empty value only ensures the list exists.
                if (item == null) item = new List<string>();
                if (value != "" && value != null)
                {
                    String[] items = value.Split(',');
                    foreach (string ite in items)
                    {
                        item.Add(ite);
                    }
                }
            }
        }

        [XmlArray("list")]
        [XmlArrayItem("item")]
        public List<string> item { get; set; }
        
    }
    #endregion

}
