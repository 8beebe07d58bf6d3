/*
 * Job ownership kind, OwnJob or DelegatedJob, with None as the zero default.
 */
using System;
namespace DalvoZa.Common
{
    [Serializable()]
    public enum JobOwnerType { None = 0, OwnJob = 1, DelegatedJob = 2 }

}
