using System;
using System.Collections;
using System.Collections.Generic;

namespace DalvoZa.DataCache
{
    /// <summary>
    /// This represent the Billing Field.
    /// </summary>
    public class PopupBillingField : IDeepCloneable<PopupBillingField>
    {
        /// <summary>
        /// This is the constructor for the Billing Field instance.
        /// </summary>
        public PopupBillingField()
        {
            //By default field type is droplist.
            FieldType = eFiledSelectionType.DropList;
        }
        /// <summary>
        /// This represents the FieldID for the Billing field.
        /// </summary>
        public string FieldID { get; set; }
        /// <summary>
        /// This field represents parent field id of this field.
        /// </summary>
        public string ParentFieldID { get; set; }
        /// <summary>
        /// This represents the name for the Billing field.
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// This represents the plural name for the Billing field.
        /// </summary>
        public string PluralName { get; set; }

        /// <summary>
        /// This filed represents the description on the field.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// This flag represents the field is required or not.
        /// </summary>
        public bool IsRequired { get; set; }
        /// <summary>
        /// This field represents the sort type of the filed.
        /// </summary>
        public int SortType { get; set; }
        /// <summary>
        /// This field represents the field type.
        /// </summary>
        public eFiledSelectionType FieldType { get; set; }
        /// <summary>
        /// This field represents the predefined type of the field.
        /// </summary>
        public Int16 PredefinedFieldType { get; set; }
        /// <summary>
        /// This flag represnets the display ordinal for the field.
        /// </summary>
        public Int16 Ordinal { get; set; }

        /// <summary>
        /// This field specifies whether the specific fields is disabled from server or not.
        /// </summary>
        public bool IsDisabled { get; set; }
        /// <summary>
        /// This field shows the display for the billing field.
        /// </summary>
        public int DisplayOption { get; set; }
        /// <summary>
        /// This filed represents the list display controls to be refreshed.
        /// </summary>
        public IList<string> DependentFields;

        /// <summary>
        /// Values of PredefinedFieldType; they match DataCache.Project_predefinedtype to
        /// Custom2_predefinetype.
        /// </summary>
        public enum eBillingField
        {
            Project = DataCache.Project_predefinedtype,
            Phase = DataCache.Phase_predefinetype,
            Custom = DataCache.Custom1_predefinetype,
            CustomUser = DataCache.Custom2_predefinetype
        }

        /// <summary>
        /// Values of SortType.
        /// </summary>
        public enum eFieldSortType
        {
            SortUsingKeys = 1,
            SortUsingValues = 2
        }

        /// <summary>
        /// This method returns the clone instance of the Billing Field.
        /// </summary>
        /// <returns>PopupBillingField</returns>
        public PopupBillingField Clone()
        {
            // The constructor sets FieldType to DropList, but the copy then overwrites it with the
            // source value.
            PopupBillingField obj = new PopupBillingField();
            obj.FieldID = this.FieldID;
            obj.ParentFieldID = this.ParentFieldID;
            obj.Name = this.Name;
            obj.PluralName = this.PluralName;
            obj.Description = this.Description;
            obj.IsRequired = this.IsRequired;
            obj.SortType = this.SortType;
            obj.FieldType = this.FieldType;
            obj.PredefinedFieldType = this.PredefinedFieldType;
            obj.Ordinal = this.Ordinal;
            obj.IsDisabled = this.IsDisabled;
            obj.DisplayOption = this.DisplayOption;
            // A null list stays null on the copy, so callers can still tell "no dependent fields"
            // apart from an empty list.
            if (this.DependentFields != null)
            {
                // A new list is built so that changing the copy's dependents never touches the
                // source's list.
                obj.DependentFields = new List<string>();
                foreach (string lstField in this.DependentFields)
                {
                    obj.DependentFields.Add(lstField);
                }
            }
            return obj;
        }
        #region IDeepCloneable<PopupBillingField> Members

        /// <summary>
        /// This method does the deep cloning for the Popup Biling Field.
        /// </summary>
        /// <returns>Cloned object.</returns>
        object IDeepCloneable.Clone()
        {
            return Clone();
        }
        #endregion
    }

