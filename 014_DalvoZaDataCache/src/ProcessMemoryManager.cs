/*
 * Counts released cache objects. Once the count reaches a limit, it forces a full garbage
 * collection and asks Windows to trim the process working set. Callers use the lazily created
 * Instance and call AddGCReleaseRef after each disposal, and Init sets or changes the limit. The
 * count returns to zero after each trim attempt, even one that failed.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Media;


using Cyvaro.FrameWork.LogManagement;

namespace DalvoZa.DataCache
{
        public sealed class ProcessMemoryManager
        {
            #region Private Variables derfaults
            private const int DefaultMaxrefCount = 3;
            private int _maxRefCount;            
            private int _CurrentRefCount;
            static ProcessMemoryManager _instance;
            #endregion
            #region Private Methods
            private ProcessMemoryManager(int refcount = 2)
            {
                _maxRefCount = refcount;
            }

            [DllImport("kernel32.dll", EntryPoint = "SetProcessWorkingSetSize", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
            private static extern int SetProcessWorkingSetSize(IntPtr process, int
            minimumWorkingSetSize, int maximumWorkingSetSize);

          
            private void ProcessMemory()
            {
                try
                {
                    LogManager.Trace("ProcessMemory", TraceCategoryType.Information, "memory mgmt");
                    GC.Collect(GC.MaxGeneration);
                    GC.WaitForPendingFinalizers();
                    Process proc = Process.GetCurrentProcess();
                    // Passing -1 for both sizes asks Windows to remove as many pages as possible
                    // from the working set. The collection and finalizer wait before it first free
                    // what can be freed.
                    SetProcessWorkingSetSize(proc.Handle, -1, -1);
                }
                catch (Exception ex)
                {
                    LogManager.Trace("ProcessMemoryManager.ProcessMemory", ex);
                }
                finally
                {
                    // Reset in finally, so a failed trim does not cause another attempt on every
                    // following call.
                    _CurrentRefCount = 0;
                }
            }

            #endregion

            #region Public Methods
        public int ReleaseCount   
            {
                get
                {
                    return _maxRefCount;
                }
                set
                {
                    _maxRefCount = value;
                }
            }
            #endregion

            #region Public Static Methods
        /// <summary>
        /// The first call creates the instance with this limit; later calls only change the limit
        /// and leave the current count as it is.
        /// </summary>
        public static void Init(int refcount = DefaultMaxrefCount)
            {
                if (_instance == null)
                    _instance = new ProcessMemoryManager(refcount);
                else
                    _instance.ReleaseCount = refcount;
            }
            #endregion

            #region Public Methods
            /// <summary>
            /// With the default limit of 3, the third call triggers a trim and resets the count to
            /// 0. Because the test is &gt;=, lowering the limit below the current count makes the
            /// next call trim at once: a count of 2 with a new limit of 1 reaches 3 and trims.
            /// </summary>
            public void AddGCReleaseRef()
            {
                _CurrentRefCount++;
                if(_CurrentRefCount>=_maxRefCount)
                    ProcessMemory();
            }
            #endregion

            #region Public Static Methods
        /// <summary>
        /// First access without an earlier Init creates the instance with the default limit of 3.
        /// </summary>
        public static ProcessMemoryManager Instance   
            {
                get
                {
                    if (_instance == null)
                        Init();
                    return _instance; 
                }
            }
            #endregion
            
          
        }   
    
}
