/*
 * Converts a PopupCache into the PopupCache4x shape by filling one Datacache4x with lists and
 * settings, each built by its own private builder. The project, custom-field and billing-popup
 * builders pick fields out of cache.BillingFields by PredefinedType: 1 for projects, 2 for phases,
 * 3 for the task-style custom field. The other builders read the bill code, media, device,
 * equipment and comment collections. Every value is emitted as a string, and yes/no values become
 * "1"/"0". PopupPluginConfig is read only by the custom-field and billing-popup builders.
 */
using System.Collections.Generic;
using System.Linq;
using DalvoZa.Business.Entity.DC;
using DalvoZa.Common;

namespace Abacus.Cache.Entity
{
    public static class PopupCache4xMapper
    {
        /// <summary>
        /// Extension entry point that calls each builder once against the same cache and stores
        /// each result in a new Datacache4x. The builders do not depend on one another, so their
        /// order here does not change the output. Only the custom-field and billing-popup builders
        /// also receive the plugin config.
        /// </summary>
        public static PopupCache4x ToPopupCache4x(this PopupCache cache, PopupPluginConfig config)
        {
            var popupCache4x = new PopupCache4x();
            popupCache4x.Datacache = new Datacache4x();
            popupCache4x.Datacache.Projectlist = BuidProjectList(cache);
            popupCache4x.Datacache.Billcodelist = BuidBillCodeList(cache);
            popupCache4x.Datacache.Medialist = BuidMediaList(cache);
            popupCache4x.Datacache.Devicelist = BuidDeviceList(cache);
            popupCache4x.Datacache.Billingpopupdata = BuildBillingPopupData(cache, config);
            popupCache4x.Datacache.Noteslist = BuidNotes(cache);
            popupCache4x.Datacache.Customfields = BuidCustomFields(cache, config);
            return popupCache4x;
        }

        /// <summary>
        /// Returns an empty list when there are no billing fields or when the PredefinedType 1
        /// field is missing or has no values. The phase-aware join runs only when a PredefinedType
        /// 2 field also has values; otherwise every project gets an empty phase list.
        /// </summary>
        private static List<Project4x> BuidProjectList(PopupCache cache)
        {
            var projectList = new List<Project4x>();
            if (cache.BillingFields != null && cache.BillingFields.Count > 0)
            {
                // Only the first field of each predefined type is used, so any further fields with
                // the same type are ignored.
                var projectFields = cache.BillingFields.Where(o => o.PredefinedType == 1).FirstOrDefault();
                var phaseFields = cache.BillingFields.Where(o => o.PredefinedType == 2).FirstOrDefault();
                if (projectFields != null && projectFields.Values != null && !projectFields.Values.IsEmptyCollection())
                {
                    if (phaseFields?.Values != null && !phaseFields.Values.IsEmptyCollection())
                    {
                        // Left outer join of projects to phases on project IntFieldValueID
                        // matching phase IntParentID, flattened with DefaultIfEmpty and regrouped
                        // by project id. For example, project 10 with phases 21 and 22 gives two
                        // rows that collapse into one Project4x with two phases. Project 11 with
                        // no phases gives a single row with a null phase, so its Phases becomes an
                        // empty list instead of failing on the null. Name, number, default bill
                        // code and lock flags come from the first row of each group.
                        projectList = projectFields.Values.GroupJoin(
                            phaseFields.Values,
                            prj => prj.IntFieldValueID,
                            phases => phases.IntParentID,
                            (prj, ps) => new { prj = prj, ps = ps }).SelectMany(o => o.ps.DefaultIfEmpty(), (o, phases) => new { o.prj, phases }).GroupBy(
                            t1 => t1.prj.IntFieldValueID)
                            .Select(pp => new Project4x
                            {
                                Name = pp.FirstOrDefault().prj.Name,
                                Number = pp.FirstOrDefault().prj.Number,
                                DefaultBillCodeID = pp.FirstOrDefault().prj.DefaultBillingCodeStr,
                                Flags = pp.FirstOrDefault().prj.iIsLocked,
                                Phases = pp.FirstOrDefault().phases == null
                                        ? new List<Phase4x>()
                                        : pp.Select(p => new Phase4x
                                        {
                                            Name = p.phases.Name,
                                            Number = p.phases.Number
                                        }).ToList()
                            })
                             .ToList();
                    }
                    else
                    {
                        // Same projection without phases, keeping project order as it appears in
                        // the values collection.
                        projectList = (from prj in projectFields.Values
                                       select new Project4x()
                                       {
                                           Name = prj.Name,
                                           Number = prj.Number,
                                           DefaultBillCodeID = prj.DefaultBillingCodeStr,
                                           Flags = prj.iIsLocked,
                                           Phases = new List<Phase4x>()
                                       }).ToList();
                    }
                }
            }
            return projectList;
        }