    /// <summary>
    /// Represents the extended properties for the Billing Field.
    /// </summary>
    public class PopupBillingFieldValueExtendedProperties : IDeepCloneable<PopupBillingFieldValueExtendedProperties>
    {
        /// <summary>
        /// Departmnet ID of the Billing code.
        /// </summary>
        public string DepartmentID { get; set; }

        /// <summary>
        /// Department name on which the Billing Code is created.
        /// This is optional.
        /// </summary>
        public string DepartmenyName { get; set; }

        /// <summary>
        /// Location ID of the Billing Code.
        /// </summary>
        public string LocationID { get; set; }

        /// <summary>
        /// Location Name on which the Billingg Code is created.
        /// This is optional.
        /// </summary>
        public string LocationName { get; set; }

        public string BillingTypeID { get; set; }
        
        public short ProjectType { get; set; }
        #region IDeepCloneable<PopupBillingFieldValueExtendedProperties> Members

        /// <summary>
        /// This method Clones the instance of the Extended properties.
        /// </summary>
        /// <returns>Cloned object</returns>
        public PopupBillingFieldValueExtendedProperties Clone()
        {
            // Every member is a string or a short, so copying them one by one gives a full deep
            // copy.
            PopupBillingFieldValueExtendedProperties obj = new PopupBillingFieldValueExtendedProperties();
            obj.DepartmentID = this.DepartmentID;
            obj.DepartmenyName = this.DepartmenyName;
            obj.LocationID = this.LocationID;
            obj.LocationName = this.LocationName;
            obj.BillingTypeID = this.BillingTypeID;
            obj.ProjectType = this.ProjectType;
            return obj;
        }
        #endregion

        #region IDeepCloneable Members

        object IDeepCloneable.Clone()
        {
            return Clone();
        }

        #endregion
    }
    /// <summary>
    /// This represents the Billing field value.
    /// </summary>
    public class PopupBillingFieldValue : IDeepCloneable<PopupBillingFieldValue>
    {
        /// <summary>
        /// This represents the extended properties of the field value.
        /// </summary>
        public PopupBillingFieldValueExtendedProperties ExtendedProperties;
        /// <summary>
        /// This represents the sub field values keyed by field id.
        /// </summary>
        public Hashtable SubFieldValues;

