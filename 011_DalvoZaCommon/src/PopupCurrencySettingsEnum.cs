/*
 * Which currency a popup shows, serialized as "0" to "2"; ClientCurrency is the default.
 */
using System;
using System.Xml.Serialization;
namespace DalvoZa.Common {
    [Serializable()]
    public enum PopupCurrencySettingsEnum {

        [XmlEnum(Name = "0")]
        ClientCurrency = 0,
        [XmlEnum(Name = "1")]
        ServerCurrency = 1,
        [XmlEnum(Name = "2")]
        DonotShowCurrency = 2
    }
}
