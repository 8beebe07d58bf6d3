namespace DalvoZa.Common
{
    public enum MeterReadSource
    {
        /// <summary>
        /// Zero means the read source is unset.
        /// </summary>
        None = 0,
        /// <summary>
        /// Device
        /// </summary>
        Printer = 1,
        /// <summary>
        /// Satellite device
        /// </summary>
        DCA = 2
    }
}
