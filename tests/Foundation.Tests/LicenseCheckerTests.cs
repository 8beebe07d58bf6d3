using System.IO;
using Abacus.License.Lib;
using Xunit;

namespace Foundation.Tests
{
    public class LicenseCheckerTests
    {
        [Fact]
        public void WithoutTheNativeLibraryTheLicenceIsInvalidAndEveryFeatureOff()
        {
            LicenseChecker.ResetLicenseInstance();
            LicenseChecker checker = LicenseChecker.Instance(Path.GetTempPath(), "<License>key</License>", false, false, "machine");

            LicenseEntity info = checker.GetFullLicenseInfo();

            Assert.False(info.IsValidLicense);
            Assert.False(info.IsTrialLicense);
            Assert.False(info.IsRegularLicense);
            Assert.Equal(0, info.DeviceCount);
            Assert.Equal(0, info.PopupCount);
            Assert.False(info.IsWorkflowPrintRetrieval);
            Assert.False(info.IsRemoteQueueManagement);
            foreach (var property in typeof(LicenseEntity).GetProperties())
            {
                // The generic data import is not a licensed module: the checker always reports it.
                if (property.Name == nameof(LicenseEntity.IsSchedulerDataImport))
                    continue;
                object value = property.GetValue(info);
                if (value is bool flag)
                    Assert.False(flag, property.Name);
                else if (value is int count)
                    Assert.Equal(0, count);
            }
        }
    }
}
