/*
 * Reads and writes single EC registers for the control-center form, moves their bit fields to and
 * from SettingSession.Member, and loads the form's display language. Each register method picks
 * its access path from mEc_PlatformValue: 0 and 1 go through mcEci at base 0x400 or 0xC400, and 2
 * goes through mEneInterfance at base 0xF000. Each Get_ method leaves its register and raw value
 * in the shared fields mReadReg01 and mWriteValue01, then splits the value with masks. The
 * matching Set_ method ORs the same fields back into one byte. Init_Language fills the language
 * combo box from Language.xml and labels the controls by taking one entry at a time from
 * LanguageText, with fixed English text as the fallback.
 */
using System;
using System.Collections.Generic;
using SettingSession;
using System.Management;
using System.Threading;
using System.Windows.Forms;
using System.Security.Principal;
using System.Drawing.Imaging;
using System.Globalization;
using Hook;
namespace ControlCenter
{
    public partial class FormControlCenter : Form
    {
        //公用获取Oem码函数
        private string GetOEM()
        {
            // Stays null, and is returned as null, when mEc_PlatformValue is none of 0, 1 or 2,
            // because neither read branch below runs.
            string OEMInfo = null;
            uint ECAddr_Base = 0;
            // The base is added to a register offset below; for example register 0x9D on platform
            // 1 is read at 0xC400 + 0x9D = 0xC49D.
            if (mEc_PlatformValue == 0)
            {
                ECAddr_Base = 0x400;
            }
            else if (mEc_PlatformValue == 1)
            {
                ECAddr_Base = 0xC400;
            }
            else if (mEc_PlatformValue == 2)
            {
                ECAddr_Base = 0xF000;
            }
            if ((mEc_PlatformValue == 0) || (mEc_PlatformValue == 1))
            {
                // The three OEM bytes sit in the consecutive registers 0x9D to 0x9F. These
                // register numbers and the values read are kept in shared fields, so the next Get_
                // call overwrites them.
                mReadReg01 = 0x9D;
                mReadReg02 = 0x9E;
                mReadReg03 = 0x9F;

                mWriteValue01 = (ushort)mcEci.ITE_READ(ECAddr_Base + mReadReg01);
                mWriteValue02 = (ushort)mcEci.ITE_READ(ECAddr_Base + mReadReg02);
                mWriteValue03 = (ushort)mcEci.ITE_READ(ECAddr_Base + mReadReg03);

                // Each byte becomes two uppercase hex digits in register order, so reads of 0x12,
                // 0x34 and 0x56 give 123456.
                OEMInfo = string.Format("{0:X2}{1:X2}{2:X2}", mWriteValue01, mWriteValue02, mWriteValue03);

                TextBox_Info_Append("GetOEM:" + OEMInfo);
            }

            if (mEc_PlatformValue == 2)
            {
                mReadReg01 = 0x9D;
                mReadReg02 = 0x9E;
                mReadReg03 = 0x9F;

                // Reads the same three registers through mEneInterfance instead of mcEci, at base
                // 0xF000.
                mWriteValue01 = mEneInterfance.ITE_READ((int)ECAddr_Base + mReadReg01);
                mWriteValue02 = mEneInterfance.ITE_READ((int)ECAddr_Base + mReadReg02);
                mWriteValue03 = mEneInterfance.ITE_READ((int)ECAddr_Base + mReadReg03);

                OEMInfo = string.Format("{0:X2}{1:X2}{2:X2}", mWriteValue01, mWriteValue02, mWriteValue03);

                TextBox_Info_Append("GetOEM:" + OEMInfo);
            }

            return OEMInfo;
        }

        //设置HK1C寄存器值
        private void Set_Keys()
        {
            // Packs register 0xF0 from FKeyKit (bits 0-2), PKeyKit (bits 3-5) and UpDownKeyKit
            // (bits 6-7), the layout Get_Keys splits it by. The fields keep their bit positions,
            // so a plain OR rebuilds the byte: 0x3, 0x08 and 0x40 give 0x4B.
            uint temp = 0;

            temp = SettingSession.Member.FKeyKit;

            temp |= SettingSession.Member.PKeyKit;
            temp |= SettingSession.Member.UpDownKeyKit;

            uint ECAddr = 0xF0;

            // Platform 0 writes at 0x4F0 and platform 1 at 0xC4F0; any other value of
            // mEc_PlatformValue takes the else branch.
            if (mEc_PlatformValue == 0)
            {
                mcEci.ITE_WRITE(0x400 + ECAddr, temp);
            }
            else if (mEc_PlatformValue == 1)
            {
                mcEci.ITE_WRITE(0xC400 + ECAddr, temp);
            }
            else
            {
                // The cast to byte keeps only the low 8 bits of temp on this path.
                mEneInterfance.IndexIO_SetRegValue(0x390, 0xF000 + (int)ECAddr, (byte)temp);
            }

            // The log names the register with the fixed text 0xF0F0 on every platform and prints
            // temp in decimal.
            TextBox_Info_Append(string.Format("EC_write:{0},{1}", "0xF0F0", temp));
        }

