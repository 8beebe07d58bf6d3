/*
 * Mobile print broadcast methods starting at 1, so 0 names no member.
 */
namespace DalvoZa.Common {
    public enum MobilePrintBroatcastType {
        MDNS = 1,
        DNS = 2,
        AutoRegistration = 3
    }
}
