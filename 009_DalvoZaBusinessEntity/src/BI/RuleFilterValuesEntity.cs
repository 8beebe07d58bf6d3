/*
 * Holds one value of a rule filter, tied to its filter through FilterID, with the FilterValue
 * string, an IsID flag and a Status byte.
 */
using System;

namespace DalvoZa.Business.Entity.BI
{
    [Serializable]
    public class RuleFilterValuesEntity : BaseEntity
    {

        public RuleFilterValuesEntity() { }

        /// <summary>
        /// Sets the four identifying fields; Status is not a parameter and stays 0.
        /// </summary>
        public RuleFilterValuesEntity(Guid filterValueID, Guid filterID, string filterValue, bool isID) : this()
        {
            this.FilterValueID = filterValueID;
            this.FilterID = filterID;
            this.FilterValue = filterValue;
            this.IsID = isID;
        }

        public Guid FilterValueID { get; set; }

        public Guid FilterID { get; set; }

        public string FilterValue { get; set; }

        public bool IsID { get; set; }
        public byte Status { get; set; }
    }
}
