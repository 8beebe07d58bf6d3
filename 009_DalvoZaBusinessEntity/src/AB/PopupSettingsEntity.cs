/*
 * Pairs a popup mode with a popup plugin configuration; both keep their defaults until assigned.
 */
using DalvoZa.Business.Entity.DC;
using DalvoZa.Common;
using System;

namespace DalvoZa.Business.Entity.AB
{
    [Serializable]

    public class PopupSettingsEntity
    {
        public PopupSettingsEntity()
        {
        }

        public PopupMode PopupMode { get; set; }

        public PopupPluginConfig PopupPluginConfig { get; set; }
    }
}
