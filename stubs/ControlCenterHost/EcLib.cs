// Stand-in for EcLib, the ENE KB9028 EC library, whose EneIoClass reaches the controller through the
// index I/O port pair (0x390). It works on the same in-memory EC register space as ECInterface.
namespace ControlCenter
{
    public static class EcLib
    {
        public class EneIoClass
        {
            public byte ITE_READ(int addr)
            {
                return EcRam.Read(addr);
            }

            public ushort ITE_READ_WORD(int addr)
            {
                return EcRam.ReadWord(addr);
            }

            /// <summary>Writes one EC register through the index port pair at <paramref name="port"/>.</summary>
            public void IndexIO_SetRegValue(int port, int addr, byte value)
            {
                EcRam.Write(addr, value);
            }

            /// <summary>Writes an I/O (GPIO) register of the controller.</summary>
            public void IndexIO_SetValue(int addr, byte value)
            {
                EcRam.Write(addr, value);
            }
        }
    }
}
