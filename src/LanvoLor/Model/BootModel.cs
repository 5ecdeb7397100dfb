/*
 * Holds the bindable state of four boot-related settings: boot priority, boot speed, panel-open
 * power-on and USB memory boot. Each has a value, a support state that controls how the item is
 * shown, and a reboot flag, and three of them also carry an option list. Setters raise change
 * notifications only when the value differs. The value setters of the last three items also turn
 * on the main window's apply button; boot priority's value and index setters do not.
 */
using System.Collections.ObjectModel;
using EltaLin;
using LanvoLor.Base;
using LanvoLor.ViewModel;

namespace LanvoLor.Model
{
    public class BootModel : BaseModel
    {
        /// <summary>
        /// Only this support field starts at Support_Hide. The other three start at the enum's
        /// default value until they are assigned.
        /// </summary>
        private ENUM_COMMON_ITEM_SUPPORT _ItemBootPrioritySupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
        private int _ItemBootPrioritySelectValue = 0;
        public int ItemBootPrioritySelectValue
        {
            get
            {
                return _ItemBootPrioritySelectValue;
            }
            set
            {
                if (_ItemBootPrioritySelectValue != value)
                {
                    _ItemBootPrioritySelectValue = value;
                    OnPropertyChanged("ItemBootPrioritySelectValue");
                }
            }
        }

        private int _ItemBootPrioritySelectIndex = 0;
        /// <summary>
        /// Tracked apart from ItemBootPrioritySelectValue. Neither setter updates the other, so
        /// callers have to keep the two in step.
        /// </summary>
        public int ItemBootPrioritySelectIndex
        {
            get
            {
                return _ItemBootPrioritySelectIndex;
            }
            set
            {
                if (_ItemBootPrioritySelectIndex != value)
                {
                    _ItemBootPrioritySelectIndex = value;
                    OnPropertyChanged("ItemBootPrioritySelectIndex");
                }
            }
        }        
        
        public ObservableCollection<SettingModel> ItemBootPriorityList { get; set; }
        public ENUM_COMMON_ITEM_SUPPORT ItemBootPrioritySupport
        {
            get
            {
                return _ItemBootPrioritySupport;
            }
            set
            {
                if (_ItemBootPrioritySupport != value)
                {
                    _ItemBootPrioritySupport = value;
                    OnPropertyChanged("ItemBootPrioritySupport");
                }
            }
        }
        /// <summary>
        /// The reboot flags are plain auto-properties with no change notification. The constructor
        /// sets every one of them to Enum_False.
        /// </summary>
        public EnumTrueFalse ItemBootPriorityReboot { get; set; }


        private int _ItemBootSpeedValue = 0;
        public int ItemBootSpeedValue
        {
            get
            {
                return _ItemBootSpeedValue;
            }
            set
            {
                if (_ItemBootSpeedValue != value)
                {
                    _ItemBootSpeedValue = value;
                    OnPropertyChanged("ItemBootSpeedValue");
                    // The equality check above means that assigning the current value again leaves
                    // the apply button untouched; setting 2 when the value is already 2 does
                    // nothing.
                    MainWindowViewModel.Instance.ApplyButtonEnable = true;
                }
            }
        }        
        
        /// <summary>
        /// The list properties raise no notification when replaced, so binding targets follow only
        /// changes made inside the collection object they were bound to.
        /// </summary>
        public ObservableCollection<SettingModel> ItemBootSpeedList { get; set; }
        private ENUM_COMMON_ITEM_SUPPORT _ItemBootSpeedSupport;
        public ENUM_COMMON_ITEM_SUPPORT ItemBootSpeedSupport
        {
            get
            {
                return _ItemBootSpeedSupport;
            }
            set
            {
                if (_ItemBootSpeedSupport != value)
                {
                    _ItemBootSpeedSupport = value;
                    OnPropertyChanged("ItemBootSpeedSupport");
                }
            }
        }

        public EnumTrueFalse ItemBootSpeedReboot { get; set; }


        private int _ItemPanelOpenPowerOnValue = 0;
        public int ItemPanelOpenPowerOnValue
        {
            get
            {
                return _ItemPanelOpenPowerOnValue;
            }
            set
            {
                if (_ItemPanelOpenPowerOnValue != value)
                {
                    _ItemPanelOpenPowerOnValue = value;
                    OnPropertyChanged("ItemPanelOpenPowerOnValue");
                    MainWindowViewModel.Instance.ApplyButtonEnable = true;
                }
            }
        }
        
        private ENUM_COMMON_ITEM_SUPPORT _ItemPanelOpenPowerOnSupport;
        public ENUM_COMMON_ITEM_SUPPORT ItemPanelOpenPowerOnSupport
        {
            get
            {
                return _ItemPanelOpenPowerOnSupport;
            }
            set
            {
                if (_ItemPanelOpenPowerOnSupport != value)
                {
                    _ItemPanelOpenPowerOnSupport = value;
                    OnPropertyChanged("ItemPanelOpenPowerOnSupport");
                }
            }
        }

        public EnumTrueFalse ItemPanelOpenPowerOnReboot { get; set; }

        private int _ItemUSBMemoryBootValue = 0;
        public int ItemUSBMemoryBootValue
        {
            get
            {
                return _ItemUSBMemoryBootValue;
            }
            set
            {
                if (_ItemUSBMemoryBootValue != value)
                {
                    _ItemUSBMemoryBootValue = value;
                    OnPropertyChanged("ItemUSBMemoryBootValue");
                    MainWindowViewModel.Instance.ApplyButtonEnable = true;
                }
            }
        }
        
        public ObservableCollection<SettingModel> ItemUSBMemoryBootList { get; set; }
        private ENUM_COMMON_ITEM_SUPPORT _ItemUSBMemoryBootSupport;
        public ENUM_COMMON_ITEM_SUPPORT ItemUSBMemoryBootSupport
        {
            get
            {
                return _ItemUSBMemoryBootSupport;
            }
            set
            {
                if (_ItemUSBMemoryBootSupport != value)
                {
                    _ItemUSBMemoryBootSupport = value;
                    OnPropertyChanged("ItemUSBMemoryBootSupport");
                }
            }
        }

        public EnumTrueFalse ItemUSBMemoryBootReboot { get; set; }


        /// <summary>
        /// Creates the three option lists so they are never null before data arrives, and clears
        /// the reboot flags.
        /// </summary>
        public BootModel()
        {
            ItemBootPriorityReboot = EnumTrueFalse.Enum_False;
            ItemBootSpeedReboot = EnumTrueFalse.Enum_False;
            ItemPanelOpenPowerOnReboot = EnumTrueFalse.Enum_False;
            ItemUSBMemoryBootReboot = EnumTrueFalse.Enum_False;

            ItemBootSpeedList = new ObservableCollection<SettingModel>();
            ItemBootPriorityList = new ObservableCollection<SettingModel>();
            ItemUSBMemoryBootList = new ObservableCollection<SettingModel>();
        }
    }
}
