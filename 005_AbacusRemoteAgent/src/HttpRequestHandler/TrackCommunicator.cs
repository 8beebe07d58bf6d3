using Abacus.RemoteAgent;
using DalvoZa.Common;
using DalvoZa.LogManagement;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;

namespace Abacus.RemoteAgent.HttpRequestHandler
{
    /// <summary>
    /// Tells the popup service that the queues changed, so the tracking client re-syncs its devices:
    /// POST /syncdevice with the header TrackingRequest: yes, as the popup host does.
    /// </summary>
    public class TrackCommunicator
    {
        private readonly RuntimeSettingsConfig _settings;

        public TrackCommunicator(RuntimeSettingsConfig settings)
        {
            _settings = settings;
        }

        public void SyncDevice()
        {
            LogHelper.LogInformation("TrackCommunicator.SyncDevice : Notify popup service to initiate track sync device");
            HttpStatusCode status = LocalServiceClient.Post(_settings, Constants.HTTPREQUEST_ABACUS_SYNCDEVICE,
                new FormUrlEncodedContent(new Dictionary<string, string>()), new Dictionary<string, string> { { "TrackingRequest", "yes" } });
            if (status == HttpStatusCode.OK)
                LogHelper.LogInformation("TrackCommunicator.SyncDevice completed successfully.");
            else
                LogHelper.LogError("TrackCommunicator.SyncDevice failed. Status: {0}", status);
        }
    }
}
