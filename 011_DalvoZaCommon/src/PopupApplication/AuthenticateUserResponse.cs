namespace DalvoZa.Common.PopupApplication
{
    /// <summary>
    /// The user the server returns for an accepted e-mail and PIN.
    /// </summary>
    public class AuthenticateUserResponse
    {
        public string UserName { get; set; }
        public string Pin { get; set; }
        public string Email { get; set; }
        public string CardID { get; set; }
        public string Firstname { get; set; }
        public string LastName { get; set; }
    }
}