        /// <summary>
        /// Each bill code's Number becomes the display Name and its ID is stringified into Id. A
        /// null collection or null Values yields an empty list.
        /// </summary>
        private static List<Billcode4x> BuidBillCodeList(PopupCache cache)
        {
            List<Billcode4x> billcodelist = new List<Billcode4x>();
            if (cache.BillingTypeCodes != null && cache.BillingTypeCodes.Values != null)
            {
                billcodelist = (from y in cache.BillingTypeCodes.Values
                                select new Billcode4x()
                                {
                                    Name = y.Number,
                                    Id = y.ID.ToString()
                                }).ToList();
            };
            return billcodelist;
        }

        /// <summary>
        /// Media entries use ToDisplay as the name and the stringified ID as the id. A null list or
        /// null Values yields an empty list.
        /// </summary>
        private static List<Media4x> BuidMediaList(PopupCache cache)
        {
            List<Media4x> medialist = new List<Media4x>();
            if (cache.MediaList != null && cache.MediaList.Values != null)
            {
                medialist = (from y in cache.MediaList.Values
                             select new Media4x()
                             {
                                 Name = y.ToDisplay,
                                 Id = y.ID.ToString()
                             }).ToList();
            };
            return medialist;
        }

        /// <summary>
        /// Builds one Device4x per cached device, in the devices' own order. Id and Name are always
        /// set. Media and default media are filled only when the device has an EquipmentID that
        /// matches a cached equipment entry; otherwise they are left unset here.
        /// </summary>
        private static List<Device4x> BuidDeviceList(PopupCache cache)
        {
            List<Device4x> dvcList = new List<Device4x>();
            if (cache.Devices != null && cache.Devices.Count > 0)
            {
                foreach (var item in cache.Devices)
                {
                    Device4x dvc = new Device4x();
                    dvc.Id = item.ID.ToString();
                    dvc.Name = item.Name;
                    if (item.EquipmentID.HasValue)
                    {
                        // The first equipment with a matching EquipmentID wins if several share
                        // the id.
                        var eqq = cache.Equipments.Where(o => o.EquipmentID == item.EquipmentID.Value).FirstOrDefault();
                        if (eqq != null)
                        {
                            // Only media ids are carried over, with no names, so consumers must
                            // resolve names against the top-level media list.
                            dvc.Medialist = eqq.MappedMediaIDs.Select(y => new Media4x()
                            {
                                Id = y.ToString()
                            }).ToList();

                            dvc.Default_media = eqq.DefaultMediaIdStr;
                        }
                    }
                    dvcList.Add(dvc);
                }
            }
           
            return dvcList;
        }

