/*
 * Holds bindable state for four sleep-and-charge settings: a main enable switch with an option
 * list, a charge sound, a battery charge limit with a reading of current power, and a toast
 * notification. Each setting pairs one or more values with a support state and a reboot flag; the
 * constructor sets every reboot flag to false and creates the empty option list. Setters notify
 * only on a real change, and the user-facing value setters also turn on the shared apply button in
 * MainWindowViewModel, while support states, texts and the power reading do not. The battery limit
 * keeps its percent text in step with it.
 */
using System;
using System.Collections.ObjectModel;
using LanvoLor.Base;
using EltaLin;


namespace LanvoLor.Model
{
    public class SleepChargeModel : BaseModel
    {
        public SleepChargeModel()
            : base()
        {
            ItemSleepChargeList = new ObservableCollection<SettingModel>();
            ItemSleepChargeReboot = EnumTrueFalse.Enum_False;
            ItemSleepMusicReboot = EnumTrueFalse.Enum_False;
            ItemSleepChargeBatteryReboot = EnumTrueFalse.Enum_False;
            ItemSleepToastReboot = EnumTrueFalse.Enum_False;
        }

        #region ItemSleepCharge

        private int _ItemSleepChargeEnableValue;
        public int ItemSleepChargeEnableValue
        {
            get { return _ItemSleepChargeEnableValue; }
            set
            {
                // Equal values skip the body, so assigning the current value again neither
                // notifies nor enables Apply; the setters below follow the same pattern.
                if (_ItemSleepChargeEnableValue != value)
                {
                    _ItemSleepChargeEnableValue = value;
                    OnPropertyChanged("ItemSleepChargeEnableValue");
                    ViewModel.MainWindowViewModel.Instance.ApplyButtonEnable = true;
                }
            }
        }

        /// <summary>
        /// Starts at 1, while the other integer values in this class start at 0.
        /// </summary>
        private int _ItemSleepChargeListValue = 1;
        public int ItemSleepChargeListValue
        {
            get { return _ItemSleepChargeListValue; }
            set
            {
                if (_ItemSleepChargeListValue != value)
                {
                    _ItemSleepChargeListValue = value;
                    OnPropertyChanged("ItemSleepChargeListValue");
                    ViewModel.MainWindowViewModel.Instance.ApplyButtonEnable = true;
                }
            }
        }

        private ENUM_COMMON_ITEM_SUPPORT _ItemSleepChargeSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
        public ENUM_COMMON_ITEM_SUPPORT ItemSleepChargeSupport
        {
            get { return _ItemSleepChargeSupport; }
            set
            {
                if (_ItemSleepChargeSupport != value)
                {
                    _ItemSleepChargeSupport = value;
                    OnPropertyChanged("ItemSleepChargeSupport");
                }
            }
        }

        /// <summary>
        /// Replacing the collection raises no notification; changes to its contents are reported by
        /// the collection itself.
        /// </summary>
        public ObservableCollection<SettingModel> ItemSleepChargeList { get; set; }

        /// <summary>
        /// Plain auto-properties like this reboot flag raise no change notification, so bound views
        /// are not told when they change.
        /// </summary>
        public EnumTrueFalse ItemSleepChargeReboot { get; set; }

        #endregion

        #region 充电提示音

        private int _ItemSleepMusicValue;
        public int ItemSleepMusicValue
        {
            get { return _ItemSleepMusicValue; }
            set
            {
                if (_ItemSleepMusicValue != value)
                {
                    _ItemSleepMusicValue = value;
                    OnPropertyChanged("ItemSleepMusicValue");
                    ViewModel.MainWindowViewModel.Instance.ApplyButtonEnable = true;
                }
            }
        }

        private ENUM_COMMON_ITEM_SUPPORT _ItemSleepMusicSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
        public ENUM_COMMON_ITEM_SUPPORT ItemSleepMusicSupport
        {
            get { return _ItemSleepMusicSupport; }
            set
            {
                if (_ItemSleepMusicSupport != value)
                {
                    _ItemSleepMusicSupport = value;
                    OnPropertyChanged("ItemSleepMusicSupport");
                }
            }
        }

        public EnumTrueFalse ItemSleepMusicReboot { get; set; }

        #endregion

        #region Charge暂停电池充电

        /// <summary>
        /// Unlike the other support states in this class, this one starts shown.
        /// </summary>
        private ENUM_COMMON_ITEM_SUPPORT _ItemSleepChargeBatterySupport = ENUM_COMMON_ITEM_SUPPORT.Support_Show;
        public ENUM_COMMON_ITEM_SUPPORT ItemSleepChargeBatterySupport
        {
            get { return _ItemSleepChargeBatterySupport; }
            set
            {
                if (_ItemSleepChargeBatterySupport != value)
                {
                    _ItemSleepChargeBatterySupport = value;
                    OnPropertyChanged("ItemSleepChargeBatterySupport");
                }
            }
        }

