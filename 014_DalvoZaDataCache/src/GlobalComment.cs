namespace DalvoZa.DataCache
{
    /// <summary>
    /// This class Represents global comment data object.
    /// </summary>
    public class GlobalComment : IDeepCloneable<GlobalComment>
    {
        /// <summary>
        /// A public parameterless constructor is kept for use with object initializers.
        /// </summary>
        public GlobalComment() { }
        /// <summary>
        /// This property represents the ID of the comment.
        /// </summary>
        public string ID { get; set; }
        /// <summary>
        /// This represents the comment message.
        /// </summary>
        public string Comment { get; set; }
        /// <summary>
        /// This property specifies whether the comment is default or not.
        /// </summary>
        public bool IsDefault { get; set; }
        #region IDeepCloneable<GlobalComment> Members
        /// <summary>
        /// This methos clones the GlobalComm
        /// </summary>
        /// <returns>cloned GlobalComment</returns>
        public GlobalComment Clone()
        {
            // The copy holds only strings and a bool, so it shares nothing that can be changed
            // with the source.
            return new GlobalComment()
            {
                ID = this.ID,
                Comment = this.Comment,
                IsDefault = this.IsDefault,
            };
        }
        /// <summary>
        /// This methos clones the GlobalComm
        /// </summary>
        /// <returns>cloned GlobalComment</returns>
        object IDeepCloneable.Clone()
        {
            return Clone();
        }
        #endregion
    }
}