        /// <summary>
        /// When comments are absent, an empty NoteList4x is returned without Notes or Default set
        /// here. Otherwise every comment's ToDisplay text becomes a note, in collection order.
        /// </summary>
        private static NoteList4x BuidNotes(PopupCache cache)
        {
            NoteList4x noteList = new NoteList4x();
            if (cache.GloablComments != null && cache.GloablComments.Values != null)
            {
                noteList = new NoteList4x()
                {
                    Notes = (from notes in cache.GloablComments.Values select new Note4x { Name = notes.ToDisplay }).ToList()
                };
                // Default is the display text of the first comment flagged IsDefault; with no
                // flagged comment it stays unset.
                var defaultComment = cache.GloablComments.Values.Where(o => o.IsDefault).FirstOrDefault();
                if (defaultComment != null)
                {
                    noteList.Default = defaultComment.ToDisplay;
                }
            };
            return noteList;
        }

        /// <summary>
        /// Produces at most one custom field, built from the PredefinedType 3 billing field. The
        /// list stays empty when that field is missing or has no values, or when the config has an
        /// active-field list that does not contain its FieldId.
        /// </summary>
        private static List<CustomFields4x> BuidCustomFields(PopupCache cache, PopupPluginConfig config)
        {
            var customFileds = new List<CustomFields4x>();
            if (cache.BillingFields != null && cache.BillingFields.Count > 0)
            {
                var taskData = cache.BillingFields.Where(o => o.PredefinedType == 3).FirstOrDefault();                
                // A null ActiveFields list does not filter anything; only a present list lacking
                // this FieldId suppresses the field.
                if(taskData != null && config.ActiveFields != null && !config.ActiveFields.Exists(p => p.FieldId == taskData.FieldId))
                {
                    return customFileds;
                }

                if (taskData != null && taskData.Values != null && !taskData.Values.IsEmptyCollection())
                {                    
                   
                    // The parent is whichever billing field has the task field's ParentID as its
                    // FieldId. Its type decides below how each value's Parentkey is formed.
                    var parentField = cache.BillingFields.Where(o => o.FieldId == taskData.ParentID).FirstOrDefault();
                    CustomFields4x customFild = new CustomFields4x();

                    // Fixed metadata: Depends holds the lower-cased parent name or "none", Type
                    // holds the lower-cased selection type name, Required is
                    // "mandatory"/"optional", and Sorting is "key" only for KEY sorting and "name"
                    // for anything else.
                    customFild.Code = "1";
                    customFild.Name = taskData.Name;
                    customFild.Display = taskData.Pluranname;
                    customFild.Depends = parentField != null ? parentField.Name.ToLower() : "none";
                    customFild.Type = taskData.SelectionType.ToString().ToLower();
                    customFild.Required = taskData.IsRequired ? "mandatory" : "optional";
                    customFild.Sorting = taskData.SortyBy == BillingFieldSortType.KEY ? "key" : "name";
                   
                    // Starts as an empty list, so a parent whose type is neither 1 nor 2 leaves
                    // the field with no values.
                    customFild.Fields = new List<CustomField4x>();
                    if (parentField != null)
                    {
                        if (parentField.PredefinedType == 2)
                        {
                            var projectFiels = cache.BillingFields.Where(o => o.PredefinedType == 1).FirstOrDefault();

                            // Two inner joins chain each task value to its phase and that phase to
                            // its project, so values whose phase or project cannot be found are
                            // dropped. Parentkey joins the project and phase numbers with a colon:
                            // a task under phase "02" of project "P100" gets "P100:02". Results
                            // are ordered by the task value's IntFieldValueID.
                            customFild.Fields = taskData.Values.Join(parentField.Values,
                                td => td.IntParentID,
                                pd => pd.IntFieldValueID,
                                (td, pd) => new { td, pd }).Join(
                                projectFiels.Values,
                                o => o.pd.IntParentID,
                                prjd => prjd.IntFieldValueID,
                                (o, prjd) => new { o, prjd }).OrderBy(o => o.o.td.IntFieldValueID)
                                .Select(o => new CustomField4x()
                                {
                                    Key = o.o.td.Number,
                                    Parentkey = o.prjd.Number + ":" + o.o.pd.Number,
                                    Value = o.o.td.Name,
                                    Desc = "",
                                    Isdefault = o.o.td.IsDefault ? "1" : "0"
                                }).ToList();
                        }
                        else if (parentField.PredefinedType == 1)//project group
                        {
                            // One inner join to the project values: Parentkey is just the project
                            // number, and task values without a matching project are dropped.
                            customFild.Fields = taskData.Values.Join(parentField.Values,
                                td => td.IntParentID,
                                pd => pd.IntFieldValueID,
                                (td, pd) => new { td, pd }).OrderBy(
                                o => o.td.IntFieldValueID)
                                .Select(o => new CustomField4x()
                                {
                                    Key = o.td.Number,
                                    Parentkey = o.pd.Number,
                                    Value = o.td.Name,
                                    Desc = "",
                                    Isdefault = o.td.IsDefault ? "1" : "0"
                                }).ToList();
                        }
                    } else
                    {
                        // With no parent field, all task values are kept, ordered by
                        // IntFieldValueID, and get an empty Parentkey.
                        customFild.Fields = taskData.Values.OrderBy(
                                     td => td.IntFieldValueID)
                             .Select(td => new CustomField4x()
                             {
                                 Key = td.Number,
                                 Parentkey = "",
                                 Value = td.Name,
                                 Desc = "",
                                 Isdefault = td.IsDefault ? "1" : "0"
                             }).ToList();
                    }
                    customFileds.Add(customFild);
                }
            }
            return customFileds;
        }

