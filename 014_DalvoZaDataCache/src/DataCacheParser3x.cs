/*
 * Reads a data cache XML document in one forward pass and fills the cache object held by the base
 * class. It covers server details, cache version, projects with their phases, billing codes,
 * media, devices, notes, popup settings, custom field values, activity dispatch, the helper entry
 * and plugins. Parse drives the pass and hands each recognised element to a section parser. Each
 * section parser reads attributes and child elements from the shared reader, logs and swallows its
 * own exceptions, and reports success as a bool. GetFiled lazily creates the project, phase and
 * custom field definitions in BillingFields that several sections attach values and options to.
 * Some sections look up data built by earlier ones, so document order matters: medialist must come
 * before devicelist, and projectlist before billingpopupdata and customfields.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Xml;
using Cyvaro.FrameWork.LogManagement;
using ICSharpCode.SharpZipLib.Zip;

using DalvoZa.Data;
using DalvoZa.DataCache;
using DalvoZa.Common;
using DalvoZa.PluginManagement;

namespace DalvoZa.DataCache
{
    /// <summary>
    /// Works entirely on state inherited from DataCacheParser: the section parsers all read from
    /// and advance the one shared _reader, and write into the one shared _dcCurrent cache object.
    /// </summary>
    public class DataCacheParser3x : DataCacheParser
    {
        /// <summary>
        /// Hands the reader and access policy straight to the base class and adds no state of its
        /// own.
        /// </summary>
        public DataCacheParser3x(XmlReader r,AccessPolicy apl):base(r,apl)
        {            
        }

        /// <summary>
        /// Returns the billing field definition registered under FieldID in the current cache. When
        /// none exists and bCreateIfNotExists is true, it builds one, registers it and returns it.
        /// With the flag false, a null result tells the caller that the section that defines the
        /// field has not been parsed yet.
        /// </summary>
        PopupBillingField GetFiled(string FieldID,bool bCreateIfNotExists)
        {
            PopupBillingField retVal=null;
            // The Hashtable indexer yields null for a missing key, and casting null succeeds, so a
            // lookup miss falls through to the creation branch rather than throwing.
            if (_dcCurrent != null && _dcCurrent.BillingFields != null)
            {
                retVal = (PopupBillingField)_dcCurrent.BillingFields[FieldID];
            }

            //If not found create a new instance and return
            if (retVal == null)
            {
                // Creation happens only on request; callers that pass false use the null result as
                // a signal that the section has not been read yet.
                if (bCreateIfNotExists)
                {
                    retVal = new PopupBillingField();
                    retVal.FieldID = FieldID;
                    // The predefined type comes from which default ID was asked for. For example,
                    // the phase ID produces a Phase field parented to the project field, and any
                    // ID matching none of the three defaults becomes CustomUser.
                    if (FieldID == DataCache._DefaultProjectFieldID)
                    {
                        retVal.PredefinedFieldType = (int)PopupBillingField.eBillingField.Project;
                    }
                    else if (FieldID == DataCache._DefaultPhaseFieldID)
                    {
                        retVal.PredefinedFieldType = (int)PopupBillingField.eBillingField.Phase;
                        // This parent link ties every phase definition to the project field,
                        // matching the dependency that ParsePhasesForProject registers with the
                        // Enumerator.
                        retVal.ParentFieldID = DataCache._DefaultProjectFieldID;
                    }
                    else if (FieldID == DataCache._DefaultCustomFieldFiledID)
                    {
                        retVal.PredefinedFieldType=(int)PopupBillingField.eBillingField.Custom;
                    }
                    else
                    {
                        retVal.PredefinedFieldType = (int)PopupBillingField.eBillingField.CustomUser;
                    }
                    // Registering the new field means later calls, including those with the flag
                    // false, get this same instance back. Options set through it in
                    // ParseBillingPopupData or ParseCustomFields therefore land on the shared
                    // definition.
                    _dcCurrent.BillingFields.Add(FieldID, retVal);
                }
            }
            // Null is returned only when the field was missing and creation was not requested.
            return retVal;
        }

        /// <summary>
        /// Reads server name, IP, FQDN and port from the attributes of the current abacus element.
        /// It returns true as soon as the element matches, even if it carries no attributes.
        /// </summary>
        bool ParseServerDetails()
        {
            bool retVal = false;
            XmlReaderNavigoter rp = new XmlReaderNavigoter(_reader);
            try
            {
                // The caller has already positioned the reader on the element, so this method only
                // inspects attributes and never moves into child nodes.
                if (_reader.NodeType == XmlNodeType.Element && _reader.Name == "abacus")
                {
                    retVal = true;
                    // Get the server name, address and port
                    if (_reader.HasAttributes)
                    {
                        while (_reader.MoveToNextAttribute())
                        {
                            // Attribute names other than the four handled ones are ignored. An
                            // empty value skips the assignment, so the property keeps whatever the
                            // cache already held.
                            string vName = _reader.Name;
                            switch (vName)
                            {
                                case "name":
                                    if (!String.IsNullOrEmpty(_reader.Value))
                                        _dcCurrent.ServerName = _reader.Value;
                                    break;
                                case "ip":
                                    if (!String.IsNullOrEmpty(_reader.Value))
                                        _dcCurrent.ServerIPAddres  = _reader.Value;
                                    break;
                                case "fqdn":
                                    if (!String.IsNullOrEmpty(_reader.Value))
                                        _dcCurrent.ServerFQDN  = _reader.Value;
                                    break;
                                case "port":
                                    if (!String.IsNullOrEmpty(_reader.Value))
                                        _dcCurrent.ServerPort  = Convert.ToInt32(_reader.Value);
                                    break;
                            }
                        }
                        // Moves the reader back from the last attribute to the owning element, so
                        // the caller's next Read continues from the element and not from inside
                        // its attribute list.
                        _reader.MoveToElement();
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogManager.Trace("DataCacheParser3x.ParseServerDetails", ex);
                retVal = false;
            }
            finally
            {
                // OnLeaving runs in finally, so it is reached on success, on early return and on
                // exception alike; every section parser uses this same pairing.
                rp.OnLeaving();
            }
            return retVal;
        }

        /// <summary>
        /// Reads the version attribute of the current datacache element into DataCacheVersion.
        /// Other attributes are ignored, and an empty version leaves the previous value in place.
        /// </summary>
        bool ParseDataCacheVersion()
        {
            bool retVal = false;
            XmlReaderNavigoter rp = new XmlReaderNavigoter(_reader);
            try
            {
                if (_reader.NodeType == XmlNodeType.Element && _reader.Name == "datacache")
                {
                    retVal = true;
                    // Get the version number
                    if (_reader.HasAttributes)
                    {
                        while (_reader.MoveToNextAttribute())
                        {
                            switch (_reader.Name)
                            {
                                case "version":
                                    if (!String.IsNullOrEmpty(_reader.Value))
                                        _dcCurrent.DataCacheVersion = _reader.Value;
                                    break;
                            }

                        }
                        _reader.MoveToElement();
                    }
                    // Returning from inside the try still runs the finally block, so OnLeaving is
                    // called before the value reaches the caller.
                    return true;
                }
            }
            catch (System.Exception ex)
            {
                LogManager.Trace("DataCacheParser3x.ReadDataCacheVersion", ex);
                retVal = false;
            }
            finally
            {
                rp.OnLeaving();
            }
            return retVal;
        }

        /// <summary>
        /// Builds the project value table from the project children of the current projectlist
        /// element, together with each project's phases. It ensures the project and phase field
        /// definitions exist. It returns true only when at least one project element was found.
        /// </summary>
        bool ParseProjectList()
        {
            bool retVal = false;
            // Read Projects and phases
            string tag = _reader.Name;
            XmlReaderNavigoter rp = new XmlReaderNavigoter(_reader);
            try
            {
                if (_reader.NodeType == XmlNodeType.Element && _reader.Name == "projectlist")
                {
                    //Get the Project Filed, If not found create a new one
                    PopupBillingField pbfProject = GetFiled(DataCache._DefaultProjectFieldID, true);
                    if (pbfProject == null)
                    {
                        LogManager.Trace("ParseProjectList", TraceCategoryType.Error, new string[] { "Failed to create field poject" });
                        return false;
                    }

                    //create the phase field
                    PopupBillingField pbfPhase = GetFiled(DataCache._DefaultPhaseFieldID, true);


                    // Declared outside the loop, so a project without a def_phase attribute passes
                    // on the last non-empty def_phase seen in an earlier project.
                    string defaultPhaseID = string.Empty;
                    int vCount = 0;
                    // ReadToDescendant moves into the first project child. When there is none, the
                    // method leaves retVal false and adds no project table.
                    if (_reader.ReadToDescendant("project"))
                    {
                        // Create a hash table to hold projects
                        Hashtable htProjects = new Hashtable();
                        retVal = true;
                        do
                        {
                            // The per-project try means a bad project element is logged and
                            // skipped, and the loop still moves on to the next project sibling.
                            try
                            {
                                vCount++;
                                //create new project field value 
                                PopupBillingFieldValue project = new PopupBillingFieldValue();
                                project.FieldID = DataCache._DefaultProjectFieldID;
                                // Flags is converted only when present; a non-numeric value throws
                                // into the per-project catch and drops that whole project.
                                string vAttr = _reader.GetAttribute("flags");
                                if (!String.IsNullOrEmpty(vAttr))
                                    project.Flags = Convert.ToInt32(vAttr);
                                
                                vAttr = string.Empty;
                                project.Number = _reader.GetAttribute("number");
                                // The project number doubles as the value ID and as the key in
                                // htProjects, so later lookups by number find this object.
                                project.FieldValueID = project.Number;

                                project.Name = _reader.GetAttribute("name");
                                project.ExtendedProperties = new PopupBillingFieldValueExtendedProperties();
                                project.ExtendedProperties.BillingTypeID = _reader.GetAttribute("def_billcode");
                                project.ExtendedProperties.DepartmenyName = _reader.GetAttribute("dept_name");

                                vAttr = string.Empty;
                                // A non-empty def_phase becomes the default for this project's
                                // phases and, through the carry-over above, for following projects
                                // that lack one.
                                vAttr = _reader.GetAttribute("def_phase");
                                if (!String.IsNullOrEmpty(vAttr))
                                    defaultPhaseID = vAttr;

                                // Hashtable.Add throws on a null or repeated number, which drops
                                // the project through the per-project catch. The project is added
                                // before its phases are read. ParsePhasesForProject fills
                                // SubFieldValues on this same object, so the table still sees the
                                // phases.
                                htProjects.Add(project.Number, project);
                                try
                                {
                                    //Parse the phases node for current project
                                    ParsePhasesForProject(project, defaultPhaseID);
                                }
                                catch (System.Exception ex)
                                {
                                    LogManager.Trace("ParsePhasesforProject", ex);
                                }
                            }
                            catch (System.Exception ex)
                            {
                                LogManager.Trace("ParseProject", ex);
                            }

                        } while (_reader.ReadToNextSibling("project"));

                        // Add is used rather than the indexer, so a second projectlist in one
                        // document throws here; the outer catch then reports false for that list.
                        _dcCurrent.BillingFieldValues.Add(DataCache._DefaultProjectFieldID, htProjects);
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogManager.Trace("DataCacheParser3x.ReadProjects", ex);
                retVal = false;
            }
            finally
            {
                rp.OnLeaving();
            }
            return retVal;
        }

        /// <summary>
        /// Replaces the cache's billing codes with the billcode children of the current
        /// billcodelist element, keyed by their id attribute.
        /// </summary>
        bool ParseBillingCodes()
        {
            bool retVal = false;
            XmlReaderNavigoter rp = new XmlReaderNavigoter(_reader);
            try
            {
                // Starts from the billcodelist element. When it has no billcode child, nothing is
                // cleared and the method returns false.
                if (_reader.ReadToDescendant("billcode"))
                {
                    retVal = true;
                    if (_dcCurrent.BillingCodes == null)
                    {
                        _dcCurrent.BillingCodes = new Hashtable();
                    }
                    // Clearing happens only after at least one billcode is found, so an empty list
                    // keeps the codes loaded earlier.
                    _dcCurrent.BillingCodes.Clear();

                    do
                    {
                        BillingTypeCode billingType = new BillingTypeCode();

                        billingType.BillingTypeID = _reader.GetAttribute("id");
                        billingType.Description = _reader.GetAttribute("name");
                        // Name and Description both take the name attribute.
                        billingType.Name = billingType.Description;

                        // A repeated or missing id makes Add throw. The catch then returns false,
                        // and the codes added before the failure stay in the table.
                        _dcCurrent.BillingCodes.Add(billingType.BillingTypeID, billingType);

                    } while (_reader.ReadToNextSibling("billcode"));
                    return true;
                }
            }
            catch (System.Exception ex)
            {
                LogManager.Trace("DataCacheParser3x.ParseBillingCodes", ex);
                retVal = false;
            }
            finally
            {
                rp.OnLeaving();
            }

            return retVal;
        }                

        /// <summary>
        /// Reads the phases block under the current project element into a phase table and stores
        /// it in the project's SubFieldValues under the phase field ID. It also registers phase as
        /// dependent on project. A project with no phases block counts as success.
        /// </summary>
        bool ParsePhasesForProject(PopupBillingFieldValue vProject, string defaultPhase)
        {
            bool retVal = false;
            XmlReaderNavigoter rp = new XmlReaderNavigoter(_reader);
            try
            {
                // Searches below the current project element only. The absence of a phases element
                // is a normal case and returns true without touching the project.
                if (_reader.ReadToDescendant("phases"))
                {
                    //Add the phase field
                    PopupBillingField pbfPhase = GetFiled(DataCache._DefaultPhaseFieldID, true);
                    // The project field is looked up without creation, since ParseProjectList has
                    // already created it before calling here.
                    PopupBillingField pbfProject = GetFiled(DataCache._DefaultProjectFieldID, false);
                    if (pbfPhase == null || pbfProject==null)
                    {
                        LogManager.Trace("Process phases", TraceCategoryType.Error, new string[] {"Project phase filed not cretaed"});
                        return false;
                    }

                    // Registered every time a project with phases is seen, so the dependency is
                    // recorded once per such project, not once per document.
                    _dcCurrent.Enumerator.AddDependentField(pbfProject.FieldID,DataCache._DefaultPhaseFieldID);

                    if (_reader.ReadToDescendant("phase"))
                    {
                        Hashtable htPhases = new Hashtable();
                        retVal = true;
                        do
                        {
                            PopupBillingFieldValue phase=new PopupBillingFieldValue();
                            phase.Number = _reader.GetAttribute("number");
                            phase.Name = _reader.GetAttribute("name");
                            // An empty default means no phase of this project is flagged.
                            // Otherwise the numbers are compared case-insensitively: a default of
                            // "P01" marks a phase numbered "p01".
                            if (!String.IsNullOrEmpty(defaultPhase))
                            {
                                // ToLower on a phase without a number attribute throws when a
                                // default is set. The catch then returns false and discards the
                                // phases gathered so far for this project.
                                if (phase.Number.ToLower() == defaultPhase.ToLower())
                                {
                                    phase.IsDefault = true;
                                }
                            }

                            // Each phase records its owning project's number, which is how it
                            // links back to the entry in htProjects.
                            phase.ParentID = vProject.Number;

                            // Phase numbers must be unique within a project; a duplicate throws
                            // and none of this project's phases are attached.
                            htPhases.Add(phase.Number, phase);
                        }
                        while (_reader.ReadToNextSibling("phase"));
                        if (htPhases.Count > 0)
                        {
                            if (vProject.SubFieldValues == null)
                            {
                                vProject.SubFieldValues = new Hashtable();
                            }
                            // SubFieldValues holds one table per sub-field ID; the phase table is
                            // stored under the phase field ID next to any custom field table added
                            // later.
                            vProject.SubFieldValues.Add(DataCache._DefaultPhaseFieldID, htPhases);
                        }
                    }
                }
                else
                {
                    // No phases are found for the project. Return true
                    return true;
                }

            }
            catch (System.Exception ex)
            {
                LogManager.Trace("DataCacheParser3x.ParsePhasesForProject", ex);
                // Only exceptions raised before the table is attached reach here, so a failed
                // project ends up with no phase table at all rather than a partial one.
                retVal = false;
            }

            finally
            {
                rp.OnLeaving();
            }
            return retVal;
        }

        /// <summary>
        /// Replaces the cache's media list with the media children of the current medialist
        /// element, keyed by id. It returns true only when at least one media element exists.
        /// </summary>
        bool ParseMediaList()
        {
            XmlReaderNavigoter rp = new XmlReaderNavigoter(_reader);
            bool retVal = false;
            try
            {
                if (_reader.ReadToDescendant("media"))
                {
                    if (_dcCurrent.MediaList == null)
                    {
                        _dcCurrent.MediaList = new Hashtable();
                    }
                    // Cleared only once a media child is known to exist, so an empty medialist
                    // keeps the previous entries.
                    _dcCurrent.MediaList.Clear();

                    retVal = true;

                    do
                    {
                        Media media = new Media();

                        media.MediaID = _reader.GetAttribute("id");
                        media.Name = _reader.GetAttribute("name");

                        // ParseDevices resolves a device's supported media through this table, so
                        // the medialist element must come before devicelist in the document.
                        _dcCurrent.MediaList.Add(media.MediaID, media);

                    }
                    while (_reader.ReadToNextSibling("media"));
                    
                }
            }
            catch (System.Exception ex)
            {
                LogManager.Trace("DataCacheParser3x.ParseMediaList", ex);
                retVal = false;
            }
            finally
            {
                rp.OnLeaving();
            }

            return retVal;
        }

        /// <summary>
        /// Applies popup configuration from the config, fieldsoptions, displayoptions and
        /// pr_settings children of billingpopupdata. These set limits, required and disabled flags
        /// and display names on the project and phase fields and on the cache Settings. It starts
        /// out successful, so a block with none of these children still returns true.
        /// </summary>
        bool ParseBillingPopupData()
        {
            bool retVal = true;
            XmlReaderNavigoter rp = new XmlReaderNavigoter(_reader);

            // Both fields are fetched without creation, so this section depends on projectlist
            // having been parsed earlier in the same document.
            PopupBillingField pbfProject = GetFiled(DataCache._DefaultProjectFieldID, false);
            PopupBillingField pbfPhase = GetFiled(DataCache._DefaultPhaseFieldID, false);
            if (pbfProject == null || pbfPhase == null)
            {
                LogManager.Trace("ParseBillingPopupData", TraceCategoryType.Error, new string[] { "Project phase filed are empty" });
                return false;
            }

            try
            {
                // The config child is looked up first. The later sections are then found with
                // ReadToNextSibling, which only moves forward, so the expected order is config,
                // fieldsoptions, displayoptions, pr_settings.
                if (_reader.ReadToDescendant("config"))
                {
                    if (_dcCurrent.Settings == null)
                    {
                        // Settings is created only in this branch; the later sections write to
                        // Settings and rely on it already existing.
                        _dcCurrent.Settings = new PopupSettings();
                    }
                    //plugin configurations
                    string vAttrName = _reader.GetAttribute("maxbatchcount");
                    if (!string.IsNullOrEmpty(vAttrName))
                    {
                        // Each numeric limit is set only when its attribute is present, so a
                        // missing one keeps the earlier value. Non-numeric text throws and ends
                        // the whole method through the catch.
                        _dcCurrent.Settings.MaxBatchPrintCount = Convert.ToInt32(vAttrName);
                    }

                    vAttrName = string.Empty;
                    vAttrName = _reader.GetAttribute("maxsnoozetime");
                    if (!string.IsNullOrEmpty(vAttrName))
                    {
                        _dcCurrent.Settings.MaxSnoozeTimeInSeconds = Convert.ToInt32(vAttrName);
                    }

                    vAttrName = string.Empty;
                    vAttrName = _reader.GetAttribute("maxsnoozeclicks");
                    if (!string.IsNullOrEmpty(vAttrName))
                    {
                        _dcCurrent.Settings.MaxSnoozeClicks = Convert.ToInt32(vAttrName);
                    }

                    vAttrName = string.Empty;
                    vAttrName = _reader.GetAttribute("maxbatchprinttimeout");
                    if (!string.IsNullOrEmpty(vAttrName))
                    {
                        _dcCurrent.Settings.MaxBatchPrintTimeOutinSeconds = Convert.ToInt32(vAttrName);
                    }

                    vAttrName = string.Empty;
                    vAttrName = _reader.GetAttribute("cacherefreshtime");
                    if (!string.IsNullOrEmpty(vAttrName))
                    {
                        _dcCurrent.Settings.CacheRefreshTimeInSeconds = Convert.ToInt32(vAttrName);
                    }

                }

                // Moves forward past config to the fieldsoptions sibling; anything not found here
                // is simply skipped.
                if (_reader.ReadToNextSibling("fieldsoptions"))
                {
                    //Project options
                    bool bProjReauired = false;
                    string vValue = _reader.GetAttribute("project_required");
                    // Only the exact text "1" means true. A missing attribute (null) or any other
                    // value gives false, so every flag in this block is reset on each parse.
                    if (vValue == "1")
                    {
                        bProjReauired = true;
                    }
                    bool bProjDisabled = false;
                    vValue = string.Empty;
                    vValue = _reader.GetAttribute("disable_project");
                    if (vValue == "1")
                    {
                        bProjDisabled = true;
                    }

                    // Required and disabled are written onto the shared field definitions returned
                    // by GetFiled, which are the same objects stored in BillingFields.
                    pbfProject.IsRequired = bProjReauired;
                    pbfProject.IsDisabled = bProjDisabled;

                    //phase options
                    bool bPhasRequired = false;
                    vValue = string.Empty;
                    vValue = _reader.GetAttribute("phase_required");
                    if (vValue == "1")
                    {
                        bPhasRequired = true;
                    }
                    bool bPhaseDisabled = false;
                    vValue = string.Empty;
                    vValue = _reader.GetAttribute("disable_phase");
                    if (vValue == "1")
                    {
                        bPhaseDisabled = true;
                    }
                    pbfPhase.IsRequired = bPhasRequired;
                    pbfPhase.IsDisabled = bPhaseDisabled;

                    //Billingcode Options
                    vValue = string.Empty;
                    // Unlike the numeric limits, these flags always get a value: present as "1"
                    // means true, anything else means false.
                    vValue = _reader.GetAttribute("billcode_required");
                    if (vValue == "1")
                    {
                        _dcCurrent.Settings.IsBillingTypeRequired  = true;
                    }
                    else
                    {
                        _dcCurrent.Settings.IsBillingTypeRequired  = false;
                    }

                    vValue = string.Empty;
                    vValue = _reader.GetAttribute("disable_billcode");
                    if (vValue == "1")
                    {
                        _dcCurrent.Settings.IsBillingCodesDisabled  = true;
                    }
                    else
                    {
                        _dcCurrent.Settings.IsBillingCodesDisabled  = false;
                    }

                    vValue = string.Empty;
                    vValue = _reader.GetAttribute("media_required");
                    if (vValue == "1")
                    {
                        _dcCurrent.Settings.IsMediaRequired  = true;
                    }
                    else
                    {
                        _dcCurrent.Settings.IsMediaRequired  = false;
                    }
                    vValue = string.Empty;
                    vValue = _reader.GetAttribute("disable_media");
                    if (vValue == "1")
                    {
                        _dcCurrent.Settings.IsMediaDisabled  = true;
                    }
                    else
                    {
                        _dcCurrent.Settings.IsMediaDisabled  = false;
                    }

                    //notes options
                    vValue = string.Empty;
                    vValue = _reader.GetAttribute("notes_required");
                    if (vValue == "1")
                    {
                        _dcCurrent.Settings.IsCommentsRequired  = true;
                    }
                    else
                    {
                        _dcCurrent.Settings.IsCommentsRequired  = false;
                    }
                    vValue = string.Empty;
                    vValue = _reader.GetAttribute("edit_notes");
                    // This flag is inverted compared with its neighbours: edit_notes "0" allows
                    // editing, while "1", any other value or a missing attribute forbids it.
                    if (vValue == "0")
                    {
                        _dcCurrent.Settings.IsCommentsCanEdit  = true;
                    }
                    else
                    {
                        _dcCurrent.Settings.IsCommentsCanEdit  = false;
                    }
                    vValue = string.Empty;
                    vValue = _reader.GetAttribute("disable_notes");
                    if (vValue == "1")
                    {
                        _dcCurrent.Settings.IsCommentsDisabled  = true;
                    }
                    else
                    {
                        _dcCurrent.Settings.IsCommentsDisabled  = false;
                    }

                    //Server options
                    vValue = string.Empty;
                    vValue = _reader.GetAttribute("lock_serversettings");
                    if (vValue == "1")
                    {
                        _dcCurrent.Settings.LockServerSettings  = true;
                    }
                    else
                    {
                        _dcCurrent.Settings.LockServerSettings  = false;
                    }

                    vValue = string.Empty;
                    vValue = _reader.GetAttribute("disable_balloontips");
                    if (vValue == "1")
                    {
                        _dcCurrent.Settings.DisableBallonTips  = true;
                    }
                    else
                    {
                        _dcCurrent.Settings.DisableBallonTips  = false;
                    }
                    vValue = string.Empty;
                    vValue = _reader.GetAttribute("enable_sendfiles_toarc");                    
                    // Same rule as the flags above, written as a conditional: true only for the
                    // text "1".
                    _dcCurrent.Settings.EnableSendFilesToARC = vValue == "1" ? true : false;

                    vValue = string.Empty;
                    vValue = _reader.GetAttribute("enable_sharefiles_usingpopup");
                    _dcCurrent.Settings.EnableShareFilesUsingPopup = vValue == "1" ? true : false;

                    // These four values are copied as given and are null when the attribute is
                    // absent.
                    _dcCurrent.Settings.Dalsarix_PartnerID = _reader.GetAttribute("isd_patnetid");
                    _dcCurrent.Settings.Dalsarix_ServiceURL  = _reader.GetAttribute("isd_url");
                    _dcCurrent.Settings.Dalsarix_User  = _reader.GetAttribute("isd_user");
                    _dcCurrent.Settings.DalsaRix_AccountID  = _reader.GetAttribute("isd_acc");
                }

                // Reads display names and list behaviour flags. Each name falls back to a fixed
                // default when its attribute is missing or empty.
                if (_reader.ReadToNextSibling("displayoptions"))
                {
                    //Plural names
                    string vPluralName = _reader.GetAttribute("display_project");
                    // For example, no display_project attribute gives the project field the plural
                    // name "Project List".
                    if (string.IsNullOrEmpty(vPluralName))
                    {
                        vPluralName = "Project List";
                    }
                    pbfProject.PluralName = vPluralName;

                    vPluralName = string.Empty;
                    vPluralName = _reader.GetAttribute("display_project_pref");
                    if (!string.IsNullOrEmpty(vPluralName))
                    {
                        // The project display option is set only when given, keeping any earlier
                        // value. The phase option below instead defaults to 0 when the attribute
                        // is missing.
                        pbfProject.DisplayOption = Convert.ToInt32(vPluralName);
                    }

                    // Held in a local so the phase display option is always written, with 0 when
                    // display_phase_pref is absent.
                    int nPhaseDispalyOption = 0;
                    vPluralName = string.Empty;
                    vPluralName = _reader.GetAttribute("display_phase_pref");
                    if (!string.IsNullOrEmpty(vPluralName))
                    {
                        nPhaseDispalyOption = Convert.ToInt32(vPluralName);
                    }

                    vPluralName = string.Empty;
                    vPluralName = _reader.GetAttribute("display_phase");
                    if (string.IsNullOrEmpty(vPluralName))
                    {
                        vPluralName = "Phase List";
                    }
                    pbfPhase.PluralName = vPluralName;
                    pbfPhase.DisplayOption = nPhaseDispalyOption;


                    vPluralName = string.Empty;
                    vPluralName = _reader.GetAttribute("display_billcode");
                    if (string.IsNullOrEmpty(vPluralName))
                    {
                        vPluralName = "Billing Code";
                    }
                    _dcCurrent.Settings.BillingCodePluralName = vPluralName;


                    vPluralName = string.Empty;
                    vPluralName = _reader.GetAttribute("display_media");
                    if (string.IsNullOrEmpty(vPluralName))
                    {
                        vPluralName = "Media";
                    }
                    _dcCurrent.Settings.MediaPluralName  = vPluralName;


                    vPluralName = string.Empty;
                    vPluralName = _reader.GetAttribute("display_notes");
                    if (string.IsNullOrEmpty(vPluralName))
                    {
                        vPluralName = "Comments";
                    }
                    _dcCurrent.Settings.CommentsPluralName  = vPluralName;

                    vPluralName = string.Empty;
                    vPluralName = _reader.GetAttribute("display_user");
                    if (string.IsNullOrEmpty(vPluralName))
                    {
                        vPluralName = "User";
                    }
                    _dcCurrent.Settings.UserPluralName  = vPluralName;

                    vPluralName = string.Empty;
                    vPluralName = _reader.GetAttribute("display_pin");
                    if (string.IsNullOrEmpty(vPluralName))
                    {
                        vPluralName = "Pin";
                    }
                    _dcCurrent.Settings.PinPluralName = vPluralName;


                    vPluralName = string.Empty;
                    vPluralName = _reader.GetAttribute("disable_bpposition");
                    // The variable holding display names is reused for these flags; as before,
                    // only "1" yields true.
                    if (vPluralName == "1")
                    {
                        _dcCurrent.Settings.DisablePopupPosition = true;
                    }
                    else
                    {
                        _dcCurrent.Settings.DisablePopupPosition = false;
                    }

                    vPluralName = string.Empty;
                    vPluralName = _reader.GetAttribute("disable_autoselectlastitems");
                    if (vPluralName == "1")
                    {
                        _dcCurrent.Settings.DisableAutoSelectLastItem = true;
                    }
                    else
                    {
                        _dcCurrent.Settings.DisableAutoSelectLastItem = false;
                    }

                    // Disable department filter
                    vPluralName = string.Empty;
                    vPluralName = _reader.GetAttribute("disable_departmentfilter");
                    if (vPluralName == "1")
                    {
                        _dcCurrent.Settings.DisableDepartmentFilter = true;
                    }
                    else
                    {
                        _dcCurrent.Settings.DisableDepartmentFilter = false;
                    }

                    // Only avaialble media
                    vPluralName = string.Empty;
                    vPluralName = _reader.GetAttribute("allow_onlyavailablemedia");
                    if (vPluralName == "1")
                    {
                        _dcCurrent.Settings.AllowOnlySupportedMedia = true;
                    }
                    else
                    {
                        _dcCurrent.Settings.AllowOnlySupportedMedia = false;
                    }

                    vPluralName = string.Empty;
                    vPluralName = _reader.GetAttribute("allow_addnewproject");
                    if (vPluralName == "1")
                    {
                        _dcCurrent.Settings.AllowAddNewProject = true;
                    }
                    else
                    {
                        _dcCurrent.Settings.AllowAddNewProject = false;
                    }

                    // New Project validation
                    vPluralName = string.Empty;
                    vPluralName = _reader.GetAttribute("newproject_validate");
                    if (!string.IsNullOrEmpty(vPluralName))
                    {
                        // NewProjectValidation is set only when present; the other settings in
                        // this block are overwritten on every parse.
                        _dcCurrent.Settings.NewProjectValidation = Convert.ToInt32(vPluralName);
                    }

                    //enable WM lins
                    vPluralName = string.Empty;
                    vPluralName = _reader.GetAttribute("enable_wmlink");
                    bool retval = false;
                    if (!string.IsNullOrEmpty(vPluralName) && vPluralName == "1")
                    {
                        retval = true;
                    }
                    // Becomes true only for the text "1"; the empty check adds no extra case.
                    _dcCurrent.Settings.EnableWebManagerLink = retval;

                    vPluralName = string.Empty;
                    vPluralName = _reader.GetAttribute("enforcedeptfilter");
                    _dcCurrent.Settings.EnforceDeptFilterAlways = vPluralName == "1" ? true : false;

                    //limit list to user departments
                    vPluralName = string.Empty;
                    vPluralName = _reader.GetAttribute("limitlistuserdept");
                    _dcCurrent.Settings.LimitListToUserDepartments = vPluralName == "1" ? true : false;

                }// of display options

                
                // Moves forward to pr_settings after displayoptions. These two settings are only
                // ever switched on here and are never reset to false.
                if (_reader.ReadToNextSibling("pr_settings"))
                {
                    string vPluralName = _reader.GetAttribute("enable_pr");
                    // GetAttribute returns null for a missing attribute and ToLower on null
                    // throws, so enable_pr and pr_authenticate must both be present. Otherwise the
                    // catch returns false, with everything read before it already applied.
                    if (vPluralName.ToLower() == "true")
                    {
                        _dcCurrent.Settings.EnablePR = true;
                    }

                    vPluralName = string.Empty;
                    vPluralName = _reader.GetAttribute("pr_authenticate");
                    if (vPluralName.ToLower() == "true")
                    {
                        _dcCurrent.Settings.AuthenticateUsersForPR = true;
                    }
                }

            }
            catch (System.Exception ex)
            {
                LogManager.Trace("DataCacheParser3x.ParseBillingPopupData", ex);
                retVal = false;
            }
            finally
            {
                rp.OnLeaving();
            }
            return retVal;
        }

        /// <summary>
        /// Replaces the cache's device list with the device children of the current devicelist
        /// element. For each device it reads its id, name, default media and the list of supported
        /// media.
        /// </summary>
        bool ParseDevices()
        {
            XmlReaderNavigoter rp = new XmlReaderNavigoter(_reader);
            bool retVal = false;
            try
            {
                if (_reader.ReadToDescendant("device"))
                {
                    retVal = true;
                    // The list is cleared once at least one device is found; an empty devicelist
                    // keeps the earlier devices.
                    if (_dcCurrent.DeviceList == null)
                    {
                        _dcCurrent.DeviceList = new Hashtable();
                    }
                    _dcCurrent.DeviceList.Clear();
                    // Create devices
                    do
                    {
                        Device device = new Device();

                        device.DeviceID = _reader.GetAttribute("id");
                        device.Name = _reader.GetAttribute("name");
                        // The default media ID is stored as given and is not checked against
                        // MediaList.
                        device.DefaultMediaID = _reader.GetAttribute("default_media");

                        // Looks for a medialist nested inside this device.
                        if (_reader.ReadToDescendant("medialist"))
                        {
                            if (device.SupportedMedia == null)
                            {
                                device.SupportedMedia = new List<Media>();
                            }
                            // SupportedMedia is always a new list here, so Clear only matters if
                            // Device's constructor creates the list itself.
                            device.SupportedMedia.Clear();
                            if (_reader.ReadToDescendant("media"))
                            {
                                do
                                {
                                    string vMediaID = _reader.GetAttribute("id");
                                    if (_dcCurrent != null && _dcCurrent.MediaList != null)
                                    {
                                        // Media IDs are resolved against the cache-level
                                        // MediaList. IDs not found there are silently dropped, and
                                        // found ones add the same Media object that MediaList
                                        // holds.
                                        Media vMedia = (Media)_dcCurrent.MediaList[vMediaID];
                                        if (vMedia != null)
                                        {
                                            device.SupportedMedia.Add(vMedia);
                                        }
                                    }
                                }
                                while (_reader.ReadToNextSibling("media"));
                                
                            }
                            // Advances one node past where the nested media loop stopped, before
                            // the device is stored and the next device sibling is sought.
                            _reader.Read();// skip to next entry
                        }

                        // A repeated or missing device id makes Add throw. That ends the whole
                        // device list through the catch, keeping the devices already added.
                        _dcCurrent.DeviceList.Add(device.DeviceID, device);

                    } while (_reader.ReadToNextSibling("device"));
                }
            }
            catch (System.Exception ex)
            {
                LogManager.Trace("DataCacheParser3x.ParseDevices", ex);
                retVal = false;
            }
            finally
            {
                rp.OnLeaving();
            }


            return retVal;

        }

        /// <summary>
        /// Replaces the cache's global comments with the note children of the current noteslist
        /// element. defaultComment is the noteslist default attribute, read by Parse before the
        /// reader descends.
        /// </summary>
        bool ParseGlobalComments(string defaultComment)
        {
            XmlReaderNavigoter rp = new XmlReaderNavigoter(_reader);
            bool retVal = false;
            try
            {
                if (_reader.ReadToDescendant("note"))
                {
                    retVal = true;
                    if (_dcCurrent.GloablComments == null)
                    {
                        _dcCurrent.GloablComments = new Hashtable();
                    }
                    _dcCurrent.GloablComments.Clear();


                    do
                    {
                        GlobalComment  comment = new GlobalComment();
                        comment.Comment = _reader.GetAttribute("name");
                        // The note text is both the displayed comment and its key, so two notes
                        // with the same name make Add throw.
                        comment.ID  = comment.Comment;

                        // The default is matched by exact, case-sensitive string equality, unlike
                        // the case-insensitive match used for default phases.
                        if (defaultComment == comment.Comment)
                        {
                            comment.IsDefault = true;
                        }
                        _dcCurrent.GloablComments.Add(comment.ID, comment);

                    } while (_reader.ReadToNextSibling("note"));

                }


            }
            catch (System.Exception ex)
            {
                LogManager.Trace("DataCacheParser3x.ParseGlobalComments", ex);
                retVal = false;
            }
            finally
            {
                rp.OnLeaving();
            }
            return retVal;
        }

        /// <summary>
        /// Reads the first customfield child of the current customfields element into the custom
        /// field definition and its values. Depending on its depends attribute, values are attached
        /// at top level, under a project or under a project's phase. Later customfield siblings are
        /// not read.
        /// </summary>
        bool ParseCustomFields()
        {
            bool retVal = false;
            XmlReaderNavigoter rp = new XmlReaderNavigoter(_reader);
            try
            {
                if (_reader.ReadToDescendant("customfield"))
                {
                    retVal = true;
                    // The required, sorting and type attributes are dereferenced below without
                    // null checks, so each must be present for the field to be set up. A missing
                    // one throws into the catch.
                    string vName = _reader.GetAttribute("name");
                    string vPluralname = _reader.GetAttribute("display");
                    string vParentType = _reader.GetAttribute("depends");
                    string vFieldType = _reader.GetAttribute("type");
                    string vRequired = _reader.GetAttribute("required");
                    string vSortOrder = _reader.GetAttribute("sorting");

                    // A missing or empty depends attribute is treated as "none", meaning top-level
                    // values.
                    if (string.IsNullOrEmpty(vParentType))
                    {
                        vParentType = "none";
                    }

                    PopupBillingField pbfCustomUser = GetFiled(DataCache._DefaultCustomFieldFiledID, true);
                    // Only the word "mandatory", in any case, makes the field required.
                    pbfCustomUser.IsRequired = vRequired.ToLower() == "mandatory" ? true : false;
                    pbfCustomUser.Name = vName;
                    pbfCustomUser.PluralName = vPluralname;
                    // The sorting value "key", in any case, sorts by key; every other value sorts
                    // by value.
                    pbfCustomUser.SortType = vSortOrder.ToLower() == "key" ? (int)PopupBillingField.eFieldSortType.SortUsingKeys : (int)PopupBillingField.eFieldSortType.SortUsingValues;
                    // The parent is stored exactly as written in the document, for example
                    // "Project", before any normalisation.
                    pbfCustomUser.ParentFieldID = vParentType;
                    // DROPDOWN and DROPLIST are matched case-insensitively; any other type also
                    // ends up as DropDown.
                    if (vFieldType.ToUpper() == "DROPDOWN")
                    {
                        pbfCustomUser.FieldType = eFiledSelectionType.DropDown; // dropdown
                    }
                    else if (vFieldType.ToUpper() == "DROPLIST")
                    {
                        pbfCustomUser.FieldType = eFiledSelectionType.DropList; // droplist
                    }
                    else
                    {
                        pbfCustomUser.FieldType = eFiledSelectionType.DropDown;  // dropdown
                    }

                    // The custom field is registered as dependent on project or phase,
                    // case-insensitively; other depends values register no dependency.
                    if (vParentType.ToLower() == "project")
                    {
                        _dcCurrent.Enumerator.AddDependentField(DataCache._DefaultProjectFieldID,DataCache._DefaultCustomFieldFiledID);
                    }
                    else if (vParentType.ToLower() == "phase")
                    {
                        _dcCurrent.Enumerator.AddDependentField(DataCache._DefaultPhaseFieldID,DataCache._DefaultCustomFieldFiledID);
                    }
                        //if no parent is specified, we don't want this field to be dependant on anything
                    else if (string.IsNullOrEmpty(vParentType) || vParentType.ToLower() == "none")
                    {
                        pbfCustomUser.ParentFieldID = "none";
                    }
                                       
                    // Each data child is one custom field value: key becomes its number, value its
                    // display name, and isdefault "1" marks the default. The desc attribute is
                    // read but not stored.
                    if (_reader.ReadToDescendant("data"))
                    {
                        do
                        {
                            PopupBillingFieldValue  zf = new PopupBillingFieldValue();
                            zf.Number = _reader.GetAttribute("key");
                            string vParentKey = _reader.GetAttribute("parentkey");
                            zf.Name = _reader.GetAttribute("value");
                            string vDesc = _reader.GetAttribute("desc");
                            string vIsDefault = _reader.GetAttribute("isdefault");
                            zf.FieldID  = DataCache._DefaultCustomFieldFiledID;
                            zf.ParentID  = vParentKey;

                            zf.IsDefault  = (vIsDefault == "1");

                            // This comparison is exact and case-sensitive, unlike the ToLower
                            // checks below. A depends value that matches none of the three
                            // branches leaves the row unattached.
                            if (vParentType == "none")
                            {
                                //add values that have no parent
                                Hashtable ht = (Hashtable)_dcCurrent.BillingFieldValues[DataCache._DefaultCustomFieldFiledID];
                                if (ht == null)
                                {
                                    ht = new Hashtable();
                                    ht.Add(zf.Number, zf);
                                    _dcCurrent.BillingFieldValues.Add(DataCache._DefaultCustomFieldFiledID, ht);
                                }
                                else
                                {
                                    // This branch adds without checking for the key, so a repeated
                                    // key throws and ends parsing of the remaining values.
                                    ht.Add(zf.Number, zf);
                                }
                            }
                            else if (vParentType.ToLower() == "project")
                            {
                                // The parentkey must be a project number already loaded by
                                // ParseProjectList; values whose project is not found are dropped.
                                PopupBillingFieldValue project = _dcCurrent.Enumerator .GetFieldValue(DataCache._DefaultProjectFieldID, vParentKey);
                                if (project != null)
                                {
                                    if (project.SubFieldValues == null)
                                        project.SubFieldValues = new Hashtable();

                                    // Each project holds its own custom value table inside
                                    // SubFieldValues, next to its phase table.
                                    Hashtable ht = (Hashtable)project.SubFieldValues[DataCache._DefaultCustomFieldFiledID];
                                    if (ht == null)
                                    {
                                        ht = new Hashtable();
                                        ht.Add(zf.Number, zf);
                                        project.SubFieldValues.Add(DataCache._DefaultCustomFieldFiledID, ht);
                                    }
                                    else
                                    {
                                        // Under a project or phase, a repeated key is skipped
                                        // silently instead of throwing.
                                        if (!ht.ContainsKey(zf.Number))
                                        {
                                            ht.Add(zf.Number, zf);
                                        }
                                    }
                                }
                                
                            }
                            else if (vParentType.ToLower() == "phase")
                            {
                                // A phase parent is written as "project:phase". For example, "1001
                                // : A" splits and trims to ["1001", "A"]. Anything other than
                                // exactly two parts, or an empty phase part, leaves the value
                                // unattached.
                                string[] parentKeys=vParentKey.Split(':');
                                string[] vParent = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(parentKeys, p => p.Trim()));
                                if (vParent != null && vParent.Length == 2 && vParent[1]!=string.Empty)
                                {
                                    PopupBillingFieldValue project = _dcCurrent.Enumerator .GetFieldValue(DataCache._DefaultProjectFieldID, vParent[0]);
                                    if (project != null)
                                    {                                        
                                        // The phase is looked up within the found project, so both
                                        // keys must match data loaded from projectlist.
                                        PopupBillingFieldValue phase = _dcCurrent.Enumerator .GetFieldValue(project, DataCache._DefaultPhaseFieldID, vParent[1]);
                                        if (phase != null)
                                        {
                                            if (phase.SubFieldValues == null)
                                                phase.SubFieldValues = new Hashtable();

                                            Hashtable ht = (Hashtable)phase.SubFieldValues[DataCache._DefaultCustomFieldFiledID];
                                            if (ht == null)
                                            {
                                                ht = new Hashtable();
                                                ht.Add(zf.Number, zf);
                                                phase.SubFieldValues.Add(DataCache._DefaultCustomFieldFiledID, ht);
                                            }
                                            else
                                            {
                                                if (!ht.ContainsKey(zf.Number))
                                                {
                                                    ht.Add(zf.Number, zf);
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                        }
                        while (_reader.ReadToNextSibling("data"));
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogManager.Trace("ParseCustomFields", ex);
                retVal = false;
            }
            finally
            {
                rp.OnLeaving();
            }
            return retVal;
        }



        /// <summary>
        /// Reads dispatch mode, polling interval and the lpi value from the attributes of the
        /// current activitydispatch element itself, creating the options object on first use.
        /// </summary>
        bool ParseActivityDispatch()
        {
            XmlReaderNavigoter rp = new XmlReaderNavigoter(_reader);
            bool retVal = false;
            try
            {
                if (_dcCurrent.DispacthOptions == null)
                {
                    _dcCurrent.DispacthOptions = new ActivityDispacthOptions();
                }

                // The mode is stored as given, null when absent. Success is set right after, so
                // only a failed numeric conversion below makes the method return false.
                _dcCurrent.DispacthOptions.DispathMode = _reader.GetAttribute("mode");
                retVal = true;
                string vValue = _reader.GetAttribute("poolvalue");
                if (!string.IsNullOrEmpty(vValue))
                {
                    // Both numeric values are set only when present; non-numeric text throws into
                    // the catch.
                    _dcCurrent.DispacthOptions.PolaingInterval = Convert.ToInt32(vValue);
                }
                vValue = string.Empty;
                vValue = _reader.GetAttribute("lpi");
                if (!string.IsNullOrEmpty(vValue))
                {
                    _dcCurrent.DispacthOptions.LPI = Convert.ToInt32(vValue);
                }
            }
            catch (System.Exception ex)
            {
                LogManager.Trace("DataCacheParser3x.ParseActivityDispatch", ex);
                retVal = false;
            }
            finally
            {
                rp.OnLeaving();
            }

            return retVal;
        }   
        
        /// <summary>
        /// Records the helper described by the current bphelper element. The list is cleared first,
        /// so after each call it holds only the helper from the latest bphelper element.
        /// </summary>
        bool ParseBPHelper()
        {
            //<bphelper enabled="yes" />
            //<bphelper enabled="no" /> 
            XmlReaderNavigoter rp = new XmlReaderNavigoter(_reader);
            bool retVal = false;
            try
            {
                if (_dcCurrent.BPHelperList == null)
                {
                    _dcCurrent.BPHelperList = new List<BPHelper>();
                }
                else
                {
                    _dcCurrent.BPHelperList.Clear();
                }
                retVal = true;
                BPHelper bpHelper = new BPHelper();
                // Only the exact lower-case "yes" enables the helper; "no", "Yes" or a missing
                // attribute give false.
                bpHelper.IsEnabled = _reader.GetAttribute("enabled") == "yes";
                bpHelper.Version = _reader.GetAttribute("version");
                bpHelper.Name = _reader.GetAttribute("name");
                bpHelper.HelperBinaryName = _reader.GetAttribute("binaryfilename");

                _dcCurrent.BPHelperList.Add(bpHelper);

                return true;
            }
            catch (System.Exception ex)
            {
                LogManager.Trace("DataCacheParser3x.ParseBPHelper", ex);
                retVal = false;
            }
            finally
            {
                rp.OnLeaving();
            }
            return retVal;
        }

        /// <summary>
        /// Collects the name attributes of file children when the reader is currently on a files
        /// element. Whether it is depends on where the preceding settings read left the reader.
        /// </summary>
        bool ParsePluginFiles(BPPlugin plugin)
        {
            XmlReaderNavigoter rp = new XmlReaderNavigoter(_reader);
            try
            {
                // When the reader is not on a files element, nothing is read and the method still
                // returns true, leaving PluginFiles as it was.
                if (_reader.NodeType == XmlNodeType.Element && _reader.Name=="files")
                {
                    // A fresh list is assigned, replacing any files recorded on this plugin
                    // before.
                    plugin.PluginFiles = new List<string>();
                    if (_reader.ReadToDescendant("file"))
                    {
                        do
                        {
                            string vPluginFile = _reader.GetAttribute("name");
                            plugin.PluginFiles.Add(vPluginFile);
                        }
                        while (_reader.ReadToNextSibling("file"));
                    }
                }
                // True is returned both when files were read and when no files element was
                // present; only an exception gives false.
                return true;
            }
            catch (System.Exception ex)
            {
                LogManager.Trace("ParsePluginFiles", ex);
            }
            finally
            {
                rp.OnLeaving();
            }
            return false;
        }

        /// <summary>
        /// Appends one plugin per plugin child of the current plugins element, with its name, id,
        /// version, assembly name, optional settings text and file list.
        /// </summary>
        bool ParsePlugins()
        {
            XmlReaderNavigoter rp = new XmlReaderNavigoter(_reader);
            bool retVal = false;
            try
            {
                if (_reader.ReadToDescendant("plugin"))
                {
                    retVal = true;
                    // Unlike the other lists, ExternalPlugins is never cleared, so plugins from
                    // several plugins elements or parses accumulate.
                    if (_dcCurrent.ExternalPlugins == null)
                    {
                        _dcCurrent.ExternalPlugins = new List<BPPlugin>();
                    }

                    do
                    {
                        BPPlugin plugin = new BPPlugin();
                        plugin.Name = _reader.GetAttribute("name");
                        plugin.Id = _reader.GetAttribute("id");
                        plugin.Version = _reader.GetAttribute("version");
                        plugin.AssemblyName = _reader.GetAttribute("assemblyname");

                        // The plugin is stored before its settings and files are read, so a
                        // failure later in the loop still leaves it in the list with those parts
                        // unset.
                        _dcCurrent.ExternalPlugins.Add(plugin);

                        if (_reader.ReadToDescendant("settings"))
                        {
                            // ReadElementContentAsString returns the settings text and moves the
                            // reader past the settings end tag, which is where ParsePluginFiles
                            // then looks for files.
                            plugin.Settings = _reader.ReadElementContentAsString();
                        }

                        // The result is not checked; a plugin without a readable files element
                        // keeps its other data.
                        ParsePluginFiles(plugin);

                    } while (_reader.ReadToNextSibling("plugin"));
                    return true;
                }
            }
            catch (System.Exception ex)
            {
                LogManager.Trace("DataCacheParser3x.ParsePlugins", ex);
                retVal = false;
            }
            finally
            {
                rp.OnLeaving();
            }
            return retVal;
        }

        /// <summary>
        /// Walks every node of the document once and sends each recognised element to its section
        /// parser. It hands back the filled cache through dc: DataOk if at least one section
        /// reported success, NoDataFound if none did, UnknowError with dc null if the pass itself
        /// threw.
        /// </summary>
        public override DataCacheDownloadStatus Parse(out DataCache dc)
        {
            
            // dc starts as null, so the caller gets null on every path except a completed pass.
            dc = null;
            // One flag per section. Each holds the result of the last element of that name,
            // because a repeated element overwrites the earlier outcome.
            bool serverList = false;
            bool cacheversion = false;
            bool projectList = false;
            bool billingCodeList = false;
            bool mediaList = false;
            bool devicelist = false;
            bool nodeslst = false;
            bool popupsettings = false;

            bool customFields = false;
            bool activityDispatch = false;

            bool bpHelper = false;
            bool plugins = false;
            
            try
            {
                // A missing reader is turned into an exception so it takes the same UnknowError
                // path as a reader failure.
                if (_reader == null) throw new System.Exception("Invalid reader object");

                // Read walks the whole document. The section parsers move the same reader, so this
                // loop resumes from wherever the last call left it.
                while (_reader.Read())
                {
                    if (_reader.NodeType == XmlNodeType.Element && _reader.Name == "abacus")
                    {
                        serverList = ParseServerDetails();
                    }
                    else if (_reader.NodeType == XmlNodeType.Element && _reader.Name == "datacache")
                    {
                        cacheversion = ParseDataCacheVersion();
                    }
                    else if (_reader.NodeType == XmlNodeType.Element && _reader.Name == "projectlist")
                    {
                        projectList = ParseProjectList();
                    }
                    else if (_reader.NodeType == XmlNodeType.Element && _reader.Name == "billcodelist")
                    {
                        billingCodeList = ParseBillingCodes();
                    }
                    else if (_reader.NodeType == XmlNodeType.Element && _reader.Name == "medialist")
                    {
                        mediaList = ParseMediaList();
                    }
                    else if (_reader.NodeType == XmlNodeType.Element && _reader.Name == "devicelist")
                    {
                        devicelist = ParseDevices();
                    }
                    else if (_reader.NodeType == XmlNodeType.Element && _reader.Name == "noteslist")
                    {
                        // The default note name is taken from noteslist's own attribute before
                        // ParseGlobalComments moves the reader into its children.
                        string vDefaultEntry = _reader.GetAttribute("default");
                        nodeslst = ParseGlobalComments(vDefaultEntry);
                    }
                    else if (_reader.NodeType == XmlNodeType.Element && _reader.Name == "billingpopupdata")
                    {
                        popupsettings = ParseBillingPopupData();
                    }
                    else if (_reader.NodeType == XmlNodeType.Element && _reader.Name == "customfields")
                    {
                        customFields = ParseCustomFields();
                    }
                    else if (_reader.NodeType == XmlNodeType.Element && _reader.Name == "activitydispatch")
                    {
                        activityDispatch = ParseActivityDispatch();
                    }
                    else if (_reader.NodeType == XmlNodeType.Element && _reader.Name == "bphelper")
                    {
                        bpHelper = ParseBPHelper();
                    }
                    else if (_reader.NodeType == XmlNodeType.Element && _reader.Name == "plugins")
                    {
                        plugins = ParsePlugins();
                    }
                }

                // Logs which sections succeeded, in the same order as the flags above, for
                // diagnosing partially parsed caches.
                string logMessage = string.Format("ServerDetails= {0} CacheVersion={1} project={2} BC={3} Media={4} Device={5} Notes={6} PopuSettings={7} customFiles={8} ActivityDispatch={9} Bphelper={10} Plugin={11}",
                                    serverList, cacheversion, projectList, billingCodeList, mediaList, devicelist, nodeslst, popupsettings, customFields, activityDispatch, bpHelper, plugins);

                LogManager.Trace("DataCaseParse3x.Parse", TraceCategoryType.Information, logMessage);

                dc = _dcCurrent;
                // A single successful section is enough for DataOk. For example, a document with
                // only a valid abacus element yields DataOk with all other parts of the cache left
                // as they were.
                return (serverList ||
                    cacheversion ||
                    projectList ||
                    billingCodeList ||
                    mediaList ||
                    devicelist ||
                    nodeslst ||
                    popupsettings ||
                    customFields ||
                    activityDispatch ||
                    bpHelper ||
                    plugins) ? DataCacheDownloadStatus.DataOk : DataCacheDownloadStatus.NoDataFound;

            }
            catch (System.Exception ex)
            {
                LogManager.Trace("DataCacheParser3x.DataCacheDownloadStatus", ex);

                LogManager.Trace("dc_parser", TraceCategoryType.Error, " defaulting to null");
                // The catch only sees failures that escape the section parsers, such as malformed
                // XML raised by Read. Those discard the whole result, even sections that had
                // already succeeded.
                dc = null;
            }
            finally
            {
                // Cleared on every exit, successful or not, so afterwards this parser no longer
                // refers to the cache; the caller keeps it only through dc.
                _dcCurrent = null;
            }
            // Reached only after the catch, because a completed pass returns from inside the try.
            return DataCacheDownloadStatus.UnknowError;
        }

    }
}
