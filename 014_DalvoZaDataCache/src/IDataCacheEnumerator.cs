/*
 * Answers the UI's questions about a DataCache: which billing fields exist and whether they are
 * enabled, required or editable, which values, media, billing codes and notes they offer, and
 * which departments the project values belong to. Field values are stored two levels deep, first
 * by field ID and then by value number, and sub-field values repeat that shape under a parent
 * value. Three built-in field IDs (notes, billing code and media) are answered from _dc.Settings;
 * every other ID is looked up in the billing field definitions. Most members return a default when
 * the cache or a lookup is missing. GetFieldValues and AddDependentField also modify the shared
 * cached objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;

using DalvoZa.Data;
using DalvoZa.Common;

namespace DalvoZa.DataCache
{
  public class IDataCacheEnumerator
    {
      /// <summary>
      /// May be null; most members then return a default value. GetFieldValue, GetDevice,
      /// GetSupportedMedia and GetBillingCodeDetails expect a cache to be present.
      /// </summary>
      protected DataCache _dc=null;
      public IDataCacheEnumerator(DataCache dc)
      {
          _dc = dc;
      }

      /// <summary>
      /// False when there is no cache or no settings.
      /// </summary>
      public bool IsUnlistProjectEnabled
      {
          get
          {
              if (_dc != null && _dc.Settings != null)
              {
                  return _dc.Settings.AllowAddNewProject;
              }

              return false;
          }
      }

      /// <summary>
      /// Defaults to 1 when the cache or its settings are missing.
      /// </summary>
      public int NewProjectValidation
      {
          get
          {

              if (_dc != null && _dc.Settings != null)
              {
                  return _dc.Settings.NewProjectValidation;
              }
              return 1;
          }
      }

      /// <summary>
      /// Returns -1 when there are no field definitions or the ID is unknown, because the keyed
      /// lookup yields null for a missing key.
      /// </summary>
      public int GetDisplayOption(string FiledID)
      {
          if (_dc != null && _dc.BillingFields != null && _dc.BillingFields.Count > 0)
          {
              PopupBillingField bf = (PopupBillingField)_dc.BillingFields[FiledID];
              if (bf != null)
              {
                  return bf.DisplayOption;
              }

          }

          return -1;
      }

      /// <summary>
      /// The outer lookup finds the field's table of values, and the inner one finds the value by
      /// its number. A miss at either step gives null.
      /// </summary>
      public PopupBillingFieldValue GetFieldValue(string FiledID, string Number)
      {
          PopupBillingFieldValue bfv = null;

          Hashtable valueList = (Hashtable)_dc.BillingFieldValues[FiledID];
          if (valueList != null)
          {
              bfv = (PopupBillingFieldValue)valueList[Number];
          }

          return bfv;
      }

      /// <summary>
      /// Same two-step lookup as above, but inside the parent value's SubFieldValues, keyed by
      /// sub-field ID.
      /// </summary>
      public PopupBillingFieldValue GetFieldValue(PopupBillingFieldValue pParentField,string SubFiledID, string Number)
      {
          PopupBillingFieldValue bfv = null;

          if (pParentField != null && pParentField.SubFieldValues != null)
          {
               Hashtable valueList = (Hashtable)pParentField.SubFieldValues[SubFiledID];
               if (valueList != null)
               {
                   bfv = (PopupBillingFieldValue)valueList[Number];
               }
          }
          return bfv;
      }

      /// <summary>
      /// Records DependentFiledID on the parent's definition at most once, creating the list on
      /// first use. An unknown parent, or a cache with no definitions, makes the call do nothing.
      /// The change is made on the cached definition, so every later reader sees it.
      /// </summary>
      public void AddDependentField(string ParentFiledID, string DependentFiledID)
      {
          if (_dc != null && _dc.BillingFields != null)
          {
              PopupBillingField bf = (PopupBillingField)_dc.BillingFields[ParentFiledID];
              if (bf != null)
              {
                  if (bf.DependentFields == null)
                  {
                      bf.DependentFields = new List<string>();

                      bf.DependentFields.Add(DependentFiledID);

                  }
                  else
                  {
                      foreach (string temp in bf.DependentFields)
                      {
                          if (temp == DependentFiledID)
                          {
                              return;
                          }
                      }
                      bf.DependentFields.Add(DependentFiledID);

                  }
              }
          }
      }

      /// <summary>
      /// Returns every value of the field in the table's key order, which is unspecified.
      /// DisplayOption is written onto the cached value objects themselves, so it stays set for
      /// later callers until another call overwrites it.
      /// </summary>
      public IList<PopupBillingFieldValue> GetFieldValues(string FiledID, int DisplayOption)
      {
          IList<PopupBillingFieldValue> lstVaues=new List<PopupBillingFieldValue>();
          if (_dc != null && _dc.BillingFieldValues != null)
          {
              Hashtable valueList = (Hashtable)_dc.BillingFieldValues[FiledID];
              if (valueList != null)
              {
                  ICollection keys = valueList.Keys;
                  foreach (string key in keys)
                  {
                      PopupBillingFieldValue bfv = (PopupBillingFieldValue)valueList[key];
                      bfv.DisplayOption = DisplayOption;
                      lstVaues.Add(bfv);
                  }
              }
          }

          return lstVaues;
      }

      /// <summary>
      /// Filter keys are department IDs and filter values are department names. A value is kept
      /// when its department name matches a filter name ignoring case, or otherwise when its
      /// DepartmentID equals the filter key. Values with no department name are dropped. The test
      /// runs once per filter entry, so a value is added once for each entry it matches. With
      /// {"7":"Sales","9":"Legal"}, a value named "sales" with ID "9" is added twice. A null or
      /// empty filter falls back to the unfiltered overload.
      /// </summary>
      public IList<PopupBillingFieldValue> GetFieldValues(string FiledID, int DisplayOption, Dictionary<string,string> DepartmentFilter)
      {
          IList<PopupBillingFieldValue> lstVaues = new List<PopupBillingFieldValue>();
          if (_dc != null && _dc.BillingFieldValues != null)
          {
              if (DepartmentFilter == null || DepartmentFilter.Count <= 0)
              {
                  return GetFieldValues(FiledID, DisplayOption);
              }

              Hashtable valueList = (Hashtable)_dc.BillingFieldValues[FiledID];
              if (valueList != null)
              {
                  ICollection keys = valueList.Keys;
                  foreach (string key in keys)
                  {
                      PopupBillingFieldValue bfv = (PopupBillingFieldValue)valueList[key];
                      // Set before filtering, so values that end up excluded still receive the new
                      // DisplayOption.
                      bfv.DisplayOption = DisplayOption;

                      if (bfv.ExtendedProperties != null && !string.IsNullOrEmpty(bfv.ExtendedProperties.DepartmenyName))
                      {

                          ICollection<string> departmentKeys = DepartmentFilter.Keys;
                          foreach (string departmentKey in departmentKeys)
                          {
                              string department = DepartmentFilter[departmentKey];
                              if (bfv.ExtendedProperties.DepartmenyName.ToLower() == department.ToLower())
                              {
                                  lstVaues.Add(bfv);
                              }
                              else if (!string.IsNullOrEmpty(bfv.ExtendedProperties.DepartmentID)&& bfv.ExtendedProperties.DepartmentID==departmentKey )
                              {
                                  lstVaues.Add(bfv);
                              }
                          }
                      }
                  }
              }
          }
          return lstVaues;
      }

      public IList<Media> GetMediaList()
      {
          IList<Media> lstMedia = new List<Media>();
          if (_dc!=null && _dc.MediaList != null)
          {
              ICollection keys = _dc.MediaList.Keys;
              foreach (string key in keys)
              {
                  Media med= (Media)_dc.MediaList[key];
                  lstMedia.Add(med);
              }
          }

          return lstMedia;
      }

      /// <summary>
      /// Tries the ID as given, then upper-cased, then lower-cased. A stored key "ABC1" is
      /// therefore found from "abc1", but a mixed-case key such as "Abc1" is found only by an exact
      /// match.
      /// </summary>
      Device GetDevice(string deviceID)
      {
          Device device = null;
          if (_dc.DeviceList != null)
          {
              device = (Device)_dc.DeviceList[deviceID];
              if (device == null)
              {
                  device = (Device)_dc.DeviceList[deviceID.ToUpper()];
              }
              if (device == null)
              {
                  device = (Device)_dc.DeviceList[deviceID.ToLower()];
              }

          }

          return device;
      }

      /// <summary>
      /// With more than one device and AllowOnlySupportedMedia off, every media item is returned
      /// and DefaultMedia stays null. Otherwise the result is the union of the known devices'
      /// supported media without repeats. DefaultMedia is the last media seen whose ID equals its
      /// own device's DefaultMediaID. A single device always takes the union path. If the union is
      /// empty, the full media list is returned instead.
      /// </summary>
      public IList<Media> GetSupportedMedia(IList<string> DeviceIDList, out Media DefaultMedia)
      {
          DefaultMedia = null;
          if (DeviceIDList.Count > 1 && _dc.Settings.AllowOnlySupportedMedia == false)
          {
              return this.GetMediaList();
          }

          IList<Media> lstMedia = new List<Media>();
          if (_dc != null && _dc.MediaList != null && _dc.DeviceList != null)
          {
              foreach (string deviceID in DeviceIDList)
              {
                  Device dev = GetDevice(deviceID);
                  if (dev != null && dev.SupportedMedia != null)
                  {
                    IList<Media> mediaList = dev.SupportedMedia;
                    if (mediaList != null)
                    {
                        foreach (Media med in mediaList)
                        {
                            if (dev.DefaultMediaID == med.MediaID)
                            {
                                DefaultMedia = med;
                            }
                            // Relies on Media equality, so an item listed by two devices appears
                            // only once.
                            if (!lstMedia.Contains(med))
                            {
                               lstMedia.Add(med);
                            }
                        }
                     }
                   }
                }
          }
          if (lstMedia.Count <= 0)
          {
              return this.GetMediaList();
          }

          return lstMedia;
      }


      /// <summary>
      /// Every billing code in key order, or an empty list when there are none.
      /// </summary>
      public IList<BillingTypeCode> GetBillingCodes()
      {
          IList<BillingTypeCode> lstBC = new List<BillingTypeCode>();
          if (_dc != null && _dc.BillingCodes != null && _dc.BillingCodes.Count > 0)
          {
              ICollection keys = _dc.BillingCodes.Keys;
              foreach (string key in keys)
              {
                  lstBC.Add((BillingTypeCode)_dc.BillingCodes[key]);
              }
          }

          return lstBC;
      }

      /// <summary>
      /// Returns all comments. If several are marked as default, DefaultComment is the last one in
      /// key order; it is null when none is marked.
      /// </summary>
      public IList<GlobalComment> GetNotes(out GlobalComment DefaultComment)
      {
          IList<GlobalComment> lstNotes = new List<GlobalComment>();
          DefaultComment = null;
          if (_dc != null && _dc.GloablComments != null && _dc.GloablComments.Count > 0)
          {
              ICollection keys = _dc.GloablComments.Keys;
              foreach (string key in keys)
              {
                  GlobalComment gc= (GlobalComment)_dc.GloablComments[key];
                  lstNotes.Add(gc);
                  if (gc.IsDefault)
                  {
                      DefaultComment = gc;
                  }
              }
          }

          return lstNotes;
      }

      /// <summary>
      /// An empty ID, "none" in any case, or a missing cache counts as enabled, which lets a field
      /// with no parent pass. Built-in IDs return the negation of their disabled flag in Settings,
      /// and false when Settings is null. Any other ID is enabled only if it has a definition that
      /// is not disabled, so an unknown ID gives false.
      /// </summary>
      public bool IsFieldEnabled(string FiledId)
      {
          if (string.IsNullOrEmpty(FiledId))
          {
              return true;
          }
          if (string.Compare(FiledId, "none",true) == 0)
          {
              return true;
          }
          if (_dc == null)
          {
              return true;
          }

          if (FiledId == DataCache._DefaultNotesFieldID)
          {
              if (_dc.Settings != null)
              {
                  return !_dc.Settings.IsCommentsDisabled;
              }
          }
          else if (FiledId == DataCache._DefaultBillingCodeFieldID)
          {
              if (_dc.Settings != null)
              {
                  return !_dc.Settings.IsBillingCodesDisabled;
              }
          }
          else if (FiledId == DataCache._DefaultMediaFieldID)
          {
              if (_dc.Settings != null)
              {
                  return !_dc.Settings.IsMediaDisabled;
              }
          }
          else if (_dc != null && _dc.BillingFields != null && _dc.BillingFields.Count > 0 && _dc.BillingFields.ContainsKey(FiledId))
          {
              PopupBillingField bf = (PopupBillingField)_dc.BillingFields[FiledId];
              return bf != null && !bf.IsDisabled;
          }

          return false;
      }

      /// <summary>
      /// Built-in IDs get their plural name from Settings, and other IDs from their definition. An
      /// unknown ID, a missing cache or missing Settings gives an empty string.
      /// </summary>
      public string GetDisplayName(string FiledId)
      {
          if (_dc == null)
          {
              return string.Empty; 
          }

          if (FiledId == DataCache._DefaultNotesFieldID)
          {
              if (_dc.Settings != null)
              {
                  return _dc.Settings.CommentsPluralName;
              }
          }
          else if (FiledId == DataCache._DefaultBillingCodeFieldID)
          {
              if (_dc.Settings != null)
              {
                  return _dc.Settings.BillingCodePluralName;
              }
          }
          else if (FiledId == DataCache._DefaultMediaFieldID)
          {
              if (_dc.Settings != null)
              {
                  return _dc.Settings.MediaPluralName;
              }
          }
          else if (_dc != null && _dc.BillingFields != null && _dc.BillingFields.Count > 0 && _dc.BillingFields.ContainsKey(FiledId))
          {
              PopupBillingField bf = (PopupBillingField)_dc.BillingFields[FiledId];
              return bf.PluralName;
          }
        
          return string.Empty;
      }

      /// <summary>
      /// Editable by default when there is no cache or no settings.
      /// </summary>
      public bool IsNotesControlEditable()
      {
          if (_dc == null || _dc.Settings == null)
          {
              return true;
          }

          return _dc.Settings.IsCommentsCanEdit;
      }

      /// <summary>
      /// Returns the type of the predefined custom field, or DropDown when that field has no
      /// definition.
      /// </summary>
      public eFiledSelectionType GetCustomFieldType()
      {
          if (_dc != null && _dc.BillingFields != null)
          {
              PopupBillingField bf = (PopupBillingField)_dc.BillingFields[DataCache._DefaultCustomFieldFiledID];
              if (bf != null)
              {
                  return bf.FieldType;
              }
          }
          return eFiledSelectionType.DropDown;
      }

      /// <summary>
      /// value must not be null. The billing code is looked up by the value's BillingTypeID; it is
      /// null when the value has no extended properties, no type ID or an unknown type ID. isLocked
      /// is true only when extended properties exist and Flags is 1.
      /// </summary>
      public BillingTypeCode GetBillingCodeDetails(PopupBillingFieldValue value,out bool isLocked)
      {
          isLocked = false;

          BillingTypeCode bc = null;

          if (value.ExtendedProperties != null)
          {
              if (!string.IsNullOrEmpty(value.ExtendedProperties.BillingTypeID) && _dc.BillingCodes != null)
              {
                  bc = (BillingTypeCode)_dc.BillingCodes[value.ExtendedProperties.BillingTypeID];
              }
              if (value.Flags == 1)
              {
                  isLocked = true;
              }

          }

          return bc;
      }

      public PopupBillingField GetFieldDef(string FieldID)
      {
          PopupBillingField field=null;
          if(_dc!=null && _dc.BillingFields!=null)
          {
              field=(PopupBillingField)_dc.BillingFields[FieldID];
          }
          
          return field;
      }

      /// <summary>
      /// A missing cache gives true, and so does a cache with no field definitions. When
      /// definitions are present, an unknown custom ID gives false. The built-in IDs read Settings
      /// directly and expect it to be set.
      /// </summary>
      public bool IsFiledRequired(string FiledId)
      {
          if (_dc == null)
          {
              return true;
          }

          if (FiledId == DataCache._DefaultNotesFieldID)
          {
              return _dc.Settings.IsCommentsRequired;
          }
          else if (FiledId == DataCache._DefaultBillingCodeFieldID)
          {
              return _dc.Settings.IsBillingTypeRequired;
          }
          else if (FiledId == DataCache._DefaultMediaFieldID)
          {
              return _dc.Settings.IsMediaRequired;
          }
          else if (_dc != null && _dc.BillingFields != null && _dc.BillingFields.Count > 0)
          {
              PopupBillingField bf = (PopupBillingField)_dc.BillingFields[FiledId];
              return bf != null && bf.IsRequired;
          }

          return true;
      }

      /// <summary>
      /// A field with no definition, or whose ParentFieldID is empty or "none", counts as having an
      /// enabled parent. Otherwise the parent's own IsFieldEnabled result is returned.
      /// </summary>
      public  bool IsParentFieldEnabled(string FiledId)
      {
          PopupBillingField fieldDef = GetFieldDef(FiledId); 
          if (fieldDef == null)
          {
              return true;
          }

          bool bValue = this.IsFieldEnabled(fieldDef.ParentFieldID);
          return bValue;
      }

      /// <summary>
      /// Looks up the device by its exact ID only, unlike GetDevice. Anything unknown is treated as
      /// supported: no cache, no device list, an unknown device, or a device with a missing or
      /// empty supported-media list all give true. Only a device with a non-empty list can reject
      /// MediaID.
      /// </summary>
      public bool IsMediaSupportdByDevice(string DeviceId,string MediaID)
      {
          if (_dc != null && _dc.DeviceList != null)
          {
              Device dev = (Device)_dc.DeviceList[DeviceId];
              if (dev != null && dev.SupportedMedia != null && dev.SupportedMedia.Count > 0)
              {
                  foreach (Media media in dev.SupportedMedia)
                  {
                      if (media.MediaID == MediaID)
                          return true;
                  }
                  return false;
              }
              else
              {
                  return true;
              }
          }
          else
          {
              return true;
          }
      }

      /// <summary>
      /// Returns null rather than an empty list when there are no definitions, so callers must
      /// check for null.
      /// </summary>
      public IList<PopupBillingField> BillingFields
      {
          get
          {
              IList<PopupBillingField> lstFields = null;

              if (_dc != null && _dc.BillingFields != null && _dc.BillingFields.Count > 0)
              {
                  ICollection keys = _dc.BillingFields.Keys;

                  foreach (string key in keys)
                  {
                      PopupBillingField bf = (PopupBillingField)_dc.BillingFields[key];
                      if (bf != null)
                      {
                          if (lstFields == null)
                          {
                              lstFields = new List<PopupBillingField>();
                          }
                          lstFields.Add(bf);
                      }
                  }
              }

              return lstFields;
          }
      }


      /// <summary>
      /// Keeps the fields that are not disabled and whose parent passes IsFieldEnabled. They are
      /// sorted ascending by PredefinedFieldType, with ties left in key order. Returns null, not an
      /// empty list, when no field qualifies.
      /// </summary>
      public IList<PopupBillingField> ActiveBillingFields
      {
          get
          {
              IList<PopupBillingField> lstFields = null;

              IList<PopupBillingField> lstFieldsTemp = new List<PopupBillingField>();
              if (_dc != null && _dc.BillingFields != null && _dc.BillingFields.Count > 0)
              {
                  ICollection keys = _dc.BillingFields.Keys;

                  foreach (string key in keys)
                  {
                      PopupBillingField bf = (PopupBillingField)_dc.BillingFields[key];
                      if (bf != null && !bf.IsDisabled && IsFieldEnabled(bf.ParentFieldID))
                      {
                          lstFieldsTemp.Add(bf);
                      }
                  }
              }

              if (lstFieldsTemp != null && lstFieldsTemp.Count > 0)
              {
                  var items = from item in lstFieldsTemp orderby item.PredefinedFieldType select item;
                  if (items != null)
                  {
                      lstFields = items.ToList<PopupBillingField>();
                  }

              }

              return lstFields;
          }
      }

      /// <summary>
      /// Finds the parent value through the cache's GetBillingFiledValue, then the sub-value
      /// through the sub-field table. Any miss or exception yields an empty string instead of a
      /// name.
      /// </summary>
      public string GetSubFieldValueName(string ParetnFiledID, string ParetntFiledvalue,string SubFiledID, string SubFiledValue)
      {
          if (_dc == null)
          {
              return string.Empty;
          }

          try
          {
              PopupBillingFieldValue parentFiledValue = _dc.GetBillingFiledValue(ParetnFiledID, ParetntFiledvalue);
              if (parentFiledValue != null && parentFiledValue.SubFieldValues != null)
              {
                  Hashtable hashTable = (Hashtable)parentFiledValue.SubFieldValues[SubFiledID];
                  if (hashTable != null && hashTable.ContainsKey(SubFiledValue))
                  {
                      PopupBillingFieldValue temp = (PopupBillingFieldValue)hashTable[SubFiledValue];
                      if (temp != null)
                      {
                          return temp.Name;
                      }
                  }

              }
          }
          catch (Exception)
          {
              return string.Empty;
          }
             


          return string.Empty;
      }


      /// <summary>
      /// Lists the distinct departments named by project field values. Names are compared ignoring
      /// case, and the name and ID of the first value met in key order are kept: "Sales" with ID 7
      /// followed by "sales" with ID 8 gives one entry, Sales with ID 7. Returns null when there is
      /// no cache, no project values or an exception. Returns an empty list when no project value
      /// names a department.
      /// </summary>
      public List<DepartmentInfo> GetDepartments()
      {
          if (_dc == null)
          {
              return null;
          }

          try
          {
              if (_dc.BillingFieldValues != null)
              {
                 Hashtable hashTable = (Hashtable)_dc.BillingFieldValues[DataCache._DefaultProjectFieldID];
                 if (hashTable != null)
                 {
                     
                     IList<PopupBillingFieldValue> lstValues = new List<PopupBillingFieldValue>();
                     foreach (PopupBillingFieldValue vValue in hashTable.Values)
                     {
                         lstValues.Add(vValue);
                     }
                     if (lstValues != null)
                     {
                         var items = from fv in lstValues where fv.ExtendedProperties != null && !string.IsNullOrEmpty(fv.ExtendedProperties.DepartmenyName) select fv;
                         if (items != null)
                         {
                             List<DepartmentInfo> lstDepartments = new List<DepartmentInfo>();
                             foreach (PopupBillingFieldValue fieldValue in items)
                             {
                                 bool bFound = false;
                                 foreach (DepartmentInfo departmentInfo in lstDepartments)
                                 {
                                     if (string.Compare(departmentInfo.Name, fieldValue.ExtendedProperties.DepartmenyName, true) == 0)
                                     {
                                         bFound = true;
                                         break;
                                     }
                                 }
                                 if (!bFound)
                                 {
                                     DepartmentInfo departInfo = new DepartmentInfo();
                                     departInfo.Name = fieldValue.ExtendedProperties.DepartmenyName;
                                     departInfo.ID = fieldValue.ExtendedProperties.DepartmentID;

                                     lstDepartments.Add(departInfo);
                                 }
                             }

                             return lstDepartments;
                         }
                     }



                 }
              }
          }
          catch (Exception)
          {
          }

          return null;
      }

      /// <summary>
      /// Name-only variant. A value is added once for each filter name that matches its department
      /// name ignoring case, so a name repeated in the filter adds the value again. Values without
      /// a department name are dropped, and a null or empty filter returns every value.
      /// </summary>
      public IList<PopupBillingFieldValue> GetFieldValues(string FiledID, int DisplayOption, IList<string> DepartmentFilter)
      {
          IList<PopupBillingFieldValue> lstVaues = new List<PopupBillingFieldValue>();
          if (_dc != null && _dc.BillingFieldValues != null)
          {
              if (DepartmentFilter == null || DepartmentFilter.Count <= 0)
              {
                  return GetFieldValues(FiledID, DisplayOption);
              }

              Hashtable valueList = (Hashtable)_dc.BillingFieldValues[FiledID];
              if (valueList != null)
              {
                  ICollection keys = valueList.Keys;
                  foreach (string key in keys)
                  {
                      PopupBillingFieldValue bfv = (PopupBillingFieldValue)valueList[key];
                      bfv.DisplayOption = DisplayOption;

                      if (bfv.ExtendedProperties != null && !string.IsNullOrEmpty(bfv.ExtendedProperties.DepartmenyName))
                      {
                          foreach (string department in DepartmentFilter)
                          {
                              if (bfv.ExtendedProperties.DepartmenyName.ToLower() == department.ToLower())
                              {
                                  lstVaues.Add(bfv);
                              }
                          }
                      }
                  }
              }
          }
          return lstVaues;
      }

    }
}
