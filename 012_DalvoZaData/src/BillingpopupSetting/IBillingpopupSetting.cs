/*
 * Billing popup contract: read settings and addable fields, and report an insert-or-update result.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Collections;
namespace DalvoZa.Data.BillingpopupSetting
{
   public interface IBillingpopupSetting
    {
       IList<BillingpopupSetting> GetBillpopSetting { get; }

       List<Fields> GetAddFields { get; }

       bool InsertUpdateBillingpopup { get; }
    }
}