        /// <summary>
        /// This enable switch is separate from the limit value; changing either one turns on Apply.
        /// </summary>
        private int _ItemSleepChargeBatteryEnableValue;
        public int ItemSleepChargeBatteryEnableValue
        {
            get { return _ItemSleepChargeBatteryEnableValue; }
            set
            {
                if (_ItemSleepChargeBatteryEnableValue != value)
                {
                    _ItemSleepChargeBatteryEnableValue = value;
                    OnPropertyChanged("ItemSleepChargeBatteryEnableValue");
                    ViewModel.MainWindowViewModel.Instance.ApplyButtonEnable = true;
                }
            }
        }

        /// <summary>
        /// Starts empty, not null, so the Equals check in the setter can run on the first
        /// assignment.
        /// </summary>
        private string _ItemSleepChargeBatteryLimitText = string.Empty;
        public string ItemSleepChargeBatteryLimitText
        {
            get { return _ItemSleepChargeBatteryLimitText; }
            set
            {
                if (!_ItemSleepChargeBatteryLimitText.Equals(value))
                {
                    _ItemSleepChargeBatteryLimitText = value;
                    OnPropertyChanged("ItemSleepChargeBatteryLimitText");
                }
            }
        }

        /// <summary>
        /// Starts at -1, outside the accepted range, so the first valid assignment always counts as
        /// a change and fills the text.
        /// </summary>
        private double _ItemSleepChargeBatteryLimitValue = -1;
        public double ItemSleepChargeBatteryLimitValue
        {
            get { return _ItemSleepChargeBatteryLimitValue; }
            set
            {
                if (_ItemSleepChargeBatteryLimitValue != value)
                {
                    // Values below 2 or above 99 are dropped silently: the field, the text and the
                    // apply button stay as they were, and no notification is raised.
                    if ((value < 2) || (value > 99))
                        return;

                    _ItemSleepChargeBatteryLimitValue = value;
                    OnPropertyChanged("ItemSleepChargeBatteryLimitValue");
                    // The cast truncates toward zero: 80.7 gives "80%", and 2.0 gives "2%".
                    ItemSleepChargeBatteryLimitText = ((int)_ItemSleepChargeBatteryLimitValue).ToString() + "%";
                    ViewModel.MainWindowViewModel.Instance.ApplyButtonEnable = true;
                }
            }
        }

        /// <summary>
        /// Starts at -1 like the limit but has no range check, and setting it does not enable
        /// Apply.
        /// </summary>
        private double _ItemSleepChargeBatteryPowerValue = -1;
        public double ItemSleepChargeBatteryPowerValue
        {
            get { return _ItemSleepChargeBatteryPowerValue; }
            set
            {
                if (_ItemSleepChargeBatteryPowerValue != value)
                {
                    _ItemSleepChargeBatteryPowerValue = value;
                    // The text is updated, and notifies, before this property's own notification
                    // is raised; 55.9 shows as "55%".
                    ItemSleepChargeBatteryPowerText = ((int)_ItemSleepChargeBatteryPowerValue).ToString() + "%";
                    OnPropertyChanged("ItemSleepChargeBatteryPowerValue");

                }
            }
        }

        private string _ItemSleepChargeBatteryPowerText = string.Empty;
        public string ItemSleepChargeBatteryPowerText
        {
            get { return _ItemSleepChargeBatteryPowerText; }
            set
            {
                // Compared by string value, so assigning an equal but separate string raises
                // nothing.
                if (!_ItemSleepChargeBatteryPowerText.Equals(value))
                {
                    _ItemSleepChargeBatteryPowerText = value;
                    OnPropertyChanged("ItemSleepChargeBatteryPowerText");
                }
            }
        }

        public EnumTrueFalse ItemSleepChargeBatteryReboot { get; set; }

        #endregion

        #region Toast Notification

        private int _ItemSleepToastValue;
        public int ItemSleepToastValue
        {
            get { return _ItemSleepToastValue; }
            set
            {
                if (_ItemSleepToastValue != value)
                {
                    _ItemSleepToastValue = value;
                    OnPropertyChanged("ItemSleepToastValue");
                    ViewModel.MainWindowViewModel.Instance.ApplyButtonEnable = true;
                }
            }
        }

        private ENUM_COMMON_ITEM_SUPPORT _ItemSleepToastSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
        public ENUM_COMMON_ITEM_SUPPORT ItemSleepToastSupport
        {
            get { return _ItemSleepToastSupport; }
            set
            {
                if (_ItemSleepToastSupport != value)
                {
                    _ItemSleepToastSupport = value;
                    OnPropertyChanged("ItemSleepToastSupport");
                }
            }
        }

        public EnumTrueFalse ItemSleepToastReboot { get; set; }

        #endregion

    }
}
