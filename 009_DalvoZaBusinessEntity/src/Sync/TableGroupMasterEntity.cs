/*
 * Describes a group of sync tables: a numeric ID, a name, a display flag, the SyncTypes mode and a
 * nullable IsDefault value. The full constructor chains to the empty one and then assigns all five
 * properties. Unlike most entities here, it has no Serializable attribute.
 */
using DalvoZa.Common;
using System;
using System.Xml.Serialization;

namespace DalvoZa.Business.Entity.Sync
{
    public class TableGroupMasterEntity : BaseEntity
    {
        #region Constructors

        public TableGroupMasterEntity()
        {
        }

        #region Public Properties

        public int TableGroupID
        {
            get;
            set;
        }

        public string TableGroupName
        {
            get;
            set;
        }

        public bool DisplayFlag
        {
            get;
            set;
        }

        public SyncTypes SyncMode
        {
            get;
            set;
        }

        /// <summary>
        /// A nullable Int32 rather than a bool, so null, 0 and any other number are distinct
        /// states, stored as given.
        /// </summary>
        public Int32? IsDefault
        {
            get;
            set;
        }

        public TableGroupMasterEntity(int tableGroupID, string tableGroupName, bool displayFlag, SyncTypes syncMode, Int32? isDefault) : this()
        {
            this.TableGroupID = tableGroupID;
            this.TableGroupName = tableGroupName;
            this.DisplayFlag = displayFlag;
            this.SyncMode = syncMode;
            this.IsDefault = isDefault;
        }

        #endregion

        #endregion
    }
}