        //获取EC的值
        private void Get_Keys()
        {
            // Reads register 0xF0 and splits it into the three key fields that Set_Keys packs back
            // together.
            uint ECAddr_Base = 0;

            if (mEc_PlatformValue == 0)
            {
                ECAddr_Base = 0x400;
            }
            else if (mEc_PlatformValue == 1)
            {
                ECAddr_Base = 0xC400;
            }
            else if (mEc_PlatformValue == 2)
            {
                ECAddr_Base = 0xF000;
            }

            // When mEc_PlatformValue is none of 0, 1 or 2, neither read runs, and the masks below
            // work on whatever mWriteValue01 still holds from an earlier call.
            if ((mEc_PlatformValue == 0) || (mEc_PlatformValue == 1))
            {
                mReadReg01 = 0xF0;
                mWriteValue01 = (ushort)mcEci.ITE_READ(ECAddr_Base + mReadReg01);
                // This log shows the raw byte in hex, while the field logs below print decimal.
                string OutputInfo = string.Format("{0:X}", mWriteValue01);
                TextBox_Info_Append("Get_Keys:" + OutputInfo);
            }

            if (mEc_PlatformValue == 2)
            {
                mReadReg01 = 0xF0;
                mWriteValue01 = mEneInterfance.ITE_READ((int)ECAddr_Base + mReadReg01);
                string OutputInfo = string.Format("{0:X}", mWriteValue01);
                TextBox_Info_Append("Get_Keys:" + OutputInfo);
            }

            // The fields are not shifted down. A read of 0x4B gives FKeyKit 0x3, PKeyKit 0x08 (not
            // 1) and UpDownKeyKit 0x40.
            uint temp = mWriteValue01;
            uint mask = 0x7;
            SettingSession.Member.FKeyKit = temp & mask;
            TextBox_Info_Append("FKeyKit:" + SettingSession.Member.FKeyKit.ToString());

            mask = 0x38;
            SettingSession.Member.PKeyKit = temp & mask;
            TextBox_Info_Append("PKeyKit:" + SettingSession.Member.PKeyKit.ToString());

            mask = 0xC0;
            SettingSession.Member.UpDownKeyKit = temp & mask;
            TextBox_Info_Append("UpDownKeyKit:" + SettingSession.Member.UpDownKeyKit.ToString());
            // Waits 5 ms after updating the fields; Get_PowerKeys and Get_FnKeys end the same way.
            Thread.Sleep(5);
        }

        //设置HK3C寄存器的电源键操作
        private void Set_PowerKeys()
        {
            // Packs register 0xF1 from BatteryKit (bits 0-2), ChargerKit (bits 3-4) and FanKit
            // (bits 5-7), the layout Get_PowerKeys splits it by. Here temp1 holds the register
            // offset, not a value.
            uint temp = 0;
            uint temp1 = 0;

            temp = SettingSession.Member.BatteryKit;
            temp |= SettingSession.Member.ChargerKit;
            temp |= SettingSession.Member.FanKit;

            temp1 = 0xF1;

            if (mEc_PlatformValue == 0)
            {
                mcEci.ITE_WRITE(0x400 + temp1, temp);
            }
            else if (mEc_PlatformValue == 1)
            {
                mcEci.ITE_WRITE(0xC400 + temp1, temp);
            }
            else
            {
                // Only the low byte of the combined value reaches the register on this path.
                mEneInterfance.IndexIO_SetRegValue(0x390, 0xF000 + (int)temp1, (byte)temp);
            }

            TextBox_Info_Append(string.Format("EC_write:{0},{1}", "0xF0F1", temp));
        }


