using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using DalvoZa.Common;


namespace DalvoZa.Business.Entity.RPT
{
    /// <summary>
    /// Report category entity.
    /// </summary>
    [Serializable]
    public class ReportCategoriesEntity : BusinessEntityRoot
    {
        /// <summary>
        /// Leaves DataSource null, so callers must create the list before adding data sources.
        /// </summary>
        public ReportCategoriesEntity()
        {

        }
        /// <summary>
        /// Initializes a new instance of the <see cref="ReportCategoriesEntity"/> class.
        /// </summary>
        public ReportCategoriesEntity(Guid categoryID, string name, string thumbnailFileName, string dBQuery, List<ReportDataSourceEntity> dataSource, byte status)
        {
            this.CategoryID = categoryID;
            this.Name = name;
            this.ThumbnailFileName = thumbnailFileName;
            this.DBQuery = dBQuery;
            // The list reference is stored as given. A null argument leaves DataSource null, and
            // the caller's list is shared.
            this.DataSource = dataSource;
            this.Status = status;
        }

        /// <summary>
        /// Gets or sets CategoryID.
        /// </summary>
        public Guid CategoryID { get; set; }

        /// <summary>
        /// Gets or sets Name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets ThumbnailFileName.
        /// </summary>
        public string ThumbnailFileName { get; set; }

        /// <summary>
        /// Gets or sets DBQuery.
        /// </summary>
        public string DBQuery { get; set; }

        /// <summary>
        /// Gets or sets DataSource.
        /// </summary>
        public List<ReportDataSourceEntity> DataSource { get; set; }

        /// <summary>
        /// Gets or sets Status.
        /// </summary>
        public byte Status { get; set; }
    }
}
