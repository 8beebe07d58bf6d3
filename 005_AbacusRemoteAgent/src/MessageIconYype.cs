/*
 * Error is set to 1 and Success follows as 2, so a default value of 0 names neither member.
 */
namespace Abacus.RemoteAgent
{
    public enum MessageIconYype
    {
        Error = 1,
        Success
    }
}
