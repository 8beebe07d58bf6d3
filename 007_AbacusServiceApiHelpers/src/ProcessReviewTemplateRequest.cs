/*
 * Serializable request that carries review template entities to process; IsAsync defaults to true,
 * so a caller who leaves it unset gets asynchronous handling.
 */
using System;
using System.Collections.Generic;
using DalvoZa.Business.Entity.BM;

namespace Abacus.ServiceApi.Helpers
{
    [Serializable()]
    public class ProcessReviewTemplateRequest : BaseFilter
    {
        public ProcessReviewTemplateRequest()
        {
            
        }
        public List<ReviewTemplatesEntity> lstReviewTemplatesEntity { get; set; }
        public bool IsAsync { get; set; } = true;
    }
}
