/*
 * Dashboard access levels whose values are distinct powers of two, so they can be combined with
 * bitwise OR.
 */
namespace DalvoZa.Common
{
    public enum DashBoardAccessLevel
    {
        AdminUser = 1,
        NonAdminUser = 2,
        AdministratorRole = 4,
        ProjectManagerRole = 8,
        AccountManagerRole = 16,
        GeneralRole = 32,
        GuestRole = 64,
    }
}