        //获取电池百分比EC的值
        private void Get_PowerPercent()
        {
            // Reads register 0x97 and shows it in comboBox_Battery as a percentage, limited to the
            // choices 50 to 90 in steps of 10.
            uint ECAddr_Base = 0;

            if (mEc_PlatformValue == 0)
            {
                ECAddr_Base = 0x400;
            }
            else if (mEc_PlatformValue == 1)
            {
                ECAddr_Base = 0xC400;
            }
            else if (mEc_PlatformValue == 2)
            {
                ECAddr_Base = 0xF000;
            }

            if ((mEc_PlatformValue == 0) || (mEc_PlatformValue == 1))
            {
                mReadReg01 = 0x97;
                mWriteValue01 = (ushort)mcEci.ITE_READ(ECAddr_Base + mReadReg01);
                string OutputInfo = string.Format("{0:X}", mWriteValue01);
                TextBox_Info_Append("Get_PowerPercent:" + OutputInfo);
            }

            if (mEc_PlatformValue == 2)
            {
                mReadReg01 = 0x97;
                mWriteValue01 = mEneInterfance.ITE_READ((int)ECAddr_Base + mReadReg01);
                string OutputInfo = string.Format("{0:X}", mWriteValue01);
                TextBox_Info_Append("Get_PowerPercent:" + OutputInfo);
            }
            uint temp = mWriteValue01;

            // Only 50, 60, 70, 80 and 90 pass through unchanged; any other value, including 0 or
            // 100, is shown as 80. For example, a read of 0x5A is 90 and selects 90%, while 0x64
            // is 100 and selects 80%.
            switch (temp)
            {
                case 50:
                    break;
                case 60:
                    break;
                case 70:
                    break;
                case 80:
                    break;
                case 90:
                    break;
                default:
                    temp = 80;
                    break;
            }

            // The handler is detached while SelectedItem is set, so this change made in code does
            // not raise comboBox_Battery_SelectedIndexChanged. It is reattached afterward so that
            // user changes still do.
            comboBox_Battery.SelectedIndexChanged -= comboBox_Battery_SelectedIndexChanged;
            comboBox_Battery.SelectedItem = temp.ToString() + "%";
            comboBox_Battery.SelectedIndexChanged += comboBox_Battery_SelectedIndexChanged;
            // temp is logged after the default substitution, and the next line logs the raw byte,
            // so the two values differ when the EC held a value not in the list.
            TextBox_Info_Append("Get_PowerPercent,AAA = " + temp.ToString());

            TextBox_Info_Append(string.Format("Get_PowerPercent:{0},{1}", "0xF097", mWriteValue01));
            pictureBox_BatterySettings.Focus();
        }
        //设置电池百分比EC的值
        private void Set_PowerPercent(uint dat)
        {
            // Writes dat unchanged to register 0x97 with no range check; on platform 2 only its
            // low byte is written.
            uint temp = dat;

            uint ECAddr = 0x97;

            if (mEc_PlatformValue == 0)
            {
                mcEci.ITE_WRITE(0x400 + ECAddr, temp);
            }
            else if (mEc_PlatformValue == 1)
            {
                mcEci.ITE_WRITE(0xC400 + ECAddr, temp);
            }
            else
            {
                mEneInterfance.IndexIO_SetRegValue(0x390, 0xF000 + (int)ECAddr, (byte)temp);
            }

            TextBox_Info_Append(string.Format("EC_write:{0},{1}", "0xF097", temp));
        }


        //设置HK4C寄存器的飞行模式操作
        private void Set_AirPlaneKeys()
        {
            // ORs seven fields into register 0xF4. Going by the masks in Get_AirPlaneKeys, they
            // hold StealthKit in bits 0-1, AirPlaneKit in bit 2, WiFiBluetoothKit in bit 3,
            // SIMCardKit in bit 4, GNSSKit in bit 5, AirPlaneSwitchKit in bit 6 and
            // AirPlaneModelKit in bit 7. Together they fill the byte without overlap.
            uint temp = 0;
            uint temp1 = 0;

            uint Ec_Reg = 0xF4;

            temp1 = SettingSession.Member.AirPlaneKit;
            temp = temp1;

            temp1 = SettingSession.Member.AirPlaneSwitchKit;
            temp |= temp1;

            temp1 = SettingSession.Member.AirPlaneModelKit;
            temp |= temp1;

            temp1 = SettingSession.Member.WiFiBluetoothKit;
            temp |= temp1;

            temp1 = SettingSession.Member.SIMCardKit;
            temp |= temp1;

            temp1 = SettingSession.Member.GNSSKit;
            temp |= temp1;

            temp1 = SettingSession.Member.StealthKit;
            temp |= temp1;

            if (mEc_PlatformValue == 0)
            {
                mcEci.ITE_WRITE(0x400 + Ec_Reg, temp);
            }
            else if (mEc_PlatformValue == 1)
            {
                mcEci.ITE_WRITE(0xC400 + Ec_Reg, temp);
            }
            else
            {
                mEneInterfance.IndexIO_SetRegValue(0x390, 0xF000 + (int)Ec_Reg, (byte)temp);
            }

            TextBox_Info_Append(string.Format("EC_write:{0},{1}", "0xF0F4", temp));
        }

