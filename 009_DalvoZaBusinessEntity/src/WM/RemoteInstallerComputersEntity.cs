/*
 * Describes one target computer for remote installation: its ID, name, domain, Status, IP address,
 * version, remarks and OS information, plus a selection flag. IsInstalled and IsRunning are
 * nullable, so each has a third state, null, beside true and false. Both stay null until assigned.
 */
using System;
using DalvoZa.Common;

namespace DalvoZa.Business.Entity.WM
{
    public class RemoteInstallerComputersEntity : BaseEntity
    {        
        public Guid ComputerID
        {
            get;
            set;
        }
        public string Name
        {
            get;
            set;
        }
        public string Domain
        {
            get;
            set;
        }
        public Status Status
        {
            get;
            set;
        }
        /// <summary>
        /// A plain bool that defaults to false; no other property depends on it.
        /// </summary>
        public bool IsSelected
        {
            get;
            set;
        }
        public string IPAddress
        {
            get;
            set;
        }
        public Nullable<bool> IsInstalled
        {
            get;
            set;
        }
        public Nullable<bool> IsRunning
        {
            get;
            set;
        }
        public string Version
        {
            get;
            set;
        }
        public string Remarks
        {
            get;
            set;
        }
        public string OSInfo
        {
            get;
            set;
        }
        public RemoteInstallerComputersEntity() { }
    }
}
