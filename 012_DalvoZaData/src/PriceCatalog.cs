/*
 * Plain catalog model with a Guid key. DataAnnotations validation reports "Required" when
 * CatalogName is null, empty or whitespace.
 */
using System;
using DalvoZa.DataAccess;
using DalvoZa.DataAccess.Core;
using Cyvaro.FrameWork.LogManagement;
using System.ComponentModel.DataAnnotations;

namespace DalvoZa.Data
{
    public class PriceCatalog
    {

        public Guid CatalogID { get; set; }

        [Required(ErrorMessage = "Required")]
        public string CatalogName { get; set; }
    }

}
