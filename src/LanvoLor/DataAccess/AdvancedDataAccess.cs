/*
 * Reads and writes the Advanced tab's hardware settings through a COM object, keeping a current
 * and a default snapshot in one lazily created instance. ToGetData fills both snapshots. In user
 * mode the tab is hidden; otherwise the COM object decides whether the tab shows, and eight items
 * are then queried for support state, current and default values and a reboot flag. A query that
 * throws hides its item, and the tab is hidden when all eight items are hidden. ToSaveData sends
 * each changed, shown item to its setter, updates the cache, flags a needed restart and reports
 * failures. It compares against the cache, so data must be loaded first.
 */
using System;
using System.Linq;
using LanvoLor.Model;
using ZenveLia;
using EltaLin;
using LanvoLor.Base;
using System.Windows;

namespace LanvoLor.DataAccess
{
    /// <summary>
    /// Access class about Advanced of TabItem
    /// </summary>
    public class AdvancedDataAccess : BaseAccess
    {
        #region Private Fields

        /// <summary>
        /// COM interface used for every Advanced query and for most setters. It is taken from
        /// App.MainFunctionCOM once, in ToGetData, and reused by every later call.
        /// </summary>
        private IAdvanced _AdvancedCOM;
        /// <summary>
        /// Snapshot of the values the hardware reports now. ToSaveData compares each edit against
        /// it and updates a field after that field's setter returns.
        /// </summary>
        private AdvancedModel _CurrentInfo;
        /// <summary>
        /// Snapshot of the default values. Support states, tab name and reboot flags are written to
        /// both snapshots at once, so this one differs from _CurrentInfo only in its item values
        /// and its own list objects.
        /// </summary>
        private AdvancedModel _DefaultInfo;

        /// <summary>
        /// The single instance, created on the first read of Instance.
        /// </summary>
        private static AdvancedDataAccess _Instance;

        #endregion

        #region Public Properties

        /// <summary>
        /// Current Setting Information
        /// </summary>
        public AdvancedModel CurrentInfo
        {
            // The first read loads both snapshots, so reading DefaultInfo first also fills this
            // one and no second load happens here.
            get
            {
                if (_CurrentInfo == null)
                {
                    //get the current data from COM, (value and enable)
                    ToGetData();
                }

                // Returns the cached model itself, not a copy, so a caller changing its fields
                // also changes what ToSaveData compares against.
                return _CurrentInfo;
            }
        }

        /// <summary>
        /// Default Setting Information
        /// </summary>
        public AdvancedModel DefaultInfo
        {
            get
            {
                // Triggers the same single ToGetData call, which creates and fills both models
                // together.
                if (_DefaultInfo == null)
                {
                    //get the default data from COM, (value and enable)
                    ToGetData();
                }

                return _DefaultInfo;
            }
        }

        /// <summary>
        /// get the Instance of the class, If not load, then first load
        /// </summary>
        public static AdvancedDataAccess Instance
        {         
            // Creates the instance on the first read; every later read returns that same object
            // and its cached snapshots.
            get
            {              
                if (_Instance == null)
                {
                    _Instance = new AdvancedDataAccess();
                }

                return _Instance;
            }
        }
        #endregion

        #region Private or Protected Function
        /// <summary>
        /// Private, so instances come only through Instance.
        /// </summary>
        private AdvancedDataAccess() { }
        #endregion

