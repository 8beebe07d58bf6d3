using System;

namespace DalvoZa.Common
{
    /// <summary>
    /// JF_UNKNOWN is negative so it stays apart from JF_AUTO at zero, which is the default value of
    /// the type.
    /// </summary>
    [Serializable]
    public enum DeviceJobTicketTypes
    {
        JF_UNKNOWN = -9,
        JF_AUTO = 0,

        //Billing Field Options    
        JF_PJL = 1,  // PJL Billing option  
        JF_OJT = 2,  // OJT Billing option  
        JF_RCF = 3,  // RCF Billing option  

        //Reproductionist or Rules Rendering Options   
        JF_RPCS = 4,  // RPCS option   
        /// <summary>
        /// Values 1 to 9 are grouped by their comments into billing, rendering and print shop
        /// tickets.
        /// </summary>
        JF_CPCA = 5,  // CPCA option   

        //Printshop Options  
        JF_KIP = 6,  // KIP job ticket 
        JF_FIERY = 7,  // Fiery
        JF_IVEC = 8,  // IVEC
        JF_XPS = 9   // XPS XML Data Spec  
    }

}
