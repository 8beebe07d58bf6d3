/*
 * Converts the fixed-size pipe message header to and from raw bytes. Marshal reads the header from
 * the start of a received buffer, and UnMarchal writes a header into a new byte array. Both log a
 * failure through LogManager and then rethrow it.
 */
using System;
using System.Runtime.InteropServices;
using Cyvaro.FrameWork.LogManagement;

namespace DalvoZa.Net.Pipe
{
    /// <summary>
    /// Pack = 1 with Size = 12 lays out the three uints back to back with no padding, so
    /// Marshal.SizeOf gives 12 bytes in native byte order.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 12)]
    public class PipeMessageHeader
    {
        public uint size;
        public uint type;
        public uint status;

        /// <summary>
        /// this function converts and array of bytes into PipeMessage
        /// </summary>
        /// <param name="rawData">data received from service</param>
        /// <returns>instance of PipeMessage</returns>
        public static PipeMessageHeader Marshal(byte[] rawData)
        {
            if (rawData == null)
            {
                throw new Exception("Invalid paramater to PipeMessageHeader.Marshal");
            }
            // Buffers longer than 12 bytes are accepted and only their first 12 bytes are read, so
            // a header followed by payload can be passed in whole.
            if (rawData.Length <= 0 || rawData.Length < System.Runtime.InteropServices.Marshal.SizeOf(typeof(PipeMessageHeader)))
            {
                throw new Exception("Invalid paramater to PipeMessageHeader.Marshal");
            }
            PipeMessageHeader pmData = null;
            // Pinning stops the garbage collector from moving the array while its address is in
            // use, and the finally block releases the pin even when conversion fails.
            GCHandle handle = GCHandle.Alloc(rawData, GCHandleType.Pinned);
            try
            {
                IntPtr rawDataPtr = handle.AddrOfPinnedObject();
                pmData = (PipeMessageHeader)System.Runtime.InteropServices.Marshal.PtrToStructure(rawDataPtr, typeof(PipeMessageHeader));
            }
            catch (Exception ex)
            {
                LogManager.Trace("PipeMessageHeader.Marshal", ex);
                throw ex;
            }
            finally
            {
                handle.Free();
            }
            return pmData;
        }

        /// <summary>
        /// this function converts PipeMessageHeader instance to array of bytes
        /// </summary>
        public static byte[] UnMarchal(PipeMessageHeader data)
        {
            if (data == null)
            {
                throw new Exception("Invalid parameter to PipeMessageHeader.UnMarchal function");
            }
            try
            {
                int rawSize = System.Runtime.InteropServices.Marshal.SizeOf(data);
                byte[] rawData = new byte[rawSize];
                // StructureToPtr can only write to a pointer, so the header goes through a
                // temporary unmanaged block before it is copied into the managed array.
                IntPtr buffer = System.Runtime.InteropServices.Marshal.AllocHGlobal(rawSize);
                System.Runtime.InteropServices.Marshal.StructureToPtr(data, buffer, true);
                System.Runtime.InteropServices.Marshal.Copy(buffer, rawData, 0, rawSize);
                System.Runtime.InteropServices.Marshal.FreeHGlobal(buffer);
                return rawData;
            }
            catch (Exception ex)
            {
                LogManager.Trace("PipeMessageHeader.UnMarchal", ex);
                throw ex;
            }
        }
    }
}
