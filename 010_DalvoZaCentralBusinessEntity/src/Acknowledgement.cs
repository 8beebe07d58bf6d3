/*
 * Two-state outcome flag; Fail is 0, so a default or zeroed value reads as failure.
 */
namespace DalvoZa.Central.Business.Entity
{
    public enum Acknowledgement
    {
        Fail = 0,
        Success = 1
    }
}
