/*
 * Holds the bindable state of the optical drive tray lock setting. It has an enable value, a list
 * selection value with its option list, a support state that starts at Support_Hide, and a reboot
 * flag. Both value setters notify only on change and then turn on the main window's apply button.
 */
using System.Collections.ObjectModel;
using EltaLin;
using LanvoLor.Base;
using LanvoLor.ViewModel;

namespace LanvoLor.Model
{
    public class ODDTrayLockModel : BaseModel
    {
        private int _ItemODDTrayLockEnableValue = 0;
        public int ItemODDTrayLockEnableValue
        {
            get
            {
                return _ItemODDTrayLockEnableValue;
            }
            set
            {
                if (_ItemODDTrayLockEnableValue != value)
                {
                    _ItemODDTrayLockEnableValue = value;
                    OnPropertyChanged("ItemODDTrayLockEnableValue");
                    MainWindowViewModel.Instance.ApplyButtonEnable = true;
                }
            }
        }

        private int _ItemODDTrayLockListValue = 0;
        /// <summary>
        /// Separate from the enable value, and its setter enables apply on its own, so changing
        /// either value alone is enough.
        /// </summary>
        public int ItemODDTrayLockListValue
        {
            get
            {
                return _ItemODDTrayLockListValue;
            }
            set
            {
                if (_ItemODDTrayLockListValue != value)
                {
                    _ItemODDTrayLockListValue = value;
                    OnPropertyChanged("ItemODDTrayLockListValue");
                    MainWindowViewModel.Instance.ApplyButtonEnable = true;
                }
            }
        }
        
        private ENUM_COMMON_ITEM_SUPPORT _ItemODDTrayLockSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
        public ENUM_COMMON_ITEM_SUPPORT ItemODDTrayLockSupport
        {
            get
            {
                return _ItemODDTrayLockSupport;
            }
            set
            {
                if (_ItemODDTrayLockSupport != value)
                {
                    _ItemODDTrayLockSupport = value;
                    OnPropertyChanged("ItemODDTrayLockSupport");
                }
            }
        }

        public ObservableCollection<SettingModel> ItemODDTrayLockList { get; set; }

        public EnumTrueFalse ItemODDTrayLockReboot { get; set; }

        /// <summary>
        /// Creates the option list so bindings never see null and clears the reboot flag; both
        /// value fields start at 0.
        /// </summary>
        public ODDTrayLockModel()
        {
            ItemODDTrayLockList = new ObservableCollection<SettingModel>();
            ItemODDTrayLockReboot = EnumTrueFalse.Enum_False;
        }

    }
}
