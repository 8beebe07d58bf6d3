/*
 * A DataCacheParser variant built from an XmlReader and an AccessPolicy, which it passes to the
 * base; its Parse override returns a null cache with UnknowError.
 */
using DalvoZa.Data;
using Cyvaro.FrameWork.LogManagement;
using DalvoZa.Common;
using DalvoZa.Data.Contracts;
using Cyvaro.FrameWork;
using DalvoZa.PluginManagement;
using System.Xml;

namespace DalvoZa.DataCache
{    
	public class DataCacheParser4x : DataCacheParser
	{
		public DataCacheParser4x(XmlReader r, AccessPolicy apl) : base(r, apl)
		{
		}

		public override DataCacheDownloadStatus Parse(out DataCache dc)
		{
            dc = null;

			return DataCacheDownloadStatus.UnknowError;
		}
    }
}
