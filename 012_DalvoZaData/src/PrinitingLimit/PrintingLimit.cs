/*
 * Serializable holder for printing-limit settings: a default Rule, string values for enabling,
 * reset and schedule, an integer type and raw XML text.
 */
using System;

namespace DalvoZa.Data.PrinitingLimit
{
    [Serializable]
   public class PrintingLimit
    {
        
        public Rule PrintLimitDefault { get; set; }   
        public string EnablePrintingLimit { get; set; }     
        public string PrintLimitReset { get; set; }     
        public string PrintLimitSchedule { get; set; }
        public Int32 Type { get; set; }
        public String XMLString { get; set; }
    }
}
