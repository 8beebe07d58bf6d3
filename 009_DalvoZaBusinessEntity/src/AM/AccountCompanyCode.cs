using System;
using System.Xml.Serialization;

namespace DalvoZa.Business.Entity.AM
{
    //======================================================
    // AccountCompanyCode : Transfer object for Satellite Server AccountCode and CompanyCode Validation
    //======================================================
    [Serializable()]
    public class AccountCompanyCode
    {
        //Fields

        //properties
        public String CompanyCode { get; set; }

        /// <summary>
        /// Result of the company code check: false means validation failed, and message then holds
        /// the reason.
        /// </summary>
        public bool status { get; set; }

        public string message { get; set; }
        //properties

        //Constructors
        public AccountCompanyCode() { }
        //Constructors
    }
}
