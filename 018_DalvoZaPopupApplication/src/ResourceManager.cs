/*
 * A lazily created singleton that hands out localized strings. Every lookup goes through
 * LanguageResourceController, and SetCurrentResourceString writes into the table taken from that
 * controller at construction.
 */
using System.Windows;
using Microsoft.Win32;
using DalvoZa.Common;
using System.Collections;

namespace DalvoZa.Popup.Application
{
    public class ResourceManager
    {
        private static ResourceManager _resourceInstance;
      
      private Hashtable _resTable;
     
      
      public static ResourceManager Instance
      {
         get
         {
            // The single instance is created on the first access to Instance.
            if (object.ReferenceEquals(_resourceInstance, null))
            {
               _resourceInstance = new ResourceManager();
            }
            return _resourceInstance;
         }
      }

        public void SetCurrentResourceString(string key,string value)
        {
            _resTable[key] = value;
        }

      private ResourceManager()
      {
         _resTable = LanguageResourceController.Instance.ApplicationResourseTable;
      }
        public string GetResourceString(string resKey)
        {

            return LanguageResourceController.Instance.GetResourceString(resKey);
        }
        public string GetString(string resKey)
        {

            return GetResourceString(resKey);            
        }
      
    }
}
