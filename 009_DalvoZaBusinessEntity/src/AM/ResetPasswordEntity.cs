using System;
using DalvoZa.Common;

namespace DalvoZa.Business.Entity.AM
{
	/// <summary>
	/// Holds one password reset request, keyed by AuthenticateID. It stays valid until
	/// ExpireDateUtc or until IsVisited marks it as used.
	/// </summary>
	[Serializable()]
	public class ResetPasswordEntity : BusinessEntityRoot
	{
		public Guid AuthenticateID { get; set; }

		/// <summary>
		/// Gets or sets the Email
		/// </summary>
		[TrimAttribute()]
		public string Email { get; set; }

		/// <summary>
		/// Gets or sets the CreateDateUtc
		/// </summary>
		public DateTime CreateDateUtc { get; set; }
		/// <summary>
		/// Gets or sets the ExpireDateUtc
		/// </summary>
		public DateTime ExpireDateUtc { get; set; }
		/// <summary>
		/// Gets or sets the IsVisited 
		/// </summary>
		public Boolean IsVisited { get; set; }
	}
}