        /// <summary>
        /// Releases the whole nested tree: each child value is released first, then its inner table
        /// is cleared, then the outer table. ExtendedProperties is only dropped, because it holds
        /// no nested values.
        /// </summary>
        public void DisposeEx()
        {
            ExtendedProperties = null;
            if (SubFieldValues != null)
            {
                ICollection keys = SubFieldValues.Keys;

                // The loop only reads the tables and clears the inner ones; keys are never removed
                // from the table being looped over. Clearing it during the loop would throw.
                foreach (string key in keys)
                {
                    Hashtable ht = (Hashtable)SubFieldValues[key];
                    if (ht != null && ht.Count > 0)
                    {
                        ICollection svalkeys = ht.Keys;
                        foreach (string svalkey in svalkeys)
                        {
                            PopupBillingFieldValue detail = (PopupBillingFieldValue)ht[svalkey];
                            if (detail != null)
                            {
                                detail.DisposeEx();
                            }
                        }
                        ht.Clear();
                    }
                }
                // The outer table is cleared only after every inner table has been handled,
                // because the loop above walks its keys.
                SubFieldValues.Clear();
            }
        }
        /// <summary>
        /// This represents the field value
        /// </summary>
        public string FieldValueID { get; set; }
        /// <summary>
        /// This represents the field value number this is unique with field
        /// </summary>
        public string Number { get; set; }
        /// <summary>
        /// This represents the field value description
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// This represents the parent id of this field value.
        /// </summary>
        public string ParentID { get; set; }
        /// <summary>
        /// This represents the parent field id
        /// </summary>
        public string FieldID { get; set; }
        /// <summary>
        /// This represents the flags
        /// </summary>
        public int Flags { get; set; }
        /// <summary>
        /// This represents the field value is active or not
        /// </summary>
        public bool IsActive { get; set; }
        /// <summary>
        /// This represents the field value is locked or not
        /// </summary>
        public bool IsLocked { get; set; }
        /// <summary>
        /// This represents whether the field value is default or not.
        /// </summary>
        public bool IsDefault { get; set; }
        /// <summary>
        /// This filed represnets the phase number if the fieldValue is unlisted.
        /// </summary>
        public string PhaseNumber
        {
            // PhaseNumber is the Name only when the value is unlisted; otherwise it is empty and
            // never null. Example: unlisted with Name "A1" gives "A1".
            get
            {
                if(this.IsUnlisted)
                {
                    return this.Name;
                }
                return string.Empty;
            }
        }
        /// <summary>
        /// This filed represnets whether the field value is unlisted or not.
        /// </summary>
        public bool IsUnlisted { get; set; }
        #region IDeepCloneable<PopupBillingFieldValue> Members
        /// <summary>
        /// This method clones the Popup Billing Field Value.
        /// </summary>
        /// <returns>PopupBillingFieldValue</returns>
        public PopupBillingFieldValue Clone()
        {
            // IsUnlisted, DisplayOption and ExtendedInformation are copied as well, so the copy
            // keeps the source's values.
            PopupBillingFieldValue obj = new PopupBillingFieldValue();
            obj.FieldValueID = this.FieldValueID;
            obj.Number = this.Number;
            obj.Name = this.Name;
            obj.ParentID = this.ParentID;
            obj.FieldID = this.FieldID;
            obj.Flags = this.Flags;
            obj.IsActive = this.IsActive;
            obj.IsLocked = this.IsLocked;
            obj.IsDefault = this.IsDefault;
            obj.IsUnlisted = this.IsUnlisted;
            obj.DisplayOption = this.DisplayOption;
            obj.ExtendedInformation = this.ExtendedInformation;
            if (this.ExtendedProperties != null)
            {
                obj.ExtendedProperties = this.ExtendedProperties.Clone();
            }
            /// do the sub fields.
            if (this.SubFieldValues != null)
            {
                obj.SubFieldValues = new Hashtable(this.SubFieldValues.Count);
                ICollection keys = this.SubFieldValues.Keys;

                foreach (string key in keys)
                {
                    Hashtable ht = (Hashtable)SubFieldValues[key];
                    // Keys whose inner table is null or empty are left out of the copy, so the
                    // copy's SubFieldValues can have fewer keys than the source.
                    if (ht != null && ht.Count > 0)
                    {
                        ICollection svalKeys = ht.Keys;
                        Hashtable subHt = new Hashtable(ht.Count);
                        foreach (string svalKey in svalKeys)
                        {
                            PopupBillingFieldValue detail = (PopupBillingFieldValue)ht[svalKey];
                            // Inner entries are assumed not to be null; a null entry here would
                            // throw NullReferenceException.
                            PopupBillingFieldValue clDetail = detail.Clone();
                            subHt.Add(svalKey, clDetail);
                        }
                        obj.SubFieldValues.Add(key, subHt);
                    }
                }
            }
            return obj;

        }
        /// <summary>
        /// This method clones the project and returns the cloned object.
        /// </summary>
        /// <returns>cloned object</returns>
        object IDeepCloneable.Clone()
        {
            return Clone();
        }
        #endregion

