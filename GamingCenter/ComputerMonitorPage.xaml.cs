/*
 * The computer monitor: CPU and memory load on two radial gauges, the system disk and the battery,
 * polled every 3 s; the alerts for a CPU over temperature and battery faults; the Windows power plan
 * that game mode switches (SetPerfMode); and the GPU / overclock window.
 */
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.IO;
using System.Management;
using System.Windows;
using System.Windows.Controls;
using WinForms = System.Windows.Forms;

namespace GamingCenter
{
    public partial class ComputerMonitorPage : UserControl
    {
        public GPUMoreWindow2 cGPUMoreWindow2;
        private const int CPUTempLimit = 95;
        private System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
        private PerformanceCounter cpuCounter, memoryCounter;
        /// <summary>The alert last shown per kind (0 = none), so an alert opens once per fault.</summary>
        private int shownCPUAlert = 0, shownBatteryAlert = 0;

        public ComputerMonitorPage()
        {
            InitializeComponent();
            SetLanguageDictionary();
            try
            {
                cpuCounter = new PerformanceCounter("Processor", "% Processor Time", "_Total");
                memoryCounter = new PerformanceCounter("Memory", "% Committed Bytes In Use");
            }
            catch (Exception ex)
            {
                Utility.ComputerMonitorLog("[ComputerMonitorPage] counters: " + ex.Message);
            }
            timer.Interval = 3000;
            timer.Tick += (s, e) => UpdateStatus();
            MainWindow.instance.Loaded += (s, e) => { timer.Start(); UpdateStatus(); };
        }

        public void SetLanguageDictionary()
        {
            Resources.MergedDictionaries.Add(MainWindow.instance.GetLanguageDictionary());
        }

        /// <summary>Windows power plan: 1 high performance (game mode), 2 power saver, 3 balanced; save keeps it as PerfMode.</summary>
        public void SetPerfMode(int mode, bool save)
        {
            string scheme = mode == 1 ? "SCHEME_MIN" : mode == 2 ? "SCHEME_MAX" : "SCHEME_BALANCED";
            Utility.ComputerMonitorLog("[SetPerfMode] " + mode + " " + scheme);
            try
            {
                Process.Start(new ProcessStartInfo("powercfg", "/setactive " + scheme) { CreateNoWindow = true, UseShellExecute = false });
            }
            catch (Exception ex)
            {
                Utility.ComputerMonitorLog("[SetPerfMode] " + ex.Message);
            }
            text_PerfMode.Text = scheme;
            if (save)
                Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, @"\OEM\GamingCenter\ComputerMonitor", "PerfMode", mode, RegistryValueKind.DWord);
        }

        private void UpdateStatus()
        {
            if (cpuCounter != null)
            {
                gauge_CPU.Value = (int)cpuCounter.NextValue();
                gauge_Memory.Value = (int)memoryCounter.NextValue();
                text_CPU.Text = gauge_CPU.Value + " %";
                text_Memory.Text = gauge_Memory.Value + " %";
            }
            DriveInfo disk = new DriveInfo(Path.GetPathRoot(Environment.SystemDirectory));
            text_DiskDetail.Text = disk.Name + "  " + (disk.AvailableFreeSpace >> 30) + " / " + (disk.TotalSize >> 30) + " GB";

            WinForms.PowerStatus power = WinForms.SystemInformation.PowerStatus;
            text_Battery.Text = power.BatteryChargeStatus.HasFlag(WinForms.BatteryChargeStatus.NoSystemBattery) ? "" : (int)(power.BatteryLifePercent * 100) + " %";
            CheckCPU();
            CheckBattery(power);
        }

        /// <summary>CPU over temperature (ACPI thermal zone, tenths of a kelvin) opens the CPU alert.</summary>
        private void CheckCPU()
        {
            int abnormal = 0;
            try
            {
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(@"root\WMI", "SELECT CurrentTemperature FROM MSAcpi_ThermalZoneTemperature"))
                {
                    foreach (ManagementObject zone in searcher.Get())
                    {
                        if (Convert.ToDouble(zone["CurrentTemperature"]) / 10 - 273.15 >= CPUTempLimit) abnormal = 1;
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.ComputerMonitorLog("[CheckCPU] " + ex.Message);
            }
            if (abnormal != 0 && shownCPUAlert != abnormal) ShowAlert(new AbnormalWindow(0, abnormal));
            shownCPUAlert = abnormal;
        }

        /// <summary>1 no battery, 2 worn battery (full charge under half the design capacity), 3 not charging on AC.</summary>
        private void CheckBattery(WinForms.PowerStatus power)
        {
            int error = 0;
            if (power.BatteryChargeStatus.HasFlag(WinForms.BatteryChargeStatus.NoSystemBattery))
                error = 1;
            else if (BatteryWorn())
                error = 2;
            else if (power.PowerLineStatus == WinForms.PowerLineStatus.Online && power.BatteryLifePercent < 0.9f && !power.BatteryChargeStatus.HasFlag(WinForms.BatteryChargeStatus.Charging))
                error = 3;
            if (error != 0 && shownBatteryAlert != error) ShowAlert(new BatteryAbnormal(error));
            shownBatteryAlert = error;
        }

        private bool BatteryWorn()
        {
            try
            {
                double full = 0, design = 0;
                foreach (ManagementObject o in new ManagementObjectSearcher(@"root\WMI", "SELECT FullChargedCapacity FROM BatteryFullChargedCapacity").Get())
                    full = Convert.ToDouble(o["FullChargedCapacity"]);
                foreach (ManagementObject o in new ManagementObjectSearcher(@"root\WMI", "SELECT DesignedCapacity FROM BatteryStaticData").Get())
                    design = Convert.ToDouble(o["DesignedCapacity"]);
                return design > 0 && full < design / 2;
            }
            catch (Exception ex)
            {
                Utility.ComputerMonitorLog("[BatteryWorn] " + ex.Message);
                return false;
            }
        }

        private void ShowAlert(Window alert)
        {
            MainWindow.instance.RecMaskBG.Visibility = Visibility.Visible;
            alert.Owner = MainWindow.instance;
            alert.Show();
        }

        private void Btn_GPUMore_Click(object sender, RoutedEventArgs e)
        {
            if (cGPUMoreWindow2 == null)
            {
                cGPUMoreWindow2 = new GPUMoreWindow2();
                cGPUMoreWindow2.Closed += (s, a) => cGPUMoreWindow2 = null;
            }
            MainWindow.instance.RecMaskBG.Visibility = Visibility.Visible;
            cGPUMoreWindow2.Visibility = Visibility.Visible;
            cGPUMoreWindow2.Show();
        }
    }
}
