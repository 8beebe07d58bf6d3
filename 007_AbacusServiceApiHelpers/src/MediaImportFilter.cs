using DalvoZa.Business.Entity;
using DalvoZa.Business.Entity.DM;
using DalvoZa.Business.Entity.SM;
using System.Collections.Generic;
using System;
namespace Abacus.ServiceApi.Helpers
{
    /// <summary>
    /// Added for Media import parameters
    /// </summary>
    [Serializable()]
    public class MediaImportFilter : BaseFilter
    {

        /// <summary>
        /// Gets or sets the media list.
        /// </summary>
        /// <value>
        /// The media list.
        /// </value>
        public List<MediaEntity> MediaList { get; set; }

        /// <summary>
        /// Gets or sets the common fields.
        /// </summary>
        /// <value>
        /// The common fields.
        /// </value>
        public DataImportCommonFields CommonFields { get; set; }

        /// <summary>
        /// Gets or sets the job parsing status.
        /// </summary>
        /// <value>
        /// The job parsing status.
        /// </value>
        public TaskParsingStatus JobParsingStatus { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="MediaImportFilter"/> class.
        /// </summary>
        public MediaImportFilter()
        {

        }


        /// <summary>
        /// Initializes a new instance of the <see cref="MediaImportFilter"/> class.
        /// </summary>
        /// <param name="mediaList">The media list.</param>
        /// <param name="commonFields">The common fields.</param>
        public MediaImportFilter(List<MediaEntity> mediaList, DataImportCommonFields commonFields)
        {
            // The list is stored by reference, not copied, so the caller's later changes show up
            // here.
            MediaList = mediaList;
            // JobParsingStatus is not set here and keeps its default.
            CommonFields = commonFields;
        }
    }
}
