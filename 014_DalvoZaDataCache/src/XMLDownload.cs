/*
 * Supports parsers that turn downloaded XML into a DataCache: a helper checks that a reader has
 * got back to an expected element, and an abstract base creates the cache a parser fills and
 * filters its billing values against an access-policy list. The static and instance ApplyAPL run
 * the same steps, one on the cache and policy passed in and one on the parser's own. DisposeEx
 * releases the parser's cache, after which the instance ApplyAPL returns at once.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using System.Xml;
using Cyvaro.FrameWork.LogManagement;

using DalvoZa.Data;
using DalvoZa.Common;



namespace DalvoZa.DataCache
{
    /// <summary>
    /// Remembers the element name the reader is on at construction and later checks that parsing
    /// has come back to that same name.
    /// </summary>
    public class XmlReaderNavigoter
    {
        private XmlReader _reader;
        private string _CurrentNode = string.Empty;
        public XmlReaderNavigoter(XmlReader reader)
        {
            this._reader = reader;
            // The reader must already be positioned on the element of interest; the name is
            // lower-cased so later comparisons ignore case.
            this._CurrentNode = reader.Name.ToLower();
        }
        /// <summary>
        /// Advances the reader by at most one node to reach the remembered name, and logs rather
        /// than throws if it still does not match.
        /// </summary>
        public void OnLeaving()
        {
            if (this._reader != null && (string.IsNullOrEmpty(this._CurrentNode) == false))
            {
                if(this._reader.Name.ToLower() != this._CurrentNode)
                {
                    this._reader.Read();
                }
                if (this._reader.Name.ToLower() != this._CurrentNode)
                {
                    LogManager.Trace("XMLPARSING ERROR",TraceCategoryType.Error,  "cd=" + this._CurrentNode + " now node= " + this._reader.Name);
                }
            }
        }
    }
    /// <summary>
    /// Base for parsers that read one DataCache from _reader and filter it with _apl.
    /// </summary>
    public abstract class DataCacheParser
    {
        /// <summary>
        /// Weak reference to the cache created in the constructor, letting outside code observe it
        /// without keeping it alive.
        /// </summary>
        public WeakReference _wkref2Cache;
        protected System.Xml.XmlReader _reader;
        protected DataCache _dcCurrent;

        protected AccessPolicy _apl;

        /// <summary>
        /// Implementations report the download outcome through the return value and hand over the
        /// parsed cache through dc.
        /// </summary>
        public abstract DataCacheDownloadStatus Parse(out DataCache dc);

        /// <summary>
        /// Disposes the cache this parser still holds and clears the field, so repeated calls do
        /// nothing.
        /// </summary>
        public void DisposeEx()
        {
            if (this._dcCurrent != null)
            {
                this._dcCurrent.DisposeEx();
                this._dcCurrent = null;
            }
        }

        /// <summary>
        /// Creates an empty DataCache for the parser to fill; apl may be null, in which case
        /// ApplyAPL leaves the cache unchanged.
        /// </summary>
        public DataCacheParser(System.Xml.XmlReader oCacheReder, AccessPolicy apl)
        {
            this._reader = oCacheReder;
            this._dcCurrent = new DataCache();
            this._wkref2Cache = new WeakReference(_dcCurrent);
            _apl     = apl;
        }
        /// <summary>
        /// A null policy, a null entry list or a null cache makes this return early with nothing
        /// changed.
        /// </summary>
        public static void ApplyAPL(DataCache dc, AccessPolicy apl)
        {
            try
            {
                if (apl == null)
                {
                    return;
                }
                if (apl.AplList == null)
                {
                    return;
                }
                if (dc == null)
                {
                    return;
                }
                Hashtable htAplApplied = null;
                foreach (AplEntry ent in apl.AplList)
                {
                    // BillingFieldValues maps a field id to a table of value to
                    // PopupBillingFieldValue; entries naming an unknown field or value are
                    // ignored.
                    Hashtable htFieldBilling = (Hashtable)dc.BillingFieldValues[ent.FieldID];



                    if (htFieldBilling != null)
                    {
                        PopupBillingFieldValue pbfv = (PopupBillingFieldValue)htFieldBilling[ent.Value];

                        if (pbfv != null)
                        {
                            // Block entries remove the value from the cache's own table straight
                            // away.
                            if (ent.AccessType == EnumAccessType.Block)
                            {
                                htFieldBilling.Remove(ent.Value);
                            }
                            else
                            {
                                // Any non-Block entry is cloned into htAplApplied, which gathers
                                // only the allowed values.
                                PopupBillingFieldValue clonePbfv = pbfv.Clone();
                                if (htAplApplied == null)
                                {
                                    Hashtable htValue = new Hashtable();
                                    htAplApplied = new Hashtable();

                                    htValue.Add(ent.Value, clonePbfv);
                                    htAplApplied.Add(ent.FieldID, htValue);


                                }
                                else
                                {
                                    Hashtable htFieldBilling2 = (Hashtable)htAplApplied[ent.FieldID];
                                    if (htFieldBilling2 == null)
                                    {
                                        htFieldBilling2 = new Hashtable();
                                        htAplApplied.Add(ent.FieldID, htFieldBilling2);
                                    }
                                    // A second non-Block entry for the same field and value makes
                                    // Add throw; the catch logs it and the cache keeps its
                                    // original table.
                                    htFieldBilling2.Add(ent.Value, clonePbfv);
                                }
                            }
                        }

                    }
                }
                // If any value was allowed, the whole BillingFieldValues is replaced by
                // htAplApplied, dropping every value not allowed. Example: F1 {a,b,c} with Allow
                // a, Block b ends as F1 {a}; with Block b alone it stays F1 {a,c}.
                if (htAplApplied != null)
                {
                    if (htAplApplied.Count > 0)
                    {
                        ICollection icAplIDs = htAplApplied.Keys;
                        foreach (object item in icAplIDs)
                        {
                            string fid = (string)item;
                            dc.BillingFieldValues = htAplApplied;

                        }
                    }
                }
            }
            catch (Exception exp)
            {
                LogManager.Trace("DataCacheParser.ApplyAPL", exp);
            }
        }
        /// <summary>
        /// Same filtering as the static ApplyAPL, applied to this parser's _dcCurrent and _apl.
        /// </summary>
        protected void ApplyAPL()
        {
            try
            {
                if (this._apl == null)
                {
                    return;
                }
                if (this._apl.AplList == null)
                {
                    return;
                }
                // _dcCurrent is null after DisposeEx, so calling this afterwards does nothing.
                if (this._dcCurrent == null)
                {
                    return;
                }
                Hashtable htAplApplied = null;
                foreach (AplEntry ent in this._apl.AplList)
                {
                    Hashtable htFieldBilling = (Hashtable)this._dcCurrent.BillingFieldValues[ent.FieldID];



                    if (htFieldBilling != null)
                    {
                        PopupBillingFieldValue pbfv = (PopupBillingFieldValue)htFieldBilling[ent.Value];
                        
                        if (pbfv != null)
                        {
                            if (ent.AccessType == EnumAccessType.Block)
                            {
                                htFieldBilling.Remove(ent.Value);
                            }
                            else
                            {
                                PopupBillingFieldValue clonePbfv = pbfv.Clone();
                                if (htAplApplied == null)
                                {
                                    Hashtable htValue = new Hashtable();
                                    htAplApplied = new Hashtable();

                                    htValue.Add(ent.Value, clonePbfv);
                                    htAplApplied.Add(ent.FieldID, htValue);


                                }
                                else
                                {
                                    Hashtable htFieldBilling2 = (Hashtable)htAplApplied[ent.FieldID];
                                    if (htFieldBilling2 == null)
                                    {
                                        htFieldBilling2 = new Hashtable();
                                        htAplApplied.Add(ent.FieldID, htFieldBilling2);
                                    }
                                    htFieldBilling2.Add(ent.Value, clonePbfv);
                                }
                            }
                        }

                    }
                }
                if (htAplApplied != null)
                {
                    if (htAplApplied.Count > 0)
                    {
                        ICollection icAplIDs = htAplApplied.Keys;
                        foreach (object item in icAplIDs)
                        {
                            string fid = (string)item;
                            this._dcCurrent.BillingFieldValues =htAplApplied;
                           
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                LogManager.Trace("DataCacheParser.ApplyAPL", exp);
            }

        }
    }
}
