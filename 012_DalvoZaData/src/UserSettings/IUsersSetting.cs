/*
 * User settings contract: list, save, update or delete users, fetch one by id, all PINs, and a
 * nullable long group web permission.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Collections;
namespace DalvoZa.Data.UserSettings
{
   public interface IUsersSetting
    {

        IList<UsersSetting> GetUsers { get; }

        string SaveUser { get; }

        bool DeleteUser { get; }

        Nullable<long> GetGroupWebPermission { get; }

        IList<string> GetAllPin { get; }

        UsersSetting GetuserById { get; }

        bool UpdateUser { get; }
    }
}
