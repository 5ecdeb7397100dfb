/*
 * Holds the undock sleep setting for a settings tab: the selected value, its support state and a
 * reboot flag. Setting a new value raises its change notification and enables the main window's
 * Apply button. A new support state only raises its notification. Support starts as Support_Hide
 * and the reboot flag as Enum_False.
 */
using Microsoft.Win32;
using System.Windows;

using LanvoLor.Base;
using ZenveLia;
using LanvoLor.ViewModel;

using EltaLin;

namespace LanvoLor.Model
{
    public class UndockModel : BaseModel
    {
        private int _ItemUndockSleepValue;
       
        private ENUM_COMMON_ITEM_SUPPORT _ItemUndockSleepSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;

        public int ItemUndockSleepValue
        {
            get
            {
                return this._ItemUndockSleepValue;
            }
            set
            {
                // An unchanged value is ignored, so it neither notifies nor enables Apply.
                if (this._ItemUndockSleepValue != value)
                {
                    this._ItemUndockSleepValue = value;
                    this.OnPropertyChanged("ItemUndockSleepValue");

                    MainWindowViewModel.Instance.ApplyButtonEnable = true;
                }
            }
        }

        public ENUM_COMMON_ITEM_SUPPORT ItemUndockSleepSupport
        {
            get
            {
                return this._ItemUndockSleepSupport;
            }
            set
            {
                if (this._ItemUndockSleepSupport != value)
                {
                    this._ItemUndockSleepSupport = value;
                    this.OnPropertyChanged("ItemUndockSleepSupport");
                }
            }
        }

        /// <summary>
        /// A plain property with no change notification, unlike the value and support properties.
        /// </summary>
        public EnumTrueFalse ItemUndockSleepReboot { get; set; }

        public UndockModel()
        {
            this.ItemUndockSleepReboot = EnumTrueFalse.Enum_False;
        }
    }
}
