/*
 * Edits the low-brightness idle settings held by the shared DeviceStatusViewModel singleton. The
 * constructor copies the five current values into a check box and four text boxes. OK validates
 * the boxes in a fixed order and stops at the first bad one with an error box. Only when all boxes
 * pass does it write every value back and navigate to the main mode page. Cancel navigates there
 * without writing anything.
 */
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;

using DeviceControlCenter.ViewModel;
using log4net;


namespace DeviceControlCenter.View
{
    /// <summary>
    /// PageBrightnessMode.xaml 的交互逻辑
    /// </summary>
    public partial class PageBrightnessMode : Page
    {

        /// <summary>
        /// Filled in the constructor. If fetching it fails, it stays null and UpdateUIStatus leaves
        /// the controls at their XAML defaults.
        /// </summary>
        DeviceStatusViewModel deviceStatusViewModel;
        ILog logger = LogManager.GetLogger("PageBrightnessMode");
        public PageBrightnessMode()
        {
            InitializeComponent();
            ShowsNavigationUI = false;
            try
            {
                deviceStatusViewModel = DeviceStatusViewModel.GetInstance();
                UpdateUIStatus();
            }
            catch (Exception ex)
            {
                logger.Debug(MethodBase.GetCurrentMethod() + ex.Message + ex.StackTrace);
            }
        }

		private void UpdateUIStatus()
		{
            try
            {
                if (deviceStatusViewModel != null)
                {
                   // The view model already holds the values as strings, so they go into the text
                   // boxes without conversion.
                   checkBox_low_brightness_mode.IsChecked = deviceStatusViewModel.LowBrightnessMode;
                   textBox_first_idle_brightness.Text = deviceStatusViewModel.LowBrightnessFirstValue;
                   textBox_first_idle_time.Text = deviceStatusViewModel.LowBrightnessFirstIdleTime;
                   textBox_second_idle_brightness.Text = deviceStatusViewModel.LowBrightnessSecondValue;
                   textBox_second_idle_time.Text = deviceStatusViewModel.LowBrightnessSecondIdleTime;
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger("Exception").Info("Exception() :" + ex.Message + ex.StackTrace);
            }

         
		}

		/// <summary>
		/// Order: first brightness 0 to 100, first idle time at least 0, second brightness 0 to
		/// 100, then second idle time at least 0 and strictly greater than the first. A parse
		/// failure (empty, non-numeric or out of int range) falls into the catch and shows the same
		/// message as the range check, and 0 is accepted although the text says positive.
		/// </summary>
		private void button_ok_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                int firstbrightness =  int.Parse(textBox_first_idle_brightness.Text);
                if( firstbrightness <0 ||  firstbrightness > 100)
                {
                    MessageBox.Show("Please input positive integer between 0-100.", 
                                    "Control Center",
                                    MessageBoxButton.OK,
                                    MessageBoxImage.Error);
                    return; 
                }
            }
            catch {
                MessageBox.Show("Please input positive integer between 0-100.",
                               "Control Center",
                               MessageBoxButton.OK,
                               MessageBoxImage.Error);
                return;
            }
            
            try
            {
                int firstidletime = int.Parse(textBox_first_idle_time.Text);
                if (firstidletime < 0)
                {
                    MessageBox.Show("Please input positive integer.",
                                    "Control Center",
                                    MessageBoxButton.OK,
                                    MessageBoxImage.Error);
                    return;
                }
            }
            catch
            {
                MessageBox.Show("Please input positive integer.",
                               "Control Center",
                               MessageBoxButton.OK,
                               MessageBoxImage.Error);
                return;
            }

            try
            {
                int secondbrightness = int.Parse(textBox_second_idle_brightness.Text);
                if (secondbrightness < 0 || secondbrightness > 100)
                {
                    MessageBox.Show("Please input positive integer between 0-100.",
                                    "Control Center",
                                    MessageBoxButton.OK,
                                    MessageBoxImage.Error);
                    return;
                }
            }
            catch
            {
                MessageBox.Show("Please input positive integer between 0-100.",
                               "Control Center",
                               MessageBoxButton.OK,
                               MessageBoxImage.Error);
                return;
            }

            try
            {
                int secondidletime = int.Parse(textBox_second_idle_time.Text);
                if (secondidletime < 0)
                {
                    MessageBox.Show("Please input positive integer.",
                                    "Control Center",
                                    MessageBoxButton.OK,
                                    MessageBoxImage.Error);
                    return;
                }

                // Parsed again because the earlier value is scoped to its own try block. Example:
                // first idle 30 with second 30 is rejected, while second 31 passes.
                int firstidletime = int.Parse(textBox_first_idle_time.Text);
                if (secondidletime <= firstidletime)
                {
                    MessageBox.Show("Second idle time must be greater than first idle time.",
                                    "Control Center",
                                    MessageBoxButton.OK,
                                    MessageBoxImage.Error);
                    return;
                }
            }
            catch
            {
                MessageBox.Show("Please input positive integer.",
                               "Control Center",
                               MessageBoxButton.OK,
                               MessageBoxImage.Error);
                return;
            }

         
            // After validation all four boxes hold parseable integers, so these checks always
            // pass. The text is stored as typed, not normalized: " 050 " parses as 50 but is saved
            // with its spaces and leading zero.
            if (!string.IsNullOrEmpty(textBox_first_idle_time.Text))
            {    
                deviceStatusViewModel.LowBrightnessFirstIdleTime = textBox_first_idle_time.Text;
            }
            if (!string.IsNullOrEmpty(textBox_first_idle_brightness.Text))
            {
                deviceStatusViewModel.LowBrightnessFirstValue = textBox_first_idle_brightness.Text;
            }

            if (!string.IsNullOrEmpty(textBox_second_idle_time.Text))
            {
                deviceStatusViewModel.LowBrightnessSecondIdleTime = textBox_second_idle_time.Text;
            }
            if (!string.IsNullOrEmpty(textBox_second_idle_brightness.Text))
            {
                deviceStatusViewModel.LowBrightnessSecondValue = textBox_second_idle_brightness.Text;
            }


            // IsChecked is nullable, so an indeterminate (null) state is saved as off.
            if (checkBox_low_brightness_mode.IsChecked == true)
            {
                deviceStatusViewModel.LowBrightnessMode = true;
            }
            else
            {
                deviceStatusViewModel.LowBrightnessMode = false;
            }

            NavigationService.Navigate(PageManager.GetMainModePageUri());
        }

        private void button_cancel_Click(object sender, RoutedEventArgs e)
        {
            // Cancel discards any edits; the view model is only written by OK.
            NavigationService.Navigate(PageManager.GetMainModePageUri());
        }
    }
}
