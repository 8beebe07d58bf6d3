/*
 * Describes one action of a rule: its ID, the owning rule's ID, the action type, a message, an
 * integer value, a status byte, the routing items, and a default billing record. BillingItems is a
 * flattened list view over the six numbered field slots of DefaultBilling. Its getter builds a new
 * six-item list from those slots on every read, and its setter writes each item back into the slot
 * named by its PredefineType. Changes made to a list obtained by reading are therefore not stored
 * until that list is assigned back through the setter.
 */
using DalvoZa.Common;
using System;
using System.Collections.Generic;
using DalvoZa.Business.Entity.AB;
using DalvoZa.Business.Entity.TR;

namespace DalvoZa.Business.Entity.BI
{
    [Serializable]
    public class RuleActionsEntity : BaseEntity
    {
        /// <summary>
        /// Holds the last list assigned or built; each read of BillingItems overwrites it with a
        /// freshly built list, so the setter's stored list does not survive the next read.
        /// </summary>
        private List<BillingItems> _BillingItems;

        /// <summary>
        /// RoutingItems starts as an empty list so callers can add items at once; DefaultBilling
        /// starts null, so BillingItems reads as an empty list until a billing record is set.
        /// </summary>
        public RuleActionsEntity() {
            RoutingItems = new List<RuleRoutingItemsEntity>();
        }

        /// <summary>
        /// Chains to the parameterless constructor so that RoutingItems is an empty list rather
        /// than null.
        /// </summary>
        public RuleActionsEntity(Guid ruleActionID, Guid ruleID, RuleActionType actionType, string actionMessage, int actionValue) : this()
        {
            this.RuleActionID = ruleActionID;
            this.RuleID = ruleID;
            this.ActionType = actionType;
            this.ActionValue = actionValue;
            this.ActionMessage = actionMessage;
        }

        public Guid RuleActionID { get; set; }

        public Guid RuleID { get; set; }

        public RuleActionType ActionType { get; set; }

        public string ActionMessage { get; set; }

        public int ActionValue { get; set; }

        public byte Status { get; set; }

        public List<RuleRoutingItemsEntity> RoutingItems { get; set; }

        public DefaultBillingEntity DefaultBilling { get; set; }