        #region Public Functions
        /// <summary>
        /// Get the current and default settings
        /// </summary>
        public override void ToGetData()
        {
            //write start event
            LogHelper.WriteWithMethod("Enter");

            // Each model is created only once and then reused. A second ToGetData call therefore
            // overwrites fields in place, and references handed out earlier stay valid.
            if (_CurrentInfo == null)
            {
                _CurrentInfo = new AdvancedModel();
            }

            if (_DefaultInfo == null)
            {
                _DefaultInfo = new AdvancedModel();
            }

            // Fetched only once. The as-cast gives null when the COM object lacks IAdvanced; the
            // first call below then throws into its catch, and the tab ends up hidden.
            if (_AdvancedCOM == null)
            {
                _AdvancedCOM = App.MainFunctionCOM as IAdvanced;
            }

            // In user mode no COM call is made. Only the tab state is set to hidden; all item
            // fields keep whatever they held before.
            if (App.IsUserMode)
            {
                _CurrentInfo.TabSupportType = _DefaultInfo.TabSupportType = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            }
            else
            {
                //In the beginning, do not support to display this item
                ENUM_COMMON_ITEM_SUPPORT tabSupportType = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;

                //get tab support type
                try
                {
                    // tabSupportType starts as Support_Hide, so if the COM call returns without
                    // writing it the tab stays hidden.
                    _AdvancedCOM.GetTabAdvancedSupportType(ref tabSupportType);
                    // The chained assignment gives current and default the same tab state; if the
                    // getter leaves the value untouched, the hidden starting value is what both
                    // receive.
                    _CurrentInfo.TabSupportType = _DefaultInfo.TabSupportType = tabSupportType;
                }
                catch
                {
                    //get error, then tab is not supported
                    _CurrentInfo.TabSupportType = _DefaultInfo.TabSupportType = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                }

                // Items are queried only when the tab is shown. Under any other tab state the item
                // fields keep their earlier values.
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == _CurrentInfo.TabSupportType)
                {
                    //set tab information
                    _CurrentInfo.TabName = _DefaultInfo.TabName = LeftButtonName.Advanced;

                    // Set to shown here without a check; only the per-item results below can still
                    // hide the tab afterwards.
                    _CurrentInfo.ItemAllAdvancedSupport = _DefaultInfo.ItemAllAdvancedSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Show;

                    //init a structure to save information
                    STRUCT_COMMON_ITEM_INFOR struItemInfo = new STRUCT_COMMON_ITEM_INFOR();

                    //get the support state of Core Multi-Processing
                    try
                    {
                        // One struct is passed by ref to all eight getters in turn, and each block
                        // reads its fields right after its own getter call.
                        _AdvancedCOM.GetCoreMultiProcessingType(ref struItemInfo);
                        // The support state is stored in both models before the hide check, so a
                        // hidden item still records that it is hidden.
                        _CurrentInfo.ItemCoreMultiProcessignSupport = _DefaultInfo.ItemCoreMultiProcessignSupport = struItemInfo.IsSupport;
                        // Values and the reboot flag are read only for items that are not hidden.
                        // A hidden item keeps its earlier value fields, which on the first load
                        // are the model's initial values.
                        if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemCoreMultiProcessignSupport)
                        {
                            //get the enable state
                            //True: Enable
                            //False:Disable
                            _CurrentInfo.ItemCoreMultiProcessignValue = (int)struItemInfo.CurrentSetting.CoreMultiProcessingType;
                            // Current and default values come from the struct's separate
                            // CurrentSetting and DefaultSetting parts and are stored as int.
                            _DefaultInfo.ItemCoreMultiProcessignValue = (int)struItemInfo.DefaultSetting.CoreMultiProcessingType;
                            // One reboot flag is shared by both models. ToSaveData reads it to
                            // decide whether a change raises App.IsNeedRestart.
                            _CurrentInfo.ItemCoreMultiProcessignReboot = _DefaultInfo.ItemCoreMultiProcessignReboot
                              = (EnumTrueFalse)struItemInfo.bNeedReboot;
                        }
                    }
                    catch
                    {
                        // Any exception from the getter or from reading the struct hides the item
                        // in both models. Nothing is logged or rethrown, and the remaining items
                        // are still queried.
                        _CurrentInfo.ItemCoreMultiProcessignSupport = _DefaultInfo.ItemCoreMultiProcessignSupport
        = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                    }

                    //get the support state of Web Camera
                    try
                    {
                        // Same sequence as above: support state first, then values and reboot flag
                        // only when the item is not hidden.
                        _AdvancedCOM.GetWebCameraType(ref struItemInfo);
                        _CurrentInfo.ItemWebCameraSupport = _DefaultInfo.ItemWebCameraSupport = struItemInfo.IsSupport;
                        if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemWebCameraSupport)
                        {
                            //get the enable state
                            //True: Enable
                            //False:Disable
                            _CurrentInfo.ItemWebCameraValue = (int)struItemInfo.CurrentSetting.WebCameraType;
                            // The default value is kept apart from the current one so that both
                            // snapshots hold their own setting.
                            _DefaultInfo.ItemWebCameraValue = (int)struItemInfo.DefaultSetting.WebCameraType;
                            _CurrentInfo.ItemWebCameraReboot = _DefaultInfo.ItemWebCameraReboot
                        = (EnumTrueFalse)struItemInfo.bNeedReboot;
                        }
                    }
                    catch
                    {
                        // A failed Web Camera query hides only this item; the queries after it
                        // still run.
                        _CurrentInfo.ItemWebCameraSupport = _DefaultInfo.ItemWebCameraSupport
        = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                    }

