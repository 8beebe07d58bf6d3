/*
 * Shows modal messages and a single wait dialog over a parent form. Showing and closing these
 * dialogs runs on the parent's UI thread through Control.Invoke, and each call is skipped with a
 * log entry when the parent has no window handle yet. A loader opened by ShowMessageWithLoader
 * stays in loadingForm until CloseLoader or one of the message methods closes it, because each
 * message first tears down any open loader. The lock around these steps is static, so every
 * MessageHandler instance shares it, while the loader field belongs to one instance.
 */
using DalvoZa.LogManagement;
using System;
using System.Windows.Forms;

namespace Abacus.RemoteAgent.Common
{
    public class MessageHandler
    {
        /// <summary>
        /// Wait dialog currently open for this instance; null means none, and a non-null value
        /// makes ShowMessageWithLoader return without doing anything.
        /// </summary>
        private WaitForm loadingForm;

        /// <summary>
        /// Static, so one lock serializes loader and message handling across all instances.
        /// </summary>
        private static System.Object linksLock = new System.Object();
        public void ShowMessage(Form parent, string title, string message)
        {
            if (parent.IsHandleCreated)
            {
                // Invoke is synchronous: the calling thread waits until the user dismisses the
                // message box.
                parent.Invoke(new Action(() =>
                {
                    lock (linksLock)
                    {
                        CloseLoader();
                        DialogResult messageResult = frmCustomMessageBox.ShowMessage(parent, title, message, false);
                    }
                }));
            }
            else
            {
                LogHelper.LogInformation("MessageHandler.ShowMessage: Skipped as no handle created.");
            }
        }

        public void ShowMessageWithCloseOption(Form parent, string title, string message)
        {
            try
            {
                if (parent.IsHandleCreated)
                {
                    parent.Invoke(new Action(() =>
                    {
                        try
                        {
                            lock (linksLock)
                            {
                                CloseLoader();
                                DialogResult messageResult = frmCustomMessageBox.ShowMessage(parent, title, message, true);

                                // Only OK or Cancel ends the application; any other result
                                // returned by the box leaves it running.
                                if (messageResult == DialogResult.OK ||
                                    messageResult == DialogResult.Cancel)
                                {
                                    ProgramManager.Instance.CloseApplication();
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            LogHelper.LogException(ex, "Error in MessageHandler.ShowMessageWithCloseOption()");
                            ProgramManager.Instance.CloseApplication();
                        }
                    }));
                }
                else
                {
                    LogHelper.LogInformation("MessageHandler.ShowMessageWithCloseOption: Skipped as no handle created.");
                }
            }
            catch (Exception ex)
            {
                // A failure on either side of the Invoke, inside the delegate or in the call
                // itself, is logged and then also closes the application.
                LogHelper.LogException(ex, "Error in MessageHandler.ShowMessageWithCloseOption()");
                ProgramManager.Instance.CloseApplication();
            }
        }

        public void ShowMessageWithLoader(Form parent, string message)
        {
            if (loadingForm != null)
                return;

            if (parent.IsHandleCreated)
            {
                lock (linksLock)
                {
                    try
                    {
                        loadingForm = new WaitForm(parent, message);
                        // Task.Run keeps the caller from blocking: the pool thread waits in Invoke
                        // while the modal dialog runs on the UI thread.
                        System.Threading.Tasks.Task.Run(() => {
                            parent.Invoke(new Action(() =>
                            {
                                loadingForm.ShowDialog(parent);
                            }));
                        });
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogException(ex, "Error in MessageHandler.ShowMessageWithLoader()");
                    }
                }
            }
            else
            {
                LogHelper.LogInformation("MessageHandler.ShowMessageWithLoader: Skipped as no handle created.");
            }
        }

        public void CloseLoader(Form parent)
        {
            if (parent.IsHandleCreated)
            {
                parent.Invoke(new Action(() =>
                {
                    lock (linksLock)
                    {
                        CloseLoader();
                    }
                }));
            }
            else
            {
                LogHelper.LogInformation("MessageHandler.CloseLoader: Skipped as no handle created.");
            }
        }

        private void CloseLoader()
        {
            try
            {
                if (loadingForm == null)
                    return;

                // Clearing the field after Close and Dispose lets a later ShowMessageWithLoader
                // open a new loader; any error is logged and swallowed.
                loadingForm.Close();
                loadingForm.Dispose();
                loadingForm = null;
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "Error in MessageHandler.CloseLoader()");            
            }
        }
    }
}
