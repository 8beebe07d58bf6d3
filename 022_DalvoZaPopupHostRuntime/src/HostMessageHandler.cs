/*
 * Handles a message list sent to the host. Only System messages are acted on, and a menu command
 * with settings data opens the settings window on a new UI thread.
 */
using DalvoZa.Business.Base.AB;
using DalvoZa.Business.Entity.AB;
using DalvoZa.Business.Entity.DC;
using DalvoZa.Popup.Host.HostViews;
using DalvoZa.LogManagement;
using DalvoZa.Business.Entity.TR;
using DalvoZa.Common;
using System;

namespace DalvoZa.Popup.Host.Runtime
{
    public class HostMessageHandler
    {
        SenderInfo _sernder = null;
        PluginMessage _Message = null;

        public HostMessageHandler(SenderInfo sender, PluginMessage message)
        {
            this._sernder = sender;
            this._Message = message;
        }

        public void Handle()
        {
            try
            {
                if (this._Message != null && this._Message.MessageList != null)
                {
                    // Entries of any other type are ignored, and a null message or null list does
                    // nothing.
                    foreach (Message m in this._Message.MessageList)
                    {
                        if (m.Type == MessageType.System)
                        {
                            this.HandleSystemMessage(m);
                        }
                    }
                }
            }
            catch (Exception ex) { LogHelper.LogException(ex); }
        }

        private void HandleSystemMessage(Message m)
        {
            try
            {
                // The comparison ignores case through ToLower. A null Command or Data throws here
                // and is logged, which skips only this entry.
                if (m.Command.ToLower() == "menu" && m.Data.ToLower() == "settings")
                {
                    Program.Instance.DisplaySettingsWindowOnNewUIThread();
                }
            }
            catch (Exception ex)
            {LogHelper.LogException(ex);}
        }
    }
}
