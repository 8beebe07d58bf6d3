/*
 * Two plain value holders: MfpAccess carries one allow flag per device function, and UserBalance
 * carries print, copy and scan credit balances. Each Clone copies every field into a new instance.
 * All fields are bools or doubles, so this field-by-field copy is already a full deep copy, and
 * the untyped IDeepCloneable.Clone returns the same result.
 */
namespace DalvoZa.DataCache
{    
    public class MfpAccess : IDeepCloneable<MfpAccess>, IDeepCloneable
    {
        public bool MfpAccessAllowPrint;
        public bool MfpAccessAllowCopy;
        public bool MfpAccessAllowScan;
        public bool MfpAccessAllowFax;
        public bool MfpAccessAllowDocStore;
        public bool MfpAccessAllowColorPrint;
        public bool MfpAccessAllowBWPrint;
        public bool MfpAccessAllowDuplex;

        /// <summary>
        /// A flag added to the class must also be copied here, or clones will hold false for it.
        /// </summary>
        public MfpAccess Clone()
        {
            MfpAccess obj = new MfpAccess();
            obj.MfpAccessAllowPrint = this.MfpAccessAllowPrint;
            obj.MfpAccessAllowCopy = this.MfpAccessAllowCopy;
            obj.MfpAccessAllowScan = this.MfpAccessAllowScan;
            obj.MfpAccessAllowFax = this.MfpAccessAllowFax;
            obj.MfpAccessAllowDocStore = this.MfpAccessAllowDocStore;
            obj.MfpAccessAllowColorPrint = this.MfpAccessAllowColorPrint;
            obj.MfpAccessAllowBWPrint = this.MfpAccessAllowBWPrint;
            obj.MfpAccessAllowDuplex = this.MfpAccessAllowDuplex;
            return obj;
        }

        #region IDeepCloneable Members

        object IDeepCloneable.Clone()
        {
            return this.Clone();
        }

        #endregion
    }
    public class UserBalance : IDeepCloneable<UserBalance>, IDeepCloneable
    {
        public double PrintCreditBalance;
        public double CopyCreditBalance;
        public double ScanCreditBalance;

        /// <summary>
        /// The same holds for balances: a field left out here reads as 0 in every clone.
        /// </summary>
        public UserBalance Clone()
        {
            UserBalance obj = new UserBalance();
            obj.PrintCreditBalance = this.PrintCreditBalance;
            obj.CopyCreditBalance = this.CopyCreditBalance;
            obj.ScanCreditBalance = this.ScanCreditBalance;

            return obj;
        }

        #region IDeepCloneable Members

        object IDeepCloneable.Clone()
        {
            return this.Clone();
        }

        #endregion
    }
}
