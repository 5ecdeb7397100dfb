/*
 * Shows the battery charge on a progress bar and keeps its two text labels lined up with the bar's
 * current value. A timer asks SleepChargeViewModel to refresh the system power level every second.
 * The timer runs only while the control is loaded and only when the battery item is not hidden.
 * Each change of the bar's value moves the labels again, but only while the control is loaded.
 */
using System.Windows.Controls;
using EltaLin;
using LanvoLor.ViewModel;

namespace LanvoLor.View
{
    /// <summary>
    /// Interaction logic for SleepControl.xaml
    /// </summary>
    public partial class SleepControl : UserControl
    {
        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, not on the UI thread.
        /// </summary>
        private System.Timers.Timer _BatteryTimer;
        /// <summary>
        /// True between Loaded and Unloaded. It stops ValueChanged from repositioning labels while
        /// the control is not shown.
        /// </summary>
        private bool _IsShowing = false;
        public SleepControl()
        {
            InitializeComponent();

            _BatteryTimer = new System.Timers.Timer(); 
            _BatteryTimer.Elapsed += _BatteryTimer_Elapsed;
            _BatteryTimer.Interval = 1000;
            _BatteryTimer.AutoReset = true;

            this.Loaded += (sender, e) =>
                {
                    _IsShowing = true;
                    // The timer starts only when the battery item is not hidden. The labels are
                    // placed once right away rather than waiting for a value change.
                    if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != SleepChargeViewModel.Instance.InfoModel.ItemSleepChargeBatterySupport)
                    {
                        _BatteryTimer.Start(); //开启定时器
                        RefreshPowerTextMargin();
                    }
                };
            this.Unloaded += (sender, e) =>
                {
                    _IsShowing = false;                    
                    // The same support check as in Loaded decides whether to stop the timer.
                    if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != SleepChargeViewModel.Instance.InfoModel.ItemSleepChargeBatterySupport)
                    {
                        _BatteryTimer.Stop(); //关闭定时器
                    }
                };
            this.BatteryProgressBar.ValueChanged += (e, o) =>
            {
                if (_IsShowing)
                {
                    RefreshPowerTextMargin(); 
                }
                  
            };
        }
        /// <summary>
        /// 刷新Progress TextBlock 位置
        /// </summary>
        private void RefreshPowerTextMargin()
        {
            // The bar is split into Maximum-Minimum+1 equal steps, and each label is centred on
            // the point for Value. For example, min 0, max 100 and width 202 give a step of 2.
            // Value 50 puts the centre at 98, so a 40-wide label gets left 78. Value 100 gives
            // 198-20=178, and since 178+40 exceeds 202 the label is pinned right at 162.
            double totalSteps = BatteryProgressBar.Maximum - BatteryProgressBar.Minimum + 1;
            double distance = BatteryProgressBar.ActualWidth / totalSteps;
            System.Windows.Thickness newMargin = this.TextBlock_PowerValue.Margin;

            // The layout is updated first so ActualWidth reflects the label's current text before
            // it is used.
            this.TextBlock_PowerValue.UpdateLayout();
            newMargin.Left = distance * (BatteryProgressBar.Value - 1) - TextBlock_PowerValue.ActualWidth / 2 + TextBlock_PowerValue.ActualWidth > BatteryProgressBar.ActualWidth ? BatteryProgressBar.ActualWidth - TextBlock_PowerValue.ActualWidth :
               distance * (BatteryProgressBar.Value - 1) - TextBlock_PowerValue.ActualWidth / 2;
            // Left edges below zero, such as Value 1 giving -20, are clamped to 0. A NaN result is
            // also clamped to 0.
            if (newMargin.Left < 0 || double.IsNaN(newMargin.Left))
            {
                newMargin.Left = 0;
            }
            TextBlock_PowerValue.Margin = newMargin;

            newMargin = this.TextBlock_PowerDes.Margin;
            // The description label uses the same centring and clamping, based on its own width.
            newMargin.Left = distance * (BatteryProgressBar.Value - 1) - TextBlock_PowerDes.ActualWidth / 2 + TextBlock_PowerDes.ActualWidth > BatteryProgressBar.ActualWidth ? BatteryProgressBar.ActualWidth - TextBlock_PowerDes.ActualWidth :
                distance * (BatteryProgressBar.Value - 1) - TextBlock_PowerDes.ActualWidth / 2;
            if (newMargin.Left < 0 || double.IsNaN(newMargin.Left))
            {
                newMargin.Left = 0;
            }
            TextBlock_PowerDes.Margin = newMargin;
        }

        /// <summary>
        /// 每隔1000ms 刷新电量显示（定时器）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _BatteryTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Runs every 1000 ms while the timer is started.
            SleepChargeViewModel.Instance.RefreshSystemPower();
        }

    }
}
