/*
 * Billing object kinds. Rules, Task and Equipment take the implicit values 1, 2 and 3.
 */
using System;
using System.Xml.Serialization;

namespace DalvoZa.Common
{
    [Serializable]
    public enum DefaultBillingObjectType

    {
       None = 0,
        Rules ,
        Task ,
        Equipment 
       
    }
}
