using System.Collections.Generic;

namespace DalvoZa.DataCache
{
    /// <summary>
    /// This class represents the Cloud's Device entity.
    /// </summary>
    public class Device : IDeepCloneable<Device>
    {
        public Device() { }
        /// <summary>
        /// This represents the Device ID.
        /// </summary>
        public string DeviceID { get; set; }
        /// <summary>
        /// This represents the name of the device.
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// This represnets the default media id for the device.
        /// </summary>
        public string DefaultMediaID { get; set; }
        /// <summary>
        /// This represents the supported media collection
        /// for the specified device.
        /// </summary>
        public List<Media> SupportedMedia = new List<Media>();
        /// <summary>
        /// After this, SupportedMedia is null, so later code that reads it or clones the device
        /// must check for null.
        /// </summary>
        public void DisposeEx()
        {
            if (this.SupportedMedia != null)
                this.SupportedMedia.Clear();
            this.SupportedMedia = null;
        }
        #region IDeepCloneable<Device> Members
        /// <summary>
        /// This method clones the Device object.
        /// </summary>
        /// <returns>cloned Device object</returns>
        public Device Clone()
        {
            Device retval = new Device();
            retval.DeviceID = this.DeviceID;
            retval.Name = this.Name;
            retval.DefaultMediaID = this.DefaultMediaID;
            // Each media item is cloned into a new list, so the copy shares no Media objects with
            // the source. A null list stays an empty list on the copy, because the field starts as
            // an empty list.
            if (this.SupportedMedia != null)
            {
                retval.SupportedMedia = new List<Media>();
                foreach (Media media in this.SupportedMedia)
                {
                    Media cloneMedia = media.Clone();
                    retval.SupportedMedia.Add(cloneMedia);
                }
            }
            return retval;
        }
        /// <summary>
        /// This method clones the Device object.
        /// </summary>
        /// <returns>cloned Device object</returns>
        object IDeepCloneable.Clone()
        {
            return Clone();
        }
        #endregion
    }
}
