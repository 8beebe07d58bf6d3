using System;

namespace DalvoZa.Business.Entity.AM
{
  /// <summary>
  /// This class contains entity level properties for central server account.
  /// </summary>
  [Serializable]
  public class CentralServerEntity : BaseEntity
  {

    #region Constructor

    /// <summary>
    /// Leaves AccountsObj and LocationsObj null; callers must assign them before reading their
    /// members.
    /// </summary>
    public CentralServerEntity()
    {
    }

    #endregion


    #region Properties
    public AccountsEntity AccountsObj
    {
      get;
      set;
    }

    public LocationsEntity LocationsObj
    {
      get;
      set;
    }

    /// <summary>
    /// Public fields rather than properties: status starts true and Message starts empty, so a
    /// fresh instance reads as success until a caller sets otherwise.
    /// </summary>
    public bool status = true;

    public string Message = string.Empty;

    #endregion

  }
}
