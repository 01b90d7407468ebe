/*
 * Drives a tray form from a periodic tick and handles its closing, tray-icon, exit and language
 * events. Each tick does the following in order. It counts down to a forced exit while the OEM
 * check has not passed. It reads the airplane mode state, then either pushes that state toward a
 * locked target or just mirrors it in the control icon. When adapter checking is on, it schedules
 * or cancels a shutdown from the adapter and battery state. Only in debug mode, and only every
 * third tick, does it read charger, battery and version registers through the interface chosen by
 * mEc_PlatformValue and write them into two labels. Closing the window only hides it unless the
 * tray exit item has set _isExit, and that item ends the process directly.
 */
using System;
using System.Windows.Forms;
using SettingSession;
using System.Net.NetworkInformation;
using ControlCenter;
using System.Management;
using Hook;

namespace ControlCenter
{
    public partial class FormControlCenter : Form
    {
        /// <summary>
        /// The stages run in a fixed order: OEM countdown, airplane mode, adapter shutdown, then
        /// the debug readout. The early return further down only skips the readout, so the first
        /// three stages run on every tick in every mode.
        /// </summary>
        private void TimerCatchInfo_Tick(object sender, EventArgs e)
        {
            // While OEM_Check_status stays false, each tick takes one off OEM_Check_timeout. The
            // process exits on the exact tick the counter reaches zero, so a counter starting at 3
            // exits on the third failed tick.
            if (!OEM_Check_status)
            {
                OEM_Check_timeout--;

                if (OEM_Check_timeout == 0)
                {
                    // The counter is reset to 60. SleepCtr(false) is called and there is a
                    // one-second pause before Environment.Exit ends the whole process.
                    OEM_Check_timeout = 60;
                    SleepCtr(false);
                    System.Threading.Thread.Sleep(1000);
                    Environment.Exit(0);
                }
            }

            // IsAirplaneMode returns a string. Every check below treats exactly "1" as on and
            // anything else as off, including null or empty, because string.Compare against "1" is
            // then nonzero.
            AirplaneMode = IsAirplaneMode();
            // With the lock on, the code drives the real state toward the target in
            // Member.AirPlaneSwitchKit. With the lock off, it only reflects the real state in the
            // icon.
            if (_AirPlaneModeLock)
            {
                // A value other than 0x40 or 0x00 matches no case, so the lock then changes
                // nothing and the icon is not updated either.
                switch (Member.AirPlaneSwitchKit)
                {
                    // For this target the command is sent whenever the state is not "1". The icon
                    // is set on at once, before the new state is confirmed; the next tick rereads
                    // the state and sends the command again if it still differs.
                    case 0x40:
                        {
                            if (string.Compare(AirplaneMode, "1") != 0)
                            {
                                TextBox_Info_Append( "发送 飞行模式指令");
                                Send_AirplaneModeCmd();
                                pictureBox_Control_7.Image = img_SET_ON;
                                pictureBox_Control_7_status = true;
                            }
                        }
                        break;
                    // The same Send_AirplaneModeCmd is used for this direction too, so the call
                    // itself carries no target. Here only a state of exactly "1" triggers it.
                    case 0x00:
                        {
                            if (string.Compare(AirplaneMode, "1") == 0)
                            {
                                TextBox_Info_Append( "发送 飞行模式指令");
                                Send_AirplaneModeCmd();
                                pictureBox_Control_7.Image = img_SET_OFF;
                                pictureBox_Control_7_status = false;
                            }
                        }
                        break;
                }
            }
            else
            {
                // pictureBox_Control_7_status caches what the icon currently shows. Because of
                // that, Image is reassigned only when the state actually flips, not on every tick.
                if (string.Compare(AirplaneMode, "1") == 0)
                {
                    if (!pictureBox_Control_7_status)
                    {
                        pictureBox_Control_7.Image = img_SET_ON;
                        pictureBox_Control_7_status = true;
                    }
                }
                else
                {
                    if (pictureBox_Control_7_status)
                    {
                        pictureBox_Control_7.Image = img_SET_OFF;
                        pictureBox_Control_7_status = false;
                    }
                }
            }

            // Adapter monitoring runs only while AdapterConncect_CheckState is set. GetPowerStatus
            // is called before battery_adapter_status and battery_percent are read, and any
            // adapter status other than exactly "Online" counts as unplugged.
            if (AdapterConncect_CheckState)
            {
                GetPowerStatus();
                if (string.Compare(battery_adapter_status, "Online") != 0)
                {
                    // shutdown_flag gates both calls. shutdown() runs only while the flag is
                    // clear, and cancelshutdown() runs only while it is set.
                    if (!shutdown_flag)
                    {
                        if (_EnPercent)
                        {
                            // battery_percent is read as a fraction and scaled by 100 before the
                            // comparison. For example, "0.15" becomes 15, which is below a limit
                            // of 20 and triggers shutdown; a value equal to the limit does not.
                            // The text must parse with float.Parse under the current culture,
                            // otherwise the tick throws.
                            float tmp = float.Parse(battery_percent);
                            tmp = tmp * 100;
                            if (tmp < _Battery_Per)
                            {
                                shutdown();
                            }
                        }
                        else
                        {
                            // Without the percent option, any unplugged state calls shutdown right
                            // away.
                            shutdown();
                        }
                    }
                }
                else
                {
                    // When the adapter reads "Online" again while the flag is set, the pending
                    // shutdown is cancelled.
                    if (shutdown_flag)
                    {
                        cancelshutdown();
                    }
                }
            }

            // Everything after this point is the debug readout, and non-debug runs stop here every
            // tick.
            if (!_isDebug)
            {

                return;
            }

            // info_timer_updata is kept across ticks so the register refresh fires only on every
            // third debug tick, then resets to 0.
            info_timer_updata++;
            if (info_timer_updata >= 3)
            {
                info_timer_updata = 0;
                // Platform 0 reads through mcEci at addresses in the 0x04xx and 0x05xx range. The
                // mFT1 to mFT5 addresses are shared by all three platforms. Any mEc_PlatformValue
                // other than 0, 1 or 2 reads nothing, so the labels below are rebuilt from the
                // values of the last refresh.
                if (mEc_PlatformValue == 0)
                {
                    Duty = mcEci.ITE_READ(0x044B);
                    Duty1 = mcEci.ITE_READ(0x044D);
                    T1 = mcEci.ITE_READ(mFT1);
                    T2 = mcEci.ITE_READ(mFT2);
                    T3 = mcEci.ITE_READ(mFT3);
                    // An mFT4 of zero means no read is made, and GPUT keeps whatever value it held
                    // before.
                    if (mFT4 != 0)
                    {
                        GPUT = mcEci.ITE_READ(mFT4);
                    }
                    mShutdown_Code = mcEci.ITE_READ(mFT5);
                    AC_State = mcEci.ITE_READ(0x0571);
                    RpmValue = (ushort)mcEci.ITE_READ_WORD(0x0476);
                    RpmValue1 = (ushort)mcEci.ITE_READ_WORD(0x0479);
                    Battery_Update_Status = (ushort)(mcEci.ITE_READ(0x040F));

                    CHGR_ChargerOption = (ushort)mcEci.ITE_READ_WORD(0x05F0);
                    CHGR_InputCurrent = (ushort)mcEci.ITE_READ_WORD(0x05F2);
                    CHGR_ChargingCurrent = (ushort)mcEci.ITE_READ_WORD(0x05F4);
                    CHGR_ChargingVoltage = (ushort)mcEci.ITE_READ_WORD(0x05F6);
                    CHGR_ManufacturerID = (ushort)mcEci.ITE_READ_WORD(0x05F8);
                    CHGR_DeviceID = (ushort)mcEci.ITE_READ_WORD(0x05FA);
                    CHGR_ChargerREG3E = (ushort)mcEci.ITE_READ_WORD(0x05FC);
                    xEC_Bt1RSOC = (byte)(mcEci.ITE_READ(0x0493));
                    BAT1_RelativeStateOfChgL = (byte)(mcEci.ITE_READ(0x050F));
                    ECversion00 = (byte)(mcEci.ITE_READ(0x0400));
                    ECversion01 = (byte)(mcEci.ITE_READ(0x0401));
                    ECversion02 = (byte)(mcEci.ITE_READ(0x0402));
                    ECversion03 = (byte)(mcEci.ITE_READ(0x0403));
                    ECversion04 = (byte)(mcEci.ITE_READ(0x0404));
                    mKeyboard_Value = (ushort)(mcEci.ITE_READ_WORD(0x0405));

                    ECversion0Y = (byte)(mcEci.ITE_READ(0x040C));
                    ECversion0M = (byte)(mcEci.ITE_READ(0x040D));
                    ECversion0D = (byte)(mcEci.ITE_READ(0x040E));
                    PdVersionMainVersion = (byte)(mcEci.ITE_READ(0x04BE));
                    PdVersionSubVersion = (byte)(mcEci.ITE_READ(0x04BF));
                    // A raw value of 0 or above 4000 is replaced with 3729 before conversion. That
                    // value converts to 372.9 − 273 = 99.9.
                    iBatTemp = (mcEci.ITE_READ_WORD(0x0504));
                    if (iBatTemp == 0 || iBatTemp > 4000)
                    {
                        iBatTemp = 3729;
                    }
                    // Both branches give raw/10 − 273. For example, 3031 gives 303.1 − 273 = 30.1,
                    // and 2700 goes to the else branch as 273 − 270 = 3, then is negated to −3.
                    // iBatTemp holds a double, so the division by 10 keeps the fraction.
                    if (iBatTemp >= 2730)
                        iBatTemp = (double)((iBatTemp / 10) - 273);
                    else
                    {
                        iBatTemp = (double)(((0 + 273) - (iBatTemp / 10)));
                        iBatTemp = 0 - iBatTemp;
                    }

                    BAT1_Voltage = (ushort)(mcEci.ITE_READ_WORD(0x0506));
                    TempCurrent = (ushort)(mcEci.ITE_READ_WORD(0x0508));
                    // When AC_State is 2, the current word is always treated as negative two's
                    // complement, and its magnitude is computed as ~(value − 1). For example,
                    // 0xFF38 becomes 0xFF37 and then 200, shown as "-0200mA". The subtraction
                    // happens in int, so the ushort cast keeps only the low 16 bits, and a raw 0
                    // stays 0.
                    if (AC_State == 2)
                    {
                        BAT1_Current = (ushort)~(TempCurrent - 1);
                        // The strings are refreshed only when the magnitude is below 4000;
                        // otherwise the previous text stays. For example, with AC_State 2 and a
                        // raw value of 300, the magnitude comes out as 65236, so the
                        // battery-current line keeps its old reading.
                        if (BAT1_Current < 4000)
                        {
                            mS_tempCurrent1 = string.Format("[-{0:D}mA]", BAT1_Current);
                            mS_tempCurrent = string.Format("5:Battery Current:[-{0:D4}mA]", BAT1_Current);
                        }
                    }
                    else
                    {
                        // In any other AC state, words above 0xF000 are decoded as negative and
                        // all others as positive. For example, 0x0258 is shown as "[0600mA]".
                        if (TempCurrent > 0xf000)
                        {
                            BAT1_Current = (ushort)~(TempCurrent - 1);
                            if (BAT1_Current < 4000)
                            {
                                mS_tempCurrent1 = string.Format("[-{0:D4}mA]", BAT1_Current);
                                mS_tempCurrent = string.Format("5:Battery Current:[-{0:D4}mA]", BAT1_Current);
                            }
                        }
                        else
                        {
                            BAT1_Current = TempCurrent;
                            if (BAT1_Current < 4000)
                            {
                                mS_tempCurrent1 = string.Format("[{0:D4}mA]", BAT1_Current);
                                mS_tempCurrent = string.Format("5:Battery Current:[{0:D4}mA]", BAT1_Current);
                            }
                        }
                    }
                    // These capacity, voltage, status and cycle words are stored as read, with no
                    // scaling or sign handling.
                    BAT1_FullChargeCapacity = (ushort)(mcEci.ITE_READ_WORD(0x0514));
                    BAT1_ChargingCurrent = (ushort)(mcEci.ITE_READ_WORD(0x0516));
                    BAT1_ChargingVoltage = (ushort)(mcEci.ITE_READ_WORD(0x0518));
                    BAT1_RemainingCapacity = (ushort)(mcEci.ITE_READ_WORD(0x0512));
                    BAT1_BatteryStatus1 = (ushort)(mcEci.ITE_READ_WORD(0x051A));
                    BAT1_CycleCount = (ushort)(mcEci.ITE_READ_WORD(0x051C));
                    BAT1_DesignCapacity = (ushort)(mcEci.ITE_READ_WORD(0x051E));
                    BAT1_DesignVoltage = (ushort)(mcEci.ITE_READ_WORD(0x0520));


                }
                // Platform 1 mirrors platform 0 with 0xC000 added to each address. The charger
                // block is the exception: it sits at 0xC5D0 to 0xC5DC instead of 0xC5F0 to 0xC5FC.
                if (mEc_PlatformValue == 1)
                {
                    Duty = mcEci.ITE_READ(0xC44B);
                    Duty1 = mcEci.ITE_READ(0xC44D);
                    T1 = mcEci.ITE_READ(mFT1);
                    T2 = mcEci.ITE_READ(mFT2);
                    T3 = mcEci.ITE_READ(mFT3);
                    if (mFT4 != 0)
                    {
                        GPUT = mcEci.ITE_READ(mFT4);
                    }
                    mShutdown_Code = mcEci.ITE_READ(mFT5);
                    Battery_Update_Status = (ushort)mcEci.ITE_READ(0xC40F);
                    AC_State = mcEci.ITE_READ(0xC571);
                    RpmValue = (ushort)mcEci.ITE_READ_WORD(0xC476);
                    RpmValue1 = (ushort)mcEci.ITE_READ_WORD(0xC479);

                    CHGR_ChargerOption = (ushort)mcEci.ITE_READ_WORD(0xC5D0);
                    CHGR_InputCurrent = (ushort)mcEci.ITE_READ_WORD(0xC5D2);
                    CHGR_ChargingCurrent = (ushort)mcEci.ITE_READ_WORD(0xC5D4);
                    CHGR_ChargingVoltage = (ushort)mcEci.ITE_READ_WORD(0xC5D6);
                    CHGR_ManufacturerID = (ushort)mcEci.ITE_READ_WORD(0xC5D8);
                    CHGR_DeviceID = (ushort)mcEci.ITE_READ_WORD(0xC5DA);
                    CHGR_ChargerREG3E = (ushort)mcEci.ITE_READ_WORD(0xC5DC);
                    xEC_Bt1RSOC = (byte)(mcEci.ITE_READ((ushort)0xC493));

                    BAT1_RelativeStateOfChgL = (byte)(mcEci.ITE_READ((ushort)0xC50F));
                    iBatTemp = (mcEci.ITE_READ_WORD(0xC504));

                    PdVersionMainVersion = (byte)(mcEci.ITE_READ(0xC4BE));
                    PdVersionSubVersion = (byte)(mcEci.ITE_READ(0xC4BF));

                    ECversion00 = (byte)(mcEci.ITE_READ((ushort)0xC400));
                    ECversion01 = (byte)(mcEci.ITE_READ((ushort)0xC401));
                    ECversion02 = (byte)(mcEci.ITE_READ((ushort)0xC402));
                    ECversion03 = (byte)(mcEci.ITE_READ((ushort)0xC403));
                    ECversion04 = (byte)(mcEci.ITE_READ((ushort)0xC404));
                    mKeyboard_Value = (ushort)(mcEci.ITE_READ_WORD((ushort)0xC405));

                    ECversion0Y = (byte)(mcEci.ITE_READ((ushort)0xC40C));
                    ECversion0M = (byte)(mcEci.ITE_READ((ushort)0xC40D));
                    ECversion0D = (byte)(mcEci.ITE_READ((ushort)0xC40E));
                    // This uses the same substitution and raw/10 − 273 conversion as platform 0,
                    // applied after the version bytes are read.
                    if (iBatTemp == 0 || iBatTemp > 4000)
                    {
                        iBatTemp = 3729;
                    }

                    if (iBatTemp >= 2730)
                        iBatTemp = (double)((iBatTemp / 10) - 273);
                    else
                    {
                        iBatTemp = (double)(((0 + 273) - (iBatTemp / 10)));
                        iBatTemp = 0 - iBatTemp;
                    }

                    BAT1_Voltage = (ushort)(mcEci.ITE_READ_WORD(0xC506));

                    TempCurrent = (ushort)(mcEci.ITE_READ_WORD(0xC508));
                    // The current word is decoded with the same rules as platform 0, including the
                    // 4000 magnitude limit on refreshing the text.
                    if (AC_State == 2)
                    {
                        BAT1_Current = (ushort)~(TempCurrent - 1);
                        if (BAT1_Current < 4000)
                        {
                            mS_tempCurrent1 = string.Format("[-{0:D}mA]", BAT1_Current);
                            mS_tempCurrent = string.Format("5:Battery Current:[-{0:D4}mA]", BAT1_Current);
                        }
                    }
                    else
                    {
                        if (TempCurrent > 0xf000)
                        {
                            BAT1_Current = (ushort)~(TempCurrent - 1);
                            if (BAT1_Current < 4000)
                            {
                                mS_tempCurrent1 = string.Format("[-{0:D4}mA]", BAT1_Current);
                                mS_tempCurrent = string.Format("5:Battery Current:[-{0:D4}mA]", BAT1_Current);
                            }
                        }
                        else
                        {
                            BAT1_Current = TempCurrent;
                            if (BAT1_Current < 4000)
                            {
                                mS_tempCurrent1 = string.Format("[{0:D4}mA]", BAT1_Current);
                                mS_tempCurrent = string.Format("5:Battery Current:[{0:D4}mA]", BAT1_Current);
                            }
                        }
                    }

                    BAT1_FullChargeCapacity = (ushort)(mcEci.ITE_READ_WORD(0xC514));
                    BAT1_ChargingCurrent = (ushort)(mcEci.ITE_READ_WORD(0xC516));
                    BAT1_ChargingVoltage = (ushort)(mcEci.ITE_READ_WORD(0xC518));
                    BAT1_RemainingCapacity = (ushort)(mcEci.ITE_READ_WORD(0xC512));
                    BAT1_BatteryStatus1 = (ushort)(mcEci.ITE_READ_WORD(0xC51A));
                    BAT1_CycleCount = (ushort)(mcEci.ITE_READ_WORD(0xC51C));
                    BAT1_DesignCapacity = (ushort)(mcEci.ITE_READ_WORD(0xC51E));
                    BAT1_DesignVoltage = (ushort)(mcEci.ITE_READ_WORD(0xC520));

                }
                // Platform 2 reads through mEneInterfance. Its layout is different: the battery
                // block is at 0xEExx and the charger registers are in a different order inside
                // 0xF500 to 0xF50C.
                if (mEc_PlatformValue == 2)
                {
                    Duty = mEneInterfance.ITE_READ(0x0F04B); 
                    Duty1 = mEneInterfance.ITE_READ(0x0F04D);
                    T1 = mEneInterfance.ITE_READ(mFT1);
                    T2 = mEneInterfance.ITE_READ(mFT2);
                    T3 = mEneInterfance.ITE_READ(mFT3);
                    if (mFT4 != 0)
                    {
                        GPUT = mEneInterfance.ITE_READ(mFT4);
                    }
                    mShutdown_Code = mEneInterfance.ITE_READ(mFT5);
                    Battery_Update_Status = mEneInterfance.ITE_READ(0x0F00F);
                    AC_State = mEneInterfance.ITE_READ(0x0EE71);
                    RpmValue = (ushort)mEneInterfance.ITE_READ_WORD(0x0F076);
                    RpmValue1 = (ushort)mEneInterfance.ITE_READ_WORD(0x0F079);

                    CHGR_ChargerOption = (ushort)mEneInterfance.ITE_READ_WORD(0x0F504);
                    CHGR_InputCurrent = (ushort)mEneInterfance.ITE_READ_WORD(0x0F50A);
                    CHGR_ChargingCurrent = (ushort)mEneInterfance.ITE_READ_WORD(0x0F506);
                    CHGR_ChargingVoltage = (ushort)mEneInterfance.ITE_READ_WORD(0x0F508);
                    CHGR_ManufacturerID = (ushort)mEneInterfance.ITE_READ_WORD(0x0F500);
                    CHGR_DeviceID = (ushort)mEneInterfance.ITE_READ_WORD(0x0F502);
                    CHGR_ChargerREG3E = (ushort)mEneInterfance.ITE_READ_WORD(0x0F50C);
                    xEC_Bt1RSOC = mEneInterfance.ITE_READ(0x0F093);
                    BAT1_RelativeStateOfChgL = mEneInterfance.ITE_READ(0x0EE0F);
                    iBatTemp = mEneInterfance.ITE_READ_WORD(0x0EE04);

                    PdVersionMainVersion = mEneInterfance.ITE_READ(0x0F0BE);
                    PdVersionSubVersion = mEneInterfance.ITE_READ(0x0F0BF);

                    ECversion00 = mEneInterfance.ITE_READ(0x0F000);
                    ECversion01 = mEneInterfance.ITE_READ(0x0F001);
                    ECversion02 = mEneInterfance.ITE_READ(0x0F002);
                    ECversion03 = mEneInterfance.ITE_READ(0x0F003);
                    ECversion04 = mEneInterfance.ITE_READ(0x0F004);
                    mKeyboard_Value = (ushort)(mEneInterfance.ITE_READ_WORD(0x0F005));

                    ECversion0Y = mEneInterfance.ITE_READ(0x0F00C);
                    ECversion0M = mEneInterfance.ITE_READ(0x0F00D);
                    ECversion0D = mEneInterfance.ITE_READ(0x0F00E);
                    // This uses the same temperature substitution and conversion as the other
                    // platforms.
                    if (iBatTemp == 0 || iBatTemp > 4000)
                    {
                        iBatTemp = 3729;
                    }
     
                    if (iBatTemp >= 2730)
                        iBatTemp = (double)((iBatTemp / 10) - 273);
                    else
                    {
                        iBatTemp = (double)(((0 + 273) - (iBatTemp / 10)));
                        iBatTemp = 0 - iBatTemp;
                    }

                    BAT1_Voltage = (ushort)mEneInterfance.ITE_READ_WORD(0x0EE06);

                    TempCurrent = (ushort)mEneInterfance.ITE_READ_WORD(0x0EE08);
                    // The current word is decoded with the same rules as the other platforms.
                    if (AC_State == 2)
                    {
                        BAT1_Current = (ushort)~(TempCurrent - 1);
                        if (BAT1_Current < 4000)
                        {
                            mS_tempCurrent1 = string.Format("[-{0:D}mA]", BAT1_Current);
                            mS_tempCurrent = string.Format("5:Battery Current:[-{0:D4}mA]", BAT1_Current);
                        }
                    }
                    else
                    {
                        if (TempCurrent > 0xf000)
                        {
                            BAT1_Current = (ushort)~(TempCurrent - 1);
                            if (BAT1_Current < 4000)
                            {
                                mS_tempCurrent1 = string.Format("[-{0:D4}mA]", BAT1_Current);
                                mS_tempCurrent = string.Format("5:Battery Current:[-{0:D4}mA]", BAT1_Current);
                            }
                        }
                        else
                        {
                            BAT1_Current = TempCurrent;
                            if (BAT1_Current < 4000)
                            {
                                mS_tempCurrent1 = string.Format("[{0:D4}mA]", BAT1_Current);
                                mS_tempCurrent = string.Format("5:Battery Current:[{0:D4}mA]", BAT1_Current);
                            }
                        }
                    }

                    // The capacity and status words are stored unchanged, as on the other
                    // platforms.
                    BAT1_FullChargeCapacity = (ushort)(mEneInterfance.ITE_READ_WORD(0x0EE14));
                    BAT1_ChargingCurrent = (ushort)(mEneInterfance.ITE_READ_WORD(0x0EE16));
                    BAT1_ChargingVoltage = (ushort)(mEneInterfance.ITE_READ_WORD(0x0EE18));
                    BAT1_RemainingCapacity = (ushort)(mEneInterfance.ITE_READ_WORD(0x0EE12));
                    BAT1_BatteryStatus1 = (ushort)(mEneInterfance.ITE_READ_WORD(0x0EE1A));
                    BAT1_CycleCount = (ushort)(mEneInterfance.ITE_READ_WORD(0x0EE1C));
                    BAT1_DesignCapacity = (ushort)(mEneInterfance.ITE_READ_WORD(0x0EE1E));
                    BAT1_DesignVoltage = (ushort)(mEneInterfance.ITE_READ_WORD(0x0EE20));
                }

                // Both labels are rebuilt in full from the fields on every refresh. Charger IDs
                // and option are shown as four hex digits; the other charger values use D4, so 512
                // is shown as "0512".
                label_ChargeInfo.Text = String.Format("1:Charge IC No:[{0:X4}]", CHGR_ManufacturerID) + Environment.NewLine +
                                 String.Format("2:Device ID:[{0:X4}]", CHGR_DeviceID) + Environment.NewLine +
                                 String.Format("3:Charge Option:[{0:X4}]", CHGR_ChargerOption) + Environment.NewLine +
                                 String.Format("4:MiniSystemVoltage:[{0:D4}mV]", CHGR_ChargerREG3E) + Environment.NewLine +
                                 String.Format("5:ChargeInputCurrent:[{0:D4}mA]", CHGR_InputCurrent) + Environment.NewLine +
                                 String.Format("6:MaxChargeVoltage:[{0:D4}mV]", CHGR_ChargingVoltage) + Environment.NewLine +
                                 String.Format("7:ChargeChargeCurrent:[{0:D4}mA]", CHGR_ChargingCurrent);
                label_BatInfo.Text = String.Format("1:Battery Precent:[{0:D}%]", xEC_Bt1RSOC) + Environment.NewLine +
                                     String.Format("2:Battery BAT1_RelativeStateOfChgL:[{0:D}%]", BAT1_RelativeStateOfChgL) + Environment.NewLine +
                                     String.Format("3:Battery Temprature:[{0:f}]", iBatTemp) + Environment.NewLine +
                                     String.Format("4:AC Status:[{0:D}]", AC_State) + Environment.NewLine +
                                     mS_tempCurrent + Environment.NewLine +
                                     String.Format("6:Battery Voltage:[{0:D}mV]", BAT1_Voltage) + Environment.NewLine +
                                     String.Format("7:Battery FullChargeCapacity:[{0:D}mAh]", BAT1_FullChargeCapacity) + Environment.NewLine +
                                     String.Format("8:Battery ChargingVoltage:[{0:D}mV]", BAT1_ChargingVoltage) + Environment.NewLine +
                                     String.Format("9:Battery BAT1_RemainingCapacity:[{0:D}mAh]", BAT1_RemainingCapacity) + Environment.NewLine +
                                     String.Format("10:Battery BAT1_CycleCount:[{0:D}]", BAT1_CycleCount) + Environment.NewLine +
                                     String.Format("11:Battery BAT1_DesignCapacity:[{0:D}mAh]", BAT1_DesignCapacity) + Environment.NewLine +
                                     String.Format("12:Battery BAT1_DesignVoltage:[{0:D}mV]", BAT1_DesignVoltage) + Environment.NewLine;
                // The firmware line is appended after the full assignment above. Because of that,
                // it appears at most once per refresh and never builds up across refreshes.
                if (Battery_Update_Status == 0xCC)
                {
                    label_BatInfo.Text = label_BatInfo.Text + String.Format("13:Battery Firmware Update For First Time:[0x{0:X}]", Battery_Update_Status) + Environment.NewLine;
                }
                else if (Battery_Update_Status == 0xAA)
                {
                    label_BatInfo.Text = label_BatInfo.Text + String.Format("13:Battery Firmware Update Done:[0x{0:X}]", Battery_Update_Status) + Environment.NewLine;
                }
            }
        }
        

		 
        /// <summary>
        /// Closing is cancelled unless _isExit is set, which turns the close box into hide-to-tray.
        /// Hiding, setting _isHide and disabling timer1 happen even when the close is allowed.
        /// _isHide is kept in step so the tray click toggles correctly.
        /// </summary>
        private void FormControlCenter_FormClosing(object sender, FormClosingEventArgs e)               
        {
            e.Cancel = !_isExit;
            this.Hide();
            _isHide = true;
            timer1.Enabled = false;
        }

