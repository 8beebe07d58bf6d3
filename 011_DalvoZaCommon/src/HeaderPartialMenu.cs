namespace DalvoZa.Common
{
    using System;

    /// <remarks/>
    [Serializable]
    public enum HeaderPartialMenu
    {
        ///<summary>
        ///For Dashboard page
        ///</summary>
        Dashboard = 1,

        ///<summary>
        ///For BillingFields page
        ///</summary>
        BillingFields = 2,

        ///<summary>
        ///For Activities page
        ///</summary>
        Activities = 3,

        ///<summary>
        ///For Reports page
        ///</summary>
        Reports = 4,

        ///<summary>
        ///For Settings page
        ///</summary>
        Settings = 5,

        ///<summary>
        ///For Jobs page
        ///</summary>
        Jobs = 6
    }
}