                    //get the support state of Power Button Lamp Mode
                    try
                    {
                        // Power Button Lamp is read through IAdvanced here, although ToSaveData
                        // writes it through IButtonSetting.
                        _AdvancedCOM.GetAdvancedPowerButtonLampModeType(ref struItemInfo);
                        _CurrentInfo.ItemPowerButtonLampSupport = _DefaultInfo.ItemPowerButtonLampSupport = struItemInfo.IsSupport;
                        if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemPowerButtonLampSupport)
                        {
                            //get the enable state
                            //True: Enable
                            //False:Disable
                            _CurrentInfo.ItemPowerButtonLampValue = (int)struItemInfo.CurrentSetting.PowerButtonLampModeType;
                            // Default lamp value, taken from DefaultSetting in the same call.
                            _DefaultInfo.ItemPowerButtonLampValue = (int)struItemInfo.DefaultSetting.PowerButtonLampModeType;
                            _CurrentInfo.ItemPowerButtonLampReboot = _DefaultInfo.ItemPowerButtonLampReboot
                      = (EnumTrueFalse)struItemInfo.bNeedReboot;
                        }
                    }
                    catch
                    {
                        // On any exception the lamp item is hidden in both models.
                        _CurrentInfo.ItemPowerButtonLampSupport = _DefaultInfo.ItemPowerButtonLampSupport
        = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                    }

