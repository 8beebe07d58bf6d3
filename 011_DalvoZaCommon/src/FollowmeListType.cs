namespace DalvoZa.Common
{
    using System;
    using System.Xml.Serialization;

    /// <remarks/>
    [Serializable]
    public enum FollowmeListType
    {

        /// <remarks/>
        FollowmeUserComp = 1,

        /// <remarks/>
        FollowMachineUser = 2,
    }
}
