using System;
using DalvoZa.Common;



namespace DalvoZa.Business.Entity.Cloud
{
    /// <summary>
    /// Results returned by Google Drive authentication
    /// </summary>
    public class CloudAuthenticationResult
    {
        /// <summary>
        /// The cloud provider type 
        /// </summary>
        public CloudProviderType ProviderType { get; set; }

        /// <summary>
        /// The user name of the authenticating user
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// The application name of the calling application.
        /// </summary>
        public string ApplicationName { get; set; }

        /// <summary>
        /// A valid Google API clientId
        /// </summary>
        public string ClientId { get; set; }

        /// <summary>
        /// A valid Google API clientSecret
        /// </summary>
        public string ClientSecret { get; set; }
        
        /// <summary>
        /// A valid Google API access token
        /// </summary>
        public string AccessToken { get; set; }

        /// <summary>
        /// A valid Google API id token
        /// </summary>
        public string IdToken { get; set; }

        /// <summary>
        /// The period of time in seconds used to calculate an absolute expiration time
        /// </summary>
        public long? ExpiresInSeconds { get; set; }

        /// <summary>
        /// DateTime representation of the issue timestamp
        /// </summary>
        public DateTime Issued { get; set; }

        /// <summary>
        /// DateTime representation of the issue timestamp, kept for UTC use
        /// </summary>
        public DateTime IssuedUtc { get; set; }

        /// <summary>
        /// Value of the refresh token used to refresh an expired access token
        /// </summary>
        public string RefreshToken { get; set; }

        /// <summary>
        /// The Scope of the Use (e.g. "https://www.googleapis.com/auth/drive.metadata.readonly")
        /// </summary>
        public string Scope { get; set; }

        /// <summary>
        /// A string identifying the type of authentication posted by the remote customer
        /// </summary>
        public string TokenType { get; set; }


        #region Constructors

        public CloudAuthenticationResult()
        {
            // Defaults to GOOGLE; any other provider must be set after construction.
            ProviderType = CloudProviderType.GOOGLE;
            // Strings start empty rather than null, so callers can test length without a null
            // check.
            UserName = string.Empty;
            ApplicationName = string.Empty;
            ClientId = string.Empty;
            ClientSecret = string.Empty;
            AccessToken = string.Empty;
            IdToken = string.Empty;
            // ExpiresInSeconds starts at 0, not null, so a fresh result reads as already expired
            // when it is measured from Issued.
            ExpiresInSeconds = 0;
            // Issued takes local time from DateTime.Now.
            Issued = System.DateTime.Now;
            // IssuedUtc is copied from Issued, so it starts as local time with Kind Local, not a
            // UTC value, until something assigns a true UTC time.
            IssuedUtc = Issued;
            RefreshToken = string.Empty;
            Scope = string.Empty;
            TokenType = string.Empty;
        }

        #endregion
    }
}