        #region IDeepCloneable<PopupBillingFieldValue> Members
        /// <summary>
        /// Both CanDelete and IsFavorite always return 1, whatever the object's state.
        /// </summary>
        public Int32 CanDelete
        {
            get
            {
                return 1;
            }
        }
        public Int32 IsFavorite
        {
            get
            {
                return 1;
            }
        }
        public string ProjectNumber
        {
            get
            {
                return this.Number;

            }
        }
        public string ProjectName
        {
            get
            {
                return this.Name;
            }
        }
        public string PhaseName
        {
            get
            {
                return this.ProjectName;
            }
        }
        /// <summary>
        /// This represents server sent extended information for the billing field.
        /// </summary>
        public string ExtendedInformation { get; set; }
        #endregion
        public string PhaseDisplay
        {
            get
            {
                // Only the PHASE_DISPLAY_OPTION_* values, 0 to 3, are handled. Any other value
                // falls back to Number. Example: Number "P1", Name "Design", option 2 gives "P1
                // (Design)".
                switch (this.DisplayOption)
                {
                    case (DataCache.PHASE_DISPLAY_OPTION_DESC):
                        return Name;
                    case (DataCache.PHASE_DISPLAY_OPTION_NAME):
                        return Number;

                    case (DataCache.PHASE_DISPLAY_OPTION_NAME_DESC):
                        // Only an empty Name is checked here. A null Name with option 2 gives "P1
                        // ()".
                        if (Name == string.Empty)
                            return Number;
                        return Number + " (" + Name + ")";

                    case (DataCache.PHASE_DISPLAY_OPTION_DESC_NAME):
                        if (Name != string.Empty)
                            return Name + " (" + Number + ")";
                        return Number;
                    default:
                        return Number;
                }
            }
        }
        public string CustomDisplay
        {
            get
            {
                // The spaces sit inside the brackets. Example: "P1( Design )". If both parts are
                // empty, Number is returned as it is, so the result may be null.
                if (!string.IsNullOrEmpty(Number)
                    && !string.IsNullOrEmpty(Name))
                {
                    return Number + "( " + Name + " )";
                }
                else if (!string.IsNullOrEmpty(Name))
                {
                    return Name;
                }
                else if (!string.IsNullOrEmpty(Number))
                {
                    return Number;
                }
                else
                    return Number;
            }
        }
        /// <summary>
        /// This porpert y returns a stirng for the specified format to be shown in the tooltip.
        /// </summary>
        public string TooltipDisplay
        {
            get
            {
                // Example: Number "P1" and Name "Design" give "P1, Design".
                if (!string.IsNullOrEmpty(Number)
                    && !string.IsNullOrEmpty(Name))
                {
                    return Number + ", " + Name;
                }
                else if (!string.IsNullOrEmpty(Name))
                {
                    return Name;
                }
                else if (!string.IsNullOrEmpty(Number))
                {
                    return Number;
                }
                else
                    return Number;
            }
        }
        /// <summary>
        /// This filed represents the display option for the billing faield.
        /// </summary>
        public int DisplayOption { get; set; }

        public string DisplayByOption
        {
            get
            {

                // This switch uses the PROJECT_DISPLAY_OPTION_* values, 1 to 4, which overlap the
                // phase values, so the same number means a different format in PhaseDisplay.
                // Example: option 3 with Name "Design" and Number "P1" gives "Design (P1)".
                switch (this.DisplayOption)
                {
                    case DataCache.PROJECT_DISPLAY_OPTION_BY_NAME:
                        return Name;
                    case DataCache.PROJECT_DISPLAY_OPTION_BY_NUMBER:
                        return Number;
                    case DataCache.PROJECT_DISPLAY_OPTION_NAMENUMBER:
                        if (Name == string.Empty)
                            return Number;
                        return Name + " (" + Number + ")";
                    case DataCache.PROJECT_DISPLAY_OPTION_NUMBERNAME:
                        if (Name != string.Empty)
                            return Number + " (" + Name + ")";
                        return Number;
                    default:
                        return Number;
                }
            }
        }
        /// <summary>
        /// Returns the cached objects themselves, not copies, and sets their DisplayOption on them,
        /// so the change is visible to every other holder of these values. If more than one entry
        /// is marked default, the last one met in Hashtable order wins. This order is not defined.
        /// </summary>
        public IList<PopupBillingFieldValue> GetSubFiledValues(string strFieldID, int DisplayOption, out PopupBillingFieldValue DefaultItem)
        {
            DefaultItem = null;
            IList<PopupBillingFieldValue> lstBillingFieldValues = new List<PopupBillingFieldValue>();
            // If there are no sub values or the field is unknown, the result is an empty list and
            // DefaultItem is null, never null for the list.
            if (this.SubFieldValues != null && this.SubFieldValues.Count > 0)
            {
                Hashtable lstBilingValues = (Hashtable)this.SubFieldValues[strFieldID];
                if (lstBilingValues != null)
                {
                    ICollection keys = lstBilingValues.Keys;
                    foreach (string key in keys)
                    {
                        PopupBillingFieldValue detail = (PopupBillingFieldValue)lstBilingValues[key];
                        if (detail != null)
                        {
                            if (detail.IsDefault == true)
                            {
                                DefaultItem = detail;
                            }
                            detail.DisplayOption = DisplayOption;
                            lstBillingFieldValues.Add(detail);
                        }
                    }
                }
            }
            return lstBillingFieldValues;
        }
    }
}
