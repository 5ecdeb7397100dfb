/*
 * Holds the bindable state of a hard-disk-protection settings page. Each item has an on/off or
 * level value, a support state that starts as Support_Hide, and a reboot flag. Setters raise
 * PropertyChanged only when the stored value really changes. Value setters also set
 * MainWindowViewModel.Instance.ApplyButtonEnable to true, while support setters do not, so
 * assigning support states alone never enables apply. The battery, AC and tablet detection values
 * are turned into display text by GetLevelByValue, which uses four strings the constructor reads
 * from the running WPF application's resources.
 */
using EltaLin;
using LanvoLor.Base;
using LanvoLor.ViewModel;

namespace LanvoLor.Model
{
    /// <summary>
    /// Members are grouped per item: a value (int or bool), a support state, a reboot flag and, for
    /// the three detection items, a derived text. Title and 3D viewer entries carry only a support
    /// state.
    /// </summary>
    public class HDDProtectionModel : BaseModel
    {
        #region Attribute

        // ■ 关键项目
        /// <summary>
        /// 关键项目 On/Off
        /// </summary>
        public int ItemHDDProtectionValue
        {
            get
            {
                return _ItemHDDProtectionValue;
            }

            set
            {
                // Assigning the value it already holds does nothing. Reloading 1 over 1, for
                // example, neither notifies nor touches the apply button.
                if (_ItemHDDProtectionValue != value)
                {
                    _ItemHDDProtectionValue = value;
                    OnPropertyChanged(("ItemHDDProtectionValue"));
                    // The setter does not tell a user edit from a load, so any differing value
                    // assigned from code also enables the shared apply button.
                    MainWindowViewModel.Instance.ApplyButtonEnable = true;
                }
            }
        }
        /// <summary>
        /// Starts at 0, so a first load of 0 counts as no change and does not enable apply.
        /// </summary>
        private int _ItemHDDProtectionValue;

        /// <summary>
        /// 关键项目 是否OEM Support
        /// </summary>
        public ENUM_COMMON_ITEM_SUPPORT ItemHDDProtectionSupport
        {
            get
            {
                return _ItemHDDProtectionSupport;
            }

            set
            {
                if (_ItemHDDProtectionSupport != value)
                {
                    _ItemHDDProtectionSupport = value;
                    OnPropertyChanged(("ItemHDDProtectionSupport"));
                }
            }
        }
        /// <summary>
        /// Hidden until a support state is assigned, so a page that is never loaded shows nothing
        /// for this item.
        /// </summary>
        private ENUM_COMMON_ITEM_SUPPORT _ItemHDDProtectionSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;

        /// <summary>
        /// 关键项目 是否需要重启
        /// </summary>
        public EnumTrueFalse ItemHDDProtectionReboot
        {
            // Plain auto-property without change notification; the constructor sets it to
            // Enum_False, and bindings do not see later changes.
            get;

            set;
        }

        // ■ 关键项目提示
        /// <summary>
        /// 关键项目提示 On/Off
        /// </summary>
        public int ItemHDDProtectionMessageValue
        {
            get
            {
                return _ItemHDDProtectionMessageValue;
            }

            set
            {
                // Same pattern as the main item: notify and enable apply only on a real change.
                if (_ItemHDDProtectionMessageValue != value)
                {
                    _ItemHDDProtectionMessageValue = value;
                    OnPropertyChanged(("ItemHDDProtectionMessageValue"));
                    MainWindowViewModel.Instance.ApplyButtonEnable = true;
                }
            }
        }
        private int _ItemHDDProtectionMessageValue;

        /// <summary>
        /// 关键项目提示 是否OEM Support
        /// </summary>
        public ENUM_COMMON_ITEM_SUPPORT ItemHDDProtectionMessageSupport
        {
            get
            {
                return _ItemHDDProtectionMessageSupport;
            }

            set
            {
                if (_ItemHDDProtectionMessageSupport != value)
                {
                    _ItemHDDProtectionMessageSupport = value;
                    OnPropertyChanged(("ItemHDDProtectionMessageSupport"));
                }
            }
        }
        /// <summary>
        /// Starts hidden like every other support state in this model.
        /// </summary>
        private ENUM_COMMON_ITEM_SUPPORT _ItemHDDProtectionMessageSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;

