/*
 * Holds one print validation item: an ID, a name, a description and its PrintValidationTypes
 * value.
 */
using System;
using DalvoZa.Common;


namespace DalvoZa.Business.Entity.DM
{
    public class PrintValidationEntity : BaseEntity
    {
        public PrintValidationEntity()
        {
            //Do nothing
        }

        #region Constructor        

        #endregion Constructor

        #region Public properties

        public Guid ID { get; set; }

        public string Name { get; set; }

        public string Decsription { get; set; }

        /// <summary>
        /// The lower-case property holds the PrintValidationTypes value.
        /// </summary>
        public PrintValidationTypes type { get; set; }       

        

        #endregion Public properties
    }
}
