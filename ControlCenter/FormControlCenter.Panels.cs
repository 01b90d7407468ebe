/*
 * Applies user choices from the form's radio buttons and switches between the form's pages. One
 * shared CheckedChanged handler picks a case from the sender's Name. Each case passes a word or
 * file path to a Set_*_regedit method and changes one field of SettingSession.Member between a Get
 * and Set pair: Get_Keys/Set_Keys for F, P and up/down keys, Get_PowerKeys/Set_PowerKeys for
 * battery, charger and fan, and Get_FnKeys/Set_FnKeys for Fn. Afterwards it appends a line to the
 * info box. The click handlers show or hide panels and tab buttons and mark the active tab with
 * img_BTN_ON, resizing the panel they show to panel_Width by panel_Height. Every handler starts
 * clickSoundWorker when it is idle.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Management;
using SettingSession;
using Hook;
using System.Drawing;

namespace ControlCenter
{
    public partial class FormControlCenter : Form
    {
        #region Radio改為RadioGroup
        /// <summary>
        /// Shared handler for the radio buttons named in the switch. Because cases match on the
        /// control's Name string, renaming a control in the designer without renaming its case
        /// leaves that button doing nothing but the click sound and an empty log append. Within a
        /// case the order is: the Set_*_regedit call, then the Get call, the field assignment and
        /// the Set call, so the new value is already in SettingSession.Member when the Set call
        /// runs.
        /// </summary>
        public void AllRadio_CheckedChanged(object sender, EventArgs e)
        {
            // A radio group raises CheckedChanged for the button being cleared as well as for the
            // one being set. Returning on the cleared one means each selection is applied once, by
            // the newly checked button. The cast throws InvalidCastException if this handler is
            // attached to a control that is not a RadioButton.
            if (!((RadioButton)sender).Checked) return;

            // Starting the worker only when IsBusy is false keeps RunWorkerAsync from being called
            // while a previous sound is still running; on a BackgroundWorker that call would
            // throw. Clicks that come during a sound are therefore silent.
            if (!clickSoundWorker.IsBusy) clickSoundWorker.RunWorkerAsync();

            // Stays empty when no case matches the sender's Name, so the append at the end then
            // receives an empty string.
            string tempstring = string.Empty;

            switch (((RadioButton)sender).Name)
            {
                #region FKey功能選項區
                // FKeyKit codes in this region: Trigger 0x00, WinKey 0x01 and CtrlAltDel 0x02.
                // Lanch, TabTipKeyboard, CameraTrigger, ControlCenter and Customer all use 0x03,
                // Torch uses 0x04 and Disable 0x06. These all fit in the low three bits, apart
                // from the PKeyKit multiples of 0x08 and the UpDownKeyKit multiples of 0x40
                // further down.
                case "radioButton_FKey_Trigger":
                    tempstring = "FKey_Trigger:" + radioButton_FKey_Trigger.Text;
                    Set_Fkey_regedit("Trigger");
                    // Trigger, WinKey and Torch call Get_Keys and Set_Keys on every selection,
                    // even when FKeyKit already holds their code; the guarded cases below skip
                    // both calls in that situation.
                    Get_Keys();
                    SettingSession.Member.FKeyKit = 0x00;
                    Set_Keys();

                    break;
                case "radioButton_FKey_WinKey":
                    tempstring = "FKey_WinKey:" + radioButton_FKey_WinKey.Text;
                    Set_Fkey_regedit("WinKey");
                    Get_Keys();
                    SettingSession.Member.FKeyKit = 0x01;
                    Set_Keys();
                    break;
                case "radioButton_FKey_CtrlAltDel":
                    tempstring = "FKey_CtrlAltDel:" + radioButton_FKey_CtrlAltDel.Text;
                    Set_Fkey_regedit("CtrlAltDel");
                    // Reselecting CtrlAltDel while FKeyKit is already 0x02 skips Get_Keys and
                    // Set_Keys, but Set_Fkey_regedit above still runs every time.
                    if (SettingSession.Member.FKeyKit != 0x02)
                    {
                        Get_Keys();
                        SettingSession.Member.FKeyKit = 0x02;
                        Set_Keys();
                    }

                    break;
                // The file dialog opens only when this button becomes checked. Clicking it while
                // it is already checked changes nothing, so no CheckedChanged is raised; to pick a
                // different file the user must select another option first.
                case "radioButton_FKey_Lanch":
                    tempstring = "FKey_Lanch:" + radioButton_FKey_Lanch.Text;
                    // Opens a modal picker from inside the event handler. InitialDirectory "\\"
                    // starts at the root of the current drive. FilterIndex is 1-based, so 1
                    // preselects the exe filter. RestoreDirectory puts the process's current
                    // directory back after the dialog closes.
                    OpenFileDialog dlg_FKEY = new OpenFileDialog();
                    dlg_FKEY.InitialDirectory = "\\";
                    dlg_FKEY.Filter = "exe|*.exe|lnk|*.lnk|All Files (*.*)|*.*";
                    dlg_FKEY.FilterIndex = 1;
                    dlg_FKEY.RestoreDirectory = true;
                    if (dlg_FKEY.ShowDialog() == DialogResult.OK)
                    {
                        // On OK, the chosen path goes to Set_Fkey_regedit in place of a fixed
                        // word. FKeyKit then becomes 0x03 without the equality guard that the
                        // other 0x03 cases use.
                        textBox_FKey.Text = dlg_FKEY.FileName;
                        Set_Fkey_regedit(textBox_FKey.Text.ToString());
                        Get_Keys();
                        SettingSession.Member.FKeyKit = 0x03;
                        Set_Keys();
                    }
                    else
                    {
                        // Cancelling or closing the dialog lands here. Setting
                        // radioButton_FKey_Disable.Checked clears this Lanch button and raises
                        // Disable's CheckedChanged. When Disable is wired to this method, its case
                        // runs nested here and calls Set_Fkey_regedit("Disable") a second time.
                        // The log then reads the error line, the Disable line, and finally this
                        // call's Lanch line.
                        TextBox_Info_Append("F Files find Error.\r\n");
                        Set_Fkey_regedit("Disable");
                        radioButton_FKey_Disable.Checked = true;
                        textBox_FKey.Clear();
                    }

                    break;
                case "radioButton_FKey_TabTipKeyboard":
                    tempstring = "FKey_TabTipKeyboard:" + radioButton_FKey_TabTipKeyboard.Text;
                    Set_Fkey_regedit("TabTipKeyboard");
                    // TabTipKeyboard, CameraTrigger, ControlCenter and Customer share code 0x03
                    // with Lanch. Switching from CameraTrigger to Customer, for example, only
                    // calls Set_Fkey_regedit with "Customer": FKeyKit is already 0x03, so the
                    // guard skips Get_Keys and Set_Keys.
                    if (SettingSession.Member.FKeyKit != 0x03)
                    {
                        Get_Keys();
                        SettingSession.Member.FKeyKit = 0x03;
                        Set_Keys();
                    }

                    break;
                case "radioButton_FKey_CameraTrigger":
                    tempstring = "FKey_CameraTrigger:" + radioButton_FKey_CameraTrigger.Text;
                    Set_Fkey_regedit("Camera");
                    if (SettingSession.Member.FKeyKit != 0x03)
                    {
                        Get_Keys();
                        SettingSession.Member.FKeyKit = 0x03;
                        Set_Keys();
                    }

                    break;
                case "radioButton_FKey_Torch":
                    tempstring = "FKey_Torch:" + radioButton_FKey_Torch.Text;
                    Set_Fkey_regedit("Torch");
                    Get_Keys();
                    SettingSession.Member.FKeyKit = 0x04;
                    Set_Keys();
                    break;
                case "radioButton_FKey_ControlCenter":
                    tempstring = "FKey_ControlCenter:" + radioButton_FKey_ControlCenter.Text;
                    Set_Fkey_regedit("ControlCenter");
                    if (SettingSession.Member.FKeyKit != 0x03)
                    {
                        Get_Keys();
                        SettingSession.Member.FKeyKit = 0x03;
                        Set_Keys();
                    }

                    break;
                case "radioButton_FKey_Customer":
                    tempstring = "FKey_Customer:" + radioButton_FKey_Customer.Text;
                    Set_Fkey_regedit("Customer");
                    if (SettingSession.Member.FKeyKit != 0x03)
                    {
                        Get_Keys();
                        SettingSession.Member.FKeyKit = 0x03;
                        Set_Keys();
                    }

                    break;
                case "radioButton_FKey_Disable":
                    tempstring = "FKey_Disable:" + radioButton_FKey_Disable.Text;
                    Set_Fkey_regedit("Disable");
                    // Disable writes 0x06 only when FKeyKit differs; the Set_Fkey_regedit call
                    // above runs regardless.
                    if (SettingSession.Member.FKeyKit != 0x06)
                    {
                        Get_Keys();
                        SettingSession.Member.FKeyKit = 0x06;
                        Set_Keys();
                    }

                    break;
                #endregion
                #region PKey功能選項區
                // PKeyKit codes in this region: Trigger 0x08 and WinKey 0x00 (the reverse of the
                // F-key pairing, where Trigger is 0x00). CtrlAltDel is 0x10, the launch-style
                // choices share 0x18, Torch is 0x20 and Disable 0x30, all multiples of 0x08.
                case "radioButton_PKey_Trigger":
                    tempstring = "PKey_Trigger:" + radioButton_PKey_Trigger.Text;
                    Set_Pkey_regedit("Trigger");
                    Get_Keys();
                    SettingSession.Member.PKeyKit = 0x08;
                    Set_Keys();

                    break;
                case "radioButton_PKey_WinKey":
                    tempstring = "PKey_WinKey:" + radioButton_PKey_WinKey.Text;
                    Set_Pkey_regedit("WinKey");
                    Get_Keys();
                    SettingSession.Member.PKeyKit = 0x00;
                    Set_Keys();
                    break;
                case "radioButton_PKey_CtrlAltDel":
                    tempstring = "PKey_CtrlAltDel:" + radioButton_PKey_CtrlAltDel.Text;
                    Set_Pkey_regedit("CtrlAltDel");
                    if (SettingSession.Member.PKeyKit != 0x10)
                    {
                        Get_Keys();
                        SettingSession.Member.PKeyKit = 0x10;
                        Set_Keys();
                    }

                    break;
                case "radioButton_PKey_Lanch":
                    tempstring = "PKey_Lanch:" + radioButton_PKey_Lanch.Text;
                    // The same picker as the F-key Lanch case; on OK, PKeyKit becomes 0x18
                    // unconditionally.
                    OpenFileDialog dlg_PKEY = new OpenFileDialog();
                    dlg_PKEY.InitialDirectory = "\\";
                    dlg_PKEY.Filter = "exe|*.exe|lnk|*.lnk|All Files (*.*)|*.*";
                    dlg_PKEY.FilterIndex = 1;
                    dlg_PKEY.RestoreDirectory = true;
                    if (dlg_PKEY.ShowDialog() == DialogResult.OK)
                    {
                        textBox_PKey.Text = dlg_PKEY.FileName;
                        Set_Pkey_regedit(textBox_PKey.Text.ToString());
                        Get_Keys();
                        SettingSession.Member.PKeyKit = 0x18;
                        Set_Keys();
                    }
                    else
                    {
                        // As in the F-key cancel path, checking radioButton_PKey_Disable re-raises
                        // CheckedChanged, and that button's case runs before this call's own log
                        // line.
                        TextBox_Info_Append("P Files find Error.\r\n");
                        Set_Pkey_regedit("Disable");
                        radioButton_PKey_Disable.Checked = true;
                        textBox_PKey.Clear();
                    }

                    break;
                case "radioButton_PKey_TabTipKeyboard":
                    tempstring = "PKey_TabTipKeyboard:" + radioButton_PKey_TabTipKeyboard.Text;
                    Set_Pkey_regedit("TabTipKeyboard");
                    // TabTipKeyboard, CameraTrigger, ControlCenter and Customer share 0x18 with
                    // Lanch, so moving among them only calls Set_Pkey_regedit with the new word.
                    if (SettingSession.Member.PKeyKit != 0x18)
                    {
                        Get_Keys();
                        SettingSession.Member.PKeyKit = 0x18;
                        Set_Keys();
                    }

                    break;
                case "radioButton_PKey_CameraTrigger":
                    tempstring = "PKey_CameraTrigger:" + radioButton_PKey_CameraTrigger.Text;
                    Set_Pkey_regedit("Camera");
                    if (SettingSession.Member.PKeyKit != 0x18)
                    {
                        Get_Keys();
                        SettingSession.Member.PKeyKit = 0x18;
                        Set_Keys();
                    }

                    break;
                case "radioButton_PKey_Torch":
                    tempstring = "PKey_Torch:" + radioButton_PKey_Torch.Text;
                    Set_Pkey_regedit("Torch");
                    // Unlike the F-key Torch case, this one is guarded, so it skips Get_Keys and
                    // Set_Keys when PKeyKit is already 0x20.
                    if (SettingSession.Member.PKeyKit != 0x20)
                    {
                        Get_Keys();
                        SettingSession.Member.PKeyKit = 0x20;
                        Set_Keys();
                    }

                    break;
                case "radioButton_PKey_ControlCenter":
                    tempstring = "PKey_ControlCenter:" + radioButton_PKey_ControlCenter.Text;
                    Set_Pkey_regedit("ControlCenter");
                    if (SettingSession.Member.PKeyKit != 0x18)
                    {
                        Get_Keys();
                        SettingSession.Member.PKeyKit = 0x18;
                        Set_Keys();
                    }

                    break;
                case "radioButton_PKey_Customer":
                    tempstring = "PKey_Customer:" + radioButton_PKey_Customer.Text;
                    Set_Pkey_regedit("Customer");
                    if (SettingSession.Member.PKeyKit != 0x18)
                    {
                        Get_Keys();
                        SettingSession.Member.PKeyKit = 0x18;
                        Set_Keys();
                    }

                    break;
                case "radioButton_PKey_Disable":
                    tempstring = "PKey_Disable:" + radioButton_PKey_Disable.Text;
                    Set_Pkey_regedit("Disable");
                    if (SettingSession.Member.PKeyKit != 0x30)
                    {
                        Get_Keys();
                        SettingSession.Member.PKeyKit = 0x30;
                        Set_Keys();
                    }

                    break;
                #endregion
                #region UpDownKey功能選項區
                // UpDownKeyKit codes: Volume 0x00, Brightness 0x40, Disable 0x80. None of the
                // three cases is guarded, so each selection runs Get_Keys and Set_Keys.
                case "radioButton_UpDownKey_Volume":
                    tempstring = "UpDownKey_Volume:" + radioButton_UpDownKey_Volume.Text;
                    Set_UpDown_regedit("Volume");
                    Get_Keys();
                    SettingSession.Member.UpDownKeyKit = 0x00;
                    Set_Keys();

                    break;
                case "radioButton_UpDownKey_Brightness":
                    tempstring = "UpDownKey_Brightness:" + radioButton_UpDownKey_Brightness.Text;
                    Set_UpDown_regedit("Brightness");
                    Get_Keys();
                    SettingSession.Member.UpDownKeyKit = 0x40;
                    Set_Keys();
                    break;
                case "radioButton_UpDownKey_Disable":
                    tempstring = "UpDownKey_Disable:" + radioButton_UpDownKey_Disable.Text;
                    Set_UpDown_regedit("Disable");
                    Get_Keys();
                    SettingSession.Member.UpDownKeyKit = 0x80;
                    Set_Keys();

                    break;
                #endregion
                #region 充電設定區
                // Battery, charger and fan choices go through Get_PowerKeys and Set_PowerKeys
                // instead of Get_Keys and Set_Keys. BatteryKit codes are Normal 0x00, Reserve 0x02
                // and ReserveCircle 0x03. ChargerKit uses 0x00 and 0x08, and FanKit runs from 0x00
                // to 0x60 in steps of 0x20. None of these cases is guarded.
                case "radioButton_BatteryKit_Normal":
                    tempstring = "BatteryKit_Normal:" + radioButton_BatteryKit_Normal.Text;
                    Set_Battery_regedit("Normal");
                    Get_PowerKeys();
                    SettingSession.Member.BatteryKit = 0x00;
                    Set_PowerKeys();

                    break;
                case "radioButton_BatteryKit_AutoMgt":

                    break;
                case "radioButton_BatteryKit_Reserve":
                    tempstring = "BatteryKit_Reserve:" + radioButton_BatteryKit_Reserve.Text;
                    Set_Battery_regedit("Reserve");
                    // Takes the first two characters of the selected item's text as the percent;
                    // an item reading "80 %" gives 80. The code needs an item to be selected,
                    // since a null SelectedItem throws on ToString. The text must be at least two
                    // characters long and start with two digits; otherwise Substring or uint.Parse
                    // throws.
                    uint value_reserve = uint.Parse(comboBox_Battery.SelectedItem.ToString().Substring(0, 2));
                    // The percent is sent before the Get/Set pair, so it goes out ahead of the
                    // BatteryKit change.
                    Set_PowerPercent(value_reserve);
                    // Pauses 50 ms between Set_PowerPercent and Get_PowerKeys. This runs on the UI
                    // thread, so the form does not respond for that time.
                    Thread.Sleep(50);
                    Get_PowerKeys();
                    SettingSession.Member.BatteryKit = 0x02;
                    Set_PowerKeys();

                    break;
                // Same steps as Reserve but with BatteryKit 0x03. The percent is read from
                // comboBox_Battery only at the moment one of these two radios becomes checked.
                case "radioButton_BatteryKit_ReserveCircle":
                    tempstring = "BatteryKit_ReserveCircle:" + radioButton_BatteryKit_ReserveCircle.Text;
                    Set_Battery_regedit("ReserveCircle");
                    uint value_reservecircle = uint.Parse(comboBox_Battery.SelectedItem.ToString().Substring(0, 2));
                    Set_PowerPercent(value_reservecircle);
                    Thread.Sleep(50);
                    Get_PowerKeys();
                    SettingSession.Member.BatteryKit = 0x03;
                    Set_PowerKeys();
                    break;
                #endregion
                #region 電源鍵設定區
                // ChargerKit: Normal 0x00, Safe 0x08, both sent through the power-key Get/Set
                // pair.
                case "radioButton_ChargerKit_Normal":
                    tempstring = "ChargerKit_Normal:" + radioButton_ChargerKit_Normal.Text;
                    Set_Charger_regedit("Normal");
                    Get_PowerKeys();
                    SettingSession.Member.ChargerKit = 0x00;
                    Set_PowerKeys();

                    break;
                case "radioButton_ChargerKit_Safe":
                    tempstring = "ChargerKit_Safe:" + radioButton_ChargerKit_Safe.Text;
                    Set_Charger_regedit("Safe");
                    Get_PowerKeys();
                    SettingSession.Member.ChargerKit = 0x08;
                    Set_PowerKeys();
                    break;
                #endregion
                #region  風扇設定區
                // FanKit: Normal 0x00, LowSpeed 0x20, Stop 0x40, FullSpeed 0x60.
                case "radioButton_FanKit_Normal":
                    tempstring = "FanKit_Normal:" + radioButton_FanKit_Normal.Text;
                    Set_Fan_regedit("Normal");
                    Get_PowerKeys();
                    SettingSession.Member.FanKit = 0x00;
                    Set_PowerKeys();
                    break;
                case "radioButton_FanKit_LowSpeed":
                    tempstring = "FanKit_LowSpeed:" + radioButton_FanKit_LowSpeed.Text;
                    Set_Fan_regedit("LowSpeed");
                    Get_PowerKeys();
                    SettingSession.Member.FanKit = 0x20;
                    Set_PowerKeys();
                    break;
                case "radioButton_FanKit_Stop":
                    tempstring = "FanKit_Stop:" + radioButton_FanKit_Stop.Text;
                    Set_Fan_regedit("Stop");
                    Get_PowerKeys();
                    SettingSession.Member.FanKit = 0x40;
                    Set_PowerKeys();
                    break;
                case "radioButton_FanKit_FullSpeed":
                    tempstring = "FanKit_FullSpeed:" + radioButton_FanKit_FullSpeed.Text;
                    Set_Fan_regedit("FullSpeed");
                    Get_PowerKeys();
                    SettingSession.Member.FanKit = 0x60;
                    Set_PowerKeys();
                    break;
                #endregion

                #region Fn切換方式設定區
                // Fn choices use their own pair, Get_FnKeys and Set_FnKeys. FnKit takes
                // consecutive codes 0x00 to 0x04 in the order Normal, Function, Fx, OnlyFunction,
                // OnlyFx.
                case "radioButton_FnKit_Normal":
                    tempstring = "FnKit_Normal:" + radioButton_FnKit_Normal.Text;
                    Set_Fn_regedit("Normal");
                    Get_FnKeys();
                    SettingSession.Member.FnKit = 0x00;
                    Set_FnKeys();

                    break;
                case "radioButton_FnKit_Function":
                    tempstring = "FnKit_Function:" + radioButton_FnKit_Function.Text;
                    Set_Fn_regedit("Function");
                    Get_FnKeys();
                    SettingSession.Member.FnKit = 0x01;
                    Set_FnKeys();
                    break;
                case "radioButton_FnKit_Fx":
                    tempstring = "FnKit_Fx:" + radioButton_FnKit_Fx.Text;
                    Set_Fn_regedit("Fx");
                    Get_FnKeys();
                    SettingSession.Member.FnKit = 0x02;
                    Set_FnKeys();
                    break;

                case "radioButton_FnKit_OnlyFunction":
                    tempstring = "FnKit_OnlyFunction;" + radioButton_FnKit_OnlyFunction.Text;
                    Set_Fn_regedit("OnlyFunction");
                    Get_FnKeys();
                    SettingSession.Member.FnKit = 0x03;
                    Set_FnKeys();

                    break;
                case "radioButton_FnKit_OnlyFx":
                    tempstring = "FnKit_OnlyFx;" + radioButton_FnKit_OnlyFx.Text;
                    Set_Fn_regedit("OnlyFx");
                    Get_FnKeys();
                    SettingSession.Member.FnKit = 0x04;
                    Set_FnKeys();

                    break;
                    #endregion
            }
            // Runs after every case, including a cancelled Lanch. In that situation the log still
            // ends with the Lanch text even though Disable is the option left checked.
            TextBox_Info_Append(tempstring);
        }

        #endregion

        #region panel hide and visiable 
        /// <summary>
        /// System-information tab: shows one of the two info panels and gives its button
        /// img_BTN_ON. Only the panel being shown is resized; the hidden one keeps its previous
        /// size.
        /// </summary>
        private void btn_SystemInfo_Click(object sender, EventArgs e)
        {
            btn_SystemInfo.BackgroundImage = img_BTN_ON;
            btn_HardWareInfo.BackgroundImage = img_BTN_OFF;
            panel_SystemInfo.Visible = true;
            panel_HardWareInfo.Visible = false;
            panel_SystemInfo.Size = new System.Drawing.Size(panel_Width, panel_Height);

            TextBox_Info_Append("btn_SystemInfo_Click");
            if (!clickSoundWorker.IsBusy) clickSoundWorker.RunWorkerAsync();

        }

        /// <summary>
        /// Mirror of btn_SystemInfo_Click with the two panels and images swapped.
        /// </summary>
        private void btn_HardWareInfo_Click(object sender, EventArgs e)
        {
            btn_SystemInfo.BackgroundImage = img_BTN_OFF;
            btn_HardWareInfo.BackgroundImage = img_BTN_ON;
            panel_SystemInfo.Visible = false;
            panel_HardWareInfo.Visible = true;
            panel_HardWareInfo.Size = new System.Drawing.Size(panel_Width, panel_Height);

            TextBox_Info_Append("btn_HardWareInfo_Click");
            if (!clickSoundWorker.IsBusy) clickSoundWorker.RunWorkerAsync();

        }
        /// <summary>
        /// One of five settings-tab handlers (F, P, UpDown, Fan, Fn). Each sets all five tab images
        /// and hides the other settings panels, plus panel_AutoPowerOnSettings, leaving only its
        /// own panel visible. panel_AutoPowerOnSettings belongs to the battery page but is hidden
        /// here as well, while its button is left alone.
        /// </summary>
        private void btn_FButton_Click(object sender, EventArgs e)
        {
            btn_FButton.BackgroundImage = img_BTN_ON;
            btn_PButton.BackgroundImage = img_BTN_OFF;
            btn_UpDownButton.BackgroundImage = img_BTN_OFF;
            btn_FanSettings.BackgroundImage = img_BTN_OFF;
            btn_FnSettings.BackgroundImage = img_BTN_OFF;
            panel_FButtonSettings.Visible = true;
            panel_PButtonSettings.Visible = false;
            panel_UpDownButtonSettings.Visible = false;
            panel_FanSettings.Visible = false;
            panel_AutoPowerOnSettings.Visible = false;
            panel_FnSettings.Visible = false;

            panel_FButtonSettings.Size = new System.Drawing.Size(panel_Width, panel_Height); ;
            TextBox_Info_Append("btn_FButton_Click");
            if (!clickSoundWorker.IsBusy) clickSoundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Same pattern as btn_FButton_Click, with the P-key tab and panel active.
        /// </summary>
        private void btn_PButton_Click(object sender, EventArgs e)
        {
            btn_FButton.BackgroundImage = img_BTN_OFF;
            btn_PButton.BackgroundImage = img_BTN_ON;
            btn_UpDownButton.BackgroundImage = img_BTN_OFF;
            btn_FanSettings.BackgroundImage = img_BTN_OFF;
            btn_FnSettings.BackgroundImage = img_BTN_OFF;

            panel_FButtonSettings.Visible = false;
            panel_PButtonSettings.Visible = true;
            panel_UpDownButtonSettings.Visible = false;
            panel_FanSettings.Visible = false;
            panel_AutoPowerOnSettings.Visible = false;
            panel_FnSettings.Visible = false;
            panel_PButtonSettings.Size = new System.Drawing.Size(panel_Width, panel_Height); ;
            TextBox_Info_Append("btn_PButton_Click");
            if (!clickSoundWorker.IsBusy) clickSoundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Same pattern, with the up/down tab and panel active.
        /// </summary>
        private void btn_UpDownButton_Click(object sender, EventArgs e)
        {
            btn_FButton.BackgroundImage = img_BTN_OFF;
            btn_PButton.BackgroundImage = img_BTN_OFF;
            btn_UpDownButton.BackgroundImage = img_BTN_ON;
            btn_FanSettings.BackgroundImage = img_BTN_OFF;
            btn_FnSettings.BackgroundImage = img_BTN_OFF;

            panel_FButtonSettings.Visible = false;
            panel_PButtonSettings.Visible = false;
            panel_UpDownButtonSettings.Visible = true;
            panel_FanSettings.Visible = false;
            panel_AutoPowerOnSettings.Visible = false;
            panel_FnSettings.Visible = false;
            panel_UpDownButtonSettings.Size = new System.Drawing.Size(panel_Width, panel_Height); ;

            TextBox_Info_Append("btn_UpDownButton_Click");
            if (!clickSoundWorker.IsBusy) clickSoundWorker.RunWorkerAsync();

        }

        /// <summary>
        /// Same pattern, with the fan tab and panel active.
        /// </summary>
        private void btn_FanSettings_Click(object sender, EventArgs e)
        {
            btn_FButton.BackgroundImage = img_BTN_OFF;
            btn_PButton.BackgroundImage = img_BTN_OFF;
            btn_UpDownButton.BackgroundImage = img_BTN_OFF;
            btn_FanSettings.BackgroundImage = img_BTN_ON;
            btn_FnSettings.BackgroundImage = img_BTN_OFF;

            panel_FButtonSettings.Visible = false;
            panel_PButtonSettings.Visible = false;
            panel_UpDownButtonSettings.Visible = false;
            panel_FanSettings.Visible = true;
            panel_AutoPowerOnSettings.Visible = false;
            panel_FnSettings.Visible = false;
            panel_FanSettings.Size = new System.Drawing.Size(panel_Width, panel_Height); ;

            TextBox_Info_Append("btn_FanSettings_Click");
            if (!clickSoundWorker.IsBusy) clickSoundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Battery-page tab group of three (battery, charger, auto power-on). Unlike the settings
        /// tabs, these handlers touch only the three battery-page panels and their buttons.
        /// </summary>
        private void btn_AutoPowerOnSettings_Click(object sender, EventArgs e)
        {
            btn_BatterySettings.BackgroundImage = img_BTN_OFF;
            btn_ChargerSettings.BackgroundImage = img_BTN_OFF;
            btn_AutoPowerOnSettings.BackgroundImage = img_BTN_ON;

            panel_BatterySettings.Visible = false;
            panel_ChargerSettings.Visible = false;
            panel_AutoPowerOnSettings.Visible = true;
            panel_AutoPowerOnSettings.Size = new System.Drawing.Size(panel_Width, panel_Height);

            TextBox_Info_Append("btn_AutoPowerOnSettings_Click");
            if (!clickSoundWorker.IsBusy) clickSoundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Same pattern as the other settings tabs, with the Fn tab and panel active.
        /// </summary>
        private void btn_FnSettings_Click(object sender, EventArgs e)
        {
            btn_FButton.BackgroundImage = img_BTN_OFF;
            btn_PButton.BackgroundImage = img_BTN_OFF;
            btn_UpDownButton.BackgroundImage = img_BTN_OFF;
            btn_FanSettings.BackgroundImage = img_BTN_OFF;
            btn_FnSettings.BackgroundImage = img_BTN_ON;

            panel_FButtonSettings.Visible = false;
            panel_PButtonSettings.Visible = false;
            panel_UpDownButtonSettings.Visible = false;
            panel_FanSettings.Visible = false;
            panel_AutoPowerOnSettings.Visible = false;
            panel_FnSettings.Visible = true;
            panel_FnSettings.Size = new System.Drawing.Size(panel_Width, panel_Height); ;

            TextBox_Info_Append("btn_FnSettings_Click");
            if (!clickSoundWorker.IsBusy) clickSoundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Battery tab of the battery page; it shows panel_BatterySettings and hides the charger
        /// and auto power-on panels.
        /// </summary>
        private void btn_BatterySettings_Click(object sender, EventArgs e)
        {
            btn_BatterySettings.BackgroundImage = img_BTN_ON;
            btn_ChargerSettings.BackgroundImage = img_BTN_OFF;
            btn_AutoPowerOnSettings.BackgroundImage = img_BTN_OFF;

            panel_BatterySettings.Visible = true;
            panel_ChargerSettings.Visible = false;
            panel_AutoPowerOnSettings.Visible = false;

            panel_BatterySettings.Size = new System.Drawing.Size(panel_Width, panel_Height); ;

            TextBox_Info_Append("btn_BatterySettings_Click");
            if (!clickSoundWorker.IsBusy) clickSoundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Charger tab of the battery page, the counterpart of btn_BatterySettings_Click.
        /// </summary>
        private void btn_ChargerSettings_Click(object sender, EventArgs e)
        {
            btn_BatterySettings.BackgroundImage = img_BTN_OFF;
            btn_ChargerSettings.BackgroundImage = img_BTN_ON;
            btn_AutoPowerOnSettings.BackgroundImage = img_BTN_OFF;

            panel_BatterySettings.Visible = false;
            panel_ChargerSettings.Visible = true;
            panel_AutoPowerOnSettings.Visible = false;

            panel_ChargerSettings.Size = new System.Drawing.Size(panel_Width, panel_Height);

            TextBox_Info_Append("btn_ChargerSettings_Click");
            if (!clickSoundWorker.IsBusy) clickSoundWorker.RunWorkerAsync();
        }



        /// <summary>
        /// Main-page tile handlers hide panel_Main and set Visible on every section panel and tab
        /// button, so the outcome does not depend on the page open before. This one opens system
        /// information with its first tab active. None of the four tile handlers appends to the
        /// info box, unlike the tab buttons.
        /// </summary>
        private void panel_SystemInfoMain_Click(object sender, EventArgs e)
        {
            panel_Main.Visible = false;
            panel_SystemInfo.Visible = true;
            panel_HardWareInfo.Visible = false;
            panel_BatterySettings.Visible = false;
            panel_ChargerSettings.Visible = false;
            panel_FButtonSettings.Visible = false;
            panel_PButtonSettings.Visible = false;
            panel_UpDownButtonSettings.Visible = false;
            panel_FanSettings.Visible = false;
            panel_AutoPowerOnSettings.Visible = false;
            panel_FnSettings.Visible = false;

            panel_Control.Visible = false;
            panel_Recovery.Visible = false;
            panel_User.Visible = false;
            panel_Help.Visible = false;

            btn_SystemInfo.Visible = true;
            // The hardware tab button is offered only when _isDebug is set; otherwise the page has
            // just the system-information tab.
            if(_isDebug)
            {
                btn_HardWareInfo.Visible = true;
            }
            else
            {
                btn_HardWareInfo.Visible = false;
            }
            btn_BatterySettings.Visible = false;
            btn_ChargerSettings.Visible = false;
            btn_FButton.Visible = false;
            btn_PButton.Visible = false;
            btn_UpDownButton.Visible = false;
            btn_FanSettings.Visible = false;
            btn_AutoPowerOnSettings.Visible = false;
            btn_FnSettings.Visible = false;

            btn_Home.Visible = true;

            btn_SystemInfo.BackgroundImage = img_BTN_ON;
            btn_HardWareInfo.BackgroundImage = img_BTN_OFF;
            panel_SystemInfo.Size = new System.Drawing.Size(panel_Width, panel_Height);
            // _StartShow is cleared by all four main-tile handlers in this file and is not read
            // here.
            _StartShow = false;
            if (!clickSoundWorker.IsBusy) clickSoundWorker.RunWorkerAsync();
        }
        /// <summary>
        /// Opens the battery page with the battery tab active. All three battery-page tab buttons
        /// are shown, and only panel_BatterySettings is visible.
        /// </summary>
        private void panel_BatterySettingsMain_Click(object sender, EventArgs e)
        {
            panel_Main.Visible = false;
            panel_SystemInfo.Visible = false;
            panel_HardWareInfo.Visible = false;
            panel_BatterySettings.Visible = true;
            panel_ChargerSettings.Visible = false;
            panel_FButtonSettings.Visible = false;
            panel_PButtonSettings.Visible = false;
            panel_UpDownButtonSettings.Visible = false;
            panel_FanSettings.Visible = false;
            panel_AutoPowerOnSettings.Visible = false;
            panel_FnSettings.Visible = false;
            panel_Control.Visible = false;
            panel_Recovery.Visible = false;
            panel_User.Visible = false;
            panel_Help.Visible = false;

            btn_SystemInfo.Visible = false;
            btn_HardWareInfo.Visible = false;
            btn_BatterySettings.Visible = true;
            btn_ChargerSettings.Visible = true; 
            btn_FButton.Visible = false;
            btn_PButton.Visible = false;
            btn_UpDownButton.Visible = false;
            btn_FanSettings.Visible = false;
            btn_AutoPowerOnSettings.Visible = true;
            btn_FnSettings.Visible = false;
           
            btn_Home.Visible = true;

            panel_BatterySettings.Size = new System.Drawing.Size(panel_Width, panel_Height);

            btn_BatterySettings.BackgroundImage = img_BTN_ON;
            btn_ChargerSettings.BackgroundImage = img_BTN_OFF;
            btn_AutoPowerOnSettings.BackgroundImage = img_BTN_OFF;
            _StartShow = false;
            if (!clickSoundWorker.IsBusy) clickSoundWorker.RunWorkerAsync();
           
        }
        /// <summary>
        /// Opens the settings page. Which tabs appear depends on F_Btn_Status, P_Btn_Status,
        /// UpDown_Btn_Status, btn_FanSettings_Status, btn_FnSettings_Status and the two
        /// pictureBox_Control status flags. At most one panel is opened: the F-key panel, or else
        /// the up/down panel. Its sound starts before the panels change, unlike the other tile
        /// handlers.
        /// </summary>
        private void panel_SettingsMain_Click(object sender, EventArgs e)
        {
            if (!clickSoundWorker.IsBusy) clickSoundWorker.RunWorkerAsync();

            panel_Main.Visible = false;
            panel_SystemInfo.Visible = false;
            panel_HardWareInfo.Visible = false;
            panel_BatterySettings.Visible = false;
            panel_ChargerSettings.Visible = false;
            // The F tab appears, and its panel opens active, only when both F_Btn_Status and
            // pictureBox_Control_1_status are true; any other combination hides both.
            if(F_Btn_Status)
            {
                if (pictureBox_Control_1_status)
                {
                    panel_FButtonSettings.Visible = true;
                    btn_FButton.Visible = true;
                    panel_FButtonSettings.Size = new System.Drawing.Size(panel_Width, panel_Height);
                    btn_FButton.BackgroundImage = img_BTN_ON;
                }
                else
                {
                    panel_FButtonSettings.Visible = false;
                    btn_FButton.Visible = false;
                }
            }
            else
            {
                panel_FButtonSettings.Visible = false;
                btn_FButton.Visible = false;
            }

            // The P tab can appear but never opens its panel here; it is always shown with
            // img_BTN_OFF. With P_Btn_Status true and pictureBox_Control_2_status false, the
            // button stays hidden.
            if (P_Btn_Status)
            {
                if (pictureBox_Control_2_status)
                {
                    panel_PButtonSettings.Visible = false;
                    btn_PButton.Visible = true;
                    btn_PButton.BackgroundImage = img_BTN_OFF;
                }
                else
                {
                    panel_PButtonSettings.Visible = false;
                    btn_PButton.Visible = false;
                }
            }
            else
            {
                panel_PButtonSettings.Visible = false;
                btn_PButton.Visible = false;
            }

            if (UpDown_Btn_Status)
            {
                // The up/down panel opens only when F_Btn_Status and P_Btn_Status are both false,
                // whatever the picture-box flags. For example, with F_Btn_Status true,
                // pictureBox_Control_1_status false and P_Btn_Status false, the F tab is hidden
                // and the up/down tab shows inactive, so no settings panel opens. In that branch,
                // panel_UpDownButtonSettings keeps whatever visibility it already had.
                if (F_Btn_Status == false && P_Btn_Status == false)
                {
                    panel_UpDownButtonSettings.Visible = true;
                    panel_UpDownButtonSettings.Size = new System.Drawing.Size(panel_Width, panel_Height);
                    btn_UpDownButton.BackgroundImage = img_BTN_ON;
                    btn_UpDownButton.Visible = true;
                }
                else
                {
                    btn_UpDownButton.BackgroundImage = img_BTN_OFF;
                    btn_UpDownButton.Visible = true;
                }
            }
            else
            {
                panel_UpDownButtonSettings.Visible = false;
                btn_UpDownButton.Visible = false;
            }
            
            panel_FanSettings.Visible = false;
            panel_AutoPowerOnSettings.Visible = false;
            panel_FnSettings.Visible = false;
            panel_Control.Visible = false;
            panel_Recovery.Visible = false;
            panel_User.Visible = false;
            panel_Help.Visible = false;

            btn_SystemInfo.Visible = false;
            btn_HardWareInfo.Visible = false;
            btn_BatterySettings.Visible = false;
            btn_ChargerSettings.Visible = false;
            btn_AutoPowerOnSettings.Visible = false;
            // Fan and Fn tab buttons follow their status flags, but their panels are always hidden
            // when this page opens.
            if (btn_FanSettings_Status) btn_FanSettings.Visible = true; else btn_FanSettings.Visible = false;
            if (btn_FnSettings_Status) btn_FnSettings.Visible = true; else btn_FnSettings.Visible = false;

            // Debug mode shows all five settings tab buttons, overriding the hiding above. Panels
            // and the images of buttons hidden earlier are left as they were.
            if (_isDebug)
            {
                btn_FButton.Visible = true;
                btn_PButton.Visible = true;
                btn_UpDownButton.Visible = true; 
                btn_FanSettings.Visible = true;
                btn_FnSettings.Visible = true;
            }
            btn_Home.Visible = true;

            // Fan and Fn images are always reset to inactive here; the F image is set active only
            // in the branch that opens its panel.
            btn_FanSettings.BackgroundImage = img_BTN_OFF;
            btn_FnSettings.BackgroundImage = img_BTN_OFF;
            _StartShow = false;

        }

        /// <summary>
        /// Opens the control page: panel_Control alone is visible, and every tab button is hidden
        /// apart from btn_Home.
        /// </summary>
        private void panel_ControlMain_Click(object sender, EventArgs e)
        {
            if (!clickSoundWorker.IsBusy) clickSoundWorker.RunWorkerAsync();

            panel_Main.Visible = false;
            panel_SystemInfo.Visible = false;
            panel_HardWareInfo.Visible = false;
            panel_BatterySettings.Visible = false;
            panel_ChargerSettings.Visible = false;
            panel_FButtonSettings.Visible = false;
            panel_PButtonSettings.Visible = false;
            panel_UpDownButtonSettings.Visible = false;
            panel_FanSettings.Visible = false;
            panel_AutoPowerOnSettings.Visible = false;
            panel_FnSettings.Visible = false;
            panel_Control.Visible = true;
            panel_Recovery.Visible = false;
            panel_User.Visible = false;
            panel_Help.Visible = false;

            btn_SystemInfo.Visible = false;
            btn_HardWareInfo.Visible = false;
            btn_BatterySettings.Visible = false;
            btn_ChargerSettings.Visible = false;
            btn_FButton.Visible = false;
            btn_PButton.Visible = false;
            btn_UpDownButton.Visible = false;
            btn_FanSettings.Visible = false;
            btn_AutoPowerOnSettings.Visible = false;
            btn_FnSettings.Visible = false;

            btn_Home.Visible = true;
            panel_Control.Size = new System.Drawing.Size(panel_Width, panel_Height);
            _StartShow = false;
        }
        #endregion
    }
}
