/*
 * Network location mode (Home, Office or Offline), with None as 0.
 */
using System;
namespace DalvoZa.Common
{
    [Serializable()]
    public enum NetworkMode
    {
        None = 0,
        Home = 1,
        Office = 2,
        Offline = 3
    }

}
