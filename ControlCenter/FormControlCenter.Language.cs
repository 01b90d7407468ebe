/*
 * Localizes the control center's user interface and returns the user to the home page.
 * update_Language reads Language.xml in _currentPath. Its first lookup picks a key, and its second
 * loads the list for that key into LanguageText. It then fills the labels, navigation buttons,
 * radio buttons, message strings, tray icon and tray menu by calling get_LanguageText repeatedly.
 * The Home button swaps its background image on press and release. On release it shows panel_Main
 * and hides every settings panel and navigation button.
 */
using System.Management;
using System.Runtime.CompilerServices;
using System.Security.Principal;
using System.Windows.Forms;
using Microsoft.Win32;
using SettingSession;

namespace ControlCenter
{
	public partial class FormControlCenter : Form
	{
		/// <summary>
		/// Does nothing if either lookup throws or the list comes back null, so each control keeps
		/// the text it already had.
		/// </summary>
		private void update_Language()
		{
			string xmlPath = _currentPath + "\\Language.xml";
			string text = null;
			try
			{
				// The result of this lookup under "English" and "Value" becomes the key for the
				// next lookup.
				text = XmlDevice.GetDevice(xmlPath, "English", "Value");
				// LanguageText holds the list read for that key and is the only thing the null
				// check below tests.
				LanguageText = XmlDevice.GetDevice(xmlPath, text, "List");
			}
			catch
			{
				// Any exception from either lookup ends up here, which clears LanguageText and
				// skips the assignments below.
				LanguageText = null;
				text = "English";
			}
			if (LanguageText != null)
			{
				// get_LanguageText takes no argument, so the order of these calls is the only
				// thing that ties a text to a control. Adding, removing or reordering a line here
				// must be matched by the same change to the entries in the language list.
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
                // Version captions on the user page follow, then the update and help buttons, then
                // the recovery and on/off labels, all in the same fixed order.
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
				// These two strings are stored in fields rather than on controls, so they are kept
				// for message boxes shown later.
				MessageBox_info1 = get_LanguageText();
				MessageBox_info2 = get_LanguageText();
				// The tray icon tooltip and the tray menu's exit item take the last two texts in
				// the sequence.
				notifyIcon.Text = get_LanguageText();
				exitToolStripMenuItem.Text = get_LanguageText();
			}
		}
		/// <summary>
		/// Shows the pressed image while the mouse button is held down; the release handler
		/// restores it.
		/// </summary>
		private void btn_Home_MouseDown(object sender, MouseEventArgs e)
		{
			btn_Home.BackgroundImage = img_BTN_ON;
		}

		private void btn_Home_MouseUp(object sender, MouseEventArgs e)
		{
			// BackgroundWorker.RunWorkerAsync throws InvalidOperationException while the worker is
			// still running. Because of this check, a fast second click skips the sound instead of
			// failing.
			if (!clickSoundWorker.IsBusy)
			{
				clickSoundWorker.RunWorkerAsync();
			}
			// Restores the unpressed image set on mouse down before the view changes.
			btn_Home.BackgroundImage = img_BTN_OFF;
			// Returns to the home view: only panel_Main stays visible and every settings panel is
			// hidden.
			panel_Main.Visible = true;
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
			panel_Control.Visible = false;
			panel_Recovery.Visible = false;
			panel_User.Visible = false;
			panel_Help.Visible = false;
			// The Home button hides itself along with every section button, since on the main page
			// the main labels act as the navigation.
			btn_Home.Visible = false;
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
		}
	}
}
