/*
 * Loads and saves device settings kept as string values named "Value" under subkeys of
 * SOFTWARE\OEM\Config in the local machine registry, and shows them through the form's radio
 * buttons, toggle images and status fields. Init_Config_regedit reads all the settings in one
 * pass; any subkey that is missing is created with a default, and the controls are set to match.
 * The three Set_*_regedit methods each overwrite one kit status that Init_Config_regedit reads
 * back on the next load. Every registry method picks the view from the OS bitness and shows errors
 * in a message box instead of throwing them. Call_Process runs an executable from its own folder
 * and blocks until it exits.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Management;

using System.Diagnostics;
using Microsoft.Win32;
using System.Drawing.Drawing2D;

namespace ControlCenter
{
    public partial class FormControlCenter : Form
    {
        /// <summary>
        /// Stores str as the GNSSKitStatus setting. Init_Config_regedit reads the value back and
        /// treats exactly "Normal" as on for pictureBox_Control_4; any other string, for example
        /// "Disable", shows off on the next load.
        /// </summary>
        private void Set_GNSSKitStatus_regedit(string str)
        {
            // Writing under HKEY_LOCAL_MACHINE needs administrative rights. If any step throws,
            // the exception message is shown, reporting that the setting was not saved.
            try
            {
                RegistryKey hklm;
                // On a 64-bit OS the 64-bit view is used even when this process runs as 32-bit.
                // The value therefore goes to the native SOFTWARE branch and not the redirected
                // 32-bit copy, and Init_Config_regedit reads from that same branch.
                hklm = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, Environment.Is64BitOperatingSystem ? RegistryView.Registry64 : RegistryView.Registry32); //RegistryView.Registry64 of RegistryView.Registry32
                // The using blocks release both keys even when CreateSubKey or SetValue throws,
                // before control reaches the catch.
                using (hklm)
                using (RegistryKey keyTask = hklm.CreateSubKey("SOFTWARE\\OEM\\Config\\GNSSKitStatus"))
                {

                // CreateSubKey opens the subkey if it exists or creates it, and returns it
                // writable in both cases. This call replaces any earlier Value with a string.
                keyTask.SetValue("Value", (object)str, RegistryValueKind.String);

                keyTask.Close();
                hklm.Close();
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

      
        /// <summary>
        /// Does the same as the GNSS setter for WiFiBluetoothKitStatus. On the next
        /// Init_Config_regedit, exactly "Normal" turns pictureBox_Control_3 on and any other text
        /// turns it off.
        /// </summary>
        private void Set_WiFiBluetoothKitStatus_regedit(string str)
        {
            // A failure to open the base key, create the subkey or write the value ends up in the
            // catch below and is shown as a message.
            try
            {
                RegistryKey hklm;
                // Uses the same view choice as the other setters, so that the setters and
                // Init_Config_regedit all address the same physical keys.
                hklm = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, Environment.Is64BitOperatingSystem ? RegistryView.Registry64 : RegistryView.Registry32); //RegistryView.Registry64 of RegistryView.Registry32
                using (hklm)
                using (RegistryKey keyTask = hklm.CreateSubKey("SOFTWARE\\OEM\\Config\\WiFiBluetoothKitStatus"))
                {

                // The value is written as a string. Init_Config_regedit reads it back through
                // ToString and compares the text exactly, including case.
                keyTask.SetValue("Value", (object)str, RegistryValueKind.String);

                keyTask.Close();
                hklm.Close();
                }
            }
            catch (System.Exception ex)
            {
                // The error text is shown and the method returns normally, so the caller gets no
                // sign that the write failed.
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Stores str as StealthKitStatus. This setting reads the opposite way to the other kit
        /// statuses: Init_Config_regedit shows pictureBox_Control_8 off for "Normal" and on for any
        /// other string.
        /// </summary>
        private void Set_StealthKitStatus_regedit(string str)
        {
            try
            {
                RegistryKey hklm;
                // Uses the same OS-bitness view choice as the other registry methods in this
                // class.
                hklm = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, Environment.Is64BitOperatingSystem ? RegistryView.Registry64 : RegistryView.Registry32); //RegistryView.Registry64 of RegistryView.Registry32
                using (hklm)
                using (RegistryKey keyTask = hklm.CreateSubKey("SOFTWARE\\OEM\\Config\\StealthKitStatus"))
                {

                // Overwrites the single Value entry. No other values under StealthKitStatus are
                // touched.
                keyTask.SetValue("Value", (object)str, RegistryValueKind.String);

                keyTask.Close();
                hklm.Close();
                }
            }
            catch (System.Exception ex)
            {
                // Failures are reported to the user only, not to the caller.
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Closes each key passed in and skips nulls. The catch in Init_Config_regedit depends on
        /// this, because when an exception occurs some of its key variables are still null.
        /// </summary>
        private static void CloseRegistryKeys(params RegistryKey[] keys)
        {
            foreach (RegistryKey key in keys)
            {
                // A null here is expected. If the fifth OpenSubKey throws, for example, the fifth
                // to sixteenth variables have not been assigned yet. An earlier one can also be
                // null if its subkey did not exist and had not yet been created.
                if (key != null)
                    key.Close();
            }
        }

        /// <summary>
        /// Loads the sixteen settings into the form, each with the same pattern. If OpenSubKey
        /// returned null, the subkey is created with a default Value and the controls are set to
        /// that default. If the subkey exists, Value is read and matched against known strings. If
        /// the subkey exists but has no Value, nothing is written and those controls keep their
        /// current state.
        /// </summary>
        private void Init_Config_regedit()
        {
            // All sixteen keys are opened for writing before any is processed. If one open or one
            // write throws, every later block is skipped, the keys opened so far are closed, and the
            // form keeps whatever state it had reached.
            RegistryKey hklm = null;
            // Every key variable starts as null, so the catch block can close exactly the keys
            // that were opened before a failure.
            RegistryKey keyTask_Fkey = null, keyTask_Pkey = null, keyTask_BVolume = null, keyTask_Battery = null;
            RegistryKey keyTask_Charger = null, keyTask_PowerOn = null, keyTask_Fan = null, keyTask_Fn = null;
            RegistryKey keyTask_AdapterConncect = null, keyTask_FButtonEnable = null, keyTask_PButtonEnable = null, keyTask_NeverSleep = null;
            RegistryKey keyTask_WiFiBluetoothKitStatus = null, keyTask_SIMCardKitStatus = null, keyTask_GNSSKitStatus = null, keyTask_StealthKitStatus = null;
            try
            {
                // The view is chosen here as in the setters, so keys the setters write are the
                // ones read here.
                hklm = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, Environment.Is64BitOperatingSystem ? RegistryView.Registry64 : RegistryView.Registry32); //RegistryView.Registry64 of RegistryView.Registry32
                // Each subkey is requested with write access. OpenSubKey returns null for a
                // missing subkey, which is the case the blocks below test for. A subkey that
                // exists but cannot be opened for writing throws instead, and control goes to the
                // catch.
                keyTask_Fkey = hklm.OpenSubKey("SOFTWARE\\OEM\\Config\\Fkey", true);
                keyTask_Pkey = hklm.OpenSubKey("SOFTWARE\\OEM\\Config\\Pkey", true);
                keyTask_BVolume = hklm.OpenSubKey("SOFTWARE\\OEM\\Config\\UpDown", true);
                keyTask_Battery = hklm.OpenSubKey("SOFTWARE\\OEM\\Config\\Battery", true);
                keyTask_Charger = hklm.OpenSubKey("SOFTWARE\\OEM\\Config\\Charger", true);
                keyTask_PowerOn = hklm.OpenSubKey("SOFTWARE\\OEM\\Config\\AutoPowerOn", true);
                keyTask_Fan = hklm.OpenSubKey("SOFTWARE\\OEM\\Config\\Fan", true);
                keyTask_Fn = hklm.OpenSubKey("SOFTWARE\\OEM\\Config\\Fn", true);
                // The open and create calls both use the spelling AdapterConncect. If only one of
                // them changes, the open misses the key the create writes, and a default is
                // applied on every start.
                keyTask_AdapterConncect = hklm.OpenSubKey("SOFTWARE\\OEM\\Config\\AdapterConncect", true);
                keyTask_FButtonEnable = hklm.OpenSubKey("SOFTWARE\\OEM\\Config\\FButtonEnable", true);
                keyTask_PButtonEnable = hklm.OpenSubKey("SOFTWARE\\OEM\\Config\\PButtonEnable", true);
                keyTask_NeverSleep = hklm.OpenSubKey("SOFTWARE\\OEM\\Config\\NeverSleep", true);
                keyTask_WiFiBluetoothKitStatus = hklm.OpenSubKey("SOFTWARE\\OEM\\Config\\WiFiBluetoothKitStatus", true);
                keyTask_SIMCardKitStatus = hklm.OpenSubKey("SOFTWARE\\OEM\\Config\\SIMCardKitStatus", true);
                keyTask_GNSSKitStatus = hklm.OpenSubKey("SOFTWARE\\OEM\\Config\\GNSSKitStatus", true);
                keyTask_StealthKitStatus= hklm.OpenSubKey("SOFTWARE\\OEM\\Config\\StealthKitStatus", true);
                // When the F key setting is missing, the default ControlCenter is written, its
                // radio button is checked, and SettingSession.Member.FKeyKit is assigned 3 between
                // the calls to Get_Keys and Set_Keys.
                if (keyTask_Fkey == null)
                {
                    keyTask_Fkey = hklm.CreateSubKey("SOFTWARE\\OEM\\Config\\Fkey");
                    keyTask_Fkey.SetValue("Value", (object)"ControlCenter", RegistryValueKind.String);
                    radioButton_FKey_ControlCenter.Checked = true;
                    _ProcessName_FKey = "ControlCenter";
                    Get_Keys();
                    SettingSession.Member.FKeyKit = 3;
                    Set_Keys();
                }
                else
                {
                    // GetValue returns an object. ToString turns a value of any registry kind into
                    // text before the comparisons.
                    object o = keyTask_Fkey.GetValue("Value");
                    if (o != null)
                    {
                        string chValue = o.ToString();
                        // _ProcessName_FKey keeps the raw stored text in every case except None,
                        // which clears it to null further down.
                        _ProcessName_FKey = chValue;
                        // The two-argument string.Compare is case-sensitive, so "trigger" in lower
                        // case matches no branch. It falls through to the final else and is
                        // treated as a program to launch.
                        if (string.Compare(chValue, "Trigger") == 0)
                        {
                            radioButton_FKey_Trigger.Checked = true;
                        }
                        else if (string.Compare(chValue, "WinKey") == 0)
                        {
                            radioButton_FKey_WinKey.Checked = true;
                        }
                        else if (string.Compare(chValue, "CtrlAltDel") == 0)
                        {
                            radioButton_FKey_CtrlAltDel.Checked = true;
                        }
                        else if (string.Compare(chValue, "TabTipKeyboard") == 0)
                        {
                            radioButton_FKey_TabTipKeyboard.Checked = true;
                        }
                        else if (string.Compare(chValue, "Camera") == 0)
                        {
                            radioButton_FKey_CameraTrigger.Checked = true;
                        }
                        else if (string.Compare(chValue, "Torch") == 0)
                        {
                            radioButton_FKey_Torch.Checked = true;
                        }

                        else if (string.Compare(chValue, "ControlCenter") == 0)
                        {
                            radioButton_FKey_ControlCenter.Checked = true;
                        }
                        else if (string.Compare(chValue, "Customer") == 0)
                        {
                            radioButton_FKey_Customer.Checked = true;
                        }
                        else if (string.Compare(chValue, "Disable") == 0)
                        {
                            // Disable only checks the disable radio button. Unlike None, it leaves
                            // btn_FButton visible and keeps "Disable" in _ProcessName_FKey.
                            radioButton_FKey_Disable.Checked = true;
                        }
                        else if (string.Compare(chValue, "None") == 0)
                        {
                            // None uses the same disable radio button and also hides btn_FButton
                            // and switches its toggle off. This block must run before the
                            // FButtonEnable block, which picks its default from
                            // btn_FButton.Visible when that subkey has to be created. If
                            // FButtonEnable already exists, its stored value overrides the toggle
                            // set here.
                            radioButton_FKey_Disable.Checked = true;
                            btn_FButton.Visible = false;
                            F_Btn_Status = false;

                            pictureBox_Control_1_status = false;
                            pictureBox_Control_1.Image = (System.Drawing.Image)img_SET_OFF;

                            _ProcessName_FKey = null;
                        }
                        else
                        {
                            // Any other text, such as a full executable path, is shown in
                            // textBox_FKey and the launch option is selected.
                            textBox_FKey.Text = _ProcessName_FKey;
                            radioButton_FKey_Lanch.Checked = true;
                        }

                    }
                }

                // Handles the P key the same way. WinKey is the default, and PKeyKit is assigned 0
                // between Get_Keys and Set_Keys.
                if (keyTask_Pkey == null)
                {
                    keyTask_Pkey = hklm.CreateSubKey("SOFTWARE\\OEM\\Config\\Pkey");
                    keyTask_Pkey.SetValue("Value", (object)"WinKey", RegistryValueKind.String);
                    radioButton_PKey_WinKey.Checked = true;
                    _ProcessName_PKey = "WinKey";
                    Get_Keys();
                    SettingSession.Member.PKeyKit = 0;
                    Set_Keys();
                }
                else
                {
                    object o = keyTask_Pkey.GetValue("Value");
                    if (o != null)
                    {
                        string chValue = o.ToString();
                        // The raw text is kept for every case except None, as with the F key.
                        _ProcessName_PKey = chValue;
                        // Matching is case-sensitive, as for the F key. Unmatched text ends in the
                        // launch branch.
                        if (string.Compare(chValue, "Trigger") == 0)
                        {
                            radioButton_PKey_Trigger.Checked = true;
                        }
                        else if (string.Compare(chValue, "WinKey") == 0)
                        {
                            radioButton_PKey_WinKey.Checked = true;
                        }
                        else if (string.Compare(chValue, "CtrlAltDel") == 0)
                        {
                            radioButton_PKey_CtrlAltDel.Checked = true;
                        }
                        else if (string.Compare(chValue, "TabTipKeyboard") == 0)
                        {
                            radioButton_PKey_TabTipKeyboard.Checked = true;
                        }
                        else if (string.Compare(chValue, "Camera") == 0)
                        {
                            radioButton_PKey_CameraTrigger.Checked = true;
                        }
                        else if (string.Compare(chValue, "Torch") == 0)
                        {
                            radioButton_PKey_Torch.Checked = true;
                        }
                        else if (string.Compare(chValue, "ControlCenter") == 0)
                        {
                            radioButton_PKey_ControlCenter.Checked = true;
                        }
                        else if (string.Compare(chValue, "Customer") == 0)
                        {
                            radioButton_PKey_Customer.Checked = true;
                        }
                        else if (string.Compare(chValue, "Disable") == 0)
                        {
                            // Disable only selects the radio button. The P button stays visible.
                            radioButton_PKey_Disable.Checked = true;
                        }
                        else if (string.Compare(chValue, "None") == 0)
                        {
                            // None hides btn_PButton. The PButtonEnable block further down reads
                            // that visibility when it has to create its own default.
                            radioButton_PKey_Disable.Checked = true;
                            btn_PButton.Visible = false;
                            P_Btn_Status = false;

                            pictureBox_Control_2_status = false;
                            pictureBox_Control_2.Image = (System.Drawing.Image)img_SET_OFF;

                            _ProcessName_PKey = null;
                        }
                        else
                        {
                            // Unknown text is taken as a program to launch and shown in
                            // textBox_PKey.
                            textBox_PKey.Text = _ProcessName_PKey;
                            radioButton_PKey_Lanch.Checked = true;
                        }

                    }
                }
                // A missing UpDown subkey is created as Volume.
                if (keyTask_BVolume == null)
                {
                    keyTask_BVolume = hklm.CreateSubKey("SOFTWARE\\OEM\\Config\\UpDown");
                    keyTask_BVolume.SetValue("Value", (object)"Volume", RegistryValueKind.String);
                    radioButton_UpDownKey_Volume.Checked = true;
                }
                else
                {
                    object o = keyTask_BVolume.GetValue("Value");
                    if (o != null)
                    {
                        string chValue = o.ToString();
                        // Only Volume and Brightness are recognised. Any other stored text,
                        // including Disable or a lower-case "volume", checks the disable radio
                        // button.
                        if (string.Compare(chValue, "Volume") == 0)
                        {
                            radioButton_UpDownKey_Volume.Checked = true;
                        }
                        else if (string.Compare(chValue, "Brightness") == 0)
                        {
                            radioButton_UpDownKey_Brightness.Checked = true;
                        }
                        else
                        {
                            radioButton_UpDownKey_Disable.Checked = true;
                        }
                    }
                }

                // A missing Battery subkey is created as Normal.
                if (keyTask_Battery == null)
                {
                    keyTask_Battery = hklm.CreateSubKey("SOFTWARE\\OEM\\Config\\Battery");
                    keyTask_Battery.SetValue("Value", (object)"Normal", RegistryValueKind.String);
                    radioButton_BatteryKit_Normal.Checked = true;
                }
                else
                {
                    object o = keyTask_Battery.GetValue("Value");
                    if (o != null)
                    {
                        string chValue = o.ToString();
                        if (string.Compare(chValue, "Normal") == 0)
                        {
                            radioButton_BatteryKit_Normal.Checked = true;
                        }
                        else if (string.Compare(chValue, "AutoMgt") == 0)
                        {
                            radioButton_BatteryKit_Normal.Checked = true;
                        }
                        else if (string.Compare(chValue, "Reserve") == 0)
                        {
                            radioButton_BatteryKit_Reserve.Checked = true;
                        }
                        else if (string.Compare(chValue, "ReserveCircle") == 0)
                        {
                            radioButton_BatteryKit_ReserveCircle.Checked = true;
                        }
                        else
                        {
                            radioButton_BatteryKit_Normal.Checked = true;
                        }
                    }
                }

                // A missing Charger subkey defaults to Normal. Only exactly "Safe" selects the
                // safe radio button, and every other value shows Normal.
                if (keyTask_Charger == null)
                {
                    keyTask_Charger = hklm.CreateSubKey("SOFTWARE\\OEM\\Config\\Charger");
                    keyTask_Charger.SetValue("Value", (object)"Normal", RegistryValueKind.String);
                    radioButton_ChargerKit_Normal.Checked = true;
                }
                else
                {
                    object o = keyTask_Charger.GetValue("Value");
                    if (o != null)
                    {
                        string chValue = o.ToString();
                        if (string.Compare(chValue, "Normal") == 0)
                        {
                            radioButton_ChargerKit_Normal.Checked = true;
                        }
                        else if (string.Compare(chValue, "Safe") == 0)
                        {
                            radioButton_ChargerKit_Safe.Checked = true;
                        }
                        else
                        {
                            radioButton_ChargerKit_Normal.Checked = true;
                        }
                    }
                }

                // AutoPowerOn is a toggle, and AutoPowerOn_CheckState mirrors the image shown. A
                // new subkey defaults to Disable, and only exactly "Enable" counts as on.
                if (keyTask_PowerOn == null)
                {
                    keyTask_PowerOn = hklm.CreateSubKey("SOFTWARE\\OEM\\Config\\AutoPowerOn");
                    keyTask_PowerOn.SetValue("Value", (object)"Disable", RegistryValueKind.String);
                    pictureBox_AutoPowerOn.Image = (System.Drawing.Image)img_SET_OFF;
                    AutoPowerOn_CheckState = false;
                }
                else
                {
                    object o = keyTask_PowerOn.GetValue("Value");
                    if (o != null)
                    {
                        string chValue = o.ToString();
                        if (string.Compare(chValue, "Enable") == 0)
                        {
                            pictureBox_AutoPowerOn.Image = (System.Drawing.Image)img_SET_ON;
                            AutoPowerOn_CheckState = true;
                        }
                        else
                        {
                            pictureBox_AutoPowerOn.Image = (System.Drawing.Image)img_SET_OFF;
                            AutoPowerOn_CheckState = false;
                        }
                    }
                }

                // A missing Fan subkey defaults to Normal.
                if (keyTask_Fan == null)
                {
                    keyTask_Fan = hklm.CreateSubKey("SOFTWARE\\OEM\\Config\\Fan");
                    keyTask_Fan.SetValue("Value", (object)"Normal", RegistryValueKind.String);
                    radioButton_FanKit_Normal.Checked = true;
                }
                else
                {
                    object o = keyTask_Fan.GetValue("Value");
                    if (o != null)
                    {
                        string chValue = o.ToString();
                        if (string.Compare(chValue, "Normal") == 0)
                        {
                            radioButton_FanKit_Normal.Checked = true;
                        }
                        else if (string.Compare(chValue, "LowSpeed") == 0)
                        {
                            radioButton_FanKit_LowSpeed.Checked = true;
                        }
                        else if (string.Compare(chValue, "Stop") == 0)
                        {
                            radioButton_FanKit_Stop.Checked = true;
                        }
                        else if (string.Compare(chValue, "FullSpeed") == 0)
                        {
                            radioButton_FanKit_FullSpeed.Checked = true;
                        }
                        else if (string.Compare(chValue, "Disable") == 0)
                        {
                            radioButton_FanKit_Normal.Checked = true;
                        }
                        else
                        {
                            radioButton_FanKit_Normal.Checked = true;
                        }
                    }
                }


                // A missing Fn subkey defaults to Normal. Five strings map to their own radio
                // buttons.
                if (keyTask_Fn == null)
                {
                    keyTask_Fn = hklm.CreateSubKey("SOFTWARE\\OEM\\Config\\Fn");
                    keyTask_Fn.SetValue("Value", (object)"Normal", RegistryValueKind.String);
                    radioButton_FnKit_Normal.Checked = true;
                }
                else
                {
                    object o = keyTask_Fn.GetValue("Value");
                    if (o != null)
                    {
                        string chValue = o.ToString();
                        if (string.Compare(chValue, "Normal") == 0)
                        {
                            radioButton_FnKit_Normal.Checked = true;
                        }
                        else if (string.Compare(chValue, "Function") == 0)
                        {
                            radioButton_FnKit_Function.Checked = true;
                        }
                        else if (string.Compare(chValue, "Fx") == 0)
                        {
                            radioButton_FnKit_Fx.Checked = true;
                        }
                        else if (string.Compare(chValue, "OnlyFunction") == 0)
                        {
                            radioButton_FnKit_OnlyFunction.Checked = true;
                        }
                        else if (string.Compare(chValue, "OnlyFx") == 0)
                        {
                            radioButton_FnKit_OnlyFx.Checked = true;
                        }
                        else if (string.Compare(chValue, "Disable") == 0)
                        {
                            radioButton_FnKit_Normal.Checked = true;
                        }
                        else
                        {
                            radioButton_FnKit_Normal.Checked = true;
                        }
                    }
                }

                // A missing subkey is created as Disable and shows off.
                if (keyTask_AdapterConncect == null)
                {
                    keyTask_AdapterConncect = hklm.CreateSubKey("SOFTWARE\\OEM\\Config\\AdapterConncect");
                    keyTask_AdapterConncect.SetValue("Value", (object)"Disable", RegistryValueKind.String);
                    pictureBox_AdapterConncect.Image = (System.Drawing.Image)img_SET_OFF;
                    AdapterConncect_CheckState = false;
                }
                else
                {
                    object o = keyTask_AdapterConncect.GetValue("Value");
                    if (o != null)
                    {
                        string chValue = o.ToString();
                        // This check runs the other way from AutoPowerOn: only exactly "Disable"
                        // is off. Any other text, even "disable" in lower case, shows on.
                        if (string.Compare(chValue, "Disable") == 0)
                        {
                            pictureBox_AdapterConncect.Image = (System.Drawing.Image)img_SET_OFF;
                            AdapterConncect_CheckState = false;
                        }
                        else
                        {
                            pictureBox_AdapterConncect.Image = (System.Drawing.Image)img_SET_ON;
                            AdapterConncect_CheckState = true;
                        }
                    }
                }

                // When the subkey is created, its default follows btn_FButton.Visible: a hidden
                // button is stored as Disable, otherwise Enable. Visible reports whether the
                // control is actually displayed, so it also reads false while the form itself is
                // not yet shown.
                if (keyTask_FButtonEnable == null)
                {
                    keyTask_FButtonEnable = hklm.CreateSubKey("SOFTWARE\\OEM\\Config\\FButtonEnable");
                    if (btn_FButton.Visible == false)
                    {
                        keyTask_FButtonEnable.SetValue("Value", (object)"Disable", RegistryValueKind.String);
                        pictureBox_Control_1.Image = (System.Drawing.Image)img_SET_OFF;
                        pictureBox_Control_1_status = false;
                    }
                    else
                    {
                        keyTask_FButtonEnable.SetValue("Value", (object)"Enable", RegistryValueKind.String);
                        pictureBox_Control_1.Image = (System.Drawing.Image)img_SET_ON;
                        pictureBox_Control_1_status = true;
                    }
                }
                else
                {
                    // For an existing subkey, only exactly "Disable" shows off. This can turn
                    // pictureBox_Control_1 back on after the F key None branch turned it off.
                    object o = keyTask_FButtonEnable.GetValue("Value");
                    if (o != null)
                    {
                        string chValue = o.ToString();
                        if (string.Compare(chValue, "Disable") == 0)
                        {
                            pictureBox_Control_1.Image = (System.Drawing.Image)img_SET_OFF;
                            pictureBox_Control_1_status = false;
                        }
                        else
                        {
                            pictureBox_Control_1.Image = (System.Drawing.Image)img_SET_ON;
                            pictureBox_Control_1_status = true;
                        }
                    }
                }
                // Handles the P button the same way as the F button above, with the default taken
                // from btn_PButton.Visible.
                if (keyTask_PButtonEnable == null)
                {
                    keyTask_PButtonEnable = hklm.CreateSubKey("SOFTWARE\\OEM\\Config\\PButtonEnable");
                    if (btn_PButton.Visible == false)
                    {
                        keyTask_PButtonEnable.SetValue("Value", (object)"Disable", RegistryValueKind.String);
                        pictureBox_Control_2.Image = (System.Drawing.Image)img_SET_OFF;
                        pictureBox_Control_2_status = false;
                    }
                    else
                    {
                        keyTask_PButtonEnable.SetValue("Value", (object)"Enable", RegistryValueKind.String);
                        pictureBox_Control_2.Image = (System.Drawing.Image)img_SET_ON;
                        pictureBox_Control_2_status = true;
                    }
                }
                else
                {
                    // Only exactly "Disable" is off. Any other stored text sets
                    // pictureBox_Control_2_status to true.
                    object o = keyTask_PButtonEnable.GetValue("Value");
                    if (o != null)
                    {
                        string chValue = o.ToString();
                        if (string.Compare(chValue, "Disable") == 0)
                        {
                            pictureBox_Control_2.Image = (System.Drawing.Image)img_SET_OFF;
                            pictureBox_Control_2_status = false;
                        }
                        else
                        {
                            pictureBox_Control_2.Image = (System.Drawing.Image)img_SET_ON;
                            pictureBox_Control_2_status = true;
                        }
                    }
                }

                // A missing NeverSleep subkey is created as Disable and only the image is set.
                if (keyTask_NeverSleep == null)
                {
                    keyTask_NeverSleep = hklm.CreateSubKey("SOFTWARE\\OEM\\Config\\NeverSleep");
                    keyTask_NeverSleep.SetValue("Value", (object)"Disable", RegistryValueKind.String);
                    pictureBox_NeverSleep.Image = (System.Drawing.Image)img_SET_OFF;
                }
                else
                {
                    // For an existing subkey, the value also drives SleepCtr. Any text other than
                    // exactly "Disable" passes true.
                    object o = keyTask_NeverSleep.GetValue("Value");
                    if (o != null)
                    {
                        string chValue = o.ToString();
                        if (string.Compare(chValue, "Disable") == 0)
                        {
                            pictureBox_NeverSleep.Image = (System.Drawing.Image)img_SET_OFF;
                            pictureBox_NeverSleep_status = false;
                            SleepCtr(false);
                        }
                        else
                        {
                            pictureBox_NeverSleep.Image = (System.Drawing.Image)img_SET_ON;
                            pictureBox_NeverSleep_status = true;
                            SleepCtr(true);
                        }
                    }
                }

                // Kit status toggles start here. A new subkey defaults to Normal, which shows on.
                if (keyTask_WiFiBluetoothKitStatus == null)
                {
                    keyTask_WiFiBluetoothKitStatus = hklm.CreateSubKey("SOFTWARE\\OEM\\Config\\WiFiBluetoothKitStatus");
                    keyTask_WiFiBluetoothKitStatus.SetValue("Value", (object)"Normal", RegistryValueKind.String);
                    pictureBox_Control_3.Image = (System.Drawing.Image)img_SET_ON;
                    pictureBox_Control_3_status = true;
                }
                else
                {
                    object o = keyTask_WiFiBluetoothKitStatus.GetValue("Value");
                    if (o != null)
                    {
                        string chValue = o.ToString();
                        // Only exactly "Normal" is on. Any other text, such as what
                        // Set_WiFiBluetoothKitStatus_regedit may store, shows off.
                        if (string.Compare(chValue, "Normal") == 0)
                        {
                            pictureBox_Control_3.Image = (System.Drawing.Image)img_SET_ON;
                            pictureBox_Control_3_status = true;
                        }
                        else
                        {
                            pictureBox_Control_3.Image = (System.Drawing.Image)img_SET_OFF;
                            pictureBox_Control_3_status = false;
                        }
                    }
                }

                // SIMCardKitStatus drives pictureBox_Control_9 and defaults to Normal, which shows
                // on.
                if (keyTask_SIMCardKitStatus == null)
                {
                    keyTask_SIMCardKitStatus = hklm.CreateSubKey("SOFTWARE\\OEM\\Config\\SIMCardKitStatus");
                    keyTask_SIMCardKitStatus.SetValue("Value", (object)"Normal", RegistryValueKind.String);
                    pictureBox_Control_9.Image = (System.Drawing.Image)img_SET_ON;
                    pictureBox_Control_9_status = true;
                }
                else
                {
                    object o = keyTask_SIMCardKitStatus.GetValue("Value");
                    if (o != null)
                    {
                        string chValue = o.ToString();
                        // Only exactly "Normal" is on for the SIM card toggle.
                        if (string.Compare(chValue, "Normal") == 0)
                        {
                            pictureBox_Control_9.Image = (System.Drawing.Image)img_SET_ON;
                            pictureBox_Control_9_status = true;
                        }
                        else
                        {
                            pictureBox_Control_9.Image = (System.Drawing.Image)img_SET_OFF;
                            pictureBox_Control_9_status = false;
                        }
                    }
                }

                // GNSSKitStatus drives pictureBox_Control_4. Its default Normal shows on, matching
                // what Set_GNSSKitStatus_regedit writes for that state.
                if (keyTask_GNSSKitStatus == null)
                {
                    keyTask_GNSSKitStatus = hklm.CreateSubKey("SOFTWARE\\OEM\\Config\\GNSSKitStatus");
                    keyTask_GNSSKitStatus.SetValue("Value", (object)"Normal", RegistryValueKind.String);
                    pictureBox_Control_4.Image = (System.Drawing.Image)img_SET_ON;
                    pictureBox_Control_4_status = true;
                }
                else
                {
                    object o = keyTask_GNSSKitStatus.GetValue("Value");
                    if (o != null)
                    {
                        string chValue = o.ToString();
                        // Only exactly "Normal" is on. Other text shows off.
                        if (string.Compare(chValue, "Normal") == 0)
                        {
                            pictureBox_Control_4.Image = (System.Drawing.Image)img_SET_ON;
                            pictureBox_Control_4_status = true;
                        }
                        else
                        {
                            pictureBox_Control_4.Image = (System.Drawing.Image)img_SET_OFF;
                            pictureBox_Control_4_status = false;
                        }
                    }
                }

                // StealthKitStatus is inverted: the new subkey is written as Normal, and for this
                // setting Normal shows off.
                if (keyTask_StealthKitStatus == null)
                {
                    keyTask_StealthKitStatus = hklm.CreateSubKey("SOFTWARE\\OEM\\Config\\StealthKitStatus");
                    keyTask_StealthKitStatus.SetValue("Value", (object)"Normal", RegistryValueKind.String);
                    pictureBox_Control_8.Image = (System.Drawing.Image)img_SET_OFF;
                    pictureBox_Control_8_status = false;
                }
                else
                {
                    object o = keyTask_StealthKitStatus.GetValue("Value");
                    if (o != null)
                    {
                        string chValue = o.ToString();
                        // Here "Normal" means off. Any other text turns pictureBox_Control_8 on.
                        if (string.Compare(chValue, "Normal") == 0)
                        {
                            pictureBox_Control_8.Image = (System.Drawing.Image)img_SET_OFF;
                            pictureBox_Control_8_status = false;
                        }
                        else
                        {
                            pictureBox_Control_8.Image = (System.Drawing.Image)img_SET_ON;
                            pictureBox_Control_8_status = true;
                        }
                    }
                }

                // Every key is non-null by this point, because each missing subkey was created
                // above. The closes run in the order the keys were opened, with hklm last.
                keyTask_Fkey.Close();
                keyTask_Pkey.Close();
                keyTask_BVolume.Close();
                keyTask_Battery.Close();
                keyTask_Charger.Close();
                keyTask_PowerOn.Close();
                keyTask_Fan.Close();
                keyTask_Fn.Close();
                keyTask_AdapterConncect.Close();
                keyTask_FButtonEnable.Close();
                keyTask_PButtonEnable.Close();
                keyTask_NeverSleep.Close();
                keyTask_WiFiBluetoothKitStatus.Close();
                keyTask_SIMCardKitStatus.Close();
                keyTask_GNSSKitStatus.Close();
                keyTask_StealthKitStatus.Close();
                // The base key is closed after all its subkeys.
                hklm.Close();
            }
            catch (System.Exception ex)
            {
                // Releases whatever was opened before the failure, including hklm.
                // CloseRegistryKeys skips the variables that are still null.
                CloseRegistryKeys(keyTask_Fkey, keyTask_Pkey, keyTask_BVolume, keyTask_Battery,
                    keyTask_Charger, keyTask_PowerOn, keyTask_Fan, keyTask_Fn,
                    keyTask_AdapterConncect, keyTask_FButtonEnable, keyTask_PButtonEnable, keyTask_NeverSleep,
                    keyTask_WiFiBluetoothKitStatus, keyTask_SIMCardKitStatus, keyTask_GNSSKitStatus, keyTask_StealthKitStatus, hklm);
                // The message is shown and the method returns. Settings processed before the
                // failure stay applied to the form.
                MessageBox.Show(ex.Message);
            }

        }

        /// <summary>
        /// Runs the executable at Path_Process from its own folder and waits for it to finish. A
        /// path that does not exist is skipped without a message, and any exception while starting
        /// is swallowed, so the caller cannot tell whether anything ran.
        /// </summary>
        private void Call_Process(string Path_Process)
        {
         
            if (System.IO.File.Exists(Path_Process))
            {
                // Splits the path so the working directory is the program's folder. For example,
                // D:\Apps\tool.exe gives dir D:\Apps and file tool.exe.
                string dir = System.IO.Path.GetDirectoryName(Path_Process);
                string file = System.IO.Path.GetFileName(Path_Process);

                try
                {
                    System.Diagnostics.Process p = new System.Diagnostics.Process();
                    System.Diagnostics.ProcessStartInfo si = new System.Diagnostics.ProcessStartInfo();

                    // Both CreateNoWindow and WindowStyle are set. Which one takes effect depends
                    // on UseShellExecute, which is left at its default.
                    si.CreateNoWindow = true;
                    si.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;
                    si.WorkingDirectory = dir;
                    si.FileName = file;

                    p.StartInfo = si;

                    p.Start();
                    // WaitForExit blocks the calling thread until the started program ends. If
                    // this is called from a UI event, the form does not respond during that time.
                    p.WaitForExit();
                    // Close releases the resources held by this Process object. The child process
                    // has already exited at this point.
                    p.Close();
                }
                catch
                {
                }

            }
        }
    }
}
