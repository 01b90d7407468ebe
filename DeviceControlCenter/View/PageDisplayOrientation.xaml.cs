/*
 * Lets the user choose a display orientation from a combo box. The chosen index is stored in
 * DeviceStatusViewModel.RotateMode and applied at once through RotateManager.SetDisplay, and the
 * constructor preselects the stored index.
 */
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;

using DeviceControlCenter.ViewModel;


namespace DeviceControlCenter.View
{
    /// <summary>
    /// PageDisplayOrientation.xaml 的交互逻辑
    /// </summary>
    public partial class PageDisplayOrientation : Page
    {
        DisplayManager displayMgr = new DisplayManager();
        public PageDisplayOrientation()
        {
            InitializeComponent();
            ShowsNavigationUI = false;
            try
            {
                UpdateUIStatus();
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(GetType().Name).Debug(
               MethodBase.GetCurrentMethod() + ex.Message + ex.StackTrace);
            }

        }

        private void combobox_orientation_mode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // The index is cast directly to RotateManager.OrientationMode, so the order of the
                // combo box items must match the enum values.
                DeviceStatusViewModel.GetInstance().RotateMode = combobox_orientation_mode.SelectedIndex;
                RotateManager.getInstance().SetDisplay((RotateManager.OrientationMode)DeviceStatusViewModel.GetInstance().RotateMode);
                // Writes back the same index it just stored, so the selection does not change.
                UpdateUIStatus();
            }
            catch (Exception exp)
            {
                log4net.LogManager.GetLogger(GetType().Name).Debug(
                     MethodBase.GetCurrentMethod() + exp.Message + exp.StackTrace);
            }
        }

        private void UpdateUIStatus()
        {
            try
            {
                combobox_orientation_mode.SelectedIndex = DeviceStatusViewModel.GetInstance().RotateMode;
            }
            catch (Exception ex)
            {
               
                 log4net.LogManager.GetLogger("Exception").Info("Exception() :" + ex.Message + ex.StackTrace);
            }
        }
    }
}
