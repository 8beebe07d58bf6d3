/*
 * Holds a directory object's schema class name, LDAP path and sAMAccountName as a serializable
 * record whose XML element names come from the attributes rather than from the property names.
 */
using System;
using System.DirectoryServices;
using System.DirectoryServices.ActiveDirectory;
using System.Security.Principal;
using System.Xml.Serialization;

namespace Abacus.RemoteAgent.DTO
{
    [Serializable]
    [XmlType("activedirectoryobjectdto")]
    public class ActiveDirectoryObjectDTO
    {
        [XmlElement("SchemaClassName")]
        public string SchemaClassName { get; set; }

        [XmlElement("ldappath")]
        public string LDAPPath { get; set; }

        [XmlElement("samaccountname")]
        public string sAMAccountName { get; set; }
    }
}
