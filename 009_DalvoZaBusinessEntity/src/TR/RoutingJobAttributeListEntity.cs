/*
 * Keeps a list of routing job attributes and, as each one is added, derives override flags from a
 * few known keys. Add is the path every constructor and merge goes through. It updates the private
 * color, duplex and continue/cancel/redirect state from the key and value, then replaces any entry
 * with the same name. The Is* properties report that state and are XML-ignored, so after
 * deserialization only Attributes is restored. The derived flags keep their initial values until
 * Add is called. Clear empties the list and resets every flag.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using DalvoZa.Common;
using System.Xml.Serialization;
#endregion

namespace DalvoZa.Business.Entity.TR
{
    /// <summary>
    /// Represents a list of routing job attributes
    /// </summary>
    /// <CreateDate>06/Oct/2011</CreateDate>
    /// <ModifyDate>06/Oct/2011</ModifyDate>
    /// <version>11001</version>
    [Serializable]
    [XmlRoot("jobattributes")]
    public class RoutingJobAttributeListEntity
    {
        #region private 
        /// <summary>
        /// Coding of both override bytes: 0 means no override, 1 means the value was "yes" and 2
        /// means it was "no".
        /// </summary>
        private byte _colorOverride = 0;
        private byte _duplexOverride = 0;
        /// <summary>
        /// These three start as true and turn false only when their key is set to hide or disable.
        /// </summary>
        private bool _isContinueOK = true;
        private bool _isRedirectOK = true;
        private bool _isCancelOK = true;
        #endregion

        #region constructor
        public RoutingJobAttributeListEntity()
        {
            this.Attributes = new List<RoutingJobAttributeEntity>();
        }

        public RoutingJobAttributeListEntity(List<RoutingJobAttributeEntity>  properties)
        {
            // No initializer runs before this body, so Attributes is null here and a new list is
            // always created.
            if (this.Attributes == null)
            {
                this.Attributes = new List<RoutingJobAttributeEntity>();
            }
            // Each input goes through Add, so the flags are derived and a repeated name keeps only
            // its last entry. The properties argument must not be null.
            foreach (RoutingJobAttributeEntity property in properties)
            {
                Add(property.Name, property.Value);
            }
        }
        #endregion

        #region  property

        [XmlElement("attribute")]
        public List<RoutingJobAttributeEntity> Attributes { get; set; }

        [XmlIgnore]
        public bool IsColorOverride
        {
            get { return _colorOverride != 0; }
            // The setter discards any value, so this and the other Is* properties only reflect
            // what Add last set. IsDuplex and IsContinueOK have no setter at all.
            set { }
        }

        [XmlIgnore]
        public bool IsDuplexOverride
        {
            get { return _duplexOverride != 0; }
            set { }
        }

        [XmlIgnore]
        public bool IsColor
        {
            get { return _colorOverride == 1; }
            set { }
        }

        [XmlIgnore]
        public bool IsBW
       {
            get { return _colorOverride == 2; }
            set { }
        }

        [XmlIgnore]
        public bool IsDuplex
        {
            get { return _duplexOverride == 1; }
        }

        [XmlIgnore]
        public bool IsSimplex
        {
            get { return _duplexOverride == 2; }
            set { }
        }

        [XmlIgnore]
        public bool IsContinueOK
        {
            get { return _isContinueOK; }
        }

        [XmlIgnore]
        public bool IsRedirectOK
        {
            get { return _isRedirectOK; }
            set { }
        }

        [XmlIgnore]
        public bool IsCancelOK 
        {
            get { return _isCancelOK; }
            set { }
        }


        #endregion
        #region Public Methods

        public void Merge(List<RoutingJobAttributeEntity> properties)
        {
            foreach (RoutingJobAttributeEntity property in properties)
            {
                // An entry whose value is exactly "Default" (case-sensitive) is skipped, leaving
                // any existing entry and its flags untouched. MergeforWebpopup does not skip such
                // entries.
                if (property.Value != "Default")
                {
                    Add(property.Name, property.Value);
                }
            }
        }

        /// <summary>
        /// Applies every entry, including "Default" values. For color or duplex, such a value falls
        /// into the last branch of Add and resets the override to 0.
        /// </summary>
        public void MergeforWebpopup(List<RoutingJobAttributeEntity> properties)
        {
            foreach (RoutingJobAttributeEntity property in properties)
            {                
                Add(property.Name, property.Value);
            }
        }

        public void Add(string key, string value)
        {
            // If Attributes was set to null, the whole call is skipped, including the flag update.
            if (this.Attributes != null)
            {                
                // Key and value matching is case-insensitive here. Example: key "COLOR" with value
                // "Yes" sets _colorOverride to 1, so IsColorOverride and IsColor become true.
                if (String.Compare(key,"color",true)==0)
                {
                    if (String.Compare(value, "yes", true) == 0)
                    {
                        _colorOverride = 1;
                    }
                    else if (String.Compare(value, "no", true) == 0)
                    {
                        _colorOverride = 2;
                    }
                    else
                    {
                        // Any value other than yes or no, including null or empty text, clears the
                        // override.
                        _colorOverride = 0;
                    }
                }
                else if (String.Compare(key, "duplex", true) == 0)
                {
                    if (String.Compare(value, "yes", true) == 0)
                    {
                        _duplexOverride = 1;
                    }
                    else if (String.Compare(value, "no", true) == 0)
                    {
                        _duplexOverride = 2;
                    }
                    else
                    {
                        _duplexOverride = 0;
                    }
                }
                else if (String.Compare(key, "continue", true) == 0)
                {
                    // Any value other than hide or disable, for example "show", turns the action
                    // back on.
                    if (String.Compare(value, "hide", true) == 0 || String.Compare(value, "disable", true) == 0)
                    {
                        _isContinueOK = false;
                    }
                    else
                    {
                        _isContinueOK = true;
                    }
                }
                else if (String.Compare(key, "cancel", true) == 0)
                {
                    if (String.Compare(value, "hide", true) == 0 || String.Compare(value, "disable", true) == 0)
                    {
                        _isCancelOK = false;
                    }
                    else
                    {
                        _isCancelOK = true;
                    }
                }
                else if (String.Compare(key, "redirect", true) == 0)
                {
                    if (String.Compare(value, "hide", true) == 0 || String.Compare(value, "disable", true) == 0)
                    {
                        _isRedirectOK = false;
                    }
                    else
                    {
                        _isRedirectOK = true;
                    }
                }
                // The name match here is case-sensitive, unlike the flag checks above. Adding
                // "Color" after "color" keeps both entries, while the flags follow the latest one.
                this.Attributes.RemoveAll(t => t.Name == key);
                this.Attributes.Add(new RoutingJobAttributeEntity() { Name = key, Value = value });
            }
        }

        /// <summary>
        /// When Attributes is null, the flags are not reset either.
        /// </summary>
        public void Clear()
        {
            if (this.Attributes != null)
            {
                this.Attributes.Clear();
                _colorOverride = 0;
                _duplexOverride = 0;
                _isContinueOK = true;
                _isRedirectOK = true;
                _isCancelOK = true;
            }
        }
        #endregion
    }
}
