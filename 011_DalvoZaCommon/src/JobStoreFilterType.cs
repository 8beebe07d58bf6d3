/*
 * Filtering choice for the job store, with DoNotFilter as the zero default.
 */
namespace DalvoZa.Common {
    public enum JobStoreFilterType { DoNotFilter = 0, AutoFilter = 1 }
}
