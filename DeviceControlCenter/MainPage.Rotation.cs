/*
 * Toggles screen auto-rotation when the rotate button is clicked, then refreshes the rotate
 * section of the UI. The model named DT395CR takes its current state from the shared
 * DeviceStatusViewModel and drives RotateManager directly. Every other model reads the system
 * setting through PeripheralOperationManager's rotate manager and requests the opposite.
 * Afterwards the view model's Rotate value matches the setting that is actually in effect. Any
 * exception is logged at debug level and not rethrown.
 */
using System;
using DeviceControlCenter.Utils;
using DeviceControlCenter.ViewModel;
using log4net;
using System.Management;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Button = System.Windows.Controls.Button;
using ComboBox = System.Windows.Controls.ComboBox;
using MessageBox = System.Windows.MessageBox;
using RadioButton = System.Windows.Controls.RadioButton;

namespace DeviceControlCenter
{
    public partial class MainPage
    {
        private void btn_rotate_enable_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // An exact, case-sensitive match selects this path; every other model name,
                // including ones that only start with DT395, takes the system-setting path below.
                if (strModelName.Equals("DT395CR"))
                {
                    // The view model's value is the source of truth here, and the result of
                    // SetAutoRotateEnable is not checked, so Rotate flips even if the device call
                    // has no effect.
                    if (DeviceStatusViewModel.GetInstance().Rotate.Equals(ConfigurationManager.VALUE_ON))
                    {
                        DeviceStatusViewModel.GetInstance().Rotate = ConfigurationManager.VALUE_OFF;
                        RotateManager.getInstance().SetAutoRotateEnable(false);
                    }
                    else
                    {
                        DeviceStatusViewModel.GetInstance().Rotate = ConfigurationManager.VALUE_ON;
                        RotateManager.getInstance().SetAutoRotateEnable(true);
                    }
                }
                else
                {
                    // The current state is queried from the system rather than the view model, so
                    // a stale Rotate value cannot cause the toggle to go the wrong way.
                    if (PeripheralOperationManager.getInstance().getRotateManager().IsSystemAutoRotationEnable())
                    {
                        if(PeripheralOperationManager.getInstance().getRotateManager().SetSystemAutoRotation(false))
                        {
                            // On DT370 models the manual orientation combo box is usable only
                            // while auto-rotation is off.
                            if(strModelName.StartsWith("DT370"))
                            {
                                combobox_rotate.IsEnabled = true;
                            }
                            DeviceStatusViewModel.GetInstance().Rotate = ConfigurationManager.VALUE_OFF;
                            LogManager.GetLogger(this.GetType().Name)
                            .Debug(MethodBase.GetCurrentMethod()?.ToString() + "Disable auto rotate success");
                        }
                        else
                        {
                            // When the change fails, Rotate is set back to the unchanged state, ON
                            // in this case, so the UI keeps showing the real setting.
                            DeviceStatusViewModel.GetInstance().Rotate = ConfigurationManager.VALUE_ON;
                            LogManager.GetLogger(this.GetType().Name)
                            .Debug(MethodBase.GetCurrentMethod()?.ToString() + "Disable auto rotate failed");
                        }
                    }
                    else
                    {
                        if(PeripheralOperationManager.getInstance().getRotateManager().SetSystemAutoRotation(true))
                        {
                            if(strModelName.StartsWith("DT370"))
                            {
                                combobox_rotate.IsEnabled = false;
                            }
                            DeviceStatusViewModel.GetInstance().Rotate = ConfigurationManager.VALUE_ON;
                            LogManager.GetLogger(this.GetType().Name)
                            .Debug(MethodBase.GetCurrentMethod()?.ToString() + "Enable auto rotate success");
                        }
                        else
                        {
                            DeviceStatusViewModel.GetInstance().Rotate = ConfigurationManager.VALUE_OFF;
                            LogManager.GetLogger(this.GetType().Name)
                            .Debug(MethodBase.GetCurrentMethod()?.ToString() + "Enable auto rotate failes");
                        }
                    }
                }

                // This runs after either model path, so the rotate controls are redrawn from the
                // updated Rotate value.
                UpdateUIStatus("rotate");
            }
            catch (Exception error)
            {
                LogManager.GetLogger(this.GetType().Name)
                    .Debug(MethodBase.GetCurrentMethod()?.ToString() + error.Message + error.StackTrace);
            }
        }
    }
}
