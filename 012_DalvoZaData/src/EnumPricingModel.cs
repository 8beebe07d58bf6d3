/*
 * Internal by default, and declares no fields, properties or methods.
 */
using System.ComponentModel.DataAnnotations;

namespace DalvoZa.Data
{
    class EnumPricingModel
    {
    }
   
}
