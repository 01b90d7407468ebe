using System;
using System.Runtime.InteropServices;
using System.Threading;
using GamingCenter;
using Microsoft.Win32;
using Xunit;

namespace GamingCenter.Tests
{
    /// <summary>The EC path every page uses: App.IOdrvEC over NativeRWEC and SysInfoDLL, address split into page and offset.</summary>
    public class EcTests
    {
        private static byte RawPage(byte page, byte offset)
        {
            IntPtr buffer = Marshal.AllocHGlobal(1);
            try
            {
                NativeRWEC.Load();
                Assert.Equal(1, NativeRWEC.SIOemGetECRAMPage(0x68, page, offset, buffer));
                return Marshal.ReadByte(buffer);
            }
            finally
            {
                NativeRWEC.Unload();
                Marshal.FreeHGlobal(buffer);
            }
        }

        [Fact]
        public void WriteReachesPageAndOffsetAndReadsBack()
        {
            IOdriverEC ec = new IOdriverEC();
            ec.LoadDrv();
            ec.WRITE(0x0749, 0x24);
            ec.WRITE(0x0849, 0x11);
            byte data = 0;
            int result = ec.READ(0x0749, ref data);
            ec.UnloadDrv();

            Assert.Equal(1, result);
            Assert.Equal(0x24, data);
            Assert.Equal(0x24, RawPage(0x07, 0x49));
            Assert.Equal(0x11, RawPage(0x08, 0x49));
        }

        [Fact]
        public void WriteGivesUpWithoutWritingWhileAnotherHoldsTheLock()
        {
            IOdriverEC ec = new IOdriverEC();
            ec.WRITE(0x074A, 0x01);
            using (var held = new ManualResetEventSlim())
            using (var release = new ManualResetEventSlim())
            {
                var holder = new Thread(() =>
                {
                    using (var mutex = new Mutex(false, "GamingCenter"))
                    {
                        mutex.WaitOne();
                        held.Set();
                        release.Wait();
                        mutex.ReleaseMutex();
                    }
                });
                holder.Start();
                held.Wait();
                try
                {
                    Assert.Throws<TimeoutException>(() => ec.WRITE(0x074A, 0x02));
                }
                finally
                {
                    release.Set();
                    holder.Join();
                }
            }
            Assert.Equal(0x01, RawPage(0x07, 0x4A));
        }
    }

    /// <summary>Utility's registry under HKLM\SOFTWARE, with the default rule the pages' first-run paths rest on.</summary>
    public class UtilityTests
    {
        private const string Key = @"\OEM\GamingCenter\UtilityTest";

        [Fact]
        public void WriteThenReadUnderSoftware()
        {
            Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, Key, "Level", 3u, RegistryValueKind.DWord);
            Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, Key, "AutoRun", "False", RegistryValueKind.String);

            Assert.Equal(3, (int)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine, Key, "Level", 0));
            Assert.Equal("False", (string)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine, Key, "AutoRun", 0xFF));
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE" + Key))
                Assert.Equal(3, key.GetValue("Level"));

            Utility.RegistrySoftwareKeyDelete(RegistryHive.LocalMachine, Key, "Level");
            Assert.Equal(7, Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine, Key, "Level", 7));
        }

        [Fact]
        public void AbsentValueGivesTheDefaultUnchanged()
        {
            object def = 9u;
            Assert.Same(def, Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine, Key, "NoSuchValue", def));
            Assert.Same(def, Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine, @"\OEM\NoSuchKey", "Level", def));
            // The pages cast the result: a missing value must fail that cast to reach their first-run defaults.
            Assert.Throws<InvalidCastException>(() => (int)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine, Key, "NoSuchValue", 0u));
        }
    }

    public class LogicTests
    {
        [Fact]
        public void CombinePacksCommandThenArguments()
        {
            Assert.Equal(0x0000000003020121ul, WMIEC.Combine(33, 1, 2, 3, 0, 0, 0, 0));
            Assert.Equal(0x0706050403020120ul, WMIEC.Combine(32, 1, 2, 3, 4, 5, 6, 7));
        }

        [Fact]
        public void LimitToRangeClampsStaticAndAsExtension()
        {
            Assert.Equal(5u, InputExtensions.LimitToRange(9u, 0u, 5u));
            Assert.Equal(3u, 3u.LimitToRange(0u, 5u));
            Assert.Equal(-20, (-25).LimitToRange(-20, 20));
            Assert.Equal(260.0, 275.0.LimitToRange(15, 260));
        }
    }
}
