using DalvoZa.Business.Entity.AM;
using Xunit;

namespace Entities.Tests
{
    /// <summary>
    /// Groups, roles and users each map their three permission masks to flag objects under their
    /// own member names; one mask must mean the same flags for all three.
    /// </summary>
    public class PermissionTests
    {
        private sealed class Holder
        {
            public GroupsEntity Group;
            public RolesEntity Role;
            public UsersEntity User;

            public Holder(string kind)
            {
                if (kind == "group") Group = new GroupsEntity();
                else if (kind == "role") Role = new RolesEntity();
                else User = new UsersEntity();
            }

            public long Web
            {
                get { return Group != null ? Group.WebPermissions : Role != null ? Role.RolePermissions : User.WebPermissions; }
                set { if (Group != null) Group.WebPermissions = value; else if (Role != null) Role.RolePermissions = value; else User.WebPermissions = value; }
            }

            public long Device
            {
                get { return Group != null ? Group.DeviceCapPermissions : Role != null ? Role.DeviceCapPermissions : User.DeviceCapPermissions; }
                set { if (Group != null) Group.DeviceCapPermissions = value; else if (Role != null) Role.DeviceCapPermissions = value; else User.DeviceCapPermissions = value; }
            }

            public long Print
            {
                get { return Group != null ? Group.PrintRetrievalPermissions : Role != null ? Role.PrintRetrievalPermissions : User.PrintRetrievalPermissions; }
                set { if (Group != null) Group.PrintRetrievalPermissions = value; else if (Role != null) Role.PrintRetrievalPermissions = value; else User.PrintRetrievalPermissions = value; }
            }

            public WebManagerPermissionEntity WebFlags
            {
                get { return Group != null ? Group.WebManagerPermission : Role != null ? Role.WebManagerPermission : User.WebManagerPermission; }
                set { if (Group != null) Group.WebManagerPermission = value; else if (Role != null) Role.WebManagerPermission = value; else User.WebManagerPermission = value; }
            }

            public WebDeviceOpPermissionEntity DeviceFlags
            {
                get { return Group != null ? Group.WebDeviceOpPermission : Role != null ? Role.WebDeviceOpPermission : User.WebDeviceOpPermission; }
                set { if (Group != null) Group.WebDeviceOpPermission = value; else if (Role != null) Role.WebDeviceOpPermission = value; else User.WebDeviceOpPermission = value; }
            }

            public WebPrintReleasePermissionEntity PrintFlags
            {
                get { return Group != null ? Group.WebPrintReleasePermission : Role != null ? Role.WebPrintReleasePermission : User.WebPrintReleasePermission; }
                set { if (Group != null) Group.WebPrintReleasePermission = value; else if (Role != null) Role.WebPrintReleasePermission = value; else User.WebPrintReleasePermission = value; }
            }
        }

        [Theory]
        [InlineData("group")]
        [InlineData("role")]
        [InlineData("user")]
        public void FlagsAreWrittenAsTheSameBits(string kind)
        {
            Holder holder = new Holder(kind);

            holder.WebFlags = new WebManagerPermissionEntity { ActivitySpecialPermission = true, BillingInfoModify = true, UsersAddModify = true, ReportProfileReadOnly = true, GuestPrint = true, ConfigurationReadOnly = true };
            holder.DeviceFlags = new WebDeviceOpPermissionEntity { Print = true, ScanToNetwork = true, LimitToDuplexOnly = true };
            holder.PrintFlags = new WebPrintReleasePermissionEntity { PrintWithOptions = true, ReleaseJobsonLogin = true };

            // special 4194304, billing 64+128+256, users 512+1024+2048, report read 262144, guest
            // 268435456; configuration read-only alone writes nothing
            Assert.Equal(4194304L + 448 + 3584 + 262144 + 268435456, holder.Web);
            Assert.Equal(2L + 8 + 16 + 32 + 1024, holder.Device);
            Assert.Equal(252L + 1024, holder.Print);
        }

        [Theory]
        [InlineData("group")]
        [InlineData("role")]
        [InlineData("user")]
        public void BitsAreReadAsTheSameFlags(string kind)
        {
            Holder holder = new Holder(kind);
            holder.Web = 8 + 65536 + 524288;
            holder.Device = 8 + 256;
            holder.Print = 4 + 1024;

            WebManagerPermissionEntity web = holder.WebFlags;
            Assert.True(web.AllActivityOfThatUser);
            Assert.True(web.ConfigurationModify);
            Assert.True(web.ConfigurationReadOnly);
            Assert.True(web.ConfigurationDelete);
            Assert.True(web.ReportProfileModify);
            Assert.False(web.ReportProfileReadOnly);
            Assert.False(web.UsersAddModify);
            Assert.False(web.GroupAddModify);
            Assert.False(web.ActivityDepartmentwise);

            WebDeviceOpPermissionEntity device = holder.DeviceFlags;
            Assert.True(device.ScanToNetwork);
            Assert.True(device.ScanToEmail);
            Assert.True(device.ScanToBox);
            Assert.True(device.AdminOperations);
            Assert.False(device.Print);
            Assert.False(device.LocalReprint);

            WebPrintReleasePermissionEntity print = holder.PrintFlags;
            Assert.True(print.PrintWithOptions);
            Assert.True(print.ChangeCopies);
            Assert.True(print.ReleaseJobsonLogin);
            Assert.False(print.LimitToBWOnly);
        }
    }
}