        //获取飞行模式EC的值
        private void Get_AirPlaneKeys()
        {
            // Reads register 0xF4 and splits all eight bits among seven fields. Each field keeps
            // its bit in place, so a flag that is set reads as its mask value (GNSSKit as 0x20,
            // for example), not as 1.
            uint ECAddr_Base = 0;

            if (mEc_PlatformValue == 0)
            {
                ECAddr_Base = 0x400;
            }
            else if (mEc_PlatformValue == 1)
            {
                ECAddr_Base = 0xC400;
            }
            else if (mEc_PlatformValue == 2)
            {
                ECAddr_Base = 0xF000;
            }

            // The register offset is held in a local and copied into mReadReg01 by whichever
            // branch runs.
            ushort mReg01 = 0xF4;

            if ((mEc_PlatformValue == 0) || (mEc_PlatformValue == 1))
            {
                mReadReg01 = mReg01;
                mWriteValue01 = (ushort)mcEci.ITE_READ(ECAddr_Base + mReadReg01);
                string OutputInfo = string.Format("{0:X}", mWriteValue01);
                TextBox_Info_Append("Get_AirPlaneKeys:" + OutputInfo);
            }

            if (mEc_PlatformValue == 2)
            {
                mReadReg01 = mReg01;
                mWriteValue01 = mEneInterfance.ITE_READ((int)ECAddr_Base + mReadReg01);
                string OutputInfo = string.Format("{0:X}", mWriteValue01);
                TextBox_Info_Append("Get_AirPlaneKeys:" + OutputInfo);
            }

            uint temp = mWriteValue01;

            uint mask = 0x04;
            SettingSession.Member.AirPlaneKit = temp & mask;

            mask = 0x40;
            SettingSession.Member.AirPlaneSwitchKit = temp & mask;

            mask = 0x80;
            SettingSession.Member.AirPlaneModelKit = temp & mask;

            // StealthKit is the only two-bit field here. A read of 0x27 gives StealthKit 0x3,
            // AirPlaneKit 0x04 and GNSSKit 0x20, and the other four fields are zero.
            mask = 0x03;
            SettingSession.Member.StealthKit = temp & mask;

            mask = 0x08;
            SettingSession.Member.WiFiBluetoothKit = temp & mask;

            mask = 0x10;
            SettingSession.Member.SIMCardKit = temp & mask;

            mask = 0x20;
            SettingSession.Member.GNSSKit = temp & mask;
        }


        //设置HK5C: 恢复功能(Backup+Recovery)
        private void Set_RecoveryKeys()
        {
            // RecoveryKit alone becomes the whole byte written to register 0xF5, so no other bits
            // of that register are kept.
            uint temp = 0;
            uint temp1 = 0;

            temp = SettingSession.Member.RecoveryKit;

            temp1 = 0xF5;

            if (mEc_PlatformValue == 0)
            {
                mcEci.ITE_WRITE(0x400 + temp1, temp);
            }
            else if (mEc_PlatformValue == 1)
            {
                mcEci.ITE_WRITE(0xC400 + temp1, temp);
            }
            else
            {
                mEneInterfance.IndexIO_SetRegValue(0x390, 0xF000 + (int)temp1, (byte)temp);
            }

            TextBox_Info_Append(string.Format("EC_write:{0},{1}", "0xF0F5", temp));
        }

        //获取HK3C的值
        private void Get_PowerKeys()
        {
            // Reads register 0xF1 and splits it into BatteryKit, ChargerKit and FanKit for
            // Set_PowerKeys to recombine.
            uint ECAddr_Base = 0;

            if (mEc_PlatformValue == 0)
            {
                ECAddr_Base = 0x400;
            }
            else if (mEc_PlatformValue == 1)
            {
                ECAddr_Base = 0xC400;
            }
            else if (mEc_PlatformValue == 2)
            {
                ECAddr_Base = 0xF000;
            }

            if ((mEc_PlatformValue == 0) || (mEc_PlatformValue == 1))
            {
                mReadReg01 = 0xF1;
                mWriteValue01 = (ushort)mcEci.ITE_READ(ECAddr_Base + mReadReg01);
                string OutputInfo = string.Format("{0:X}", mWriteValue01);
                TextBox_Info_Append("Get_PowerKeys:" + OutputInfo);
            }

            if (mEc_PlatformValue == 2)
            {
                mReadReg01 = 0xF1;
                mWriteValue01 = mEneInterfance.ITE_READ((int)ECAddr_Base + mReadReg01);
                string OutputInfo = string.Format("{0:X}", mWriteValue01);
                TextBox_Info_Append("Get_PowerKeys:" + OutputInfo);
            }
            // The masks 0x7, 0x18 and 0xE0 cover all eight bits. A read of 0x2A gives BatteryKit
            // 0x2, ChargerKit 0x08 and FanKit 0x20.
            uint temp = mWriteValue01;

            uint mask = 0x7;
            SettingSession.Member.BatteryKit = temp & mask;

            mask = 0x18;
            SettingSession.Member.ChargerKit = temp & mask;

            mask = 0xE0;
            SettingSession.Member.FanKit = temp & mask;
            Thread.Sleep(5);
        }

        //设置HK2C寄存器的热插拔键操作
        private void Set_FnKeys()
        {
            // Packs FnKit (bits 0-2) and AutoPowerOnKit (bit 3) into register 0xF2. After
            // Get_FnKeys the upper four bits of these fields are zero, so this write clears bits
            // 4-7 in the EC.
            uint temp = 0;
            uint temp1 = 0;

            temp = SettingSession.Member.FnKit;
            temp |= SettingSession.Member.AutoPowerOnKit;

            temp1 = 0xF2;

            if (mEc_PlatformValue == 0)
            {
                mcEci.ITE_WRITE(0x400 + temp1, temp);
            }
            else if (mEc_PlatformValue == 1)
            {
                mcEci.ITE_WRITE(0xC400 + temp1, temp);
            }
            else
            {
                mEneInterfance.IndexIO_SetRegValue(0x390, 0xF000 + (int)temp1, (byte)temp);
            }

            TextBox_Info_Append(string.Format("EC_write:{0},{1}", "0xF0F2", temp));
        }

