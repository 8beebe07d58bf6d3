namespace DalvoZa.DataCache
{
    /// <summary>
    /// This Represents cloud media data object.
    /// </summary>
    public class Media : IDeepCloneable<Media>
    {
        /// <summary>
        /// A public parameterless constructor is kept for use with object initializers.
        /// </summary>
        public Media() { }
        /// <summary>
        /// Represents media id.
        /// </summary>
        public string MediaID { get; set; }
        /// <summary>
        /// Represents the name of the media.
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Represents the type of the media
        /// </summary>
        public int MediaType { get; set; }
        #region IDeepCloneable<Media> Members

        /// <summary>
        /// This method clones the Media object.
        /// </summary>
        /// <returns>cloned media object</returns>
        public Media Clone()
        {
            return new Media()
            {
                MediaID = this.MediaID,
                Name = this.Name,
                MediaType = this.MediaType,
            };
        }
        /// <summary>
        /// This method clones the Media object.
        /// </summary>
        /// <returns>cloned media object</returns>
        object IDeepCloneable.Clone()
        {
            return Clone();
        }
        #endregion
        /// <summary>
        /// Two media count as equal when their MediaID matches, whatever the name or type. A null
        /// argument, or an object of another type, returns false.
        /// </summary>
        public override bool Equals(object obj)
        {
            Media md = obj as Media;
            if (md != null && md.MediaID == this.MediaID)
                return true;
            else
                return false;
        }
        /// <summary>
        /// The hash is based on MediaID, so two Media that are equal by ID give the same
        /// hash. Hash-based lookups of Media keys will therefore find an equal but separate
        /// instance.
        /// </summary>
        public override int GetHashCode()
        {
            return MediaID == null ? 0 : MediaID.GetHashCode();
        }
    }
}
