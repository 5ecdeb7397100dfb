/*
 * Holds the CPU frequency mode setting for a settings tab: the selected value, whether the item is
 * shown, its option list and whether a change needs a reboot. Support starts as Support_Hide and
 * the reboot flag as Enum_False.
 */
using System.Collections.ObjectModel;
using Microsoft.Win32;
using System.Windows;

using LanvoLor.Base;
using ZenveLia;
using LanvoLor.ViewModel;

using EltaLin;

namespace LanvoLor.Model
{
    public class CPUModel : BaseModel
    {
        private int _ItemCPUFrenquencyModeValue;
      
        private ENUM_COMMON_ITEM_SUPPORT _ItemCPUFrenquencyModeSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;

        public int ItemCPUFrenquencyModeValue
        {
            get
            {
                return this._ItemCPUFrenquencyModeValue;
            }
            set
            {
                if (this._ItemCPUFrenquencyModeValue != value)
                {
                    this._ItemCPUFrenquencyModeValue = value;
                    this.OnPropertyChanged("ItemCPUFrenquencyModeValue");

                    // A real change turns on the main window's Apply button, so setting 2 when the
                    // value is already 2 does nothing. The button is never turned off here.
                    MainWindowViewModel.Instance.ApplyButtonEnable = true;
                }
            }
        }

        public ENUM_COMMON_ITEM_SUPPORT ItemCPUFrenquencyModeSupport
        {
            get
            {
                return this._ItemCPUFrenquencyModeSupport;
            }
            set
            {
                if (this._ItemCPUFrenquencyModeSupport != value)
                {
                    this._ItemCPUFrenquencyModeSupport = value;
                    this.OnPropertyChanged("ItemCPUFrenquencyModeSupport");
                }
            }
        }

        /// <summary>
        /// Created empty in the constructor, so it is never null for a new model; a data access
        /// class fills it.
        /// </summary>
        public ObservableCollection<SettingModel> ItemCPUFrenquencyModeList { get; set; }

        public EnumTrueFalse ItemCPUFrenquencyModeReboot { get; set; }

        public CPUModel()
        {
            this.ItemCPUFrenquencyModeList = new ObservableCollection<SettingModel>();
            this.ItemCPUFrenquencyModeReboot = EnumTrueFalse.Enum_False;
        }
    }
}
