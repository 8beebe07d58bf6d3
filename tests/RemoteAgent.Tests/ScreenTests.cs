using Abacus.RemoteAgent;
using Abacus.RemoteAgent.Common;
using System;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using Tests.Shared;
using Xunit;

namespace RemoteAgent.Tests
{
    /// <summary>
    /// An X display of its own for the screens: an Xvfb on a free display number, set as DISPLAY
    /// before WinForms starts in this process.
    /// </summary>
    public sealed class XDisplay : IDisposable
    {
        private readonly Process _xvfb;

        public XDisplay()
        {
            if (Environment.OSVersion.Platform != PlatformID.Unix)
                return;
            string display;
            _xvfb = Xvfb.Start(out display);
            Environment.SetEnvironmentVariable("DISPLAY", display);
        }

        public void Dispose()
        {
            if (_xvfb != null && !_xvfb.HasExited)
                _xvfb.Kill();
        }
    }

    /// <summary>
    /// The screens that open without the agent's Windows-only ProgramManager: each is shown on a UI
    /// thread of its own and closed again.
    /// </summary>
    public class ScreenTests : IClassFixture<XDisplay>
    {
        private static void OnUiThread(Action action)
        {
            Exception failure = null;
            Thread thread = new Thread(() =>
            {
                try { action(); }
                catch (Exception ex) { failure = ex; }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(TimeSpan.FromSeconds(60)), "the screen did not close");
            if (failure != null)
                throw new Exception("screen failed", failure);
        }

        /// <summary>Runs the form's message loop until the form closes itself once shown.</summary>
        private static bool ShowAndClose(Form form)
        {
            bool shown = false;
            form.Shown += (s, e) => { shown = form.Visible; form.BeginInvoke(new Action(form.Close)); };
            Application.Run(form);
            return shown && form.IsDisposed;
        }

        [Fact]
        public void BusyWindow_OpensAndCloses()
        {
            OnUiThread(() => Assert.True(ShowAndClose(new frmBusey())));
        }

        [Fact]
        public void WaitForm_OpensOverItsParentAndCloses()
        {
            OnUiThread(() =>
            {
                using (Form parent = new Form())
                {
                    bool shown = false;
                    parent.Shown += (s, e) =>
                    {
                        WaitForm wait = new WaitForm(parent, "Uploading the driver...");
                        wait.Shown += (s2, e2) => { shown = wait.Visible; wait.BeginInvoke(new Action(wait.Close)); };
                        wait.ShowDialog(parent);
                        parent.Close();
                    };
                    Application.Run(parent);
                    Assert.True(shown);
                }
            });
        }

        [Fact]
        public void MessageBox_WithCloseOption_ReturnsTheButtonPressed()
        {
            OnUiThread(() =>
            {
                DialogResult result = DialogResult.None;
                string text = null;
                System.Windows.Forms.Timer press = new System.Windows.Forms.Timer { Interval = 300 };
                press.Tick += (s, e) =>
                {
                    foreach (Form open in Application.OpenForms)
                        if (open is frmCustomMessageBox)
                        {
                            press.Stop();
                            text = open.Text;
                            ((Button)open.CancelButton).PerformClick();
                            return;
                        }
                };
                press.Start();
                result = frmCustomMessageBox.ShowMessage(null, "Abacus Remote Agent", "The driver is uploaded.", true);
                Assert.Equal(DialogResult.Cancel, result);
                Assert.Equal("Abacus Remote Agent", text);
            });
        }
    }
}
