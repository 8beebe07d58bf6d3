/*
 * Builds the plugin set with MEF. Compose makes one directory catalog for each immediate subfolder
 * of the extensions path, joins them in an aggregate catalog and fills ComposedItems with the
 * exported IApplicationPlugin parts. Decompose disposes the catalog and the container and clears
 * the reference, so calling it again does nothing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.ComponentModel.Composition.Hosting;
using DalvoZa.PluginManagement.Common;
using Cyvaro.FrameWork.LogManagement;

namespace DalvoZa.PluginManagement
{
    /// <summary>
    /// Plugin Factory for instantiate new plugin instance
    /// </summary>
    public class PluginFactory : IComposition<IApplicationPlugin>
    {
        public PluginFactory(string extensionsPath)
        {
            this.extensionsPath = extensionsPath;
            // Turns on shadow copying for the current AppDomain, so loaded assemblies run from
            // copies and the files in the plugin folders stay replaceable.
            AppDomain.CurrentDomain.SetShadowCopyFiles();
        }

        [ImportMany(AllowRecomposition = true)]
        public IEnumerable<IApplicationPlugin> ComposedItems { get; set; }

        public void Compose()
        {
            LogManager.Trace("PluginFactory.Compose", TraceCategoryType.Enter, "Plugin Location: " + extensionsPath);
            var catalog = new AggregateCatalog();
            // Only subfolders are scanned, so assemblies placed directly in the extensions path
            // are not composed.
            Directory.GetDirectories(this.extensionsPath).ToList().ForEach(path => catalog.Catalogs.Add(new DirectoryCatalog(path)));
            this.container = new CompositionContainer(catalog);
            this.container.ComposeParts(this);
        }

        public void Decompose()
        {
            if (container != null)
            {
                container.Catalog.Dispose();
                container.Dispose();
                container = null;
            }
        }

        private CompositionContainer container;

        private string extensionsPath;
    }
}
