using Abacus.RemoteAgent.Helper;
using Xunit;

namespace RemoteAgent.Tests
{
    /// <summary>Which installed printers the agent's queue jobs leave alone.</summary>
    public class PrinterRuleTests
    {
        [Fact]
        public void BuiltInPrintersAreSkipped_AManagedQueueIsNot()
        {
            CommonHelper helper = new CommonHelper();
            foreach (string builtIn in new[] { "Microsoft Print to PDF", "Microsoft XPS Document Writer", "Send To OneNote 2016", "Fax" })
                Assert.True(helper.IsWindowsDefaultPrinter(builtIn), builtIn);

            Assert.False(helper.IsWindowsDefaultPrinter("Demo Office Printer"));
        }
    }
}