        /// <summary>
        /// 關鍵項目提示 是否需要重啟
        /// </summary>
        public EnumTrueFalse ItemHDDProtectionMessageReboot
        {
            get;

            set;
        }

        // ■ 图标显示

        #region [ItemDisplayIcon]
        /// <summary>
        /// HDDProtectionDisplayIconModel On/Off
        /// </summary>
        public int ItemDisplayIconValue
        {
            get
            {
                return _ItemDisplayIconValue;
            }

            set
            {
                // A changed icon value notifies and enables apply; an unchanged one is ignored.
                if (_ItemDisplayIconValue != value)
                {
                    _ItemDisplayIconValue = value;
                    OnPropertyChanged(("ItemDisplayIconValue"));
                    MainWindowViewModel.Instance.ApplyButtonEnable = true;
                }
            }
        }
        private int _ItemDisplayIconValue;

        /// <summary>
        /// 关键项目 是否OEM Support
        /// </summary>
        public ENUM_COMMON_ITEM_SUPPORT ItemDisplayIconSupport
        {
            get
            {
                return _ItemDisplayIconSupport;
            }

            set
            {
                // Support changes notify the view but leave ApplyButtonEnable alone, because they
                // describe what is shown, not a pending edit.
                if (_ItemDisplayIconSupport != value)
                {
                    _ItemDisplayIconSupport = value;
                    OnPropertyChanged(("ItemDisplayIconSupport"));
                }
            }
        }
        private ENUM_COMMON_ITEM_SUPPORT _ItemDisplayIconSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;

        /// <summary>
        /// 关键项目 是否需要重启
        /// </summary>
        public EnumTrueFalse ItemDisplayIconReboot
        {
            get;

            set;
        }
        #endregion

        #region [ItemDetectionLevelTitle]
        /// <summary>
        /// 侦测层级Title Support
        /// </summary>
        public ENUM_COMMON_ITEM_SUPPORT ItemDetectionLevelTitleSupport
        {
            get
            {
                return _ItemDetectionLevelTitleSupport;
            }

            set
            {
                // Title support has no value or reboot flag; it only controls whether the
                // detection-level heading is shown.
                if (_ItemDetectionLevelTitleSupport != value)
                {
                    _ItemDetectionLevelTitleSupport = value;
                    OnPropertyChanged(("ItemDetectionLevelTitleSupport"));
                }
            }
        }
        private ENUM_COMMON_ITEM_SUPPORT _ItemDetectionLevelTitleSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
        #endregion

        #region [ItemDetectionBattery]
        /// <summary>
        /// HDD Protection Detection Battery Support
        /// </summary>
        public ENUM_COMMON_ITEM_SUPPORT ItemDetectionBatterySupport
        {
            get
            {
                return _ItemDetectionBatterySupport;
            }

            set
            {
                if (_ItemDetectionBatterySupport != value)
                {
                    _ItemDetectionBatterySupport = value;
                    OnPropertyChanged(("ItemDetectionBatterySupport"));
                }
            }
        }
        private ENUM_COMMON_ITEM_SUPPORT _ItemDetectionBatterySupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;

        /// <summary>
        /// HDD Protection Detection Battery Val
        /// </summary>
        public int ItemDetectionBatteryValue
        {
            get
            {
                return _ItemDetectionBatteryValue;
            }

            set
            {
                if (_ItemDetectionBatteryValue != value)
                {
                    _ItemDetectionBatteryValue = value;
                    // Text is refreshed before the value's own notification, so a listener
                    // reacting to ItemDetectionBatteryValue already finds the matching text.
                    ItemDetectionBatteryText = GetLevelByValue(value);
                    OnPropertyChanged(("ItemDetectionBatteryValue"));
                    MainWindowViewModel.Instance.ApplyButtonEnable = true;
                }
            }
        }
        /// <summary>
        /// Starts at -1, so any first assignment other than -1 counts as a change, fills
        /// ItemDetectionBatteryText and enables apply.
        /// </summary>
        private int _ItemDetectionBatteryValue = -1;

