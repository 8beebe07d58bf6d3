/*
 * Holds one background process session row and lets callers handle its settings either as raw XML
 * in SettingsXml or as a typed object through Settings. Settings picks the settings class from
 * ProcessType on every get and set, so ProcessType must be assigned before Settings is read or
 * written. Changing ProcessType afterwards makes the getter read the same stored XML as a
 * different class. SettingsXml is the only state Settings keeps.
 */
using System;
using DalvoZa.Common;

namespace DalvoZa.Business.Entity.AB
{
    [Serializable]
    public class BackgroundProcessSessionEntity:BaseEntity
    {
        public Guid SessionID { get; set; }
        public Common.BackgroundProcessStatus Status { get; set; }
        public Common.BackgroundProcessType ProcessType { get; set; }
        public string FileName { get; set; }
        public string FileExt { get; set; }
        public long FileSize { get; set; }
        public DateTime CreateDateUtc { get; set; }
        public Guid UserID { get; set; }
        public string Remarks { get; set; }
        /// <summary>
        /// Nullable, so a session can be stored without a process id.
        /// </summary>
        public int? WindowsProcessID { get; set; }
        /// <summary>
        /// The only backing store for Settings: the setter writes it and the getter reads it back.
        /// </summary>
        public string SettingsXml { get; set; }

        /// <summary>
        /// Typed as object, so callers cast the result to the class that matches ProcessType, for
        /// example ActivityExportSettingsEntity when ProcessType is Export.
        /// </summary>
        public object Settings
        {
            get
            {
                object setting = null;
                // Each read calls FromXMLToObject on SettingsXml again, so changes made to a
                // returned object reach SettingsXml only when that object is assigned back through
                // the setter.
                switch (ProcessType)
                {
                    case Common.BackgroundProcessType.Export:
                        setting = SettingsXml.FromXMLToObject<ActivityExportSettingsEntity>();
                        break;
                    case Common.BackgroundProcessType.Import:
                        setting = SettingsXml.FromXMLToObject<EquipmentImportSettingsEntity>();
                        break;
                    case Common.BackgroundProcessType.RemoteInstall:
                        setting = SettingsXml.FromXMLToObject<RemoteInstallSettingsEntity>();
                        break;
                    case Common.BackgroundProcessType.ReportFile:
                        setting = SettingsXml.FromXMLToObject<ReportFileSettingsEntity>();
                        break;
                    case Common.BackgroundProcessType.EquipmentMeterRead :
                        setting = SettingsXml.FromXMLToObject<EquipmentMeterReadSettingsEntity>();
                        break;
                    case Common.BackgroundProcessType.LogPurge:
                        setting = SettingsXml.FromXMLToObject<LogSettingsEntity>();
                        break;
                    case Common.BackgroundProcessType.DispatchLogHistoryPurge:
                        setting = SettingsXml.FromXMLToObject<DispatchLogHistorySettingEntity>();
                        break;
                    // Any other ProcessType value reads the XML as export settings.
                    default:
                        setting = SettingsXml.FromXMLToObject<ActivityExportSettingsEntity>();
                        break;
                }
                return setting;
            }
            set {
                string xml = null;
                // The value must be an instance of the class matching ProcessType, or the cast
                // throws InvalidCastException; for example a LogSettingsEntity assigned while
                // ProcessType is Import fails here.
                switch (ProcessType)
                {
                    case Common.BackgroundProcessType.Export:
                        xml = ((ActivityExportSettingsEntity)value).ToXml();
                        break;
                    case Common.BackgroundProcessType.Import:
                        xml = ((EquipmentImportSettingsEntity)value).ToXml();
                        break;
                    case Common.BackgroundProcessType.RemoteInstall:
                        xml = ((RemoteInstallSettingsEntity)value).ToXml();
                        break;
                    case Common.BackgroundProcessType.ReportFile :
                        xml = ((ReportFileSettingsEntity)value).ToXml();
                        break; 
                    case Common.BackgroundProcessType.EquipmentMeterRead:
                        xml = ((EquipmentMeterReadSettingsEntity)value).ToXml();
                        break; 
                    case Common.BackgroundProcessType.LogPurge:
                        xml = ((LogSettingsEntity)value).ToXml();
                        break;
                    case Common.BackgroundProcessType.DispatchLogHistoryPurge:
                        xml = ((DispatchLogHistorySettingEntity)value).ToXml();
                        break;
                    // Falls back to export settings, matching the getter, so a value written here
                    // reads back as the same class.
                    default:
                        xml = ((ActivityExportSettingsEntity)value).ToXml();
                        break;
                }
                // Reached only after the cast and ToXml succeed, so a failed cast leaves the
                // previous XML in place.
                SettingsXml = xml;
            }

        }
    }
}
