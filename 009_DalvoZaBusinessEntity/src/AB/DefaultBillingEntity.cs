/*
 * Holds the billing defaults for one object: the object's ID and type, an optional billing type,
 * six optional Guid value slots, six free-text value slots, a comment and a status byte. The
 * parameterless constructor serves serializers and object initializers. The long constructor fills
 * every property except Status, which stays 0 until it is set.
 */
using System;
using DalvoZa.Common;
using System.ComponentModel.DataAnnotations;
using System.Resources;
using System.Xml.Serialization;

namespace DalvoZa.Business.Entity.AB
{
    [Serializable]
    public class DefaultBillingEntity : BaseEntity
    {
        /// <summary>
        /// The Guid is not nullable, so an instance that was never filled carries Guid.Empty here
        /// rather than null; read it together with ObjectType.
        /// </summary>
        public Guid ObjectID { get; set; }

        public DefaultBillingObjectType ObjectType { get; set; }
     
        public Guid? BillingTypeID { get; set; }

        /// <summary>
        /// The six FieldValueID slots are nullable, so null marks an empty slot. The constructor
        /// takes Comments between slot 4 and slot 5, which follows the declaration order here.
        /// </summary>
        public Guid? FieldValueID_1 { get; set; }
        
        public Guid? FieldValueID_2 { get; set; }

        public Guid? FieldValueID_3 { get; set; }

        public Guid? FieldValueID_4 { get; set; }

        public string Comments { get; set; }

        public Guid? FieldValueID_5 { get; set; }

        public Guid? FieldValueID_6 { get; set; }

        public string FieldValueCustom_1 { get; set; }
        
        public string FieldValueCustom_2 { get; set; }

        public string FieldValueCustom_3 { get; set; }

        public string FieldValueCustom_4 {get;set;}

        public string FieldValueCustom_5 { get; set; }

        public string FieldValueCustom_6 { get; set; }

        public byte Status { get; set; }

        public DefaultBillingEntity()
        { }

        /// <summary>
        /// Arguments are positional and many share a type (Guid? or string), so swapping two of
        /// them still compiles; keep call sites in the parameter order shown.
        /// </summary>
        public DefaultBillingEntity(Guid objectID, DefaultBillingObjectType objectType, Guid? billingTypeID, Guid? fieldValueID_1, Guid? fieldValueID_2
           , Guid? fieldValueID_3, Guid? fieldValueID_4, string comments, Guid? fieldValueID_5, Guid? fieldValueID_6, string fieldValueCustom_1
           , string fieldValueCustom_2, string fieldValueCustom_3, string fieldValueCustom_4, string fieldValueCustom_5, string fieldValueCustom_6) : this()
        {
            this.ObjectID = objectID;
            this.ObjectType = objectType;
            this.BillingTypeID = billingTypeID;
            this.FieldValueID_1 = fieldValueID_1;
            this.FieldValueID_2 = fieldValueID_2;
            this.FieldValueID_3 = fieldValueID_3;
            this.FieldValueID_4 = fieldValueID_4;
            this.Comments = comments;
            this.FieldValueID_5 = fieldValueID_5;
            this.FieldValueID_6 = fieldValueID_6;
            this.FieldValueCustom_1 = fieldValueCustom_1;
            this.FieldValueCustom_2 = fieldValueCustom_2;
            this.FieldValueCustom_3 = fieldValueCustom_3;
            this.FieldValueCustom_4 = fieldValueCustom_4;
            this.FieldValueCustom_5 = fieldValueCustom_5;
            this.FieldValueCustom_6 = fieldValueCustom_6;
        }
    }

}
