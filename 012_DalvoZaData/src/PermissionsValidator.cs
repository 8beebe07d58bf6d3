/*
 * Tests whether a permission bitmask contains the given flags. All three methods perform the same
 * cast-and-HasFlag check on eEnumWebPermissions and differ only in name.
 */
using System;

namespace DalvoZa.Data
{
    public class PermissionsValidator
    {
        public static bool IsWebPermissionEnabled(long WebPermissions, eEnumWebPermissions e)
        {
            Boolean f = true;
            // AND-ing with an initial true leaves just the HasFlag result. Every bit in e must be
            // set: with mask 6, e = 2 gives true and e = 3 gives false. An e of 0 always gives
            // true.
            f &= (((eEnumWebPermissions)WebPermissions).HasFlag(e));
            return f;
        }

        public static bool IsDeviceCapPermissionEnabled(long WebPermissions, eEnumWebPermissions e)
        {
            Boolean f = true;
            f &= (((eEnumWebPermissions)WebPermissions).HasFlag(e));
            return f;
        }

        public static bool IsPrintRetrivalPermissionEnabled(long WebPermissions, eEnumWebPermissions e)
        {
            Boolean f = true;
            f &= (((eEnumWebPermissions)WebPermissions).HasFlag(e));
            return f;
        }
    }
}
