using System.Collections.ObjectModel;
using LanvoLor.Base;
using LanvoLor.ViewModel;
using EltaLin;

namespace LanvoLor.Model
{
    /// <summary>
    /// Keyboard Page 要使用到的 Model
    /// </summary>
    public class KeyboardModel : BaseModel
    {
        /// <summary>
        /// 存放 Fn Key Mode 的值
        /// </summary>
        private int _ItemFunctionKeysModeValue;

        /// <summary>
        /// Fn Key Mode 的值
        /// </summary>
        public int ItemFunctionKeysModeValue
        {
            get { return _ItemFunctionKeysModeValue; }
            set
            {
                // Only an actual change raises PropertyChanged and enables Apply. Any changed
                // assignment does this, including one made while loading data.
                if (_ItemFunctionKeysModeValue != value)
                {
                    _ItemFunctionKeysModeValue = value;
                    OnPropertyChanged("ItemFunctionKeysModeValue");
                    MainWindowViewModel.Instance.ApplyButtonEnable = true;
                }
            }
        }

        /// <summary>
        /// 存放 Fn Key Mode 的支援狀態
        /// </summary>
        private ENUM_COMMON_ITEM_SUPPORT _ItemFunctionKeysModeSupport;

        /// <summary>
        /// Fn Key Mode 的支援狀態
        /// </summary>
        public ENUM_COMMON_ITEM_SUPPORT ItemFunctionKeysModeSupport
        {
            get { return _ItemFunctionKeysModeSupport; }
            set
            {
                // A change in support state updates bindings but does not enable Apply.
                if (_ItemFunctionKeysModeSupport != value)
                {
                    _ItemFunctionKeysModeSupport = value;
                    OnPropertyChanged("ItemFunctionKeysModeSupport");
                }
            }
        }

        /// <summary>
        /// Fn Key Mode 的清單
        /// </summary>
        public ObservableCollection<SettingModel> ItemFunctionKeysModeList { get; set; }

        /// <summary>
        /// Fn Key Mode 是否要 Reboot 的旗標
        /// </summary>
        public EnumTrueFalse ItemFunctionKeysModeReboot { get; set; }

        /// <summary>
        /// 存放 Wake up On Keyboard 的值
        /// </summary>
        private int _ItemWakeupOnKeyboardValue;

        /// <summary>
        /// Wake up On Keyboard 的值
        /// </summary>
        public int ItemWakeupOnKeyboardValue
        {
            get { return _ItemWakeupOnKeyboardValue; }
            set
            {
                if (_ItemWakeupOnKeyboardValue != value)
                {
                    // Like the Fn key mode, any changed assignment enables Apply, whether it comes
                    // from the user or from loading.
                    _ItemWakeupOnKeyboardValue = value;
                    OnPropertyChanged("ItemWakeupOnKeyboardValue");
                    MainWindowViewModel.Instance.ApplyButtonEnable = true;
                }
            }
        }

        /// <summary>
        /// 存放 Wake up On Keyboard 的支援狀態
        /// </summary>
        private ENUM_COMMON_ITEM_SUPPORT _ItemWakeupOnKeyboardSupport;

        /// <summary>
        /// Wake up On Keyboard 的支援狀態
        /// </summary>
        public ENUM_COMMON_ITEM_SUPPORT ItemWakeupOnKeyboardSupport
        {
            get { return _ItemWakeupOnKeyboardSupport; }
            set
            {
                if (_ItemWakeupOnKeyboardSupport != value)
                {
                    _ItemWakeupOnKeyboardSupport = value;
                    OnPropertyChanged("ItemWakeupOnKeyboardSupport");
                }
            }
        }

        /// <summary>
        /// Wake up On Keyboard 是否要 Reboot 的旗標
        /// </summary>
        public EnumTrueFalse ItemWakeupOnKeyboardReboot { get; set; }

        /// <summary>
        /// 建構式
        /// </summary>
        public KeyboardModel()
        {
            // Reboot flags start false, so no restart is asked for until loaded data says so. The
            // list starts empty so loading code can add to it.
            ItemFunctionKeysModeReboot = EnumTrueFalse.Enum_False;
            ItemWakeupOnKeyboardReboot = EnumTrueFalse.Enum_False;
            ItemFunctionKeysModeList = new ObservableCollection<SettingModel>();
        }
    }
}
