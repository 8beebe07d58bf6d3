/*
 * Holds a user's first name, last name and user name, plus an arbitrary CustomMessage object. Each
 * property is a plain get/set over its own backing field with no checks, so all start null.
 */
namespace DalvoZa.PluginManagement.Common
{
    public  class AuthenticationContext
    {
        private string _Firstname;

        public string Firstname
        {
            get { return _Firstname; }
            set { _Firstname = value; }
        }

        private string _LastName;

        public string LastName
        {
            get { return _LastName; }
            set { _LastName = value; }
        }

        private string _UserName;

        public string UserName
        {
            get { return _UserName; }
            set { _UserName = value; }
        }



        /// <summary>
        /// Typed as object, so any value fits; a reader must cast it back to whatever type was
        /// stored.
        /// </summary>
        private object _CustomMessage;

        public object CustomMessage
        {
            get { return _CustomMessage; }
            set { _CustomMessage = value; }
        }
    }
}