        public List<BillingItems> BillingItems
        {
            get
            {
                _BillingItems = new List<BillingItems>();

                BillingItems objItem = new BillingItems();

                // With no DefaultBilling the result is empty; otherwise exactly six items are
                // added in order, with PredefineType 1 through 6.
                if (DefaultBilling != null)
                {
                    // For each slot, a stored ID wins: when FieldValueID_n has a value, the item
                    // is of type GUID and its Value is that ID as a string; otherwise the item is
                    // CUSTOM_VALUE and carries FieldValueCustom_n, which may itself be null.
                    if (DefaultBilling.FieldValueID_1.HasValue)
                    {
                        _BillingItems.Add(new BillingItems() { Value = DefaultBilling.FieldValueID_1.Value.AsString(), ValueType = BillingItemValueType.GUID, PredefineType = 1 });

                    }
                    else
                    {
                        _BillingItems.Add(new BillingItems() { Value = DefaultBilling.FieldValueCustom_1, ValueType = BillingItemValueType.CUSTOM_VALUE, PredefineType = 1 });
                    }

                    if (DefaultBilling.FieldValueID_2.HasValue)
                    {
                        _BillingItems.Add(new BillingItems() { Value = DefaultBilling.FieldValueID_2.Value.AsString(), ValueType = BillingItemValueType.GUID, PredefineType = 2 });
                    }
                    else
                    {
                        _BillingItems.Add(new BillingItems() { Value = DefaultBilling.FieldValueCustom_2, ValueType = BillingItemValueType.CUSTOM_VALUE, PredefineType = 2 });
                    }
                    if (DefaultBilling.FieldValueID_3.HasValue)
                    {
                        _BillingItems.Add(new BillingItems() { Value = DefaultBilling.FieldValueID_3.Value.AsString(), ValueType = BillingItemValueType.GUID, PredefineType = 3 });
                    }
                    else
                    {
                        _BillingItems.Add(new BillingItems() { Value = DefaultBilling.FieldValueCustom_3, ValueType = BillingItemValueType.CUSTOM_VALUE, PredefineType = 3 });
                    }
                    if (DefaultBilling.FieldValueID_4.HasValue)
                    {
                        _BillingItems.Add(new BillingItems() { Value = DefaultBilling.FieldValueID_4.Value.AsString(), ValueType = BillingItemValueType.GUID, PredefineType = 4 });
                    }
                    else
                    {
                        _BillingItems.Add(new BillingItems() { Value = DefaultBilling.FieldValueCustom_4, ValueType = BillingItemValueType.CUSTOM_VALUE, PredefineType = 4 });
                    }
                    if (DefaultBilling.FieldValueID_5.HasValue)
                    {
                        _BillingItems.Add(new BillingItems() { Value = DefaultBilling.FieldValueID_5.Value.AsString(), ValueType = BillingItemValueType.GUID, PredefineType = 5 });
                    }
                    else
                    {
                        _BillingItems.Add(new BillingItems() { Value = DefaultBilling.FieldValueCustom_5, ValueType = BillingItemValueType.CUSTOM_VALUE, PredefineType = 5 });
                    }
                    if (DefaultBilling.FieldValueID_6.HasValue)
                    {
                        _BillingItems.Add(new BillingItems() { Value = DefaultBilling.FieldValueID_6.Value.AsString(), ValueType = BillingItemValueType.GUID, PredefineType = 6 });
                    }
                    else
                    {
                        _BillingItems.Add(new BillingItems() { Value = DefaultBilling.FieldValueCustom_6, ValueType = BillingItemValueType.CUSTOM_VALUE, PredefineType = 6 });
                    }

                }
                return _BillingItems;

            }
            // Assigning a non-empty list requires DefaultBilling to be non-null already, since
            // each item is written straight into it; otherwise the write throws
            // NullReferenceException.
            set
            {
                _BillingItems = value;
                if (_BillingItems.IsEmptyCollection() == false)
                {
                    // The return inside the lambda only ends work on the current item, so the loop
                    // goes on to the next one. Items whose PredefineType is outside 1 to 6 are
                    // skipped, and when two items share a PredefineType, the later one wins.
                    _BillingItems.ForEach((item) =>
                    {
                        switch (item.PredefineType)
                        {

                            case 1:
                                {
                                    // A GUID item sets only FieldValueID_n and a custom item sets
                                    // only FieldValueCustom_n; the other field of the pair keeps
                                    // its old value. For example, writing a custom item to slot 2
                                    // while FieldValueID_2 is still set leaves the getter
                                    // returning a GUID item for slot 2.
                                    if (item.ValueType == BillingItemValueType.GUID)
                                    {
                                        this.DefaultBilling.FieldValueID_1 = item.Value.AsGuid();

                                    }
                                    else
                                    {

                                        this.DefaultBilling.FieldValueCustom_1 = item.Value;
                                    }
                                    return;
                                }

                            case 2:
                                {

                                    if (item.ValueType == BillingItemValueType.GUID)
                                    {
                                        this.DefaultBilling.FieldValueID_2 = item.Value.AsGuid();

                                    }
                                    else
                                    {

                                        this.DefaultBilling.FieldValueCustom_2 = item.Value;
                                    }
                                    return;
                                }

                            case 3:
                                {
                                    if (item.ValueType == BillingItemValueType.GUID)
                                    {
                                        this.DefaultBilling.FieldValueID_3 = item.Value.AsGuid();

                                    }
                                    else
                                    {

                                        this.DefaultBilling.FieldValueCustom_3 = item.Value;
                                    }
                                    return;
                                }

                            case 4:
                                {
                                    if (item.ValueType == BillingItemValueType.GUID)
                                    {
                                        this.DefaultBilling.FieldValueID_4 = item.Value.AsGuid();

                                    }
                                    else
                                    {

                                        this.DefaultBilling.FieldValueCustom_4 = item.Value;
                                    }
                                    return;
                                }

                            case 5:
                                {
                                    if (item.ValueType == BillingItemValueType.GUID)
                                    {
                                        this.DefaultBilling.FieldValueID_5 = item.Value.AsGuid();

                                    }
                                    else
                                    {

                                        this.DefaultBilling.FieldValueCustom_5 = item.Value;
                                    }
                                    return;
                                }

                            case 6:
                                {
                                    if (item.ValueType == BillingItemValueType.GUID)
                                    {
                                        this.DefaultBilling.FieldValueID_6 = item.Value.AsGuid();

                                    }
                                    else
                                    {

                                        this.DefaultBilling.FieldValueCustom_6 = item.Value;
                                    }
                                    return;
                                }
                        }

                    });

                }
            }
        }

    }
}
