/*
 * Flat record of one print activity's counts, dimensions and ink usage. Every value, numeric ones
 * included, is a string, so callers must parse them.
 */
namespace DalvoZa.Data
{
    public class PrintActivity
    {
        public string ActivityID { get; set; }
        public string PrintCopies { get; set; }
        public string Originals { get; set; }
        public string TotalColorPages { get; set; }
        public string TotalSqft { get; set; }
        public string TotalDuplexPages { get; set; }
        public string Width { get; set; }
        public string Length { get; set; }
        public string BWInkUsage { get; set; }
        public string ColorInkUsage { get; set; }
    }
}
