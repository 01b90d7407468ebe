// Stand-in for GPUInfo, the NVAPI wrapper (GPU count, clocks, P-state, overclock offsets, names).
// Here there is one discrete GPU whose current clocks are its base clocks plus the offsets set last.
using System;
using System.Text;

namespace GamingCenter
{
    public static class GPUInfo
    {
        public enum NV_SYSTEM_TYPE
        {
            NV_SYSTEM_TYPE_UNKNOWN = 0,
            NV_SYSTEM_TYPE_GPU_INTEGRATED = 1,
            NV_SYSTEM_TYPE_GPU_DISCRETE = 2,
        }

        private const uint GpuCount = 1;
        private const uint BaseCoreClock = 1500, BaseMemClock = 7000, MaxOffset = 1000;
        private static uint CoreOffset = 0, MemOffset = 0, PState = 0;
        private static bool Loaded = false;

        private static bool Valid(uint gpu)
        {
            Loaded = true;
            return gpu < GpuCount;
        }

        public static void GetNVGpuCount(ref uint count) { Loaded = true; count = GpuCount; }

        public static void GetNVCoreFreq(uint gpu, ref uint freq) { if (Valid(gpu)) freq = BaseCoreClock + CoreOffset; }

        public static void GetNVMemFreq(uint gpu, ref uint freq) { if (Valid(gpu)) freq = BaseMemClock + MemOffset; }

        public static void GetNVPState(uint gpu, ref uint pstate) { if (Valid(gpu)) pstate = PState; }

        /// <summary>Core clock offset in MHz.</summary>
        public static bool SetNVCoreclock(uint gpu, ref uint offset)
        {
            if (!Valid(gpu) || offset > MaxOffset) return false;
            CoreOffset = offset;
            return true;
        }

        /// <summary>Memory clock offset in MHz.</summary>
        public static bool SetNVMemclock(uint gpu, ref uint offset)
        {
            if (!Valid(gpu) || offset > MaxOffset) return false;
            MemOffset = offset;
            return true;
        }

        /// <summary>P-state limit, P0..P15.</summary>
        public static bool SetNVPState(uint gpu, ref uint pstate)
        {
            if (!Valid(gpu) || pstate > 15) return false;
            PState = pstate;
            return true;
        }

        public static void _NvAPI_GPU_GetGPUType(uint gpu, ref uint type) { if (Valid(gpu)) type = (uint)NV_SYSTEM_TYPE.NV_SYSTEM_TYPE_GPU_DISCRETE; }

        public static void _NvAPI_GPU_GetFullName(uint gpu, StringBuilder name) { if (Valid(gpu)) name.Append("Discrete GPU"); }

        public static void _NvAPI_GPU_GetInterfaceVersionString(StringBuilder version) { Loaded = true; version.Append("NVAPI stand-in"); }

        public static void _NvAPI_GPU_GetVbiosVersionString(uint gpu, StringBuilder version) { if (Valid(gpu)) version.Append("00.00.00.00.00"); }

        /// <summary>Frame buffer size in MB.</summary>
        public static void _NvAPI_GPU_GetPhysicalFrameBufferSize(uint gpu, ref ulong size) { if (Valid(gpu)) size = 8192; }

        public static void _NvAPI_Unload() { Loaded = false; }
    }
}