        //获取HK2C的值
        private void Get_FnKeys()
        {
            // Reads register 0xF2 and keeps only the two fields that Set_FnKeys writes back.
            uint ECAddr_Base = 0;

            if (mEc_PlatformValue == 0)
            {
                ECAddr_Base = 0x400;
            }
            else if (mEc_PlatformValue == 1)
            {
                ECAddr_Base = 0xC400;
            }
            else if (mEc_PlatformValue == 2)
            {
                ECAddr_Base = 0xF000;
            }

            if ((mEc_PlatformValue == 0) || (mEc_PlatformValue == 1))
            {
                mReadReg01 = 0xF2;
                mWriteValue01 = (ushort)mcEci.ITE_READ(ECAddr_Base + mReadReg01);
                string OutputInfo = string.Format("{0:X}", mWriteValue01);
                TextBox_Info_Append("Get_FnKeys:" + OutputInfo);
            }

            if (mEc_PlatformValue == 2)
            {
                mReadReg01 = 0xF2;
                mWriteValue01 = mEneInterfance.ITE_READ((int)ECAddr_Base + mReadReg01);
                string OutputInfo = string.Format("{0:X}", mWriteValue01);
                TextBox_Info_Append("Get_FnKeys:" + OutputInfo);
            }
            // Only the low four bits are kept. A read of 0x1D gives FnKit 0x5 and AutoPowerOnKit
            // 0x8, and bit 4 is dropped.
            uint temp = mWriteValue01;

            uint mask = 0x7;
            SettingSession.Member.FnKit = temp & mask;

            mask = 0x8;
            SettingSession.Member.AutoPowerOnKit = temp & mask;
            Thread.Sleep(5);
        }

        //获取当前语言文本
        private string get_LanguageText()
        {
            // Takes the next entry from LanguageText and removes it, so each call returns the
            // following entry. An entry runs from just after the first double quote to one
            // character before the first semicolon, which drops a closing quote. For the text
            // "Settings";"Help"; the quote is at 0 and the semicolon at 10, so the call returns
            // the 8 characters Settings and leaves "Help"; for the next call.
            string text = null;
            int index = LanguageText.IndexOf('"') + 1;
            int index2 = LanguageText.IndexOf(';');
            // When no semicolon follows the opening quote, null is returned. If no semicolon is
            // left at all, index2 is -1 and the Substring below keeps the whole string, so every
            // later call also returns null.
            if (index2 > index)
            {
                text = LanguageText.Substring(index, index2 - index - 1);
            }
            // The cut happens even when text is null, so an entry that cannot be parsed is skipped
            // rather than read again.
            LanguageText = LanguageText.Substring((index2 + 1), (LanguageText.Length - 1 - index2));
            return text;
        }

