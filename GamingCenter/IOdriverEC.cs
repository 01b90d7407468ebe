/*
 * The embedded-controller driver handle App.IOdrvEC: LoadDrv/UnloadDrv keep SysInfoDLL's IO library
 * loaded for the program's life, READ/WRITE go through NativeRWEC (page = high byte, offset = low byte).
 */
using System;

namespace GamingCenter
{
    public class IOdriverEC
    {
        public bool LoadDrv()
        {
            NativeRWEC.Load();
            return true;
        }

        public void UnloadDrv()
        {
            NativeRWEC.Unload();
        }

        public int READ(UInt16 addr, ref byte data)
        {
            return NativeRWEC.READ(addr, ref data);
        }

        public void WRITE(UInt16 addr, byte data)
        {
            NativeRWEC.WRITE(addr, data);
        }
    }
}
