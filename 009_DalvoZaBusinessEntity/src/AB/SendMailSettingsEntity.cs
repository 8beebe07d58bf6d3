/*
 * Holds outgoing mail settings: thread count, provider, host, port, credentials, SSL flag,
 * authentication type, and OAuth client, secret, tenant and redirect values. Its ToString lists
 * part of these.
 */
using DalvoZa.Common;
using System;
using System.ComponentModel.DataAnnotations;
using System.Resources;

namespace DalvoZa.Business.Entity.AB
{
    [Serializable]
    public class SendMailSettingsEntity
    {

        /// <summary>
        /// No range is enforced here, so 0 or a negative count is stored as given.
        /// </summary>
        public int SendEmailNoOfThread { get; set; }

        public SendMailProvider SendEmailProvider { get; set; }

        public string SendEmailHostName { get; set; }

        public int SendEmailPortNumber { get; set; }

        public string SendEmailUserName { get; set; }

        public string SendEmailPassword { get; set; }

        public Boolean SendEmailEnableSSL { get; set; }

        public string SendEmailOAuthClientID { get; set; }

        public string SendEmailOAuthClientSecret { get; set; }

        public string SendEmailOAuthTenantID { get; set; }

        public EmailAuthenticationType SendEmailAuthType { get; set; }

        public string SendEmailOAuthRedirectURL { get; set; }

        /// <summary>
        /// Writes six labelled lines, each ending in Environment.NewLine. SendEmailNoOfThread, the
        /// password and all OAuth values are left out. A null host or user name prints as an empty
        /// value after its label.
        /// </summary>
        public override string ToString()
        {
            string strSendMailSettings = String.Empty;
            strSendMailSettings += String.Format("SendEmailProvider: {0}{1}", this.SendEmailProvider.ToString(), Environment.NewLine);
            strSendMailSettings += String.Format("SendEmailAuthType: {0}{1}", this.SendEmailAuthType.ToString(), Environment.NewLine);
            strSendMailSettings += String.Format("SendEmailHostName: {0}{1}", this.SendEmailHostName, Environment.NewLine);
            strSendMailSettings += String.Format("SendEmailPortNumber: {0}{1}", this.SendEmailPortNumber, Environment.NewLine);
            strSendMailSettings += String.Format("SendEmailUserName: {0}{1}", this.SendEmailUserName, Environment.NewLine);
            strSendMailSettings += String.Format("SendEmailEnableSSL: {0}{1}", this.SendEmailEnableSSL.ToString(), Environment.NewLine);
            return strSendMailSettings;
        }
    }
}
