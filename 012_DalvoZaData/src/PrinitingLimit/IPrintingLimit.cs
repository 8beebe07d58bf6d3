/*
 * Printing limit contract: read the limit, report save and user-reset results.
 */
namespace DalvoZa.Data.PrinitingLimit
{
    public interface IPrintingLimit
    {
        PrintingLimit GetPrintingLimit {get;}

        bool SavePrintingLimit { get; }

        bool ResetUserLimit { get; }

    }
}
