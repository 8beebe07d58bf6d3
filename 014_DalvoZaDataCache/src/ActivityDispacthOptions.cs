namespace DalvoZa.DataCache
{
    /// <summary>
    /// This class represents the activity dispatch options.
    /// </summary>
    public class ActivityDispacthOptions : IDeepCloneable<ActivityDispacthOptions>
    {
        /// <summary>
        /// A public parameterless constructor is kept for use with object initializers.
        /// </summary>
        public ActivityDispacthOptions() { }
        /// <summary>
        /// This represents the Dispatch mode eg.,:Polling,push.
        /// </summary>
        public string DispathMode { get; set; }
        /// <summary>
        /// This represents the polling interval.
        /// </summary>
        public int PolaingInterval { get; set; }
        /// <summary>
        /// This represents the LPI.
        /// </summary>
        public int LPI { get; set; }
        #region IDeepCloneable<ActivityDispacthOptions> Members
        /// <summary>
        /// This method clones the ActivityDispacthOptions
        /// </summary>
        /// <returns>ActivityDispacthOptions</returns>
        public ActivityDispacthOptions Clone()
        {
            // The copy holds only a string and ints, so it shares nothing that can be changed with
            // the source.
            return new ActivityDispacthOptions()
            {
                DispathMode = this.DispathMode,
                PolaingInterval = this.PolaingInterval,
                LPI = this.LPI,
            };
        }
        /// <summary>
        /// This method clones the ActivityDispacthOptions
        /// </summary>
        /// <returns>cloned object</returns>
        object IDeepCloneable.Clone()
        {
            return Clone();
        }
        #endregion
    }
}