        /// <summary>
        /// HDD Protection Detection Battery Text
        /// </summary>
        public string ItemDetectionBatteryText
        {
            get
            {
                return _ItemDetectionBatteryText;
            }

            set
            {
                // Calls Equals on the stored text, so this relies on that field never being null;
                // it starts as string.Empty.
                if (!_ItemDetectionBatteryText.Equals(value))
                {
                    _ItemDetectionBatteryText = value;
                    OnPropertyChanged(("ItemDetectionBatteryText"));
                }
            }
        }
        /// <summary>
        /// Empty until a battery level is assigned that differs from the initial -1.
        /// </summary>
        private string _ItemDetectionBatteryText = string.Empty;

        /// <summary>
        /// HDD Protection Detection Battery Enum_True False
        /// </summary>
        public EnumTrueFalse ItemDetectionBatteryReboot
        {
            get;

            set;
        }
        #endregion

        #region [ItemDetectionAC]
        /// <summary>
        /// HDD Protection Detection AC Support
        /// </summary>
        public ENUM_COMMON_ITEM_SUPPORT ItemDetectionACSupport
        {
            get
            {
                return _ItemDetectionACSupport;
            }

            set
            {
                if (_ItemDetectionACSupport != value)
                {
                    _ItemDetectionACSupport = value;
                    OnPropertyChanged(("ItemDetectionACSupport"));
                }
            }
        }
        private ENUM_COMMON_ITEM_SUPPORT _ItemDetectionACSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;

        /// <summary>
        /// HDD Protection Detection AC Val
        /// </summary>
        public int ItemDetectionACValue
        {
            get
            {
                return _ItemDetectionACValue;
            }

            set
            {
                if (_ItemDetectionACValue != value)
                {
                    _ItemDetectionACValue = value;
                    // Same derivation as battery: a level matching none of the four enum members
                    // leaves this text empty.
                    ItemDetectionACText = GetLevelByValue(value);
                    OnPropertyChanged(("ItemDetectionACValue"));
                    MainWindowViewModel.Instance.ApplyButtonEnable = true;
                }
            }
        }
        /// <summary>
        /// The -1 start makes the first AC level assignment always produce text and notify.
        /// </summary>
        private int _ItemDetectionACValue = -1;

        /// <summary>
        /// HDD Protection Detection AC Text
        /// </summary>
        public string ItemDetectionACText
        {
            get
            {
                return _ItemDetectionACText;
            }

            set
            {
                // Same Equals comparison on the stored AC text; it also depends on that text never
                // being null.
                if (!_ItemDetectionACText.Equals(value))
                {
                    _ItemDetectionACText = value;
                    OnPropertyChanged(("ItemDetectionACText"));
                }
            }
        }
        private string _ItemDetectionACText = string.Empty;

        /// <summary>
        /// HDD Protection Detection AC Enum_True False
        /// </summary>
        public EnumTrueFalse ItemDetectionACReboot
        {
            get;

            set;
        }
        #endregion

        #region [ItemDetectionTablet]
        /// <summary>
        /// HDD Protection Detection Tablet Support
        /// </summary>
        public ENUM_COMMON_ITEM_SUPPORT ItemDetectionTabletSupport
        {
            get
            {
                return _ItemDetectionTabletSupport;
            }

            set
            {
                if (_ItemDetectionTabletSupport != value)
                {
                    _ItemDetectionTabletSupport = value;
                    OnPropertyChanged(("ItemDetectionTabletSupport"));
                }
            }
        }
        private ENUM_COMMON_ITEM_SUPPORT _ItemDetectionTabletSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;

        /// <summary>
        /// HDD Protection Detection Tablet Val
        /// </summary>
        public int ItemDetectionTabletValue
        {
            get
            {
                return _ItemDetectionTabletValue;
            }

            set
            {
                if (_ItemDetectionTabletValue != value)
                {
                    _ItemDetectionTabletValue = value;
                    // Tablet text follows the tablet level in the same order: text first, then the
                    // value's notification, then the apply flag.
                    ItemDetectionTabletText = GetLevelByValue(value);
                    OnPropertyChanged(("ItemDetectionTabletValue"));
                    MainWindowViewModel.Instance.ApplyButtonEnable = true;
                }
            }
        }
        /// <summary>
        /// The -1 start makes the first tablet level assignment always count as a change.
        /// </summary>
        private int _ItemDetectionTabletValue = -1;

