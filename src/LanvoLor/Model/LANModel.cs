/*
 * Holds the state of two LAN settings: wake-up-on-LAN and built-in LAN. Each has a value, a
 * support state and a reboot flag. The value and support setters raise change notifications only
 * when the new value differs. A changed value also switches on the shared Apply button in
 * MainWindowViewModel.
 */
using EltaLin;
using LanvoLor.Base;
using LanvoLor.ViewModel;

namespace LanvoLor.Model
{
    public class LANModel : BaseModel
    {
        // LAN Power On UI基础数据
        private int _ItemWakeupOnLANValue;
        private ENUM_COMMON_ITEM_SUPPORT _ItemWakeupOnLANSupport;
        public int ItemWakeupOnLANValue
        {
            get { return _ItemWakeupOnLANValue; }
            set
            {
                // Assigning the value it already holds neither notifies the view nor enables
                // Apply.
                if (_ItemWakeupOnLANValue != value)
                {
                    _ItemWakeupOnLANValue = value;
                    OnPropertyChanged("ItemWakeupOnLANValue");                    // 改变值
                    MainWindowViewModel.Instance.ApplyButtonEnable = true;
                }
            }
        }
        public ENUM_COMMON_ITEM_SUPPORT ItemWakeupOnLANSupport
        {
            get { return _ItemWakeupOnLANSupport; }
            set
            {
                if (_ItemWakeupOnLANSupport != value)
                {
                    _ItemWakeupOnLANSupport = value;
                    // A change of support state notifies the view but, unlike a value change, does
                    // not enable Apply.
                    OnPropertyChanged("ItemWakeupOnLANSupport");
                }
            }
        }
        /// <summary>
        /// A plain auto-property with no change notification, so bindings do not see later
        /// assignments.
        /// </summary>
        public EnumTrueFalse ItemWakeupOnLANReboot { get; set; }
            // Built In LAN 
        private int _ItemBuiltInLANValue;
        private ENUM_COMMON_ITEM_SUPPORT _ItemBuiltInLANSupport;
        public int ItemBuiltInLANValue
        {
            get { return _ItemBuiltInLANValue; }
            set
            {
                if (_ItemBuiltInLANValue != value)
                {
                    _ItemBuiltInLANValue = value;
                    OnPropertyChanged("ItemBuiltInLANValue");                    // 改变值
                    MainWindowViewModel.Instance.ApplyButtonEnable = true;
                }
            }
        }
        public ENUM_COMMON_ITEM_SUPPORT ItemBuiltInLANSupport
        {
            get { return _ItemBuiltInLANSupport; }
            set
            {
                if (_ItemBuiltInLANSupport != value)
                {
                    _ItemBuiltInLANSupport = value;
                    OnPropertyChanged("ItemBuiltInLANSupport");
                }
            }
        }
        public EnumTrueFalse ItemBuiltInLANReboot { get; set; }


        /// <summary>
        /// Only the reboot flags are set here. Values start at 0, and support fields start at the
        /// enum member whose value is 0.
        /// </summary>
        public LANModel()
        {
            this.ItemWakeupOnLANReboot = EnumTrueFalse.Enum_False;
            this.ItemBuiltInLANReboot = EnumTrueFalse.Enum_False;
        }
    }
}
