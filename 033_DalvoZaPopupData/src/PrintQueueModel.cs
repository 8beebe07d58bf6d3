using System;

namespace DalvoZa.Popup.Data
{
    /// <summary>
    /// A printer queue deployed by remote queue management, as the tray lists it.
    /// </summary>
    [Serializable]
    public class PrintQueueModel
    {
        public string Name { get; set; }

        public Guid ID { get; set; }

        public bool IsDefaultPrinter { get; set; }
    }
}