        /// <summary>
        /// HDD Protection Detection Tablet Text
        /// </summary>
        public string ItemDetectionTabletText
        {
            get
            {
                return _ItemDetectionTabletText;
            }

            set
            {
                if (!_ItemDetectionTabletText.Equals(value))
                {
                    _ItemDetectionTabletText = value;
                    OnPropertyChanged(("ItemDetectionTabletText"));
                }
            }
        }
        private string _ItemDetectionTabletText = string.Empty;

        /// <summary>
        /// HDD Protection Detection Tablet Enum_True False
        /// </summary>
        public EnumTrueFalse ItemDetectionTabletReboot
        {
            get;

            set;
        }
        #endregion

        #region [ItemRaisedLevelTitle]
        /// <summary>
        /// 被抬高後行为層级Title Support
        /// </summary>
        public ENUM_COMMON_ITEM_SUPPORT ItemRaisedLevelTitleSupport
        {
            get
            {
                return _ItemRaisedLevelTitleSupport;
            }

            set
            {
                if (_ItemRaisedLevelTitleSupport != value)
                {
                    // This heading has only a support state; the raised-behaviour items below have
                    // their own.
                    _ItemRaisedLevelTitleSupport = value;
                    OnPropertyChanged(("ItemRaisedLevelTitleSupport"));
                }
            }
        }
        private ENUM_COMMON_ITEM_SUPPORT _ItemRaisedLevelTitleSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
        #endregion

        #region [ItemRaisedACDisconnected]
        /// <summary>
        /// HDD Protection Raised ACDisconnected Val
        /// </summary>
        public bool ItemRaisedACDisconnectedValue
        {
            get
            {
                return _ItemRaisedACDisconnectedValue;
            }

            set
            {
                // A bool item: only a flip between true and false notifies and enables apply.
                if ( _ItemRaisedACDisconnectedValue != value )
                {
                    _ItemRaisedACDisconnectedValue = value;
                    OnPropertyChanged(("ItemRaisedACDisconnectedValue"));
                    MainWindowViewModel.Instance.ApplyButtonEnable = true;
                }
            }
        }
        private bool _ItemRaisedACDisconnectedValue;

        /// <summary>
        /// HDD Protection Raised ACDisconnected Support
        /// </summary>
        public ENUM_COMMON_ITEM_SUPPORT ItemRaisedACDisconnectedSupport
        {
            get
            {
                return _ItemRaisedACDisconnectedSupport;
            }

            set
            {
                if ( _ItemRaisedACDisconnectedSupport != value )
                {
                    _ItemRaisedACDisconnectedSupport = value;
                    OnPropertyChanged(("ItemRaisedACDisconnectedSupport"));
                }
            }
        }
        private ENUM_COMMON_ITEM_SUPPORT _ItemRaisedACDisconnectedSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;

        /// <summary>
        /// HDD Protection Raised ACDisconnected Enum_True False
        /// </summary>
        public EnumTrueFalse ItemRaisedACDisconnectedReboot
        {
            get;

            set;
        }
        #endregion

        #region [ItemRaisedLidClosed]
        /// <summary>
        /// HDD Protection Raised LidClosed Val
        /// </summary>
        public bool ItemRaisedLidClosedValue
        {
            get
            {
                return _ItemRaisedLidClosedValue;
            }

            set
            {
                // Same bool pattern as AC disconnected: an unchanged value is ignored.
                if ( _ItemRaisedLidClosedValue != value )
                {
                    _ItemRaisedLidClosedValue = value;
                    OnPropertyChanged(("ItemRaisedLidClosedValue"));
                    MainWindowViewModel.Instance.ApplyButtonEnable = true;
                }
            }
        }
        private bool _ItemRaisedLidClosedValue;

        /// <summary>
        /// HDD Protection Raised LidClosed Support
        /// </summary>
        public ENUM_COMMON_ITEM_SUPPORT ItemRaisedLidClosedSupport
        {
            get
            {
                return _ItemRaisedLidClosedSupport;
            }

            set
            {
                if ( _ItemRaisedLidClosedSupport != value )
                {
                    _ItemRaisedLidClosedSupport = value;
                    OnPropertyChanged(("ItemRaisedLidClosedSupport"));
                }
            }
        }
        private ENUM_COMMON_ITEM_SUPPORT _ItemRaisedLidClosedSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;

