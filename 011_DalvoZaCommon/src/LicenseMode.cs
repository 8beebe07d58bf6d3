/*
 * License mode with implicit values None 0, Online 1 and Offline 2.
 */
namespace DalvoZa.Common {
    public enum LicenseMode { None, Online, Offline }
}
