using System.Resources;

namespace DalvoZa.Business.Entity.resources.Locale
{
    /// <summary>
    /// The strings of Resource.resx (embedded as DalvoZa.Business.Entity.resources.Locale.Resource).
    /// </summary>
    internal static class Resource
    {
        private static ResourceManager resourceManager;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceManager == null)
                {
                    resourceManager = new ResourceManager("DalvoZa.Business.Entity.resources.Locale.Resource", typeof(Resource).Assembly);
                }
                return resourceManager;
            }
        }
    }
}
