using System;
namespace DalvoZa.Business.Entity.DM
{
    /// <summary>
    /// Type Yes or No
    /// </summary>
    public enum YesNo
    {
        /// <summary>
        /// no
        /// </summary>
        no=0,
        /// <summary>
        /// Yes
        /// </summary>
        yes=1
        
    }
}
