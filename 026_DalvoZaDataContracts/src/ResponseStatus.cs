/*
 * Reports an outcome as a success flag plus an error number and message, all of them serialized.
 */
using System.Runtime.Serialization;

namespace DalvoZa.Data.Contracts
{
    [DataContract]
    public class ResponseStatus
    {
        [DataMember()]
        public bool Status;
        [DataMember()]
        public int ErrorNumber;
        [DataMember()]
        public string ErrorMessage = string.Empty;
    }
}
