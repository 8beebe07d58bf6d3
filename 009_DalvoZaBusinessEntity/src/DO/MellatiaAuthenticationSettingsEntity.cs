/*
 * Carries two authentication tokens and a user name as plain strings.
 */
namespace DalvoZa.Business.Entity.DO
{
    public class MellatiaAuthenticationSettingsEntity
    {
        public string ProjectAuthToken { get; set; }
        public string FAAuthToken { get; set; }
        public string UserName { get; set; }
    }
}