        /// <summary>
        /// HDD Protection Raised LidClosed Enum_True False
        /// </summary>
        public EnumTrueFalse ItemRaisedLidClosedReboot
        {
            get;

            set;
        }
        #endregion

        #region [_Button3DViewer] Command
        /// <summary>
        /// HDD Protection 3DViewer Support
        /// </summary>
        public ENUM_COMMON_ITEM_SUPPORT ItemButton3DViewerSupport
        {
            get
            {
                return _ItemButton3DViewerSupport;
            }

            set
            {
                // Only the button's visibility state is kept here; this model holds no command.
                if (_ItemButton3DViewerSupport != value)
                {
                    _ItemButton3DViewerSupport = value;
                    OnPropertyChanged(("ItemButton3DViewerSupport"));
                }
            }
        }
        private ENUM_COMMON_ITEM_SUPPORT _ItemButton3DViewerSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
        #endregion

        /// <summary>
        /// 取得层级文字
        /// </summary>
        /// <param name="level"></param>
        /// <returns></returns>
        private string GetLevelByValue ( int level )
        {
            // Each case compares the int level with an ENUM_HDD_PROTECTION_DETECTION_LEVEL member
            // cast to int. Any integer that equals none of the four members falls to string.Empty,
            // which blanks the matching text property.
            switch ( level )
            {
                case (int)ENUM_HDD_PROTECTION_DETECTION_LEVEL.HDD_Protection_Level_Off:
                    return _strDetectionLevelClosed;
                case (int)ENUM_HDD_PROTECTION_DETECTION_LEVEL.HDD_Protection_Level_One:
                    return _strDetectionLevelOne;
                case (int)ENUM_HDD_PROTECTION_DETECTION_LEVEL.HDD_Protection_Level_Two:
                    return _strDetectionLevelTwo;
                case (int)ENUM_HDD_PROTECTION_DETECTION_LEVEL.HDD_Protection_Level_Three:
                    return _strDetectionLevelThree;
                default:
                    break;
            }

            return string.Empty;
        }

        #region Support Attribute
        /// <summary>
        /// These four fields are set only in the constructor, so later changes to the application
        /// resources do not reach them.
        /// </summary>
        private string _strDetectionLevelClosed = string.Empty;
        private string _strDetectionLevelOne = string.Empty;
        private string _strDetectionLevelTwo = string.Empty;
        private string _strDetectionLevelThree = string.Empty;
        #endregion

        #endregion

        #region Method

        /// <summary>
        /// 构造方法
        /// </summary>
        public HDDProtectionModel()
        {
            // Every reboot flag that exists in this model is set to Enum_False; title and 3D
            // viewer entries have no reboot flag.
            ItemHDDProtectionReboot = EnumTrueFalse.Enum_False;
            ItemHDDProtectionMessageReboot = EnumTrueFalse.Enum_False;
            ItemDisplayIconReboot = EnumTrueFalse.Enum_False;
            ItemDetectionBatteryReboot = EnumTrueFalse.Enum_False;
            ItemDetectionACReboot = EnumTrueFalse.Enum_False;
            ItemDetectionTabletReboot = EnumTrueFalse.Enum_False;
            ItemRaisedACDisconnectedReboot = EnumTrueFalse.Enum_False;
            ItemRaisedLidClosedReboot = EnumTrueFalse.Enum_False;

            // Application.Current is null without a running WPF application, and the FindResource
            // calls below would then throw.
            System.Windows.Application app = System.Windows.Application.Current;

            // FindResource throws when a key is missing, and the cast throws if the resource is
            // not a string, so all four keys must exist as strings.
            _strDetectionLevelClosed = (string)app.FindResource("HDD_Detection_Level_Closed");
            _strDetectionLevelOne = (string)app.FindResource("HDD_Detection_Level_One");
            _strDetectionLevelTwo = (string)app.FindResource("HDD_Detection_Level_Two");
            _strDetectionLevelThree = (string)app.FindResource("HDD_Detection_Level_Three");
        }
        #endregion
    }
}