        /// <summary>
        /// The tray click toggles visibility using _isHide, not the form's Visible property. When
        /// showing, it restores Normal window state so a minimized form does not come back
        /// minimized, and it sets Opacity to 1.0.
        /// </summary>
        private void notifyIcon1_Click(object sender, EventArgs e)
        {
            if (_isHide)
            {
                this.WindowState = FormWindowState.Normal;
                this.Show();
                this.Activate(); //Make sure form is active and on top.
                _isHide = false;
                this.Opacity = 1.0;
            }
            else
            {
                _isHide = true;
                this.Hide();
            }
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // _isExit is set first so that any close seen by FormClosing afterwards is not
            // cancelled. The pause after SleepCtr(false) is 100 ms, shorter than the one-second
            // pause on the OEM-timeout path.
            _isExit = true;
            SleepCtr(false);
            System.Threading.Thread.Sleep(100);
            Environment.Exit(0);
        }

        private void comboBox_Language_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Focus is moved off the combo box to pictureBox_User before the save.
            pictureBox_User.Focus();
            // An item must be selected: at index −1 SelectedItem is null, and ToString would
            // throw.
            string tmpstr = comboBox_Language.SelectedItem.ToString();
            string path = _currentPath + "\\Language.xml";

            // The selected text is stored in Language.xml under _currentPath, under the "English"
            // and "Value" keys whichever language was chosen. It is written before update_Language
            // is called.
            XmlDevice.SetDevice(path, "English", "Value", tmpstr);
            update_Language();
        }

        /// <summary>
        /// This is the standard designer pattern. components is disposed only on an explicit
        /// Dispose, and base.Dispose always runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
