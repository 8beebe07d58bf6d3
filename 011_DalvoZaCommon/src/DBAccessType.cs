/*
 * Chooses how database access is reached: none, web service, DLL or self-hosted mode.
 */
using System;

namespace DalvoZa.Common
{
    [Serializable]
    public enum DBAccessType
    {
        None = 0,
        WebService = 1,
        Dll = 2,
        SelfHostedMode =3
    }
}
