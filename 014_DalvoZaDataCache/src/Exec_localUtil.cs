/*
 * Asks a local HTTP listener on the given client port to act on a file. It posts to localhost with
 * the type and the escaped file path in the query string. The result is true only for an HTTP 200
 * reply; any exception is logged and returns false.
 */
using System;
using DalvoZa.Common;
using Cyvaro.FrameWork;
using System.Diagnostics;

namespace DalvoZa.DataCache
{
    public class Exec_localUtil
    {
        public Exec_localUtil()
        {
        }

        public bool Execute(int ClientPort, string type, string filename)
        { 
            try
            {
                // EscapeDataString percent-encodes the path (a space becomes %20, a backslash
                // %5C), so the path can't break up the query.
                string urlLocalPopup = "http://localhost:" + ClientPort.ToString() + "/" + URI.METHOD_EXEC_LOCAL +
                    "?" + "type=" + type + "|fp=" + System.Uri.EscapeDataString(filename);

                MPTHTTPCleint client = new MPTHTTPCleint();
                client.HTTPMethod = "POST";

                MPTHTTPCleint.MPTHTTPCleintResponse response = client.SendRequest(urlLocalPopup, null);
                return ParseReseponse(response);
            }
            catch (Exception ex)
            {
                Cyvaro.FrameWork.LogManagement.LogManager.Trace("Exec_localUtil.Execute", ex);
            }

            return false;
        }

        bool ParseReseponse(MPTHTTPCleint.MPTHTTPCleintResponse response)
        {
            if (response != null && response.HttpStatusCode == System.Net.HttpStatusCode.OK)
            {
                return true;
            }

            return false;
        }
    }
}
