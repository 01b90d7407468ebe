/*
 * Reads and writes one byte of embedded-controller RAM through native entry points in
 * SysInfoDLL.dll. READ and WRITE each take the named mutex "GamingCenter", load the IO library,
 * and split the 16-bit address into a page (high byte) and an offset (low byte). They then call
 * the native routine on port 0x68, unload the library and release the mutex. The SI-prefixed
 * methods forward straight to the imports.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Threading;    // mutex

using System.Management;  // For ManagementObject
using System.Diagnostics; // For Process


namespace GamingCenter
{
    public static class NativeRWEC
    {
        /// <summary>
        /// This port number is passed as PORT to every native read and write.
        /// </summary>
        private const int PROT_68 = 0x68;

        [DllImport("SysInfoDLL.dll",
           CallingConvention = CallingConvention.StdCall)]
        static extern int OemSetECRAMPage(byte PORT,
            byte Page, byte Address, byte Data);

        [DllImport("SysInfoDLL.dll",
           CallingConvention = CallingConvention.StdCall)]
        static extern int OemGetECRAMPage(byte PORT,
            byte Page, byte Address, IntPtr Data);

        [DllImport("SysInfoDLL.dll",
           CallingConvention = CallingConvention.StdCall)]
        private static extern bool LoadIODLL();

       [DllImport("SysInfoDLL.dll",
           CallingConvention = CallingConvention.StdCall)]
        private static extern void UnloadIODLL();

        /************************ Wrapper *************************/
        public static bool SILoadIODLL()
        {
            return LoadIODLL();
        }

        public static void SIUnloadIODLL()
        {
            UnloadIODLL();
        }

        public static int SIOemGetECRAMPage(byte PORT,
                              byte Page, byte Address, IntPtr Data)
        {
            return OemGetECRAMPage(PORT, Page, Address, Data);
        }

        public static int SIOemSetECRAMPage(byte PORT,
                  byte Page, byte Address, byte Data)
        {
            return OemSetECRAMPage(PORT, Page, Address, Data);
        }

        /// <summary>
        /// Load and Unload must be called as a pair. READ and WRITE do not depend on them, because
        /// each loads and unloads the library on its own.
        /// </summary>
        public static void Load()
        {
            SILoadIODLL();   //When use this method, Load and Unload couple together
        }

        public static void Unload()
        {
            SIUnloadIODLL();
        }

        public static int READ(UInt16 addr, ref byte data)
        {
            //Read EC
            using(Mutex AppMutex = new Mutex(false, "GamingCenter"))
            
            {

            // A named mutex is shared by every process that opens the same name. Callers in other
            // processes that use "GamingCenter" are serialized here, with a wait of up to two
            // seconds.
            if (!AppMutex.WaitOne(2000))
                throw new TimeoutException();
            SILoadIODLL();
            // The native read writes through a pointer, so a one-byte unmanaged buffer receives
            // the value and is freed once it has been copied into data. Example: addr 0x0512
            // becomes page 0x05 and offset 0x12.
            IntPtr temp = Marshal.AllocHGlobal(1);
            int result = SIOemGetECRAMPage  (PROT_68, (byte)(addr >> 8), (byte)(addr & 0xFF), temp);
            data = Marshal.ReadByte(temp);
            Marshal.FreeHGlobal(temp);
            SIUnloadIODLL();
            
            AppMutex.ReleaseMutex();
            
            // The native result code is returned unchanged. data is assigned whatever the buffer
            // holds.
            return result;
            }
        }
        
        public static void WRITE(UInt16 addr, byte data)
        {
            //Write EC
            using(Mutex AppMutex = new Mutex(false, "GamingCenter"))
            
            { 
            if (!AppMutex.WaitOne(2000))
                throw new TimeoutException();
            SILoadIODLL();
            // WRITE reports no status to its caller, because the native return value is not kept.
            SIOemSetECRAMPage  (PROT_68, (byte)(addr >> 8), (byte)(addr & 0xFF), data);
            SIUnloadIODLL();
            AppMutex.ReleaseMutex();
        }
    }
}
}
