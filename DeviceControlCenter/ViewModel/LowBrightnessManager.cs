/*
 * Dims the screen in two steps after keyboard and mouse idleness and brings it back on input. A
 * WinForms timer started by the constructor ticks every second and advances an idle counter. The
 * counter is reset whenever the last input is at most 2000 ms old, so it roughly counts idle
 * seconds. Each tick compares the counter with the two idle thresholds from DeviceStatusViewModel
 * and moves between normal, first and second modes, setting the brightness on each change.
 * systemBrightness holds the level to return to and changes only in normal mode or on entering the
 * first mode.
 */
using log4net;
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace DeviceControlCenter.ViewModel
{
    class LowBrightnessManager
    {

        //从最后一次的键盘鼠标消息开始  
        struct LASTINPUTINFO
        {
            [MarshalAs(UnmanagedType.U4)]
            public int cbSize; //整个结构的大小  
            [MarshalAs(UnmanagedType.U4)]
            public uint dwTime; //最后一次输入的时间  
        }

        const int NORMAL_MODE = 0;
        const int FIRST_LOW_BRIGHTNESS_MODE = 1;
        const int SECOND_LOW_BRIGHTNESS_MODE = 2;
        /// <summary>
        /// Level to restore; it keeps the pre-dim value while a dim mode is active.
        /// </summary>
        private int systemBrightness;
        private int lastMode;
        private int curMode;

        private Timer keyboardMounseMonitorTimer;
        /// <summary>
        /// Idle counter in timer ticks; with the 1000 ms interval each step is about one second.
        /// </summary>
        private int keyboardMouseMsgCount;

 
        [DllImport("user32.dll")]
        static extern bool GetLastInputInfo(ref LASTINPUTINFO plii);

        ///  
        /// 取出键盘或鼠标最后一次有消息个经过了多少毫秒  
        /// 
        static private long GetLastInputTime()
        {
            LASTINPUTINFO vLastInputInfo = new LASTINPUTINFO();
            // GetLastInputInfo needs cbSize set to the struct size before the call.
            vLastInputInfo.cbSize = Marshal.SizeOf(vLastInputInfo);
            if (!GetLastInputInfo(ref vLastInputInfo)) return 0;
            // Both values are millisecond tick counts, and the unchecked uint subtraction keeps
            // the elapsed time right when the tick count wraps. A failed call returns 0, which the
            // timer treats as fresh input.
            return unchecked((uint)Environment.TickCount - vLastInputInfo.dwTime);
        }

        public LowBrightnessManager(int nBrightness)
        {
            this.systemBrightness = nBrightness;
            StartMonitorMouseKeyboard();
        }
        // When 'auto brightness' closes, reset current level to 'current'.
        public void UpdateCurrentBrightness(int nBrightness)
        {
            // While dimmed, the new level is ignored so the saved pre-dim level is kept for
            // RestoreBrightness and for the return to normal mode.
            if (this.curMode == NORMAL_MODE)
            {
                this.systemBrightness = nBrightness;
            }
        }
        private void StartMonitorMouseKeyboard()
        {
            if (keyboardMounseMonitorTimer == null)
            {
                // A System.Windows.Forms.Timer raises Tick through the message loop, so the
                // handler runs on the UI thread.
                keyboardMounseMonitorTimer = new Timer();
                keyboardMounseMonitorTimer.Interval = 1000;
                keyboardMounseMonitorTimer.Tick += (o, args) =>
                {
                    TimerMonitorLowBrightness();
                };
                keyboardMounseMonitorTimer.Start();
            }
        }

        ~LowBrightnessManager()
        {
            if (keyboardMounseMonitorTimer != null)
            {
                if (keyboardMounseMonitorTimer.Enabled)
                {
                    keyboardMounseMonitorTimer.Stop();
                    keyboardMounseMonitorTimer = null;
                }
            }
        }
        
        public void RestoreBrightness()
        {
            // Restores only when low brightness is enabled and a dim mode is active. curMode is
            // left as it is, so the next tick decides the mode again.
            if (ViewModel.DeviceStatusViewModel.GetInstance().LowBrightnessMode && curMode != NORMAL_MODE)
            {
                PeripheralOperationManager.getInstance().getBrightnessManager().SetBrightness((byte)systemBrightness);
                LogManager.GetLogger(GetType().Name).Info(System.Reflection.MethodBase.GetCurrentMethod() + " Restore Brightness: " + systemBrightness + "%");
            }
            else
            {
                LogManager.GetLogger(GetType().Name).Info(System.Reflection.MethodBase.GetCurrentMethod() + " Not Need to Restore Brightness");
            }
        }

        private void TimerMonitorLowBrightness()
        {
            try
            {
                if (ViewModel.DeviceStatusViewModel.GetInstance().LowBrightnessMode)
                {
                    // Input within the last 2000 ms restarts the count, and the increment below
                    // then makes it 1.
                    if (GetLastInputTime() <= 2000)
                    {
                        keyboardMouseMsgCount = 0;
                        lastMode = curMode;
                    }
                    // Settings are converted through ToString and parsed on every tick, so changes
                    // take effect at once; a value that does not parse throws and is logged by the
                    // catch below.
                    int FirstIdleMinTime = int.Parse(DeviceStatusViewModel.GetInstance().LowBrightnessFirstIdleTime.ToString());
                    float firstPercent = float.Parse(DeviceStatusViewModel.GetInstance().LowBrightnessFirstValue.ToString());
                    int SecondIdleMinTime = int.Parse(DeviceStatusViewModel.GetInstance().LowBrightnessSecondIdleTime.ToString());
                    float secondPercent = float.Parse(DeviceStatusViewModel.GetInstance().LowBrightnessSecondValue.ToString());
                    keyboardMouseMsgCount++;
                    bool bChanged = false;
                    // Example with thresholds 60 and 120: counts 1 to 59 keep normal mode, 60 to
                    // 119 select the first mode, and 120 onward the second.
                    if (keyboardMouseMsgCount < FirstIdleMinTime)
                    {
                        if (curMode != NORMAL_MODE)
                        {
                            lastMode = curMode;
                            curMode = NORMAL_MODE;
                            bChanged = true;
                        }
                    }
                    else if (keyboardMouseMsgCount >= FirstIdleMinTime && keyboardMouseMsgCount < SecondIdleMinTime)
                    {
                        if (curMode != FIRST_LOW_BRIGHTNESS_MODE)
                        {
                            lastMode = curMode;
                            curMode = FIRST_LOW_BRIGHTNESS_MODE;
                            bChanged = true;
                        }
                    }
                    else if (keyboardMouseMsgCount >= SecondIdleMinTime)
                    {
                        if (curMode != SECOND_LOW_BRIGHTNESS_MODE)
                        {
                            lastMode = curMode;
                            curMode = SECOND_LOW_BRIGHTNESS_MODE;
                            bChanged = true;
                        }
                    }
                    if (bChanged)
                    {
                        //reset brigntness
                        if (curMode == NORMAL_MODE)
                        {
                            PeripheralOperationManager.getInstance().getBrightnessManager().SetBrightness((byte)systemBrightness);
                        }
                        else if (curMode == FIRST_LOW_BRIGHTNESS_MODE)
                        {
                            //Get Current Brightness，Maybe user adjusted brightness
                            systemBrightness = PeripheralOperationManager.getInstance().getBrightnessManager().GetBrightness();
                            // The first mode re-reads the current level as the new saved level;
                            // for example, 80 at 50 percent sets 40.
                            float value = systemBrightness * (firstPercent / 100);
                            PeripheralOperationManager.getInstance().getBrightnessManager().SetBrightness((byte)value);
                        }
                        else if (curMode == SECOND_LOW_BRIGHTNESS_MODE)
                        {
                            // The second mode scales the level saved on entering the first mode,
                            // not the dimmed one; for example, 80 at 20 percent sets 16, not 8.
                            float value = systemBrightness * (secondPercent / 100);
                            PeripheralOperationManager.getInstance().getBrightnessManager().SetBrightness((byte)value);
                        }
                    }
                    if (keyboardMouseMsgCount > 100000)
                    {
                        // Caps the counter so it cannot overflow, while keeping it past the second
                        // threshold so the second mode holds.
                        keyboardMouseMsgCount = SecondIdleMinTime + 1;
                    }
                }

            }
            catch(Exception e)
            {
                ILog log = log4net.LogManager.GetLogger("LowBrightnessMessageFilter");
                log.Debug(System.Reflection.MethodBase.GetCurrentMethod() + e.Message + e.StackTrace);
            }
        }
    }
}
