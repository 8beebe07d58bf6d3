namespace DalvoZa.Common
{
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// Type of global settings
    /// </summary>
    [Serializable()]
    public enum GlobalSettingsType
    {
        ///<summary>
        ///Default
        ///</summary>
        Invalid = 0,

        ///<summary>
        ///Application Settings
        ///</summary>
        ApplicationSettings = 11,

        ///<summary>
        ///Editable Application Settings
        ///</summary>
        EditableApplicationSettings = 12,

        ///<summary>
        ///Account Settings
        ///</summary>
        AccountSettings = 22,
    }
}