        //初始化语言列表派
        private void Init_Language()
        {
            // Builds the language choices and then the UI text. XmlDevice.CheckDevice fills vs,
            // which has room for 128 names.
            string currentDataPath = _currentPath + @"\Language.xml";
            string[] vs = new string[128];

            comboBox_Language.Items.Clear();
            XmlDevice.CheckDevice(currentDataPath, vs);

            // When vs[0] is still null, the list gets just English and 简体中文 instead.
            if (vs[0] != null)
            {
                // Names are added in array order, and null slots are skipped wherever they fall,
                // not only at the end.
                foreach (string temp in vs)
                {
                    if (temp != null)
                    {
                        comboBox_Language.Items.Add(temp);
                    }
                }
            }
            else
            {
                comboBox_Language.Items.Add("English");
                comboBox_Language.Items.Add("简体中文");
            }


            string language_Selected = null;

            try
            {
                //语言默认值
                CultureInfo ci = CultureInfo.InstalledUICulture;
                // The installed UI culture name is uppercased and stripped of hyphens, so zh-CN
                // becomes ZHCN. Only that exact value takes the Chinese branch; zh-TW, for
                // example, does not.
                string osLanguage = ci.ToString().ToUpper();
                osLanguage = osLanguage.Replace("-", "");

                if (string.Compare(osLanguage, "ZHCN") == 0)
                {
                    // On a ZHCN system the Value of the 简体中文 node decides. If it reads Chinese,
                    // 简体中文 is selected and written into the Value of both nodes; otherwise the
                    // choice stored in the Value of the English node is used.
                    language_Selected = XmlDevice.GetDevice(currentDataPath, "简体中文", "Value");
                    if (string.Compare(language_Selected, "Chinese") == 0)
                    {
                        language_Selected = "简体中文";
                        XmlDevice.SetDevice(currentDataPath, "简体中文", "Value", language_Selected);
                        XmlDevice.SetDevice(currentDataPath, "English", "Value", language_Selected);
                    }
                    else
                    {
                        language_Selected = XmlDevice.GetDevice(currentDataPath, "English", "Value");
                    }
                }
                else
                {
                    // Every other system reads the selection from the Value of the English node.
                    language_Selected = XmlDevice.GetDevice(currentDataPath, "English", "Value");
                }

                // The List attribute of the selected language's node supplies the quoted,
                // semicolon-separated entries that get_LanguageText takes one at a time.
                LanguageText = XmlDevice.GetDevice(currentDataPath, language_Selected, "List");
            }
            catch
            {
                // Any exception leaves no language text, so English is selected and the fixed
                // English branch below runs.
                LanguageText = null;
                language_Selected = "English";
            }

            // The item is selected before the change handler is attached below, so this first
            // selection does not run comboBox_Language_SelectedIndexChanged.
            comboBox_Language.SelectedItem = language_Selected;

            // DropDownList style stops typed text, so only names already in the list can be
            // chosen.
            comboBox_Language.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox_Language.Refresh();

            comboBox_Language.SelectedIndexChanged += new EventHandler(comboBox_Language_SelectedIndexChanged);

            // Each get_LanguageText call takes one entry, so the order of these assignments must
            // match the order of entries in the List attribute exactly. Inserting, removing or
            // reordering a line moves every later text onto the wrong control.
            if (LanguageText != null)
            {
                label_SystemInfoMain.Text = get_LanguageText();
                label_BatterySettingsMain.Text = get_LanguageText();
                label_SettingsMain.Text = get_LanguageText();
                label_ControlMain.Text = get_LanguageText();
                label_RecoveryMain.Text = get_LanguageText();
                label_UserMain.Text = get_LanguageText();
                label_HelpMain.Text = get_LanguageText();

                label_SystemInfo.Text = get_LanguageText();
                label_HardWareInfo.Text = get_LanguageText();
                label_BatterySettings.Text = get_LanguageText();
                label_ChargerSettings.Text = get_LanguageText();
                label_FButtonSettings.Text = get_LanguageText();
                label_PButtonSettings.Text = get_LanguageText();
                label_UpDownButtonSettings.Text = get_LanguageText();
                label_FanSettings.Text = get_LanguageText();
                label_AutoPowerOnSettings.Text = get_LanguageText();
                label_FnSettings.Text = get_LanguageText();
                label_Control.Text = get_LanguageText();
                label_Recovery.Text = get_LanguageText();
                label_User.Text = get_LanguageText();
                label_Help.Text = get_LanguageText();
                btn_SystemInfo.Text = get_LanguageText();
                btn_HardWareInfo.Text = get_LanguageText();
                btn_BatterySettings.Text = get_LanguageText();
                btn_ChargerSettings.Text = get_LanguageText();
                btn_FButton.Text = get_LanguageText();
                btn_PButton.Text = get_LanguageText();
                btn_UpDownButton.Text = get_LanguageText();
                btn_Home.Text = get_LanguageText();
                btn_FanSettings.Text = get_LanguageText();
                btn_AutoPowerOnSettings.Text = get_LanguageText();
                btn_FnSettings.Text = get_LanguageText();

                radioButton_FKey_Trigger.Text = get_LanguageText();
                radioButton_FKey_WinKey.Text = get_LanguageText();
                radioButton_FKey_CtrlAltDel.Text = get_LanguageText();
                radioButton_FKey_Lanch.Text = get_LanguageText();
                radioButton_FKey_TabTipKeyboard.Text = get_LanguageText();
                radioButton_FKey_CameraTrigger.Text = get_LanguageText();
                radioButton_FKey_Torch.Text = get_LanguageText();
                radioButton_FKey_ControlCenter.Text = get_LanguageText();
                radioButton_FKey_Customer.Text = get_LanguageText();
                radioButton_FKey_Disable.Text = get_LanguageText();
                radioButton_PKey_Trigger.Text = get_LanguageText();
                radioButton_PKey_WinKey.Text = get_LanguageText();
                radioButton_PKey_CtrlAltDel.Text = get_LanguageText();
                radioButton_PKey_Lanch.Text = get_LanguageText();
                radioButton_PKey_TabTipKeyboard.Text = get_LanguageText();
                radioButton_PKey_CameraTrigger.Text = get_LanguageText();
                radioButton_PKey_Torch.Text = get_LanguageText();
                radioButton_PKey_ControlCenter.Text = get_LanguageText();
                radioButton_PKey_Customer.Text = get_LanguageText();
                radioButton_PKey_Disable.Text = get_LanguageText();
                radioButton_UpDownKey_Volume.Text = get_LanguageText();
                radioButton_UpDownKey_Brightness.Text = get_LanguageText();
                radioButton_UpDownKey_Disable.Text = get_LanguageText();
                radioButton_BatteryKit_Normal.Text = get_LanguageText();
                radioButton_BatteryKit_Reserve.Text = get_LanguageText();
                radioButton_BatteryKit_ReserveCircle.Text = get_LanguageText();
                radioButton_ChargerKit_Normal.Text = get_LanguageText();
                radioButton_ChargerKit_Safe.Text = get_LanguageText();
                label_Charger.Text = get_LanguageText();
                radioButton_FanKit_Normal.Text = get_LanguageText();
                radioButton_FanKit_LowSpeed.Text = get_LanguageText();
                radioButton_FanKit_Stop.Text = get_LanguageText();
                radioButton_FanKit_FullSpeed.Text = get_LanguageText();
                radioButton_FnKit_Normal.Text = get_LanguageText();
                radioButton_FnKit_Function.Text = get_LanguageText();
                radioButton_FnKit_Fx.Text = get_LanguageText();
                radioButton_FnKit_OnlyFunction.Text = get_LanguageText();
                radioButton_FnKit_OnlyFx.Text = get_LanguageText();
                label_AutoPowerOn.Text = get_LanguageText();
                label_AdapterConncect.Text = get_LanguageText();

                label_ControlCenter.Text = get_LanguageText();
                label_UCC_V_Text.Text = get_LanguageText();
                label_OSinfo_V_Text.Text = get_LanguageText();
                label_BIOS_V_Test.Text = get_LanguageText();
                label_EC_V_Text.Text = get_LanguageText();
                label_Language_Text.Text = get_LanguageText();
                btn_UpdateCheck.Text = get_LanguageText();
                btn_HelpInfo0.Text = get_LanguageText();
                btn_HelpInfo1.Text = get_LanguageText();
                btn_HelpInfo2.Text = get_LanguageText();
                btn_HelpInfo3.Text = get_LanguageText();

                label_RecoveryInfo.Text = get_LanguageText();
                label_Fbtn_ONOFF.Text = get_LanguageText();
                label_Pbtn_ONOFF.Text = get_LanguageText();
                label_WiFiBTbtn_ONOFF.Text = get_LanguageText();
                label_GNSSbtn_ONOFF.Text = get_LanguageText();
                label_StartShow_ONOFF.Text = get_LanguageText();
                label_MCbtn_ONOFF.Text = get_LanguageText();
                label_AirPlanebtn_ONOFF.Text = get_LanguageText();
                label_Stealthbtn_ONOFF.Text = get_LanguageText();
                label_SIMCardbtn_ONOFF.Text = get_LanguageText();

                btn_GoToBackupRecovery.Text = get_LanguageText();

                // These two fields hold message box text rather than control text; the English
                // fallback shows that the first is the Backup + Recovery restart question and the
                // second is its caption.
                MessageBox_info1 = get_LanguageText();
                MessageBox_info2 = get_LanguageText();

                // If the List attribute has fewer entries than there are assignments here, the
                // remaining calls return null.
                notifyIcon.Text = get_LanguageText();
                exitToolStripMenuItem.Text = get_LanguageText();

            }
            else
            {
                // Fixed English text for when no language list was loaded; it sets the same
                // targets as the branch above.
                label_SystemInfoMain.Text = "System Information";
                label_BatterySettingsMain.Text = "BatterySettings";
                label_SettingsMain.Text = "Settings";
                label_ControlMain.Text = "Control";
                label_RecoveryMain.Text = "Recovery";
                label_UserMain.Text = "Version";
                label_HelpMain.Text = "Help";

                label_SystemInfo.Text = "System Information";
                label_HardWareInfo.Text = "HardWare Information";
                label_BatterySettings.Text = "Battery Settings";
                label_ChargerSettings.Text = "Charger Settings";
                label_FButtonSettings.Text = "F Button Settings";
                label_PButtonSettings.Text = "P Button Settings";
                label_UpDownButtonSettings.Text = "Up/Down Button Settings";
                label_FanSettings.Text = "Fan Settings";
                label_AutoPowerOnSettings.Text = "AutoPowerOn Settings";
                label_FnSettings.Text = "Fn + Key Settings";
                label_Control.Text = "Control";
                label_Recovery.Text = "Recovery";
                label_User.Text = "Version";
                label_Help.Text = "Help";
                btn_SystemInfo.Text = "System Info";
                btn_HardWareInfo.Text = "HardWare Info";
                btn_BatterySettings.Text = "Battery Settings";
                btn_ChargerSettings.Text = "Charger Settings";
                // The F and P key buttons are labelled P1 Button and P2 Button in this text, and
                // label_Fbtn_ONOFF and label_Pbtn_ONOFF below use the same wording.
                btn_FButton.Text = "P1 Button";
                btn_PButton.Text = "P2 Button";
                btn_UpDownButton.Text = "Up/Down Button";
                btn_Home.Text = "Control";
                btn_FanSettings.Text = "Fan Settings";
                btn_AutoPowerOnSettings.Text = "AutoPowerOn Settings";
                btn_FnSettings.Text = "Fn + Key Settings";
                radioButton_FKey_Trigger.Text = "Barcode Trigger";
                radioButton_FKey_WinKey.Text = "Windows Key";
                radioButton_FKey_CtrlAltDel.Text = "Ctrl+Alt+Del";
                radioButton_FKey_Lanch.Text = "Lanch Application";
                radioButton_FKey_TabTipKeyboard.Text = "TabTipKeyboard";
                radioButton_FKey_CameraTrigger.Text = "Camera Trigger";
                radioButton_FKey_Torch.Text = "Torch";
                radioButton_FKey_ControlCenter.Text = "Control Center";
                radioButton_FKey_Customer.Text = "Customer";
                radioButton_FKey_Disable.Text = "Disable"; 
                radioButton_PKey_Trigger.Text = "Barcode Trigger";
                radioButton_PKey_WinKey.Text = "Windows Key";
                radioButton_PKey_CtrlAltDel.Text = "Ctrl+Alt+Del";
                radioButton_PKey_Lanch.Text = "Lanch Application";
                radioButton_PKey_TabTipKeyboard.Text = "TabTipKeyboard";
                radioButton_PKey_CameraTrigger.Text = "Camera Trigger";
                radioButton_PKey_Torch.Text = "Torch";
                radioButton_PKey_ControlCenter.Text = "Control Center";
                radioButton_PKey_Customer.Text = "Customer";
                radioButton_PKey_Disable.Text = "Disable";
                radioButton_UpDownKey_Volume.Text = "Volume adjustment";
                radioButton_UpDownKey_Brightness.Text = "Brightness adjustment";
                radioButton_UpDownKey_Disable.Text = "Disable";
                radioButton_BatteryKit_Normal.Text = "Normal";
                radioButton_BatteryKit_Reserve.Text = "Reserve";
                radioButton_BatteryKit_ReserveCircle.Text = "Reserve Circle (disp=100%)";
                radioButton_ChargerKit_Normal.Text = "Normal";
                radioButton_ChargerKit_Safe.Text = "0.5C Mode";
                label_Charger.Text = "Prevent the system from entering sleep.";
                radioButton_FanKit_Normal.Text = "Normal";
                radioButton_FanKit_LowSpeed.Text = "Low Speed";
                radioButton_FanKit_Stop.Text = "Stop";
                radioButton_FanKit_FullSpeed.Text = "Full Speed";
                radioButton_FnKit_Normal.Text = "Normal";
                radioButton_FnKit_Function.Text = "Function";
                radioButton_FnKit_Fx.Text = "Fx (F1-F12)";
                radioButton_FnKit_OnlyFunction.Text = "Only Function";
                radioButton_FnKit_OnlyFx.Text = "Only Fx (F1-F12)";
                label_AutoPowerOn.Text = "Auto Power On";
                label_AdapterConncect.Text = "Unconnected adapter will shutdown";

                label_ControlCenter.Text = "Control Center";
                label_UCC_V_Text.Text = "Version:";
                label_OSinfo_V_Text.Text = "OSInfo:";
                label_BIOS_V_Test.Text = "BIOS Version:";
                label_EC_V_Text.Text = "EC Version:";
                label_Language_Text.Text = "Language:";
                btn_UpdateCheck.Text = "Check Update";
                btn_HelpInfo0.Text = "Operation instructions.";
                btn_HelpInfo1.Text = "How to set the P1/P2 Button.";
                btn_HelpInfo2.Text = "How to set the Battery Mode.";
                btn_HelpInfo3.Text = "How to set Automatic power on/off.";


                // This text tells the user to press F11 at power-on to reach recovery, alongside
                // btn_GoToBackupRecovery below.
                label_RecoveryInfo.Text = "Info: Press the F11 key when the system is turned on.";
                label_Fbtn_ONOFF.Text = "P1 Button";
                label_Pbtn_ONOFF.Text = "P2 Button"; 
                label_WiFiBTbtn_ONOFF.Text = "WiFi + BT";
                label_GNSSbtn_ONOFF.Text = "GNSS";
                label_StartShow_ONOFF.Text = "Show UI and Sound";
                label_MCbtn_ONOFF.Text = "Mobility Center";
                label_AirPlanebtn_ONOFF.Text = "AirPlane Mode";
                label_Stealthbtn_ONOFF.Text = "Stealth Mode";
                label_SIMCardbtn_ONOFF.Text = "SIM Card";

                btn_GoToBackupRecovery.Text = "Go to Backup + Recovery";

                MessageBox_info1 = "Please confirm if you want to restart and enter Backup + Recovery mode?";
                MessageBox_info2 = "Notice";

                notifyIcon.Text = "Control Center";
                exitToolStripMenuItem.Text = "Exit";
            }
        }
    }
}
