using System;
using System.Xml.Serialization;
using System.Collections.Generic;

using DalvoZa.Business.Entity.DM;
using DalvoZa.Business.Entity.CM;
using DalvoZa.Business.Entity.BM;
using DalvoZa.Business.Entity.BI;

namespace DalvoZa.Business.Entity.AM
{
    //======================================================
    // MainServerInitialSyncEntity : Transfer object for Main Server Initail Sync to Satellite servers including Locations DefaultData
    //======================================================
    [Serializable()]
    public class MainServerInitialSyncEntity : BusinessEntityRoot
    {
        //Fields

        //properties
        public AccountsEntity AccountsObj { get; set; }

        /// <summary>
        /// A single location, unlike the lists around it. It carries the default location sent with
        /// the initial sync.
        /// </summary>
        public LocationsEntity LocationsObj { get; set; } //DefaultLocations

        public List<GroupsEntity> GroupsObj { get; set; } //DefaultLocations

        public List<BillingFieldsEntity> BillingFieldsObj { get; set; } //DefaultLocations

        public List<PaperSizesEntity> PaperSizesObj { get; set; } //DefaultLocations

        public List<UsersEntity> UsersObj { get; set; } //DefaultLocations

        /// <summary>
        /// A single equipment object that carries the locations and their location equipment, not a
        /// list.
        /// </summary>
        public EquipmentEntity EquipmentObj { get; set; } // Locations and Location Equipment Added.

        public List<EquipmentGroupsEntity> EquipmentGroupObj { get; set; } //DefaultLocations Equipment Group

        //properties

        //Constructors
        public MainServerInitialSyncEntity() { }
        /// <summary>
        /// Defaults to success with no message, so a sync result is reported as successful unless a
        /// step sets status to false.
        /// </summary>
        public bool status = true;
        public string message = string.Empty;
        #region DalvoZa.Business.Entity.BI.RulesEntity
        /// <summary>
        /// Gets or sets the Rules.
        /// </summary>
        /// <value>The Rules.</value>
        public List<RulesEntity> RulesObj { get; set; }
        #endregion

        #region DalvoZa.Business.Entity.BI.RuleActionsEntity
        /// <summary>
        /// Gets or sets the RuleActions.
        /// </summary>
        /// <value>The RuleActions.</value>
        public List<RuleActionsEntity> RulesActionObj { get; set; }
        #endregion

        #region DalvoZa.Business.Entity.BI.RuleFiltersEntity
        /// <summary>
        /// Gets or sets the Filters.
        /// </summary>
        /// <value>The RuleFilters.</value>
        public List<RuleFiltersEntity> RuleFiltersObj { get; set; }
        #endregion

        #region DalvoZa.Business.Entity.BI.RuleFilterValuesEntity
        /// <summary>
        /// Gets or sets the RuleFilterValues
        /// </summary>
        /// <value>The RuleFilterValues.</value>
        public List<RuleFilterValuesEntity> RuleFilterValuesObj { get; set; }
        #endregion

        #region DalvoZa.Business.Entity.BI.RuleEquipmentGroupEntity
        /// <summary>
        /// Gets or sets the RuleEquipmentGroup.
        /// </summary>
        /// <value>The RuleEquipmentGroup.</value>
        public List<RuleEquipmentGroupEntity> RuleEquipmentGroupObj { get; set; }
        #endregion


        //Constructors
    }
}
