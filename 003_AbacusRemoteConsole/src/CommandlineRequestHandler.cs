/*
 * Turns a pair of command line arguments into one agent request: Process calls Parse to copy the
 * first two arguments into fields, then Execute passes the action name and the second argument,
 * run through ExtensionClass.Decript, to ProgramManager.Instance.ProcessRequest on a worker thread
 * and waits for it. Each step logs its failures instead of throwing them, and Process catches
 * anything that still escapes.
 */
using Abacus.Remote.Data;
using DalvoZa.Common;
using DalvoZa.LogManagement;
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace Abacus.Remote.Console
{
    public class CommandlineRequestHandler
    {
        #region variables
        string remoteOpText = "abacusremoteop://";
        private ReadOnlyCollection<string> _args = null;
        private string _param1 = string.Empty;
        private string _param2 = string.Empty;
        #endregion

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="args"></param>
        public CommandlineRequestHandler(ReadOnlyCollection<string> args)
        {
            this._args = args;
        }

        /// <summary>
        /// public method for processing commandline args
        /// </summary>
        public void Process()
        {
            try
            {
                this.Parse();
                if (!Execute())
                {
                    LogHelper.LogError("failed to process command line args request");
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "Exception occured in CommandlineRequestHandler.Process");
            }
        }

        /// <summary>
        /// parse commandline 
        /// </summary>
        private void Parse()
        {
            try
            {
                // A single argument passes this check, but reading index 1 then throws. The catch
                // below logs it and _param2 stays empty, so Execute later refuses the request.
                if (_args != null && _args.Count > 0)
                {
                    _param1 = _args[0];
                    _param2 = _args[1];
                    // This is only logged; Execute rejects the empty values.
                    if (string.IsNullOrEmpty(_param1) || string.IsNullOrEmpty(_param2))
                    {
                        LogHelper.LogError("invalid command line args=" + _param1);
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "Exception occured in CommandlineRequestHandler.Parse");
            }
        }

        /// <summary>
        /// execute command line instruction
        /// </summary>
        private bool Execute()
        {
            try
            {
                // Both parameters must be non-empty. Otherwise nothing is dispatched and Process
                // logs a failure.
                if ((!string.IsNullOrEmpty(_param1)) && (!string.IsNullOrEmpty(_param2)))
                {
                    // Join blocks until ProcessRequest has finished, and ProcessRequest sends its
                    // own result over the pipe. So true here means the request ran, not that it
                    // succeeded.
                    var task = new System.Threading.Thread(new System.Threading.ThreadStart(() => ProgramManager.Instance.ProcessRequest(_param1, ExtensionClass.Decript(_param2))));
                    task.Start();
                    task.Join();
                    return true;
                }
                else
                {
                    LogHelper.LogInformation("Empty params");
                    return false;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "Exception occured in CommandlineRequestHandler.Execute");
                return false;
            }
        }
    }
}
