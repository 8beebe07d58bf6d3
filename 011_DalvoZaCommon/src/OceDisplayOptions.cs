using System;
using System.ComponentModel;
namespace DalvoZa.Common {
    [Serializable()]
    public enum OceDisplayOptions {
        /// <summary>
        /// Descriptions give the text shown; None has none.
        /// </summary>
        None = 0,
        [Description("All")]
        All = 1,
        [Description("Valid Password")]
        ValidPassword = 2,
        [Description("All abacus users")]
        AllAbacusUsers = 3,
        [Description("Valid Password-Abacus users")]
        ValidPassword_Abacususers = 4
    }
}
