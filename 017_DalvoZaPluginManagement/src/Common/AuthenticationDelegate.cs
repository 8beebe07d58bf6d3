namespace DalvoZa.PluginManagement.Common
{
    /// <summary>
    /// Authenticates a user
    /// </summary>
    /// <param name="email">The email address.</param>
    /// <param name="password">The password.</param>
    /// <returns>The current user identity.</returns>
    public delegate AuthenticationContext AuthenticationDelegate(string email, string password);
}
