/*
 * Pairs a bool Status with text response data and an error message.
 */
using System;

namespace Abacus.Remote.Data
{
    [Serializable]
    public class PipeResult
    {
        public bool Status { get; set; }
        public string ResponseData { get; set; }
        public string ErrorMessage { get; set; }
    }
}
