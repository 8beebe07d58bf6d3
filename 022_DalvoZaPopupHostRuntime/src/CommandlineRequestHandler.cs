/*
 * Turns program arguments of the form key=value into a system message sent to a plugin through the
 * plugin runtime. Process parses the arguments into _Params first and then executes. Any failure
 * is logged rather than thrown, and a false result from Execute is logged as an error.
 */
using DalvoZa.Business.Base.AB;
using DalvoZa.Business.Entity.AB;
using DalvoZa.Business.Entity.DC;
using DalvoZa.LogManagement;
using DalvoZa.Common;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;

namespace DalvoZa.Popup.Host.Runtime
{
    public class CommandlineRequestHandler
    {
        ReadOnlyCollection<string> _args = null;
        /// <summary>
        /// Filled by Parse and read by Execute, with keys matched case-sensitively as stored.
        /// </summary>
        Dictionary<string, string> _Params = new Dictionary<string, string>();

        public CommandlineRequestHandler(ReadOnlyCollection<string> args)
        {
            this._args = args;
        }

        public void Process()
        {
            try
            {
                this.Parse();
                if (!this.Execute())
                {
                    LogHelper.LogError("failed to process command line args request");
                }
            }
            catch (Exception ex){LogHelper.LogException(ex);}
        }

        void Parse()
        {
            try
            {
                if (this._args != null)
                {
                    for (int i = 0; i < this._args.Count; i++)
                    {
                        string p = this._args[i];
                        if (!string.IsNullOrEmpty(p))
                        {
                            // Only the first two pieces are kept, so "v=a=b" yields key v with
                            // value a. An argument without '=' is logged and skipped.
                            string[] strArray = p.Split('=');
                            if (strArray != null && strArray.Length > 1)
                            {
                                // A repeated key makes Add throw, and because the catch is outside
                                // the loop, parsing stops there and the remaining arguments are
                                // dropped.
                                _Params.Add(strArray[0], strArray[1]);
                            }
                            else
                            {
                                LogHelper.LogError("invalid command line args=" + p);
                            }
                        }
                    }
                }
            }
            catch (Exception ex) { LogHelper.LogException(ex); }
        }

        bool Execute()
        {
            try
            {
                if (this._Params != null)
                {
                    // A shut argument restarts the runtime host but does not end processing; the
                    // plugin and menu ids are still checked below.
                    if (this._Params.ContainsKey("shut"))
                    {
                        Program.Instance.RestartRuntimeHost();
                    }

                    String pluginid = string.Empty;
                    String menuid = string.Empty;
                    String type = string.Empty;
                    String ptype = string.Empty;

                    if (this._Params.ContainsKey("pid"))
                    {
                        pluginid = this._Params["pid"];
                    }
                    if (this._Params.ContainsKey("mid"))
                    {
                        menuid = this._Params["mid"];
                    }
                    if (this._Params.ContainsKey("type"))
                    {
                        type =this._Params["type"];
                    }
                    if (this._Params.ContainsKey("v"))
                    {
                        ptype = this._Params["v"];
                    }

                    // Both pid and mid are required. For example, pid=P1 mid=menu v=settings sends
                    // a System message to P1 with Command menu and Data settings from sender
                    // System, and returns true. A missing v leaves Data as an empty string.
                    if (!string.IsNullOrEmpty(pluginid) && !string.IsNullOrEmpty(menuid))
                    {
                        PluginMessage m = new PluginMessage();
                        m.PluginID = pluginid;
                        m.MessageList = new List<Message>();
                        m.MessageList.Add(new Message(){PluginId = pluginid, Type = MessageType.System,Command=menuid,Data=ptype});
                        Program.Instance.PluginRuntime.SendPluginMessage(new DalvoZa.Business.Entity.TR.SenderInfo(){Name="System"}, m);
                        return true;
                    }
                    else
                    {
                        LogHelper.LogError("invalid pluginid or menu id in command line");
                    }
                }
                else
                {
                    LogHelper.LogError("invalid or null params from command line");
                }

            }
            catch (Exception ex) { LogHelper.LogException(ex); }
            // Reached when an id is missing or after a caught exception, and Process then logs the
            // request as failed.
            return false;
        }
    }
}
