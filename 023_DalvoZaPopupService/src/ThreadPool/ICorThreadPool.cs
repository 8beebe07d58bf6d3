using System.Runtime.InteropServices;

namespace DalvoZa.Popup.Service.ThreadPool
{
    /// <summary>
    /// A COM vtable layout: declaration order sets the slots, so the slot0 to slot7 placeholders
    /// must stay ahead of the named methods.
    /// </summary>
    [GuidAttribute("84680D3A-B2C1-46e8-ACC2-DBC0A359159A")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    interface ICorThreadPool
    {
        void slot0();
        void slot1();
        void slot2();
        void slot3();
        void slot4();
        void slot5();
        void slot6();
        void slot7();
        void CorSetMaxThreads(
                            uint MaxWorkerThreads,      // Max # worker threads.
                            uint MaxIOCompletionThreads);   // Max # IO completion threads.


        void CorGetMaxThreads(
                            out uint MaxWorkerThreads,      // Max # worker threads.
                            out uint MaxIOCompletionThreads);   // Max # IO completion threads.

        void CorGetAvailableThreads(
                                out uint AvailableWorkerThreads,    // Available worker threads.
                                out uint AvailableIOCompletionThreads); // Available IO completion threads.
    }
}