        /// <summary>
        /// Builds the config, field options, display options and pull-print settings block. Limits
        /// come from the cache's batch, snooze and config settings. Required, disabled and display
        /// flags come from the project and phase billing fields, the bill code, media and comment
        /// collections, and the plugin's active-field list.
        /// </summary>
        private static BillingPopupData4x BuildBillingPopupData(PopupCache cache, PopupPluginConfig config)
        {
            // These three flags start true and each is cleared when ActiveFields contains an entry
            // of the matching FieldType. They later drive the Disable_billcode, Disable_media and
            // Disable_notes values.
            bool lblShowActivityOption = true;            
            bool mediaActiveField = true;
            bool allowNewNote = true;

            BillingPopupData4x billingPopupData = new BillingPopupData4x()
            {
                Config = new Config4x()
            };
            // Counts, timeouts and the refresh interval are passed through as their ToString forms
            // with no unit conversion.
            billingPopupData.Config.Maxbatchcount = cache.BatchSettings.MaxCount.ToString();
            billingPopupData.Config.Maxsnoozetime = cache.SnoozeSettings.SnoozeTimeInSec.ToString();
            billingPopupData.Config.Maxsnoozeclicks = cache.SnoozeSettings.MaxClicks.ToString();
            billingPopupData.Config.Maxbatchprinttimeout = cache.BatchSettings.TimeOutinSec.ToString();
            billingPopupData.Config.Cacherefreshtime = cache.ConfigSettings.CacheRefershInterval.ToString();

            if (config.ActiveFields != null && !config.ActiveFields.IsEmptyCollection())
            {
                if (config.ActiveFields.Exists(p => p.FieldType == FieldType.Billcodes))
                {
                    lblShowActivityOption = false;
                }
                if (config.ActiveFields.Exists(p => p.FieldType == FieldType.Medialist))
                {
                    mediaActiveField = false;
                }
                if (config.ActiveFields.Exists(p => p.FieldType == FieldType.Notes))
                {
                    allowNewNote = false;
                }
            }

            Field projectFields = null;
            Field phaseFields = null;

            if (cache.BillingFields != null && !cache.BillingFields.IsEmptyCollection())
            {
                projectFields = cache.BillingFields.Where(o => o.PredefinedType == 1).FirstOrDefault();
                phaseFields = cache.BillingFields.Where(o => o.PredefinedType == 2).FirstOrDefault();
            }

            billingPopupData.Fieldsoptions = new Fieldsoptions4x();
            // Each *_required flag is "1" only when its source exists and is marked IsRequired. A
            // missing project or phase field, or a null collection, gives "0".
            billingPopupData.Fieldsoptions.Project_required = projectFields == null ? "0" : projectFields.IsRequired ? "1" : "0";
            billingPopupData.Fieldsoptions.Phase_required = phaseFields == null ? "0" : phaseFields.IsRequired ? "1" : "0";
            billingPopupData.Fieldsoptions.Billcode_required = cache.BillingTypeCodes == null ? "0" : cache.BillingTypeCodes.IsRequired ? "1" : "0";
            billingPopupData.Fieldsoptions.Media_required = cache.MediaList == null ? "0" : cache.MediaList.IsRequired ? "1" : "0";
            billingPopupData.Fieldsoptions.Notes_required = cache.GloablComments == null ? "0" : cache.GloablComments.IsRequired ? "1" : "0";

            // Project and phase are disabled exactly when their billing field is absent.
            billingPopupData.Fieldsoptions.Disable_project = projectFields == null ? "1" : "0";
            billingPopupData.Fieldsoptions.Disable_phase = phaseFields == null ? "1" : "0";
            // Bill code and media are disabled when their collection is null or when no active
            // field of their type is configured. For example, ActiveFields containing a Billcodes
            // entry with BillingTypeCodes present gives "0". Notes differ: a null comment
            // collection gives "0", and otherwise "1" unless a Notes active field exists.
            billingPopupData.Fieldsoptions.Disable_billcode = cache.BillingTypeCodes == null ? "1" : lblShowActivityOption ? "1" : "0";
            billingPopupData.Fieldsoptions.Disable_media = cache.MediaList == null ? "1" : mediaActiveField ? "1" : "0";
            billingPopupData.Fieldsoptions.Disable_notes = cache.GloablComments == null ? "0" : allowNewNote ? "1" : "0";

            //For New4.x capture plugin if exit button is not supported "Disable_exitbutton is always 0"
            billingPopupData.Fieldsoptions.Disable_exitbutton = "0";

            // Server-settings lock and balloon-tip flags mirror ConfigSettings booleans directly.
            billingPopupData.Fieldsoptions.Lock_serversettings = cache.ConfigSettings.LockServerSettings ? "1" : "0";
            billingPopupData.Fieldsoptions.Edit_notes = "0";    //Always 0 (Not used)
            billingPopupData.Fieldsoptions.Disable_balloontips = cache.ConfigSettings.DisableBalloontips ? "1" : "0";

            // Display names use each source's Pluranname. Project and phase fall back to an empty
            // string when their field is absent.
            billingPopupData.Displayoptions = new Displayoptions4x();
            billingPopupData.Displayoptions.Display_project = projectFields == null ? "" : projectFields.Pluranname;
            billingPopupData.Displayoptions.Display_phase = phaseFields == null ? "" : phaseFields.Pluranname;
            billingPopupData.Displayoptions.Display_billcode = cache.BillingTypeCodes.Pluranname;
            billingPopupData.Displayoptions.Display_media = cache.MediaList.Pluranname;
            billingPopupData.Displayoptions.Display_notes = cache.GloablComments.Pluranname;
            billingPopupData.Displayoptions.Display_user = "User"; //Always User
            billingPopupData.Displayoptions.Display_pin = "PIN"; //Always PIN
            billingPopupData.Displayoptions.Display_activity = "1";    //Always 1 (Not used)
            // Display preferences are integer codes from the two mapping helpers below, emitted as
            // strings, or empty when the field is absent.
            billingPopupData.Displayoptions.Display_project_pref = projectFields == null ? "" : GetProjectDisplaypreference4x(projectFields.DisplayOption).ToString();
            billingPopupData.Displayoptions.Display_phase_pref = phaseFields == null ? "" : GetPhaseDisplaypreference4x(phaseFields.DisplayOption).ToString();
            billingPopupData.Displayoptions.Disable_activityoption = "0";    //Always 0 (Not used)
            billingPopupData.Displayoptions.Disable_bpposition = cache.ConfigSettings.DisablePopupPositionChange ? "1" : "0";
            billingPopupData.Displayoptions.Disable_autoselectlastitems = cache.ConfigSettings.DisableAutoSelectLastBilling ? "1" : "0";
            billingPopupData.Displayoptions.Disable_quickselect = "0";            
            billingPopupData.Displayoptions.Disable_departmentfilter = cache.ConfigSettings.DisableDepartmentFilter? "1":"0";
            billingPopupData.Displayoptions.Allow_onlyavailablemedia = config.ShowOnlySupportedMedia? "1":"0";
            billingPopupData.Displayoptions.Allow_addnewproject = cache.ConfigSettings.AllowAddUnlistedItems ? "1" : "0";
            // UnlistedValidation is emitted with ToString, so an enum value appears as its name
            // rather than a "1"/"0" flag.
            billingPopupData.Displayoptions.Newproject_validate = cache.ConfigSettings.UnlistedValidation.ToString();
            billingPopupData.Displayoptions.Enable_wmlink = config.EnableWebManagerLink ? "1" : "0";
            //New in 4.7.2 -- For enforcing dept filter for non-lodged users
            billingPopupData.Displayoptions.Enforcedeptfilter = cache.ConfigSettings.EnforceDeptFilter ? "1" : "0";
            //New in 4.7.5 -- Limit All dept displays to user's dept only
            billingPopupData.Displayoptions.Limitlistuserdept = cache.ConfigSettings.LimitDepartmentFilterToUsersDept ? "1" : "0";

            #region  Pull Printing Plugin Settings (Only for Single Server)
            //Populate all the pull printing settings
            billingPopupData.Pr_settings = new Pr_settings4x();
            // Pull-print settings are fixed to the literal strings "false" and are not read from
            // the cache or config.
            billingPopupData.Pr_settings.Enable_pr = "false";
            billingPopupData.Pr_settings.Pr_authenticate = "false";            
            #endregion
            return billingPopupData;
        }

