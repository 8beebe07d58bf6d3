/*
 * Holds the settings for fetching mail: provider, host, port, user credentials, SSL flag, client
 * timeout, IMAP folder, authentication type, and OAuth client, secret, tenant and redirect values.
 * ToString renders part of these as one labelled line per field.
 */
using DalvoZa.Common;
using System;
using System.ComponentModel.DataAnnotations;
using System.Resources;

namespace DalvoZa.Business.Entity.AB
{
    [Serializable]
    public class ReceiveMailSettingsEntity
    {
        public GetMailProvider ReceiveEmailProvider { get; set; } 
        
        public string ReceiveEmailHostName { get; set; }

        public int ReceiveEmailPortNumber { get; set; }

        public string ReceiveEmailUserName { get; set; }

        public string ReceiveEmailPassword { get; set; }

        public Boolean ReceiveEmailEnableSSL { get; set; }

        public int ReceiveEmailClientTimeOut { get; set; }

        public string ReceiveEmailImapFolderName { get; set; }

        public string ReceiveEmailOAuthClientID { get; set; }

        public string ReceiveEmailOAuthClientSecret { get; set; }

        public string ReceiveEmailOAuthTenantID { get; set; }

        public EmailAuthenticationType ReceiveEmailAuthType { get; set; }


        public string ReceiveEmailOAuthRedirectURL { get; set; }

        /// <summary>
        /// Lists exactly eight fields in a fixed order, each as "Name: value" followed by
        /// Environment.NewLine. The password and the OAuth client ID, secret, tenant ID and
        /// redirect URL are not included. A null string formats as empty text, so a null host
        /// prints "ReceiveEmailHostName: ".
        /// </summary>
        public override string ToString()
        {
            string strReceiveMailSettings = String.Empty;
            // Enums print by member name through ToString; an enum value with no named member
            // prints as its number.
            strReceiveMailSettings += String.Format("ReceiveEmailProvider: {0}{1}", this.ReceiveEmailProvider.ToString(), Environment.NewLine);
            strReceiveMailSettings += String.Format("ReceiveEmailAuthType: {0}{1}", this.ReceiveEmailAuthType.ToString(), Environment.NewLine);
            strReceiveMailSettings += String.Format("ReceiveEmailHostName: {0}{1}", this.ReceiveEmailHostName, Environment.NewLine);
            strReceiveMailSettings += String.Format("ReceiveEmailPortNumber: {0}{1}", this.ReceiveEmailPortNumber, Environment.NewLine);
            strReceiveMailSettings += String.Format("ReceiveEmailUserName: {0}{1}", this.ReceiveEmailUserName, Environment.NewLine);
            strReceiveMailSettings += String.Format("ReceiveEmailEnableSSL: {0}{1}", this.ReceiveEmailEnableSSL.ToString(), Environment.NewLine);
            strReceiveMailSettings += String.Format("ReceiveEmailClientTimeOut: {0}{1}", this.ReceiveEmailClientTimeOut.ToString(), Environment.NewLine);
            strReceiveMailSettings += String.Format("ReceiveEmailImapFolderName: {0}{1}", this.ReceiveEmailImapFolderName, Environment.NewLine);
            return strReceiveMailSettings;
        }
    }
}
