/*
 * Bundles one location's details, its area codes and extension ranges with lookup lists of
 * countries, accounts, phone systems and GMT offsets. Every list stays null until assigned.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace DalvoZa.Data
{
   public class ConfigurePhoneCallSystem
    {
        public AMLocation LocationDetails { get; set; }
        public List<ABLocationLocalAreaCodes> LocationAreaCode { get; set; }
        public List<ABLocationExtensions> LocationExt { get; set; }
        public List<Country> Country { get; set; }
        public List<Account> Account { get; set; }
        public List<PhoneSystem> PhoneSystem { get; set; }
        public List<GMT> GMTSystem { get; set; }
    }
}
