/*
 * Loads a native helper library from the install folder and calls its exported "Transformer"
 * function to rewrite document paths. The constructor builds the library path from the running
 * App's Program instance, then loads the module and looks up the export. The module handle and the
 * function pointer are shared state: Isvalid checks both before each call, and Clean zeroes them
 * after freeing the module. ComputeFileListForActive creates one wrapper for a whole batch and
 * runs each activity through ComputeFullPathForActivity. It frees the library in a finally block,
 * so later calls on that wrapper return -1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Cyvaro.FrameWork.LogManagement;
using DalvoZa.Data;
using System.IO;

namespace DalvoZa.Popup.Application
{
    public class BPHelperWrapper : IDisposable
    {
        /// <summary>
        /// Joined to the install path both in ComputePath and in IsHelperFilesExists, so both look
        /// for the same file.
        /// </summary>
        public const string HelperDLLName = "BPHelper.dll";
        
        public void Dispose() { Clean(); }
        /// <summary>
        /// Zeroes the function pointer together with the handle so Isvalid turns false. A second
        /// call frees nothing because _hModule is already zero.
        /// </summary>
        public void Clean()
        {
            pAddressOfFunctionToTransformer = IntPtr.Zero;
            if (_hModule != IntPtr.Zero)
            {
                NativeMethods.FreeLibrary(_hModule);    
            }
            _hModule = IntPtr.Zero;
        }

        private IntPtr _hModule = IntPtr.Zero;
        /// <summary>
        /// Meaningful only while _hModule stays loaded. It is zero when the library or the export
        /// could not be found.
        /// </summary>
        private IntPtr pAddressOfFunctionToTransformer = IntPtr.Zero;
        private string _helperPath = String.Empty;

        /// <summary>
        /// Neither step is retried later. If loading fails here, the wrapper stays invalid for its
        /// whole life and every InvokeTransformer call returns -1.
        /// </summary>
        public BPHelperWrapper()
        {
            ComputePath();
            InitApi();
        }

        /// <summary>
        /// Computes Path
        /// </summary>
        private void ComputePath()
        {
            // Casts the current WPF application to App. This is outside any try, so a cast failure
            // propagates out of the constructor.
            Popup.Application.Program appInstance = ((App)System.Windows.Application.Current).ProgramInstance;
            string path = appInstance.GetInstallPath();
            _helperPath = Path.Combine(path, HelperDLLName);
        }

        /// <summary>
        /// Inits Api
        /// </summary>
        private void InitApi()
        {
            try
            {
                // Uses the full computed path. A zero handle means the load failed, and the error
                // code is read at once before other calls can overwrite it.
                _hModule = NativeMethods.LoadLibrary(_helperPath);

                if (_hModule != IntPtr.Zero)
                {
                    // A missing export leaves the pointer zero, and Isvalid then reports false
                    // even though the module is loaded.
                    pAddressOfFunctionToTransformer =NativeMethods.GetProcAddress(_hModule, "Transformer");
                }
                else
                {
                    int lasterr = NativeMethods.GetLastError();
                    LogManager.Trace("BPHelperInitApi", TraceCategoryType.Error, "Failed to load library er=" + lasterr.ToString());
                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("BPHelperWrapper.InitApi", ex);
            }
        }

        /// <summary>
        /// Is valid api delegates
        /// </summary>
        private bool Isvalid
        {
            get
            {
                if ((_hModule != IntPtr.Zero) && (pAddressOfFunctionToTransformer != IntPtr.Zero))
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Invokes Transformer
        /// </summary>
        /// <param name="swcode">Software code</param>
        /// <param name="pParams">Params</param>
        /// <returns></returns>
        public int InvokeTransformer(string swcode, ref BPHelperParams pParams)
        {
            // Stays -1 when the helper is not usable or the call throws. Otherwise it holds
            // whatever the native function returns.
            int ret = -1;
            try
            {
                if (Isvalid)
                {
                    Transformer action = (Transformer)Marshal.GetDelegateForFunctionPointer(pAddressOfFunctionToTransformer, typeof(Transformer));
                    LogManager.Trace("OriginalPath: ", TraceCategoryType.ActionStep, pParams.InPath);
                    // The native function receives pParams by reference and may rewrite its fields
                    // in place. That is why InPath is logged both before and after the call.
                    ret = action(swcode, ref pParams);
                    LogManager.Trace("FullPath: ", TraceCategoryType.ActionStep, pParams.InPath);
                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("BpHelper.Transformer", ex);
            }

            return ret;
        }

        public static bool IsHelperFilesExists()
        {
            // Repeats the path computation from ComputePath so the file can be checked without
            // loading it.
            Popup.Application.Program appInstance = ((App)System.Windows.Application.Current).ProgramInstance;
            string path = appInstance.GetInstallPath();
            string helperPath = Path.Combine(path, HelperDLLName);
            FileInfo dllhelper = new FileInfo(helperPath);
            return dllhelper.Exists;
        }

        public static bool ComputeFullPathForActivity(ActivityDispatch activity, BPHelperWrapper wrapperInstance, out string FilePath)
        {
            // Set before anything can fail, so callers always get at least the document name. This
            // holds even when the method returns false.
            FilePath = activity.DocName; //by default it is doc name
            try
            {
                BPHelperParams pParams = new BPHelperParams();
                pParams.InPath = activity.DocName;
                // Passed to the native function as is, together with a null software code.
                pParams.PathChkType = 4;

                int retVal = wrapperInstance.InvokeTransformer(null, ref pParams);

                // Only 0 counts as success; any other code, including the -1 from an unusable
                // helper, falls through to return false.
                if (retVal == 0)
                {
                    FilePath = pParams.InPath;
                    //If doc name is different
                    if (String.Compare(FilePath, activity.DocName, true) != 0)
                    {
                        // The comparison ignores case. For example, "Report.docx" coming back as
                        // "report.docx" leaves LocalFilePath untouched, while a full path such as
                        // "C:\Docs\Report.docx" is stored on the activity.
                        activity.LocalFilePath = FilePath;
                    }
                    return true;
                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("ComputeFullPathForActivity", ex);
            }
            return false;
        }

        public static bool ComputeFileListForActive(IList<ActivityDispatch> activityList, out IList<string> filesList)
        {
            filesList = new List<string>();
            // A null or empty input gives false with an empty list, and no library is loaded.
            if ((activityList == null) || (activityList.Count <= 0))
            {
                return false;
            }
            BPHelperWrapper wrapperInstance = new BPHelperWrapper();
            try
            {
                foreach (ActivityDispatch d in activityList)
                {
                    String LocalFilePath = String.Empty;
                    // The return value is ignored. An empty result falls back to the document
                    // name, so normally every activity adds exactly one entry.
                    ComputeFullPathForActivity(d, wrapperInstance, out LocalFilePath);
                    if (!String.IsNullOrEmpty(LocalFilePath))
                    {
                        filesList.Add(LocalFilePath);
                    }
                    else
                    {
                        filesList.Add(d.DocName);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("BpHelper.ComputeFileListForActive", ex);
            }
            finally
            {
                // Frees the library even when the loop throws. Any entries added before the
                // exception are still returned.
                wrapperInstance.Clean();
            }
            return (filesList.Count > 0);
        }

        /// <summary>
        /// Transformer
        /// </summary>
        /// <param name="swcode">Software Code</param>
        /// <param name="pParams">Params</param>
        /// <returns>int</returns>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        delegate int Transformer(
            [MarshalAs(UnmanagedType.LPWStr)] string swcode, ref BPHelperParams pParams);
    }
}