        /// <summary>
        /// Maps a DisplayOption to the project preference code: NAME gives 1, NUMBER 2,
        /// BOTH_NAMENUMBER 3 and BOTH_NUMBERNAME 4. Any other value falls back to 1, the same as
        /// NAME.
        /// </summary>
        private static int GetProjectDisplaypreference4x(DisplayOption pref)
        {
            int refPrf = 1;
            switch (pref)
            {
                case DisplayOption.NUMBER:
                    refPrf = 2;
                    break;
                case DisplayOption.NAME:
                    refPrf = 1;
                    break;
                case DisplayOption.BOTH_NUMBERNAME:
                    refPrf = 4;
                    break;
                case DisplayOption.BOTH_NAMENUMBER:
                    refPrf = 3;
                    break;
                default:
                    refPrf = 1;
                    break;
            }
            return refPrf;
        }

        /// <summary>
        /// Phase counterpart of the project mapping, with every code one lower: NAME gives 0,
        /// NUMBER 1, BOTH_NAMENUMBER 2 and BOTH_NUMBERNAME 3. Any other value falls back to 0.
        /// </summary>
        private static int GetPhaseDisplaypreference4x(DisplayOption pref)
        {
            int refPrf = 0;
            switch (pref)
            {
                case DisplayOption.NUMBER:
                    refPrf = 1;
                    break;
                case DisplayOption.NAME:
                    refPrf = 0;
                    break;
                case DisplayOption.BOTH_NUMBERNAME:
                    refPrf = 3;
                    break;
                case DisplayOption.BOTH_NAMENUMBER:
                    refPrf = 2;
                    break;
                default:
                    refPrf = 0;
                    break;
            }
            return refPrf;
        }
    }
}
