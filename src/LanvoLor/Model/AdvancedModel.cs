/*
 * Holds eight advanced firmware sub-settings, each with a value, a support state and a reboot
 * flag, plus an aggregate ItemAllAdvancedValue that both summarizes and drives them. Each
 * sub-value setter raises PropertyChanged, recomputes the aggregate through
 * SetItemAllAdvancedValue and enables the main window's Apply button. Setting the aggregate to 0
 * or 2 pushes a matching value into every shown sub-item, and each of those writes re-enters
 * SetItemAllAdvancedValue. Only items whose support is Support_Show take part in either direction.
 * Memory performance is translated between its speed enum and 0 or 1.
 */
using EltaLin;
using LanvoLor.Base;
using System.Collections.ObjectModel;

namespace LanvoLor.Model
{
    /// <summary>
    /// 该策略包括8个子策略，各子策略启用/禁用的组合方式等同于一个Dword型策略的位含义
    /// </summary>
    public class AdvancedModel : BaseModel
    {
        /// <summary>
        /// 8个子策略各值的组合(和Registry一样，独立包一层，区分对应值是否全部相同)
        /// </summary>
        private int _ItemAllAdvancedValue;
        /// <summary>
        /// Aggregate states: 0 when every shown item is 0, 2 when they all agree on some other
        /// value, and 1 when they differ. Writing 0 or 2 sets each shown item to 0 or 1. Writing 1
        /// only records the mixed state.
        /// </summary>
        public int ItemAllAdvancedValue
        {
            get
            {
                return _ItemAllAdvancedValue;
            }
            set
            {
                if (_ItemAllAdvancedValue != value)
                {
                    this._ItemAllAdvancedValue = value;
                    OnPropertyChanged("ItemAllAdvancedValue");
                    // Value 1 is the mixed state that SetItemAllAdvancedValue writes back during
                    // recomputation. It must not cascade, or every recomputation would overwrite
                    // all items.
                    if (1 != value)
                    {
                        // Example with two shown items, both 0, when 2 is written. The first item
                        // becomes 1, and its recomputation sees 1 and 0 and writes 1. The second
                        // item then becomes 1, its recomputation writes 2, and that nested cascade
                        // finds both items already 1 and stops, leaving 2.
                        if (2 == value) { value = 1; }
                        #region item value set
                        // Items are written in the same order that SetItemAllAdvancedValue scans
                        // them.
                        if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == this.ItemCoreMultiProcessignSupport)
                        {
                            ItemCoreMultiProcessignValue = value;
                        }
                        if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == this.ItemWebCameraSupport)
                        {
                            ItemWebCameraValue = value;
                        }
                        if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == this.ItemPowerButtonLampSupport)
                        {
                            ItemPowerButtonLampValue = value;
                        }
                        if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == this.ItemSDHostControllerSupport)
                        {
                            ItemSDHostControllerValue = value;
                        }
                        if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == this._ItemWirelessWANSupport)
                        {
                            ItemWirelessWANValue = value;
                        }
                        if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == this.ItemTurboBoostSupport)
                        {
                            ItemTurboBoostValue = value;
                        }
                        if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == ItemMemoryPerformanceSupport)
                        {
                            // Memory performance stores a speed enum rather than 0 or 1: 1 selects
                            // Memory_Speed_Performance, and 0 selects Memory_Speed_BatteryLife.
                            if (1 == value)
                            {
                                ItemMemoryPerformanceValue = (int)ENUM_MEMORY_SPEED_TYPE.Memory_Speed_Performance;
                            }
                            else
                            {
                                ItemMemoryPerformanceValue = (int)ENUM_MEMORY_SPEED_TYPE.Memory_Speed_BatteryLife;
                            }
                        }
                        if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == this.ItemCriticalBatteryWakeupSupport)
                        {
                            ItemCriticalBatteryWakeupValue = value;
                        }
                        #endregion
                    }
                }
            }
        }

        /// <summary>
        /// Starts at Support_Hide, like every support state in this class.
        /// </summary>
        private ENUM_COMMON_ITEM_SUPPORT _ItemAllAdvancedSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
        public ENUM_COMMON_ITEM_SUPPORT ItemAllAdvancedSupport
        {
            get
            {
                return _ItemAllAdvancedSupport;
            }
            set
            {
                if (_ItemAllAdvancedSupport != value)
                {
                    _ItemAllAdvancedSupport = value;
                    OnPropertyChanged("ItemAllAdvancedSupport");
                }
            }
        }

        /// <summary>
        /// 子策略1（CPU数）
        /// </summary>
        #region ItemCoreMultiProcessignValue
        #region value
        private int _ItemCoreMultiProcessignValue;
        /// <summary>
        /// Acts only on a real change. The equality guard is also what ends the cascade, because
        /// re-setting an item to its current value does nothing, so a re-entered aggregate write
        /// settles.
        /// </summary>
        public int ItemCoreMultiProcessignValue
        {
            get
            {
                return _ItemCoreMultiProcessignValue;
            }
            set
            {
                if (_ItemCoreMultiProcessignValue != value)
                {
                    _ItemCoreMultiProcessignValue = value;
                    OnPropertyChanged("ItemCoreMultiProcessignValue");

                    // Runs after the field is stored, so the recomputation sees the new value.
                    SetItemAllAdvancedValue();
                    // Set on every real change, including changes made by the aggregate's cascade,
                    // not only user edits.
                    ViewModel.MainWindowViewModel.Instance.ApplyButtonEnable = true;
                }
            }
        }
        #endregion
        #region Support
        /// <summary>
        /// Until an item is set to Support_Show, it stays out of both the aggregate computation and
        /// the cascade.
        /// </summary>
        private ENUM_COMMON_ITEM_SUPPORT _ItemCoreMultiProcessignSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
        public ENUM_COMMON_ITEM_SUPPORT ItemCoreMultiProcessignSupport
        {
            get
            {
                return _ItemCoreMultiProcessignSupport;
            }
            set
            {
                if (_ItemCoreMultiProcessignSupport != value)
                {
                    _ItemCoreMultiProcessignSupport = value;
                    OnPropertyChanged("ItemCoreMultiProcessignSupport");
                }
            }
        }
        #endregion
        /// <summary>
        /// true:需要重启
        /// false:不需要重启
        /// </summary>
        public EnumTrueFalse ItemCoreMultiProcessignReboot { get; set; }
        #endregion

        /// <summary>
        /// 子策略2（WEB摄像头）
        /// </summary>
        #region ItemWebCameraValue
        #region Value
        private int _ItemWebCameraValue;
        public int ItemWebCameraValue
        {
            get
            {
                return _ItemWebCameraValue;
            }
            set
            {
                if (_ItemWebCameraValue != value)
                {
                    _ItemWebCameraValue = value;
                    OnPropertyChanged("ItemWebCameraValue");

                    SetItemAllAdvancedValue();  
                    ViewModel.MainWindowViewModel.Instance.ApplyButtonEnable = true;
                }
            }
        }
        #endregion
        #region Support
        private ENUM_COMMON_ITEM_SUPPORT _ItemWebCameraSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
        public ENUM_COMMON_ITEM_SUPPORT ItemWebCameraSupport
        {
            get
            {
                return _ItemWebCameraSupport;
            }
            set
            {
                if (_ItemWebCameraSupport != value)
                {
                    _ItemWebCameraSupport = value;
                    OnPropertyChanged("ItemWebCameraSupport");
                }
            }
        }
        #endregion
        /// <summary>
        /// true:需要重启
        /// false:不需要重启
        /// </summary>
        public EnumTrueFalse ItemWebCameraReboot { get; set; }
        #endregion

        /// <summary>
        /// 子策略3（电源按钮操作指示灯）
        /// </summary>
        #region ItemPowerButtonLampValue
        #region value
        private int _ItemPowerButtonLampValue;
        public int ItemPowerButtonLampValue
        {
            get
            {
                return _ItemPowerButtonLampValue;
            }
            set
            {
                if (_ItemPowerButtonLampValue != value)
                {
                    _ItemPowerButtonLampValue = value;

                    // The new value is copied into the button settings model's InfoModel before
                    // this model raises PropertyChanged, so the power button lamp setting there
                    // stays equal to this one.
                    ViewModel.ButtonSettingViewModel.Instance.InfoModel.ItemPowerButtonLampValue = value;

                    OnPropertyChanged("ItemPowerButtonLampValue");

                    SetItemAllAdvancedValue();  
                    ViewModel.MainWindowViewModel.Instance.ApplyButtonEnable = true;
                }
            }
        }
        #endregion
        #region Support
        private ENUM_COMMON_ITEM_SUPPORT _ItemPowerButtonLampSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
        public ENUM_COMMON_ITEM_SUPPORT ItemPowerButtonLampSupport
        {
            get
            {
                return _ItemPowerButtonLampSupport;
            }
            set
            {
                if (_ItemPowerButtonLampSupport != value)
                {
                    _ItemPowerButtonLampSupport = value;
                    OnPropertyChanged("ItemPowerButtonLampSupport");
                }
            }
        }
        #endregion
        /// <summary>
        /// true:需要重启
        /// false:不需要重启
        /// </summary>
        public EnumTrueFalse ItemPowerButtonLampReboot { get; set; }
        #endregion

        /// <summary>
        /// 子策略4（SD主机控制器）
        /// </summary>
        #region ItemSDHostControllerValue
        #region Value
        private int _ItemSDHostControllerValue;
        public int ItemSDHostControllerValue
        {
            get
            {
                return _ItemSDHostControllerValue;
            }
            set
            {
                if (_ItemSDHostControllerValue != value)
                {
                    _ItemSDHostControllerValue = value;
                    OnPropertyChanged("ItemSDHostControllerValue");

                    SetItemAllAdvancedValue();
                    ViewModel.MainWindowViewModel.Instance.ApplyButtonEnable = true;
                }
            }
        }
        #endregion
        #region Support
        private ENUM_COMMON_ITEM_SUPPORT _ItemSDHostControllerSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
        public ENUM_COMMON_ITEM_SUPPORT ItemSDHostControllerSupport
        {
            get
            {
                return _ItemSDHostControllerSupport;
            }
            set
            {
                if (_ItemSDHostControllerSupport != value)
                {
                    _ItemSDHostControllerSupport = value;
                    OnPropertyChanged("ItemSDHostControllerSupport");
                }
            }
        }
        #endregion
        /// <summary>
        /// true:需要重启
        /// false:不需要重启
        /// </summary>
        public EnumTrueFalse ItemSDHostControllerReboot { get; set; }
        #endregion

        /// <summary>
        /// 子策略5（无线WAN）
        /// </summary>
        #region ItemWirelessWANValue
        #region Value
        private int _ItemWirelessWANValue;
        public int ItemWirelessWANValue
        {
            get
            {
                return _ItemWirelessWANValue;
            }
            set
            {
                if (_ItemWirelessWANValue != value)
                {
                    _ItemWirelessWANValue = value;
                    OnPropertyChanged("ItemWirelessWANValue");

                    SetItemAllAdvancedValue();  
                    ViewModel.MainWindowViewModel.Instance.ApplyButtonEnable = true;
                }
            }
        }
        #endregion
        #region Support
        private ENUM_COMMON_ITEM_SUPPORT _ItemWirelessWANSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
        public ENUM_COMMON_ITEM_SUPPORT ItemWirelessWANSupport
        {
            get
            {
                return _ItemWirelessWANSupport;
            }
            set
            {
                if (_ItemWirelessWANSupport != value)
                {
                    _ItemWirelessWANSupport = value;
                    OnPropertyChanged("ItemWirelessWANSupport");
                }
            }
        }
        #endregion
        /// <summary>
        /// true:需要重启
        /// false:不需要重启
        /// </summary>
        public EnumTrueFalse ItemWirelessWANReboot { get; set; }
        #endregion

        /// <summary>
        /// 子策略6（Turbo Boost）
        /// </summary>
        #region ItemTurboBoostValue
        #region value
        private int _ItemTurboBoostValue;
        public int ItemTurboBoostValue
        {
            get
            {
                return _ItemTurboBoostValue;
            }
            set
            {
                if (_ItemTurboBoostValue != value)
                {
                    _ItemTurboBoostValue = value;
                    OnPropertyChanged("ItemTurboBoostValue");

                    SetItemAllAdvancedValue();
                    ViewModel.MainWindowViewModel.Instance.ApplyButtonEnable = true;
                }
            }
        }
        #endregion
        #region Support
        private ENUM_COMMON_ITEM_SUPPORT _ItemTurboBoostSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
        public ENUM_COMMON_ITEM_SUPPORT ItemTurboBoostSupport
        {
            get
            {
                return _ItemTurboBoostSupport;
            }
            set
            {
                if (_ItemTurboBoostSupport != value)
                {
                    _ItemTurboBoostSupport = value;
                    OnPropertyChanged("ItemTurboBoostSupport");
                }
            }
        }
        #endregion
        /// <summary>
        /// true:需要重启
        /// false:不需要重启
        /// </summary>
        public EnumTrueFalse ItemTurboBoostReboot { get; set; }
        #endregion

        /// <summary>
        /// 子策略7（Maximum memory performance）
        /// </summary>
        #region ItemMemoryPerformanceValue
        #region Value
        private int _ItemMemoryPerformanceValue;
        /// <summary>
        /// Holds an ENUM_MEMORY_SPEED_TYPE value as an int. For the aggregate,
        /// Memory_Speed_BatteryLife counts as 0 and any other value counts as 1.
        /// </summary>
        public int ItemMemoryPerformanceValue
        {
            get
            {
                return _ItemMemoryPerformanceValue;
            }
            set
            {
                if (_ItemMemoryPerformanceValue != value)
                {
                    _ItemMemoryPerformanceValue = value;
                    OnPropertyChanged("ItemMemoryPerformanceValue");

                    SetItemAllAdvancedValue(); 
                    ViewModel.MainWindowViewModel.Instance.ApplyButtonEnable = true;
                }
            }
        }
        #endregion
        #region list
        /// <summary>
        /// Created empty by the constructor; nothing in this class adds options to it.
        /// </summary>
        public ObservableCollection<SettingModel> ItemMemoryPerformanceList { get; set; }
        #endregion
        #region Support
        private ENUM_COMMON_ITEM_SUPPORT _ItemMemoryPerformanceSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
        public ENUM_COMMON_ITEM_SUPPORT ItemMemoryPerformanceSupport
        {
            get
            {
                return _ItemMemoryPerformanceSupport;
            }
            set
            {
                if (_ItemMemoryPerformanceSupport != value)
                {
                    _ItemMemoryPerformanceSupport = value;
                    OnPropertyChanged("ItemMemoryPerformanceSupport");
                }
            }
        }
        #endregion
        /// <summary>
        /// true:需要重启
        /// false:不需要重启
        /// </summary>
        public EnumTrueFalse ItemMemoryPerformanceReboot { get; set; }
        #endregion

        /// <summary>
        /// 子策略8（Critical Battery Wake up）
        /// </summary>
        #region ItemCriticalBatteryWakeupValue
        #region Value
        private int _ItemCriticalBatteryWakeupValue;
        public int ItemCriticalBatteryWakeupValue
        {
            get
            {
                return _ItemCriticalBatteryWakeupValue;
            }
            set
            {
                if (_ItemCriticalBatteryWakeupValue != value)
                {
                    _ItemCriticalBatteryWakeupValue = value;
                    OnPropertyChanged("ItemCriticalBatteryWakeupValue");

                    SetItemAllAdvancedValue();  
                    ViewModel.MainWindowViewModel.Instance.ApplyButtonEnable = true;
                }
            }
        }
        #endregion
        #region TabHasThisPolicy
        private ENUM_COMMON_ITEM_SUPPORT _ItemCriticalBatteryWakeupSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
        public ENUM_COMMON_ITEM_SUPPORT ItemCriticalBatteryWakeupSupport
        {
            get
            {
                return _ItemCriticalBatteryWakeupSupport;
            }
            set
            {
                if (_ItemCriticalBatteryWakeupSupport != value)
                {
                    _ItemCriticalBatteryWakeupSupport = value;
                    OnPropertyChanged("ItemCriticalBatteryWakeupSupport");
                }
            }
        }
        #endregion
        /// <summary>
        /// true:需要重启
        /// false:不需要重启
        /// </summary>
        public EnumTrueFalse ItemCriticalBatteryWakeupReboot { get; set; }
        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        public AdvancedModel()
        {
            // The list is created here so bindings never see null. All eight reboot flags start at
            // Enum_False.
            ItemMemoryPerformanceList = new ObservableCollection<SettingModel>();
            this.ItemCoreMultiProcessignReboot = EnumTrueFalse.Enum_False;
            this.ItemWebCameraReboot = EnumTrueFalse.Enum_False;
            this.ItemPowerButtonLampReboot = EnumTrueFalse.Enum_False;
            this.ItemSDHostControllerReboot = EnumTrueFalse.Enum_False;
            this.ItemTurboBoostReboot = EnumTrueFalse.Enum_False;
            this.ItemWirelessWANReboot = EnumTrueFalse.Enum_False;
            this.ItemMemoryPerformanceReboot = EnumTrueFalse.Enum_False;
            this.ItemCriticalBatteryWakeupReboot = EnumTrueFalse.Enum_False;
        }

        /// <summary>
        /// Recomputes the aggregate from the shown items in a fixed order. commonValue takes the
        /// first shown item's value. IsAllSame turns false at the first shown item that differs,
        /// and later items are then skipped. Examples: 1,1,1 gives 2; 0,0 gives 0; 0,1 gives 1.
        /// With no shown item, commonValue stays -1 and hasCommonValue stays false, so the result
        /// is 2.
        /// </summary>
        private void SetItemAllAdvancedValue()
        {
            int commonValue = -1;
            bool hasCommonValue = false;
            bool IsAllSame = true;
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == this.ItemCoreMultiProcessignSupport)
            {
                if (IsAllSame)
                {
                    // hasCommonValue keeps the -1 starting value from being compared: the first
                    // shown item always seeds commonValue.
                    if (hasCommonValue && commonValue != ItemCoreMultiProcessignValue)
                    {
                        IsAllSame = false;
                    }
                    else
                    {
                        commonValue = ItemCoreMultiProcessignValue;
                        hasCommonValue = true;
                    }
                }
            }
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == this.ItemWebCameraSupport)
            {
                if (IsAllSame)
                {
                    if (hasCommonValue && commonValue != ItemWebCameraValue)
                    {
                        IsAllSame = false;
                    }
                    else
                    {
                        commonValue = ItemWebCameraValue;
                        hasCommonValue = true;
                    }
                }
            }
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == this.ItemPowerButtonLampSupport)
            {
                if (IsAllSame)
                {
                    if (hasCommonValue && commonValue != ItemPowerButtonLampValue)
                    {
                        IsAllSame = false;
                    }
                    else
                    {
                        commonValue = ItemPowerButtonLampValue;
                        hasCommonValue = true;
                    }
                }
            }
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == this.ItemSDHostControllerSupport)
            {
                if (IsAllSame)
                {
                    if (hasCommonValue && commonValue != ItemSDHostControllerValue)
                    {
                        IsAllSame = false;
                    }
                    else
                    {
                        commonValue = ItemSDHostControllerValue;
                        hasCommonValue = true;
                    }
                }
            }
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == this.ItemWirelessWANSupport)
            {
                if (IsAllSame)
                {
                    if (hasCommonValue && commonValue != ItemWirelessWANValue)
                    {
                        IsAllSame = false;
                    }
                    else
                    {
                        commonValue = ItemWirelessWANValue;
                        hasCommonValue = true;
                    }
                }
            }
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == this.ItemTurboBoostSupport)
            {
                if (IsAllSame)
                {
                    if (hasCommonValue && commonValue != ItemTurboBoostValue)
                    {
                        IsAllSame = false;
                    }
                    else
                    {
                        commonValue = ItemTurboBoostValue;
                        hasCommonValue = true;
                    }
                }
            }
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == this.ItemMemoryPerformanceSupport)
            {
                if (IsAllSame)
                {
                    // The speed enum is mapped to 0 or 1 before comparing. Example:
                    // Memory_Speed_Performance maps to 1, so it matches the other items when they
                    // are all 1.
                    if (hasCommonValue && commonValue != (((int)ENUM_MEMORY_SPEED_TYPE.Memory_Speed_BatteryLife == ItemMemoryPerformanceValue) ? 0 : 1))
                    {
                        IsAllSame = false;
                    }
                    else
                    {
                        commonValue = ((int)ENUM_MEMORY_SPEED_TYPE.Memory_Speed_BatteryLife == ItemMemoryPerformanceValue) ? 0 : 1;
                        hasCommonValue = true;
                    }
                }
            }
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == this.ItemCriticalBatteryWakeupSupport)
            {
                if (IsAllSame)
                {
                    if (hasCommonValue && commonValue != ItemCriticalBatteryWakeupValue)
                    {
                        IsAllSame = false;
                    }
                    else
                    {
                        commonValue = ItemCriticalBatteryWakeupValue;
                        hasCommonValue = true;
                    }
                }
            }
            // Writing through the property raises PropertyChanged only when the aggregate actually
            // changes.
            if (!IsAllSame)
            {
                ItemAllAdvancedValue = 1;
            }
            else
            {
                // When every shown item already agrees on 0 or 1, the cascade this write can start
                // finds nothing to change.
                ItemAllAdvancedValue = (0 == commonValue) ? 0 : 2;
            }
        }
    }
}
