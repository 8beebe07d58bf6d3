namespace DalvoZa.Data
{
    /// <summary>
    /// 
    /// An enum list specific to ShipTo used by xml deserialization classes
    /// </summary>
    /// 
    public enum enumRoutingItemType
    {
        /// <summary>
        /// The *Duplex values are not given their own icon in RoutingItem.DisplayIcon.
        /// </summary>
        SmallBW = 1,
        SmallColor = 2,
        LargeBW = 3,
        LargeColor = 4,
        SmallBWDuplex = 5,
        SmallColorDuplex = 6,
        LargeBWDuplex = 7,
        LargeColorDuplex = 8
    }

    /// <summary>
    /// This is serialized as an int through the DestinationTypeInt properties.
    /// </summary>
    public enum enumDestinationType
    {
        /// <summary>
        /// Destination type is device
        /// </summary>
        Device = 1,
        /// <summary>
        /// Destination type is dalsaRix
        /// </summary>
        dalsarix = 2,
        PullPrint = 3
    }
}
