namespace DalvoZa.Net.Pipe
{
    /// <summary>
    /// Implemented by the pipe server to build a reply to each request, and by the pipe client to
    /// consume each reply.
    /// </summary>
    public interface IPipeCallbackHandler
    {
        /// <summary>
        /// this function is called when a request is received in the pipe server
        /// </summary>
        /// <param name="reqheader">pipe request header</param>
        /// <param name="reqdata">pipe request data</param>
        /// <param name="responseHeader">pipe response header</param>
        /// <param name="responseData">pipe response data</param>
        short OnServerRequestReceived(PipeMessageHeader reqheader, byte[] reqdata, out PipeMessageHeader responseHeader, out byte[] responseData);
        /// <summary>
        /// this function get called when a response to a request is received in the pipe client
        /// </summary>
        /// <param name="reqheader">pipe request header</param>
        /// <param name="reqdata">pipe request data</param>
        short OnClientResponseReceived(PipeMessageHeader reqheader, byte[] reqdata);
    }
}
