using System;
using System.Collections.Generic;
using System.Linq;
using DalvoZa.Common;

namespace DalvoZa.Business.Entity.AM
{
    /// <summary>
    /// Each flag is stored independently and none is derived from another, so a set DenyAll leaves
    /// the other flags unchanged in the entity; any precedence between them is applied by whoever
    /// reads this entity.
    /// </summary>
    [Serializable]
    public class WebPrintReleasePermissionEntity
    { 
        /// <summary>
        /// Deny all operations
        /// </summary>
        public bool DenyAll { get; set; }

        /// <summary>
        /// Can Delete jobs from Queue
        /// </summary>
        public bool DeleteJobs { get; set; }

        /// <summary>
        /// Is print with options
        /// </summary>
        public bool PrintWithOptions { get; set; }

        /// <summary>
        /// Can Change Copies
        /// </summary>
        public bool ChangeCopies { get; set; }
        
        /// <summary>
        /// Can Change Duplex
        /// </summary>
        public bool ChangeDuplex { get; set; }

        /// <summary>
        /// Can Change Staple
        /// </summary>
        public bool ChangeStaple { get; set; }

        /// <summary>
        /// Can Change Color Mode
        /// </summary>
        public bool ChangeColorMode { get; set; }

        /// <summary>
        /// Can Change Paper Tray
        /// </summary>
        public bool ChangePaperTray { get; set; }

        /// <summary>
        /// Print only BlackAndWhite
        /// </summary>
        public bool LimitToBWOnly { get; set; }

        /// <summary>
        /// Print only duplex
        /// </summary>
        public bool LimitToDuplexOnly { get; set; }

        /// <summary>
        /// Are Jobs release automatically when user login
        /// </summary>
        public bool ReleaseJobsonLogin { get; set; }
    }
}
