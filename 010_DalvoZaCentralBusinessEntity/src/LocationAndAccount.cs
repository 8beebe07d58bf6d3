/*
 * Pairs one account with one location. Both start null and must be set by the caller, while status
 * starts as true.
 */
using System;

namespace DalvoZa.Central.Business.Entity
{
    [ Serializable() ]
	public class LocationAndAccount 
	{
		public LocationAndAccount()
		{
			this.AccountsEntt =null;
			this.LocationsEntt =null;
		}

        public bool status = true;
		public string Message = string.Empty;

		public AccountsEntity AccountsEntt { get; set; }

		public LocationsEntity LocationsEntt { get; set; }

	}
}
