/*
 * Holds a user name, a password and a flag for whether to store them. Each property only reads and
 * writes its backing field, with no checks.
 */
namespace DalvoZa.Business.Entity.WM
{
    public class RemoteInstallerNetworkEntity : BaseEntity
    {
        string _userName;

        public string Username
        {
            get { return _userName; }
            set { _userName = value; }
        }
        string _password;

        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }
        bool _isStoreCredentials;

        public bool IsStoreCredentials
        {
            get { return _isStoreCredentials; }
            set { _isStoreCredentials = value; }
        }

        public RemoteInstallerNetworkEntity()
        {
        }
    }
}
