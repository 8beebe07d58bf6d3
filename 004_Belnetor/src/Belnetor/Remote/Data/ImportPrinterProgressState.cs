/*
 * Tracks one printer import's status, name and message, and turns the status into display text.
 */
using DalvoZa.Common;

namespace Abacus.Remote.Data
{
    public class ImportPrinterProgressState
    {
        public OperationStatus ImportStatus { get; set; }
        public string Name { get; set; }
        public string Message { get; set; }
        public string ImportStatusTxt
        {
            get
            {
                // Only Completed, Error and Cancelled get their own text; every other status shows
                // "In progress " with its trailing space.
                if (ImportStatus == OperationStatus.Completed)
                    return "Completed";
                else if (ImportStatus == OperationStatus.Error)
                    return "Failed";
                else if (ImportStatus == OperationStatus.Cancelled)
                    return "Cancelled";
                else
                    return "In progress ";
            }
        }       
    }
}
