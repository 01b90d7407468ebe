// Stand-in for the ITE EC driver wrapper ECInterface (a kernel driver giving port access to the
// embedded controller). Here the EC is a 64 KiB register space held in memory, shared by every
// ECInterface and EneIoClass of the process: what one writes, the other reads back. GPIO/IO
// registers live in the same space, as the ITE and ENE controllers map them into their RAM.
namespace ControlCenter
{
    internal static class EcRam
    {
        internal static readonly byte[] Space = new byte[0x10000];

        internal static byte Read(long addr)
        {
            lock (Space) return Space[addr & 0xFFFF];
        }

        internal static ushort ReadWord(long addr)
        {
            lock (Space) return (ushort)(Space[addr & 0xFFFF] | (Space[(addr + 1) & 0xFFFF] << 8));
        }

        internal static void Write(long addr, uint value)
        {
            lock (Space) Space[addr & 0xFFFF] = (byte)value;
        }
    }

    public class ECInterface
    {
        /// <summary>Driver state: 0 once the driver is loaded, non-zero when it failed.</summary>
        public static int P_status = 1;

        /// <summary>Port the EC answers on: the ACPI EC data port until ITE_GET_PORT reads the
        /// port-select register written at 0x1060.</summary>
        private uint port = 0x62;

        public ECInterface()
        {
            P_status = 0;
        }

        public uint ITE_READ(uint addr)
        {
            return EcRam.Read(addr);
        }

        public uint ITE_READ_WORD(uint addr)
        {
            return EcRam.ReadWord(addr);
        }

        public void ITE_WRITE(uint addr, uint value)
        {
            EcRam.Write(addr, value);
        }

        /// <summary>Writes an I/O (GPIO) register of the controller.</summary>
        public void ITE_WRITE_OUT(uint physAddr, uint value)
        {
            EcRam.Write(physAddr, value);
        }

        /// <summary>Bit 7 of the port-select register 0x1060 moves the EC to the alternate port pair
        /// 0x68/0x6C; otherwise it stays on 0x62/0x66.</summary>
        public uint ITE_GET_PORT()
        {
            port = (EcRam.Read(0x1060) & 0x80) != 0 ? 0x68u : 0x62u;
            return port;
        }
    }
}
