/*
 * A plain record of an account's Guid and its name.
 */
using System;

namespace DalvoZa.Data
{
    public class Account
    {
        public Guid AccountID { get; set; }
        public string Name { get; set; }
    }
}
