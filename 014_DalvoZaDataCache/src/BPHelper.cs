using System;

namespace DalvoZa.DataCache
{
    /// <summary>
    /// Describes a helper that can be turned on, through its name, version and binary name. Cloning
    /// copies plain values only.
    /// </summary>
    public class BPHelper : IDeepCloneable<BPHelper>
    {
        /// <summary>
        /// This property represents the Helper Name.
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// This property represents the Helper Version.
        /// </summary>
        public string Version { get; set; }
        /// <summary>
        /// This property represents whether the BPHelper is enabled or not.
        /// </summary>
        public bool IsEnabled { get; set; }
        /// <summary>
        /// This property represents the executable path for the helper executable.
        /// </summary>
        public string HelperBinaryName { get; set; }
        #region IDeepCloneable<BPHelper> Members
        /// <summary>
        /// This method clones the BPHelper object.
        /// </summary>
        /// <returns>Retuns the cloned BPHelper object.</returns>
        public BPHelper Clone()
        {
            // Every member is a string or a bool, so this copy shares nothing that can be changed
            // with the source.
            return new BPHelper()
            {
                Name = this.Name,
                Version = this.Version,
                IsEnabled = this.IsEnabled,
                HelperBinaryName = this.HelperBinaryName,
            };
        }
        /// <summary>
        /// This method clones the BPHelper object.
        /// </summary>
        /// <returns> Retuns the cloned BPHelper object.</returns>
        object IDeepCloneable.Clone()
        {
            return Clone();
        }
        #endregion
    }
}