                    //get the support state of SD Host Controller
                    try
                    {
                        // SD Host Controller follows the same read-support-then-values sequence.
                        _AdvancedCOM.GetSDHostControllerType(ref struItemInfo);
                        _CurrentInfo.ItemSDHostControllerSupport = _DefaultInfo.ItemSDHostControllerSupport = struItemInfo.IsSupport;
                        if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemSDHostControllerSupport)
                        {
                            //get the enable state
                            //True: Enable
                            //False:Disable
                            _CurrentInfo.ItemSDHostControllerValue = (int)struItemInfo.CurrentSetting.SDHostControllerType;
                            // Stored as int so that ToSaveData can compare and cast it back to
                            // ENUM_COMMON_ITEM_ENABLE.
                            _DefaultInfo.ItemSDHostControllerValue = (int)struItemInfo.DefaultSetting.SDHostControllerType;
                            _CurrentInfo.ItemSDHostControllerReboot = _DefaultInfo.ItemSDHostControllerReboot
                      = (EnumTrueFalse)struItemInfo.bNeedReboot;
                        }
                    }
                    catch
                    {
                        // On failure the SD Host Controller item is hidden for both snapshots.
                        _CurrentInfo.ItemSDHostControllerSupport = _DefaultInfo.ItemSDHostControllerSupport
        = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                    }

                    //get the support state of Wireless WAN
                    try
                    {
                        // Wireless WAN query; the struct still holds the earlier getters' data
                        // until this call fills it.
                        _AdvancedCOM.GetWirelessWANType(ref struItemInfo);
                        _CurrentInfo.ItemWirelessWANSupport = _DefaultInfo.ItemWirelessWANSupport = struItemInfo.IsSupport;
                        if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemWirelessWANSupport)
                        {
                            //get the enable state
                            //True: Enable
                            //False:Disable
                            _CurrentInfo.ItemWirelessWANValue = (int)struItemInfo.CurrentSetting.WirelessWANType;
                            // Default Wireless WAN value from the DefaultSetting part.
                            _DefaultInfo.ItemWirelessWANValue = (int)struItemInfo.DefaultSetting.WirelessWANType;
                            _CurrentInfo.ItemWirelessWANReboot = _DefaultInfo.ItemWirelessWANReboot
                     = (EnumTrueFalse)struItemInfo.bNeedReboot;
                        }
                    }
                    catch
                    {
                        // A throwing Wireless WAN query hides the item in both models.
                        _CurrentInfo.ItemWirelessWANSupport = _DefaultInfo.ItemWirelessWANSupport
        = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                    }

                    //get the support state of Intel® Turbo Boost
                    try
                    {
                        // Turbo Boost query, handled in the same way as the other items.
                        _AdvancedCOM.GetIntelTurboBoostType(ref struItemInfo);
                        _CurrentInfo.ItemTurboBoostSupport = _DefaultInfo.ItemTurboBoostSupport = struItemInfo.IsSupport;
                        if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemTurboBoostSupport)
                        {
                            //get the enable state
                            //True: Enable
                            //False:Disable
                            _CurrentInfo.ItemTurboBoostValue = (int)struItemInfo.CurrentSetting.IntelTurboBoostsType;
                            // Default Turbo Boost value, read from the field named
                            // IntelTurboBoostsType.
                            _DefaultInfo.ItemTurboBoostValue = (int)struItemInfo.DefaultSetting.IntelTurboBoostsType;
                            _CurrentInfo.ItemTurboBoostReboot = _DefaultInfo.ItemTurboBoostReboot
                      = (EnumTrueFalse)struItemInfo.bNeedReboot;
                        }
                    }
                    catch
                    {
                        // A failed Turbo Boost query hides that item in both models.
                        _CurrentInfo.ItemTurboBoostSupport = _DefaultInfo.ItemTurboBoostSupport
        = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                    }

                    //get the support state of Memory Performance
                    try
                    {
                        // Memory Performance also builds the list of choices offered for this item
                        // from a bit mask of supported speeds.
                        _AdvancedCOM.GetMemorySpeedType(ref struItemInfo);
                        _CurrentInfo.ItemMemoryPerformanceSupport = _DefaultInfo.ItemMemoryPerformanceSupport = struItemInfo.IsSupport;
                        if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemMemoryPerformanceSupport)
                        {
                            //get the enable state
                            //True: Enable
                            //False:Disable
                            _CurrentInfo.ItemMemoryPerformanceValue = (int)struItemInfo.CurrentSetting.MemorySpeedType;
                            _DefaultInfo.ItemMemoryPerformanceValue = (int)struItemInfo.DefaultSetting.MemorySpeedType;
                            _CurrentInfo.ItemMemoryPerformanceReboot = _DefaultInfo.ItemMemoryPerformanceReboot
                         = (EnumTrueFalse)struItemInfo.bNeedReboot;

                            //init combobox list
                            _CurrentInfo.ItemMemoryPerformanceList.Clear();
                            // Both lists are cleared before they are refilled, so a repeated
                            // ToGetData call does not append duplicate entries.
                            _DefaultInfo.ItemMemoryPerformanceList.Clear();

                            //get window application resource
                            Application application = Application.Current;

                            // iSupportTypes is a bit mask: each speed's enum value is ANDed with
                            // it, and a nonzero result means that speed is offered. With only the
                            // BatteryLife bit set the list holds one entry; with both bits set it
                            // holds BatteryLife then Performance.
                            if (0 != ((int)ENUM_MEMORY_SPEED_TYPE.Memory_Speed_BatteryLife & struItemInfo.iSupportTypes))
                            {
                                // The display text comes from the WPF application resources, keyed
                                // by the enum member's name. FindResource throws when the key is
                                // missing, which jumps to the catch below and hides the whole
                                // item.
                                _CurrentInfo.ItemMemoryPerformanceList.Add(new SettingModel
                                           {
                                               Text = (string)application.FindResource(ENUM_MEMORY_SPEED_TYPE.Memory_Speed_BatteryLife.ToString()),
                                               Value = (int)ENUM_MEMORY_SPEED_TYPE.Memory_Speed_BatteryLife
                                           });

                                // The default list gets separate SettingModel objects with the
                                // same text and value, so the two lists share no entries.
                                _DefaultInfo.ItemMemoryPerformanceList.Add(new SettingModel
                                         {
                                             Text = (string)application.FindResource(ENUM_MEMORY_SPEED_TYPE.Memory_Speed_BatteryLife.ToString()),
                                             Value = (int)ENUM_MEMORY_SPEED_TYPE.Memory_Speed_BatteryLife
                                         });
                            }
                            // Tested after BatteryLife, so the order of the entries in the list is
                            // fixed whatever the mask holds.
                            if (0 != ((int)ENUM_MEMORY_SPEED_TYPE.Memory_Speed_Performance & struItemInfo.iSupportTypes))
                            {
                                // The Value here is the enum's int, the same number ToSaveData
                                // later casts back to ENUM_MEMORY_SPEED_TYPE.
                                _CurrentInfo.ItemMemoryPerformanceList.Add(new SettingModel
                                           {
                                               Text = (string)application.FindResource(ENUM_MEMORY_SPEED_TYPE.Memory_Speed_Performance.ToString()),
                                               Value = (int)ENUM_MEMORY_SPEED_TYPE.Memory_Speed_Performance
                                           });

                                _DefaultInfo.ItemMemoryPerformanceList.Add(new SettingModel
                                         {
                                             Text = (string)application.FindResource(ENUM_MEMORY_SPEED_TYPE.Memory_Speed_Performance.ToString()),
                                             Value = (int)ENUM_MEMORY_SPEED_TYPE.Memory_Speed_Performance
                                         });
                            }
                        }
                    }
                    catch
                    {
                        // The item is hidden even when the lists were already partly filled; their
                        // contents stay as they are.
                        _CurrentInfo.ItemMemoryPerformanceSupport = _DefaultInfo.ItemMemoryPerformanceSupport
        = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                    }

                    //get the support state of Critical Battery Wake-Up
                    try
                    {
                        // Critical Battery Wake-Up is the last item read.
                        _AdvancedCOM.GetCriticalBatteryWakeupType(ref struItemInfo);
                        _CurrentInfo.ItemCriticalBatteryWakeupSupport = _DefaultInfo.ItemCriticalBatteryWakeupSupport = struItemInfo.IsSupport;
                        if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemCriticalBatteryWakeupSupport)
                        {
                            //get the enable state
                            //True: Enable
                            //False:Disable
                            _CurrentInfo.ItemCriticalBatteryWakeupValue = (int)struItemInfo.CurrentSetting.CriticalBatteryWakeupType;
                            // Default wake-up value, taken from DefaultSetting.
                            _DefaultInfo.ItemCriticalBatteryWakeupValue = (int)struItemInfo.DefaultSetting.CriticalBatteryWakeupType;
                            _CurrentInfo.ItemCriticalBatteryWakeupReboot = _DefaultInfo.ItemCriticalBatteryWakeupReboot
                           = (EnumTrueFalse)struItemInfo.bNeedReboot;
                        }
                    }
                    catch
                    {
                        // A failure here also hides only this item before the all-hidden check
                        // below runs.
                        _CurrentInfo.ItemCriticalBatteryWakeupSupport = _DefaultInfo.ItemCriticalBatteryWakeupSupport
        = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                    }

                    // If all eight items are hidden, the tab is hidden too, even though the COM
                    // object reported it as shown.
                    if (_CurrentInfo.ItemCoreMultiProcessignSupport == ENUM_COMMON_ITEM_SUPPORT.Support_Hide
                        && _CurrentInfo.ItemWebCameraSupport == ENUM_COMMON_ITEM_SUPPORT.Support_Hide
                        && _CurrentInfo.ItemPowerButtonLampSupport == ENUM_COMMON_ITEM_SUPPORT.Support_Hide
                        && _CurrentInfo.ItemSDHostControllerSupport == ENUM_COMMON_ITEM_SUPPORT.Support_Hide
                        && _CurrentInfo.ItemWirelessWANSupport == ENUM_COMMON_ITEM_SUPPORT.Support_Hide
                        && _CurrentInfo.ItemTurboBoostSupport == ENUM_COMMON_ITEM_SUPPORT.Support_Hide
                        && _CurrentInfo.ItemMemoryPerformanceSupport == ENUM_COMMON_ITEM_SUPPORT.Support_Hide
                        && _CurrentInfo.ItemCriticalBatteryWakeupSupport == ENUM_COMMON_ITEM_SUPPORT.Support_Hide)
                    {
                        // Overwriting the tab state here makes ToSaveData reject every save until
                        // data is reloaded with some item shown.
                        _CurrentInfo.TabSupportType = _DefaultInfo.TabSupportType = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                    }

                    //write complete event
                    LogHelper.WriteWithMethod("Return");
                }
            }
        }

        /// <summary>
        /// To save the setting
        /// </summary>
        /// <param name="infoModel">New setting information</param>
        /// <returns>True: Success, False: Failed</returns>
        public override bool ToSaveData(BaseModel infoModel)
        {
            //write start event
            LogHelper.WriteWithMethod("Enter");

            //confirm the parameter type is AdvancedModel and the Tab supported state is true
            if (!(infoModel is AdvancedModel) || ENUM_COMMON_ITEM_SUPPORT.Support_Show != _CurrentInfo.TabSupportType)
            {
                // Any other model type, or a tab that is not shown, returns false without a COM
                // call. _CurrentInfo must already be loaded at this point.
                return false;
            }
            else
            {
                //judge the save is success or failed
                bool bReturn = true;

                // The as-cast cannot yield null here, because the is-check above already failed
                // for null and for other types.
                AdvancedModel newInfo = infoModel as AdvancedModel;

                //Judge the Core multi-processing is on or not
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == newInfo.ItemCoreMultiProcessignSupport
                    && newInfo.ItemCoreMultiProcessignValue != _CurrentInfo.ItemCoreMultiProcessignValue)
                {
                    //Whether the command is successfully executed or not
                    try
                    {
                        // Only shown items whose value differs from the cache reach their setter.
                        // For example, a new value of 1 against a cached 1 makes no COM call. The
                        // int is cast back to ENUM_COMMON_ITEM_ENABLE.
                        _AdvancedCOM.SetCoreMultiProcessingType((ENUM_COMMON_ITEM_ENABLE)newInfo.ItemCoreMultiProcessignValue);
                        // The cache is updated only after the setter returns, so it keeps matching
                        // what the hardware accepted.
                        _CurrentInfo.ItemCoreMultiProcessignValue = newInfo.ItemCoreMultiProcessignValue;
                        // App.IsNeedRestart is only ever raised here, never cleared, so one
                        // reboot-requiring change keeps it set.
                        if (EnumTrueFalse.Enum_True == _CurrentInfo.ItemCoreMultiProcessignReboot && !App.IsNeedRestart)
                        {
                            //System need restart
                            App.IsNeedRestart = true;
                        }
                    }
                    catch
                    {
                        //failed
                        newInfo.ItemCoreMultiProcessignValue = _CurrentInfo.ItemCoreMultiProcessignValue;
                        //Whether current function is failed or not
                        if (bReturn)
                        {
                            // On failure the cached value is written back into newInfo so the
                            // caller's model shows the real state. bReturn only moves from true to
                            // false, and the later items are still tried: a failing Web Camera
                            // change followed by a working Turbo Boost change applies Turbo Boost
                            // and still returns false.
                            bReturn = false;
                        }
                    }
                }

                //Judge the Web Camera is on or not
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == newInfo.ItemWebCameraSupport
                    && newInfo.ItemWebCameraValue != _CurrentInfo.ItemWebCameraValue)
                {
                    //Whether the command is successfully executed or not
                    try
                    {
                        // Web Camera is written only when it is shown and its value differs from
                        // the cache.
                        _AdvancedCOM.SetWebCameraType((ENUM_COMMON_ITEM_ENABLE)newInfo.ItemWebCameraValue);
                        // The cache follows the hardware only after the setter has succeeded.
                        _CurrentInfo.ItemWebCameraValue = newInfo.ItemWebCameraValue;
                        // The reboot flag read by ToGetData decides whether this change raises the
                        // restart flag.
                        if (EnumTrueFalse.Enum_True == _CurrentInfo.ItemWebCameraReboot && !App.IsNeedRestart)
                        {
                            //System need restart
                            App.IsNeedRestart = true;
                        }
                    }
                    catch
                    {
                        //failed
                        newInfo.ItemWebCameraValue = _CurrentInfo.ItemWebCameraValue;
                        //Whether current function is failed or not
                        if (bReturn)
                        {
                            // A failed Web Camera write marks the whole save as failed but does
                            // not stop the remaining items.
                            bReturn = false;
                        }
                    }
                }

                //Judge the Power Button Lamp Mode is on or not
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == newInfo.ItemPowerButtonLampSupport
                    && newInfo.ItemPowerButtonLampValue != _CurrentInfo.ItemPowerButtonLampValue)
                {
                    //Whether the command is successfully executed or not
                    try
                    {
                        ((IButtonSetting)App.MainFunctionCOM).SetPowerButtonLampType((ENUM_COMMON_ITEM_ENABLE)newInfo.ItemPowerButtonLampValue);
                        // The setter above writes through IButtonSetting on the same COM object,
                        // not through _AdvancedCOM; a failed cast throws into the same catch as a
                        // failed setter.
                        _CurrentInfo.ItemPowerButtonLampValue = newInfo.ItemPowerButtonLampValue;
                        // ButtonSettingAccess's cached current value is set to the value just
                        // written, so that cache also holds the new lamp state.
                        ButtonSettingAccess.Instance.CurrentInfo.ItemPowerButtonLampValue = newInfo.ItemPowerButtonLampValue;
                        // Both caches are updated before the reboot check, so a raised restart
                        // flag never comes with a stale cached value.
                        if (EnumTrueFalse.Enum_True == _CurrentInfo.ItemPowerButtonLampReboot && !App.IsNeedRestart)
                        {
                            //System need restart
                            App.IsNeedRestart = true;
                        }
                    
                    }
                    catch
                    {
                        //failed
                        newInfo.ItemPowerButtonLampValue = _CurrentInfo.ItemPowerButtonLampValue;
                        //Whether current function is failed or not
                        if (bReturn)
                        {
                            // On failure newInfo gets the cached lamp value back, and neither
                            // cache is changed.
                            bReturn = false;
                        }
                    }
                }

                //Judge the SD Host Controller is on or not
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == newInfo.ItemSDHostControllerSupport
                    && newInfo.ItemSDHostControllerValue != _CurrentInfo.ItemSDHostControllerValue)
                {
                    //Whether the command is successfully executed or not
                    try
                    {
                        // SD Host Controller write, skipped when the value is unchanged.
                        _AdvancedCOM.SetSDHostControllerType((ENUM_COMMON_ITEM_ENABLE)newInfo.ItemSDHostControllerValue);
                        // The cache is changed only on success, keeping later comparisons against
                        // the accepted value.
                        _CurrentInfo.ItemSDHostControllerValue = newInfo.ItemSDHostControllerValue;
                        // Restart is flagged only when the item reported bNeedReboot as true.
                        if (EnumTrueFalse.Enum_True == _CurrentInfo.ItemSDHostControllerReboot && !App.IsNeedRestart)
                        {
                            //System need restart
                            App.IsNeedRestart = true;
                        }
                    }
                    catch
                    {
                        //failed
                        newInfo.ItemSDHostControllerValue = _CurrentInfo.ItemSDHostControllerValue;
                        //Whether current function is failed or not
                        if (bReturn)
                        {
                            // The failure is recorded, and the remaining items are still applied.
                            bReturn = false;
                        }
                    }
                }

                //Judge the Wireless WAN is on or not
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == newInfo.ItemWirelessWANSupport
                    && newInfo.ItemWirelessWANValue != _CurrentInfo.ItemWirelessWANValue)
                {
                    //Whether the command is successfully executed or not
                    try
                    {
                        // Wireless WAN write, through the same enable/disable enum cast.
                        _AdvancedCOM.SetWirelessWANType((ENUM_COMMON_ITEM_ENABLE)newInfo.ItemWirelessWANValue);
                        // Cached only after the COM call returns without throwing.
                        _CurrentInfo.ItemWirelessWANValue = newInfo.ItemWirelessWANValue;
                        // Sets the restart flag when this item needs a reboot and the flag is not
                        // already set.
                        if (EnumTrueFalse.Enum_True == _CurrentInfo.ItemWirelessWANReboot && !App.IsNeedRestart)
                        {
                            //System need restart
                            App.IsNeedRestart = true;
                        }
                    }
                    catch
                    {
                        //failed
                        newInfo.ItemWirelessWANValue = _CurrentInfo.ItemWirelessWANValue;
                        //Whether current function is failed or not
                        if (bReturn)
                        {
                            // A failed Wireless WAN write leaves bReturn false for the rest of the
                            // save.
                            bReturn = false;
                        }
                    }
                }

                //Judge the Intel® Turbo Boost is on or not
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == newInfo.ItemTurboBoostSupport
                    && newInfo.ItemTurboBoostValue != _CurrentInfo.ItemTurboBoostValue)
                {
                    //Whether the command is successfully executed or not
                    try
                    {
                        // Turbo Boost write, reached only for a shown item with a changed value.
                        _AdvancedCOM.SetIntelTurboBoostType((ENUM_COMMON_ITEM_ENABLE)newInfo.ItemTurboBoostValue);
                        // The cache takes the new value only after a successful write.
                        _CurrentInfo.ItemTurboBoostValue = newInfo.ItemTurboBoostValue;
                        // Restart is requested when Turbo Boost's reboot flag is true.
                        if (EnumTrueFalse.Enum_True == _CurrentInfo.ItemTurboBoostReboot && !App.IsNeedRestart)
                        {
                            //System need restart
                            App.IsNeedRestart = true;
                        }
                    }
                    catch
                    {
                        //failed
                        newInfo.ItemTurboBoostValue = _CurrentInfo.ItemTurboBoostValue;
                        //Whether current function is failed or not
                        if (bReturn)
                        {
                            // On failure newInfo is reset to the cached Turbo Boost value.
                            bReturn = false;
                        }
                    }
                }

                //Judge the Memory Performance is on or not
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == newInfo.ItemMemoryPerformanceSupport
                    && newInfo.ItemMemoryPerformanceValue != _CurrentInfo.ItemMemoryPerformanceValue)
                {
                    //Whether the command is successfully executed or not
                    try
                    {
                        // Memory speed is cast to ENUM_MEMORY_SPEED_TYPE rather than
                        // ENUM_COMMON_ITEM_ENABLE, matching the Value entries built for the list
                        // in ToGetData.
                        _AdvancedCOM.SetMemorySpeedType((ENUM_MEMORY_SPEED_TYPE)newInfo.ItemMemoryPerformanceValue);
                        // The cached speed changes only after the setter succeeds.
                        _CurrentInfo.ItemMemoryPerformanceValue = newInfo.ItemMemoryPerformanceValue;
                        // A memory speed change can require a reboot like the others.
                        if (EnumTrueFalse.Enum_True == _CurrentInfo.ItemMemoryPerformanceReboot && !App.IsNeedRestart)
                        {
                            //System need restart
                            App.IsNeedRestart = true;
                        }
                    }
                    catch
                    {
                        //failed
                        newInfo.ItemMemoryPerformanceValue = _CurrentInfo.ItemMemoryPerformanceValue;
                        //Whether current function is failed or not
                        if (bReturn)
                        {
                            // A failed speed write restores newInfo's value and marks the save as
                            // failed.
                            bReturn = false;
                        }
                    }
                }

                //Judge the Critical Battery Wake-Up is on or not
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == newInfo.ItemCriticalBatteryWakeupSupport
                    && newInfo.ItemCriticalBatteryWakeupValue != _CurrentInfo.ItemCriticalBatteryWakeupValue)
                {
                    //Whether the command is successfully executed or not
                    try
                    {
                        // Critical Battery Wake-Up is the last item written.
                        _AdvancedCOM.SetCriticalBatteryWakeupType((ENUM_COMMON_ITEM_ENABLE)newInfo.ItemCriticalBatteryWakeupValue);
                        // The cache takes the new wake-up value only after success.
                        _CurrentInfo.ItemCriticalBatteryWakeupValue = newInfo.ItemCriticalBatteryWakeupValue;
                        // A last chance for this save to raise the restart flag.
                        if (EnumTrueFalse.Enum_True == _CurrentInfo.ItemCriticalBatteryWakeupReboot && !App.IsNeedRestart)
                        {
                            //System need restart
                            App.IsNeedRestart = true;
                        }
                    }
                    catch
                    {
                        //failed
                        newInfo.ItemCriticalBatteryWakeupValue = _CurrentInfo.ItemCriticalBatteryWakeupValue;
                        //Whether current function is failed or not
                        if (bReturn)
                        {
                            // The failure is recorded; no later item remains to try.
                            bReturn = false;
                        }
                    }
                }

                //write complete event
                LogHelper.WriteWithMethod("Return");

                // True when every attempted setter succeeded, and also when no shown value had
                // changed.
                return bReturn;
            }
        }

        #endregion

    }
}
