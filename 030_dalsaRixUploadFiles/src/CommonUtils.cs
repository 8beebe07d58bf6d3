/*
 * Builds encrypted tokens from an ID pair and reads an XML feed that describes vaults and files.
 * getVaultInformation parses the content and gathers one VaultCollection per Vault element. It
 * then matches each File element to an entry in the supplied FileCollection by serial number and
 * writes the feed's FileURL onto that entry, so the caller's FileCollection is changed as a side
 * effect. Both public methods catch every exception, log it through LogManager and return instead
 * of throwing.
 */
using System;
using System.Collections.Generic;

using System.Xml;
using System.Xml.Serialization;
using Cyvaro.dalsarix.Sicurity;
using Cyvaro.FrameWork.LogManagement;
using System.Xml.Linq;
using System.Linq;
using System.Xml.XPath;
using System.IO;
using System.Text;
using dalsaRix.UploadFiles;
using System.Windows;

namespace dalsaRix.UploadFiles
{
    /// <summary>
    /// Holds a byte range of a file together with its order item and location; OriginalStartByte is
    /// signed while StartByte and EndByte are unsigned, so values move between them only through a
    /// cast.
    /// </summary>
    public class MissingFileInformation
    {
        public long OriginalStartByte { get; set; }
        public ulong StartByte { get; set; }
        public ulong EndByte { get; set; }
        public int OrderItemID { get; set; }
        public string FileName { get; set; }
        public string FilePath { get; set; }
    }
    public class CommonUtils
    {
        public static bool CreateSecurityToken(String id, String detailsid, out string encryptedtoken)
        {
            bool meterseek = false;
            // On failure encryptedtoken keeps this empty string, because it is only replaced once
            // EncryptString returns.
            encryptedtoken = string.Empty;
            try
            {
                // For id "12" and detailsid "7" the text that gets encrypted is "12~7".
                string strTokenBeforeEncryption = id + "~" + detailsid;
                //Encrypting the token here
                SecurityManager sm = new SecurityManager();
                encryptedtoken = sm.EncryptString(strTokenBeforeEncryption);
                meterseek = true;
            }
            catch (Exception ex)
            {
                LogManager.Trace("CreateSecurityToken", ex);
                // The exception is logged and swallowed, so callers must check the returned flag
                // instead of catching.
                meterseek = false;
            }
            return meterseek;

        }

    }
    public class CotentDecoder
    {
        /// <summary>
        /// Returns the vaults read before any exception, so a parse error or a missing attribute
        /// ends the walk and the partial list comes back to the caller.
        /// </summary>
        public static List<VaultCollection> getVaultInformation(string content,int ReturnIndex,FileCollection files)
        {
            string htmlDocument = string.Empty;
            StringBuilder str = new StringBuilder();
            XmlWriterSettings xws = new XmlWriterSettings();
            xws.Indent = true;
            xws.IndentChars = "\t";
            xws.OmitXmlDeclaration = true;
            List<VaultCollection> vList = new List<VaultCollection>();
            List<userFileInformation> uFList = new List<userFileInformation>();
            try
            {
                LogManager.Trace("getVaultInformation", TraceCategoryType.Information, " getVaultInformation started !!!");
                
                XmlWriter xWriter = XmlWriter.Create(str, xws);

                XDocument doc = XDocument.Parse(content);

               

                // Writes the parsed document, indented with tabs and without an XML declaration,
                // into the StringBuilder str.
                doc.Save(xWriter);

              
                    // Only the paths ARCTurboAcceleratorFeed/Root/Vaults/Vault and
                    // ARCTurboAcceleratorFeed/Root/Files/File are visited, and elements anywhere
                    // else are ignored.
                    foreach (var item in doc.Elements("ARCTurboAcceleratorFeed"))
                    {
                        foreach (var item1 in item.Elements("Root"))
                        {

                            foreach (var item2 in item1.Elements("Vaults"))
                            {
                                foreach (var item3 in item2.Elements("Vault"))
                                {
                                    VaultCollection vc = new VaultCollection();
                                    // A missing attribute makes Attribute return null and .Value
                                    // throw into the catch below; a non-numeric ID makes
                                    // Convert.ToInt32 throw the same way.
                                    vc.sequence = item3.Attribute("Sequence").Value;
                                    vc.domainName = item3.Attribute("DomainName").Value;
                                    vc.VaultID = Convert.ToInt32(item3.Attribute("ID").Value);
                                    vc.VaultName = item3.Attribute("VaultName").Value;
                                    vList.Add(vc);
                                }
                            }

                            // Files are handled after the Vaults of the same Root, using every
                            // vault gathered up to this point.
                            foreach (var item2 in item1.Elements("Files"))
                            {
                                foreach (var item3 in item2.Elements("File"))
                                {
                                    // The body runs once for each collected vault: with no vaults
                                    // no file URL is updated, and with two vaults each matching
                                    // file is processed twice.
                                    foreach (VaultCollection vc in vList)
                                    {
                                        int fileSlNo = 0;
                                        // If the ID does not parse, fileSlNo stays 0 and matches a
                                        // file whose SLNo is 0, if there is one.
                                        int.TryParse(item3.Attribute("ID").Value, out fileSlNo);
                                        UserFile file = files.FileList.FirstOrDefault(uf => uf.SLNo.Equals(fileSlNo));
                                        // Feed entries with no matching SLNo in the caller's list
                                        // are skipped.
                                        if (file == null)
                                            continue;
                                        userFileInformation usrFInfo = new userFileInformation();
                                        usrFInfo.FileName = files.FileList.FirstOrDefault(uf => uf.SLNo.Equals(fileSlNo)).FileName;
                                        usrFInfo.FilePath = files.FileList.FirstOrDefault(uf => uf.SLNo.Equals(fileSlNo)).FilePath;
                                        usrFInfo.FileSize = files.FileList.FirstOrDefault(uf => uf.SLNo.Equals(fileSlNo)).FileSize;
                                        usrFInfo.FileStream = files.FileList.FirstOrDefault(uf => uf.SLNo.Equals(fileSlNo)).FileStream;
                                        usrFInfo.FileURL = files.FileList.FirstOrDefault(uf => uf.SLNo.Equals(fileSlNo)).FileURL;
                                        usrFInfo.InitParams = files.FileList.FirstOrDefault(uf => uf.SLNo.Equals(fileSlNo)).InitParams;
                                        usrFInfo.IsDeleted = files.FileList.FirstOrDefault(uf => uf.SLNo.Equals(fileSlNo)).IsDeleted;
                                        usrFInfo.NoOfSegments = files.FileList.FirstOrDefault(uf => uf.SLNo.Equals(fileSlNo)).NoOfSegments;
                                        usrFInfo.Percentage = files.FileList.FirstOrDefault(uf => uf.SLNo.Equals(fileSlNo)).Percentage;
                                        usrFInfo.SLNo = files.FileList.FirstOrDefault(uf => uf.SLNo.Equals(fileSlNo)).SLNo;
                                        usrFInfo.StartFileIndex = files.FileList.FirstOrDefault(uf => uf.SLNo.Equals(fileSlNo)).StartFileIndex;
                                        usrFInfo.State = files.FileList.FirstOrDefault(uf => uf.SLNo.Equals(fileSlNo)).State;
                                        usrFInfo.StateString = files.FileList.FirstOrDefault(uf => uf.SLNo.Equals(fileSlNo)).StateString;
                                        usrFInfo.VaultID = files.FileList.FirstOrDefault(uf => uf.SLNo.Equals(fileSlNo)).VaultID;                                        
                                            if (file != null)
                                            {
                                                // This changes the caller's UserFile object itself,
                                                // so the feed's URL is visible through files after
                                                // the method returns.
                                                file.FileURL = item3.Attribute("FileURL").Value;
                                                usrFInfo.FileURL = item3.Attribute("FileURL").Value;
                                            }
                                            uFList.Add(usrFInfo);
                                        
                                    }
                                }
                            }
                        }
                    }
                
            }
            catch(Exception ex)
            {
                LogManager.Trace("getVaultInformation",ex);
            }
            
           
            return vList;
        }
    }
}
