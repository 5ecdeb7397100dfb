// STAND-IN for the device: in the product, EltaLin.MainFunction is the COM server of the notebook's
// firmware driver, which can't be had here. This plain class keeps the firmware settings in memory
// instead: InitDeviceInstance sets every tab and item up (shown, with a current and a default value),
// each Get... reports that state and each Set... stores into it. Nothing reaches real firmware, and
// nothing persists past the process. The supervisor password comes from the environment variable
// DALVEBEX_SUPERVISOR_PASSWORD; unset or empty, no password is needed.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using ZenveLia;

namespace EltaLin
{
    public class MainFunction : IAdvanced, IBoot, IButtonSetting, ICPUMode, IDisplay, IGeneral, IHDDProtection,
        IKeyboard, ILAN, IODDTrayLock, IPassword, ISATA, ISleepChargeMusic, IUSB, IUndockSleep
    {
        public const string PasswordVariable = "DALVEBEX_SUPERVISOR_PASSWORD";

        /// <summary>
        /// One common item: its current and default value, the choices it offers (iSupportTypes)
        /// and whether a change needs a restart.
        /// </summary>
        private class Item
        {
            public int Current;
            public int Default;
            public int SupportTypes;
            public int NeedReboot;
        }

        private Dictionary<ENUM_COMMON_ITEM_TYPE, Item> _Items;
        private ENUM_BOOT_PRIORITY_TYPE[] _BootCurrent;
        private ENUM_BOOT_PRIORITY_TYPE[] _BootDefault;
        private STRUCT_ODD_TRAY_LOCK_MODE _ODDCurrent;
        private STRUCT_ODD_TRAY_LOCK_MODE _ODDDefault;
        private STRUCT_SLEEP_CHARGE_BATTERY_MODE _BatteryCurrent;
        private STRUCT_SLEEP_CHARGE_BATTERY_MODE _BatteryDefault;
        private STRUCT_FUNCTION_BUTTON_INFO[] _ButtonsCurrent;
        private STRUCT_FUNCTION_BUTTON_INFO[] _ButtonsDefault;
        private ENUM_FUNCTION_BUTTON_DEFAULT_APP[] _DefaultApps;
        private string _SupervisorPassword;

        public void InitDeviceInstance()
        {
            _Items = new Dictionary<ENUM_COMMON_ITEM_TYPE, Item>();
            // Value, choices (bit mask of the values the DataAccess lists), restart needed.
            Add(ENUM_COMMON_ITEM_TYPE.Display_Power_On_Type, (int)ENUM_DISPLAY_POWERON_TYPE.Display_Auto_Selected, 1 | 2 | 4, 1);
            Add(ENUM_COMMON_ITEM_TYPE.CPUMode_Type, (int)ENUM_CPUMODE_TYPE.CPUMode_Dynamic_switch, 1 | 2 | 4, 1);
            Add(ENUM_COMMON_ITEM_TYPE.Keyboard_Special_Function_Type, (int)ENUM_KEYBOARD_FUNCTION_KEYS_TYPE.Keyboard_Special_Function_Mode, 1 | 2, 0);
            Add(ENUM_COMMON_ITEM_TYPE.Keyboard_Wake_Up_Type, 0, 0, 0);
            Add(ENUM_COMMON_ITEM_TYPE.USB_CDP_Charge_Mode_Type, 0, 0, 0);
            Add(ENUM_COMMON_ITEM_TYPE.Internal_USB30_Controller_Type, 1, 0, 1);
            Add(ENUM_COMMON_ITEM_TYPE.Legacy_USB_Emulation_Type, 1, 0, 1);
            Add(ENUM_COMMON_ITEM_TYPE.Sleep_Charge_Type, (int)ENUM_SLEEP_CHARGER_TYPE.Sleep_Charge_Auto, 2 | 4 | 8 | 16 | 32 | 64, 0);
            Add(ENUM_COMMON_ITEM_TYPE.Sleep_Music_Type, 0, 0, 0);
            Add(ENUM_COMMON_ITEM_TYPE.Sleep_Toast_Type, 1, 0, 0);
            Add(ENUM_COMMON_ITEM_TYPE.HDD_Protection_Enable_Type, 1, 0, 0);
            Add(ENUM_COMMON_ITEM_TYPE.HDD_Protection_Message_Type, 1, 0, 0);
            Add(ENUM_COMMON_ITEM_TYPE.HDD_Protection_Display_Icon_Type, 1, 0, 0);
            Add(ENUM_COMMON_ITEM_TYPE.HDD_Protection_Level_Battery_Type, (int)ENUM_HDD_PROTECTION_DETECTION_LEVEL.HDD_Protection_Level_Three, 0, 0);
            Add(ENUM_COMMON_ITEM_TYPE.HDD_Protection_Level_AC_Power_Type, (int)ENUM_HDD_PROTECTION_DETECTION_LEVEL.HDD_Protection_Level_One, 0, 0);
            Add(ENUM_COMMON_ITEM_TYPE.HDD_Protection_Level_Tablet_PC_Type, (int)ENUM_HDD_PROTECTION_DETECTION_LEVEL.HDD_Protection_Level_Two, 0, 0);
            Add(ENUM_COMMON_ITEM_TYPE.HDD_Protection_Raised_AC_Disconnected_Type, (int)ENUM_COMMON_ITEM_ENABLE.Item_Enable, 0, 0);
            Add(ENUM_COMMON_ITEM_TYPE.HDD_Protection_Raised_Lid_Closed_Type, (int)ENUM_COMMON_ITEM_ENABLE.Item_Enable, 0, 0);
            Add(ENUM_COMMON_ITEM_TYPE.Undock_Sleep_Enable_Type, 0, 0, 0);
            Add(ENUM_COMMON_ITEM_TYPE.LAN_Wakeup_On_LAN_Type, 0, 0, 0);
            Add(ENUM_COMMON_ITEM_TYPE.LAN_Built_In_LAN_Type, 1, 0, 1);
            Add(ENUM_COMMON_ITEM_TYPE.SATA_eSATA_Type, 1, 0, 1);
            Add(ENUM_COMMON_ITEM_TYPE.SATA_Interface_Setting_Type, (int)ENUM_SATA_TYPE.SATA_INTERFACE_SETTING_Performance, 1 | 2, 1);
            Add(ENUM_COMMON_ITEM_TYPE.Boot_Speed_Type, (int)ENUM_BOOT_SPEED_TYPE.BOOT_Speed_Normal, 1 | 2, 1);
            Add(ENUM_COMMON_ITEM_TYPE.Boot_PanelOpen_PwrOn_Type, 0, 0, 1);
            Add(ENUM_COMMON_ITEM_TYPE.Boot_USB_Memory_Type, (int)ENUM_BOOT_USB_HDD_TYPE.BOOT_USB_HDD, 1 | 2, 1);
            Add(ENUM_COMMON_ITEM_TYPE.Core_Multi_Processing_Type, 1, 0, 1);
            Add(ENUM_COMMON_ITEM_TYPE.Web_Camera_Type, 1, 0, 1);
            // The lamp stays off: a nonzero lamp while the Button and Advanced tabs load makes their
            // mirroring setters build each other's view models without end.
            Add(ENUM_COMMON_ITEM_TYPE.Power_Button_Lamp_Mode_Type, 0, 0, 0);
            Add(ENUM_COMMON_ITEM_TYPE.SD_Host_Controller_Type, 1, 0, 1);
            Add(ENUM_COMMON_ITEM_TYPE.Wireless_WAN_Type, 1, 0, 1);
            Add(ENUM_COMMON_ITEM_TYPE.Intel_Turbo_Boosts_Type, 1, 0, 1);
            Add(ENUM_COMMON_ITEM_TYPE.Memory_Speed_Type, (int)ENUM_MEMORY_SPEED_TYPE.Memory_Speed_Performance, 1 | 2, 1);
            Add(ENUM_COMMON_ITEM_TYPE.Critical_Battery_Wakeup_Type, 1, 0, 0);
            Add(ENUM_COMMON_ITEM_TYPE.Function_Button_Enable_Type, 1, 0, 0);
            Add(ENUM_COMMON_ITEM_TYPE.Function_Button_Beep_Type, 1, 0, 0);

            _BootDefault = new ENUM_BOOT_PRIORITY_TYPE[]
            {
                ENUM_BOOT_PRIORITY_TYPE.BOOT_Priority_HDDorSDD, ENUM_BOOT_PRIORITY_TYPE.BOOT_Priority_ODD,
                ENUM_BOOT_PRIORITY_TYPE.BOOT_Priority_USB_Memory, ENUM_BOOT_PRIORITY_TYPE.BOOT_Priority_LAN,
                ENUM_BOOT_PRIORITY_TYPE.BOOT_Priority_FDD
            };
            _BootCurrent = (ENUM_BOOT_PRIORITY_TYPE[])_BootDefault.Clone();

            _ODDDefault = _ODDCurrent = new STRUCT_ODD_TRAY_LOCK_MODE { bIsEnable = 1, iLockTime = ENUM_ODD_TRAY_LOCK_TYPE.ODD_Tray_Lock_Time_3 };
            _BatteryDefault = _BatteryCurrent = new STRUCT_SLEEP_CHARGE_BATTERY_MODE { bIsEnable = 0, iBatteryLimit = 10 };

            _DefaultApps = new ENUM_FUNCTION_BUTTON_DEFAULT_APP[]
            {
                ENUM_FUNCTION_BUTTON_DEFAULT_APP.Default_App_Display_Output, ENUM_FUNCTION_BUTTON_DEFAULT_APP.Default_App_Wireless_Display,
                ENUM_FUNCTION_BUTTON_DEFAULT_APP.Default_App_Bulletin_Board, ENUM_FUNCTION_BUTTON_DEFAULT_APP.Default_App_Eco_Utility,
                ENUM_FUNCTION_BUTTON_DEFAULT_APP.Default_App_Assist, ENUM_FUNCTION_BUTTON_DEFAULT_APP.Default_App_Web_Camera
            };
            _ButtonsDefault = new STRUCT_FUNCTION_BUTTON_INFO[]
            {
                Button(ENUM_FUNCTION_BUTTON_TYPE.Function_Button_Camera, ENUM_FUNCTION_BUTTON_DEFAULT_APP.Default_App_Web_Camera),
                Button(ENUM_FUNCTION_BUTTON_TYPE.Function_Button_ECO, ENUM_FUNCTION_BUTTON_DEFAULT_APP.Default_App_Eco_Utility),
                Button(ENUM_FUNCTION_BUTTON_TYPE.Function_Button_Presentation, ENUM_FUNCTION_BUTTON_DEFAULT_APP.Default_App_Default)
            };
            _ButtonsCurrent = (STRUCT_FUNCTION_BUTTON_INFO[])_ButtonsDefault.Clone();

            string password = Environment.GetEnvironmentVariable(PasswordVariable);
            _SupervisorPassword = string.IsNullOrEmpty(password) ? null : password;
        }

        private void Add(ENUM_COMMON_ITEM_TYPE type, int value, int supportTypes, int needReboot)
        {
            _Items[type] = new Item { Current = value, Default = value, SupportTypes = supportTypes, NeedReboot = needReboot };
        }

        private static STRUCT_FUNCTION_BUTTON_INFO Button(ENUM_FUNCTION_BUTTON_TYPE name, ENUM_FUNCTION_BUTTON_DEFAULT_APP app)
        {
            return new STRUCT_FUNCTION_BUTTON_INFO
            {
                ButtonName = name,
                ButtonDefaultApp = app,
                strButtonDescription = string.Empty,
                strButtonTargetPath = string.Empty,
                strButtonOption = string.Empty
            };
        }

        /// <summary>
        /// Fills every field of the caller's struct, which the DataAccess classes reuse from one
        /// item to the next. All members of the union share offset 0, so writing one sets the raw
        /// value that every member reads.
        /// </summary>
        private void Get(ENUM_COMMON_ITEM_TYPE type, ref STRUCT_COMMON_ITEM_INFOR info)
        {
            Item item = _Items[type];
            info.ItemType = type;
            info.IsSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Show;
            info.CurrentSetting = new UNION_COMMON_ITEM_SETTING { CPUModeType = (ENUM_CPUMODE_TYPE)item.Current };
            info.DefaultSetting = new UNION_COMMON_ITEM_SETTING { CPUModeType = (ENUM_CPUMODE_TYPE)item.Default };
            info.iSupportTypes = item.SupportTypes;
            info.bNeedReboot = item.NeedReboot;
        }

        private void Set(ENUM_COMMON_ITEM_TYPE type, int value)
        {
            _Items[type].Current = value;
        }

        private static void Show(ref ENUM_COMMON_ITEM_SUPPORT support)
        {
            support = ENUM_COMMON_ITEM_SUPPORT.Support_Show;
        }

        #region IAdvanced
        public void GetCoreMultiProcessingType(ref STRUCT_COMMON_ITEM_INFOR pItemInfo) { Get(ENUM_COMMON_ITEM_TYPE.Core_Multi_Processing_Type, ref pItemInfo); }
        public void SetCoreMultiProcessingType(ENUM_COMMON_ITEM_ENABLE type) { Set(ENUM_COMMON_ITEM_TYPE.Core_Multi_Processing_Type, (int)type); }
        public void GetWebCameraType(ref STRUCT_COMMON_ITEM_INFOR pItemInfo) { Get(ENUM_COMMON_ITEM_TYPE.Web_Camera_Type, ref pItemInfo); }
        public void SetWebCameraType(ENUM_COMMON_ITEM_ENABLE type) { Set(ENUM_COMMON_ITEM_TYPE.Web_Camera_Type, (int)type); }
        /// <summary>
        /// The same lamp as IButtonSetting's; its setter is IButtonSetting.SetPowerButtonLampType.
        /// </summary>
        public void GetAdvancedPowerButtonLampModeType(ref STRUCT_COMMON_ITEM_INFOR pItemInfo) { Get(ENUM_COMMON_ITEM_TYPE.Power_Button_Lamp_Mode_Type, ref pItemInfo); }
        public void GetSDHostControllerType(ref STRUCT_COMMON_ITEM_INFOR pItemInfo) { Get(ENUM_COMMON_ITEM_TYPE.SD_Host_Controller_Type, ref pItemInfo); }
        public void SetSDHostControllerType(ENUM_COMMON_ITEM_ENABLE type) { Set(ENUM_COMMON_ITEM_TYPE.SD_Host_Controller_Type, (int)type); }
        public void GetWirelessWANType(ref STRUCT_COMMON_ITEM_INFOR pItemInfo) { Get(ENUM_COMMON_ITEM_TYPE.Wireless_WAN_Type, ref pItemInfo); }
        public void SetWirelessWANType(ENUM_COMMON_ITEM_ENABLE type) { Set(ENUM_COMMON_ITEM_TYPE.Wireless_WAN_Type, (int)type); }
        public void GetIntelTurboBoostType(ref STRUCT_COMMON_ITEM_INFOR pItemInfo) { Get(ENUM_COMMON_ITEM_TYPE.Intel_Turbo_Boosts_Type, ref pItemInfo); }
        public void SetIntelTurboBoostType(ENUM_COMMON_ITEM_ENABLE type) { Set(ENUM_COMMON_ITEM_TYPE.Intel_Turbo_Boosts_Type, (int)type); }
        public void GetMemorySpeedType(ref STRUCT_COMMON_ITEM_INFOR pItemInfo) { Get(ENUM_COMMON_ITEM_TYPE.Memory_Speed_Type, ref pItemInfo); }
        public void SetMemorySpeedType(ENUM_MEMORY_SPEED_TYPE type) { Set(ENUM_COMMON_ITEM_TYPE.Memory_Speed_Type, (int)type); }
        public void GetCriticalBatteryWakeupType(ref STRUCT_COMMON_ITEM_INFOR pItemInfo) { Get(ENUM_COMMON_ITEM_TYPE.Critical_Battery_Wakeup_Type, ref pItemInfo); }
        public void SetCriticalBatteryWakeupType(ENUM_COMMON_ITEM_ENABLE type) { Set(ENUM_COMMON_ITEM_TYPE.Critical_Battery_Wakeup_Type, (int)type); }
        public void GetTabAdvancedSupportType(ref ENUM_COMMON_ITEM_SUPPORT pSupportType) { Show(ref pSupportType); }
        #endregion

        #region IBoot
        public void GetBootSpeedType(ref STRUCT_COMMON_ITEM_INFOR pItemInfo) { Get(ENUM_COMMON_ITEM_TYPE.Boot_Speed_Type, ref pItemInfo); }
        public void SetBootSpeedType(ENUM_BOOT_SPEED_TYPE type) { Set(ENUM_COMMON_ITEM_TYPE.Boot_Speed_Type, (int)type); }
        public void GetBootPanelOpenPowerOnType(ref STRUCT_COMMON_ITEM_INFOR pItemInfo) { Get(ENUM_COMMON_ITEM_TYPE.Boot_PanelOpen_PwrOn_Type, ref pItemInfo); }
        public void SetBootPanelOpenPowerOnType(ENUM_COMMON_ITEM_ENABLE type) { Set(ENUM_COMMON_ITEM_TYPE.Boot_PanelOpen_PwrOn_Type, (int)type); }
        public void GetBootUSBMemoryType(ref STRUCT_COMMON_ITEM_INFOR pItemInfo) { Get(ENUM_COMMON_ITEM_TYPE.Boot_USB_Memory_Type, ref pItemInfo); }
        public void SetBootUSBMemoryType(ENUM_BOOT_USB_HDD_TYPE type) { Set(ENUM_COMMON_ITEM_TYPE.Boot_USB_Memory_Type, (int)type); }

        /// <summary>
        /// Fills the caller's arrays in order; the slots after the last device read NoDevice.
        /// </summary>
        public void GetBootPriorityType(ref STRUCT_BOOT_PRIORITY_INFO pItemInfo)
        {
            pItemInfo.IsSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Show;
            CopyBootOrder(_BootCurrent, pItemInfo.pCurrentBootPrioritySetting);
            CopyBootOrder(_BootDefault, pItemInfo.pDefaultBootPrioritySetting);
            pItemInfo.bNeedReboot = 1;
        }

        /// <summary>
        /// Keeps the devices up to the first NoDevice.
        /// </summary>
        public void SetBootPriorityType(Array type)
        {
            List<ENUM_BOOT_PRIORITY_TYPE> order = new List<ENUM_BOOT_PRIORITY_TYPE>();
            foreach (ENUM_BOOT_PRIORITY_TYPE device in type)
            {
                if (ENUM_BOOT_PRIORITY_TYPE.BOOT_Priority_NoDevice == device)
                {
                    break;
                }
                order.Add(device);
            }
            _BootCurrent = order.ToArray();
        }

        private static void CopyBootOrder(ENUM_BOOT_PRIORITY_TYPE[] order, Array target)
        {
            for (int i = 0; i < target.Length; i++)
            {
                target.SetValue(i < order.Length ? order[i] : ENUM_BOOT_PRIORITY_TYPE.BOOT_Priority_NoDevice, i);
            }
        }

        public void GetTabBootSupportType(ref ENUM_COMMON_ITEM_SUPPORT pSupportType) { Show(ref pSupportType); }
        #endregion

        #region IButtonSetting
        public void GetFunctionButtonEnableType(ref STRUCT_COMMON_ITEM_INFOR pItemInfo) { Get(ENUM_COMMON_ITEM_TYPE.Function_Button_Enable_Type, ref pItemInfo); }
        public void SetFunctionButtonEnableType(ENUM_COMMON_ITEM_ENABLE type) { Set(ENUM_COMMON_ITEM_TYPE.Function_Button_Enable_Type, (int)type); }
        public void GetFunctionButtonBeepType(ref STRUCT_COMMON_ITEM_INFOR pItemInfo) { Get(ENUM_COMMON_ITEM_TYPE.Function_Button_Beep_Type, ref pItemInfo); }
        public void SetFunctionButtonBeepType(ENUM_COMMON_ITEM_ENABLE type) { Set(ENUM_COMMON_ITEM_TYPE.Function_Button_Beep_Type, (int)type); }
        public void GetPowerButtonLampType(ref STRUCT_COMMON_ITEM_INFOR pItemInfo) { Get(ENUM_COMMON_ITEM_TYPE.Power_Button_Lamp_Mode_Type, ref pItemInfo); }
        public void SetPowerButtonLampType(ENUM_COMMON_ITEM_ENABLE type) { Set(ENUM_COMMON_ITEM_TYPE.Power_Button_Lamp_Mode_Type, (int)type); }

        public void GetSOLVIMEXButtonSummaryInfo(ref ENUM_COMMON_ITEM_SUPPORT pSupportType, ref int piButtonNumbers, ref int piDefaultApps, ref int pbNeedReboot)
        {
            pSupportType = ENUM_COMMON_ITEM_SUPPORT.Support_Show;
            piButtonNumbers = _ButtonsCurrent.Length;
            piDefaultApps = _DefaultApps.Length;
            pbNeedReboot = 0;
        }

        /// <summary>
        /// Writes button i at base + i × the struct's marshalled size of both buffers, and the
        /// default apps into pDefaultAppsInfo when the caller passes it.
        /// </summary>
        public void GetSOLVIMEXButtonType(IntPtr pCurrentButtonsInfo, int iButtons, Array pDefaultAppsInfo, IntPtr pDefaultButtonsInfo)
        {
            int size = Marshal.SizeOf(typeof(STRUCT_FUNCTION_BUTTON_INFO));
            for (int i = 0; i < iButtons && i < _ButtonsCurrent.Length; i++)
            {
                Marshal.StructureToPtr(_ButtonsCurrent[i], new IntPtr(pCurrentButtonsInfo.ToInt64() + size * i), false);
                Marshal.StructureToPtr(_ButtonsDefault[i], new IntPtr(pDefaultButtonsInfo.ToInt64() + size * i), false);
            }
            if (pDefaultAppsInfo != null)
            {
                for (int i = 0; i < pDefaultAppsInfo.Length && i < _DefaultApps.Length; i++)
                {
                    pDefaultAppsInfo.SetValue(_DefaultApps[i], i);
                }
            }
        }

        /// <summary>
        /// Stores the button named by ButtonName; bSetDefault puts its default back instead.
        /// </summary>
        public void SetSOLVIMEXButtonType(ref STRUCT_FUNCTION_BUTTON_INFO pType)
        {
            for (int i = 0; i < _ButtonsCurrent.Length; i++)
            {
                if (_ButtonsCurrent[i].ButtonName == pType.ButtonName)
                {
                    _ButtonsCurrent[i] = 0 != pType.bSetDefault ? _ButtonsDefault[i] : pType;
                    _ButtonsCurrent[i].bSetDefault = 0;
                    return;
                }
            }
            throw new ArgumentException("No such button: " + pType.ButtonName);
        }

        public void GetTabButtonSettingSupportType(ref ENUM_COMMON_ITEM_SUPPORT pSupportType) { Show(ref pSupportType); }

        public void LaunchHotkeySetting()
        {
            LogHelper.WriteWithMethod("Hotkey setting tool requested (not present in the stand-in)");
        }
        #endregion

        #region ICPUMode
        public void GetCPUModeType(ref STRUCT_COMMON_ITEM_INFOR pItemInfo) { Get(ENUM_COMMON_ITEM_TYPE.CPUMode_Type, ref pItemInfo); }
        public void SetCPUModeType(ENUM_CPUMODE_TYPE type) { Set(ENUM_COMMON_ITEM_TYPE.CPUMode_Type, (int)type); }
        public void GetTabCPUModeSupportType(ref ENUM_COMMON_ITEM_SUPPORT pSupportType) { Show(ref pSupportType); }
        #endregion

        #region IDisplay
        public void GetDisplayPowerOnType(ref STRUCT_COMMON_ITEM_INFOR pItemInfo) { Get(ENUM_COMMON_ITEM_TYPE.Display_Power_On_Type, ref pItemInfo); }
        public void SetDisplayPowerOnType(ENUM_DISPLAY_POWERON_TYPE type) { Set(ENUM_COMMON_ITEM_TYPE.Display_Power_On_Type, (int)type); }
        public void GetTabDisplaySupportType(ref ENUM_COMMON_ITEM_SUPPORT pSupportType) { Show(ref pSupportType); }
        #endregion

        #region IGeneral
        public void GetGeneralBIOSInfoSupportType(ref ENUM_COMMON_ITEM_SUPPORT pSupportType) { Show(ref pSupportType); }
        public void GetGeneralECInfoSupportType(ref ENUM_COMMON_ITEM_SUPPORT pSupportType) { Show(ref pSupportType); }

        public void GetBiosECVersion(ref STRUCT_BIOS_EC_VERSION_INFOR pItemInfo)
        {
            pItemInfo.strBIOSVersion = "Stand-in BIOS 1.00";
            pItemInfo.strECVersion = "Stand-in EC 1.00";
        }

        public void GetGeneralDefaultButtonSupportType(ref ENUM_COMMON_ITEM_SUPPORT pSupportType) { Show(ref pSupportType); }
        public void GetTabGeneralSupportType(ref ENUM_COMMON_ITEM_SUPPORT pSupportType) { Show(ref pSupportType); }

        /// <summary>
        /// The version of the program this stand-in is built into.
        /// </summary>
        public void GetTSSVersionInfo(ref string pstrTSSVersion)
        {
            pstrTSSVersion = typeof(MainFunction).Assembly.GetName().Version.ToString();
        }
        #endregion

        #region IHDDProtection
        public void GetHDDProtectionEnableType(ref STRUCT_COMMON_ITEM_INFOR pItemInfo) { Get(ENUM_COMMON_ITEM_TYPE.HDD_Protection_Enable_Type, ref pItemInfo); }
        public void SetHDDProtectionEnableType(ENUM_COMMON_ITEM_ENABLE type) { Set(ENUM_COMMON_ITEM_TYPE.HDD_Protection_Enable_Type, (int)type); }
        public void GetHDDProtectionMessageType(ref STRUCT_COMMON_ITEM_INFOR pItemInfo) { Get(ENUM_COMMON_ITEM_TYPE.HDD_Protection_Message_Type, ref pItemInfo); }
        public void SetHDDProtectionMessageType(ENUM_COMMON_ITEM_ENABLE type) { Set(ENUM_COMMON_ITEM_TYPE.HDD_Protection_Message_Type, (int)type); }
        public void GetHDDProtectionDisplayIconType(ref STRUCT_COMMON_ITEM_INFOR pItemInfo) { Get(ENUM_COMMON_ITEM_TYPE.HDD_Protection_Display_Icon_Type, ref pItemInfo); }
        public void SetHDDProtectionDisplayIconType(ENUM_COMMON_ITEM_ENABLE type) { Set(ENUM_COMMON_ITEM_TYPE.HDD_Protection_Display_Icon_Type, (int)type); }
        public void GetHDDProtectionLevelBatteryType(ref STRUCT_COMMON_ITEM_INFOR pItemInfo) { Get(ENUM_COMMON_ITEM_TYPE.HDD_Protection_Level_Battery_Type, ref pItemInfo); }
        public void SetHDDProtectionLevelBatteryType(ENUM_HDD_PROTECTION_DETECTION_LEVEL type) { Set(ENUM_COMMON_ITEM_TYPE.HDD_Protection_Level_Battery_Type, (int)type); }
        public void GetHDDProtectionLevelACType(ref STRUCT_COMMON_ITEM_INFOR pItemInfo) { Get(ENUM_COMMON_ITEM_TYPE.HDD_Protection_Level_AC_Power_Type, ref pItemInfo); }
        public void SetHDDProtectionLevelACType(ENUM_HDD_PROTECTION_DETECTION_LEVEL type) { Set(ENUM_COMMON_ITEM_TYPE.HDD_Protection_Level_AC_Power_Type, (int)type); }
        public void GetHDDProtectionLevelTabletType(ref STRUCT_COMMON_ITEM_INFOR pItemInfo) { Get(ENUM_COMMON_ITEM_TYPE.HDD_Protection_Level_Tablet_PC_Type, ref pItemInfo); }
        public void SetHDDProtectionLevelTabletType(ENUM_HDD_PROTECTION_DETECTION_LEVEL type) { Set(ENUM_COMMON_ITEM_TYPE.HDD_Protection_Level_Tablet_PC_Type, (int)type); }
        public void GetHDDProtectionRaisedACDisconnectedType(ref STRUCT_COMMON_ITEM_INFOR pItemInfo) { Get(ENUM_COMMON_ITEM_TYPE.HDD_Protection_Raised_AC_Disconnected_Type, ref pItemInfo); }
        public void SetHDDProtectionRaisedACDisconnectedType(ENUM_COMMON_ITEM_ENABLE type) { Set(ENUM_COMMON_ITEM_TYPE.HDD_Protection_Raised_AC_Disconnected_Type, (int)type); }
        public void GetHDDProtectionRaisedLidClosedType(ref STRUCT_COMMON_ITEM_INFOR pItemInfo) { Get(ENUM_COMMON_ITEM_TYPE.HDD_Protection_Raised_Lid_Closed_Type, ref pItemInfo); }
        public void SetHDDProtectionRaisedLidClosedType(ENUM_COMMON_ITEM_ENABLE type) { Set(ENUM_COMMON_ITEM_TYPE.HDD_Protection_Raised_Lid_Closed_Type, (int)type); }
        public void GetHDDProtection3DViewerSupportType(ref ENUM_COMMON_ITEM_SUPPORT pSupportType) { Show(ref pSupportType); }

        public void LaunchHDDProtection3DViewer()
        {
            LogHelper.WriteWithMethod("3D viewer requested (not present in the stand-in)");
        }

        public void GetHDDProtectionDefaultSupportType(ref ENUM_COMMON_ITEM_SUPPORT pSupportType) { Show(ref pSupportType); }
        public void GetTabHDDProtectionSupportType(ref ENUM_COMMON_ITEM_SUPPORT pSupportType) { Show(ref pSupportType); }
        public void CheckAndResetHDDService(ref int pbHDDServiceAbnormal) { pbHDDServiceAbnormal = 0; }
        #endregion

        #region IKeyboard
        public void GetKeyboardFunctionKeysType(ref STRUCT_COMMON_ITEM_INFOR pItemInfo) { Get(ENUM_COMMON_ITEM_TYPE.Keyboard_Special_Function_Type, ref pItemInfo); }
        public void SetKeyboardFunctionKeysType(ENUM_KEYBOARD_FUNCTION_KEYS_TYPE type) { Set(ENUM_COMMON_ITEM_TYPE.Keyboard_Special_Function_Type, (int)type); }
        public void GetKeyboardWakeUpType(ref STRUCT_COMMON_ITEM_INFOR pItemInfo) { Get(ENUM_COMMON_ITEM_TYPE.Keyboard_Wake_Up_Type, ref pItemInfo); }
        public void SetKeyboardWakeUpType(ENUM_COMMON_ITEM_ENABLE type) { Set(ENUM_COMMON_ITEM_TYPE.Keyboard_Wake_Up_Type, (int)type); }
        public void GetTabKeyboardSupportType(ref ENUM_COMMON_ITEM_SUPPORT pSupportType) { Show(ref pSupportType); }
        #endregion

        #region ILAN
        public void GetWakeupOnLANType(ref STRUCT_COMMON_ITEM_INFOR pItemInfo) { Get(ENUM_COMMON_ITEM_TYPE.LAN_Wakeup_On_LAN_Type, ref pItemInfo); }
        public void SetWakeupOnLANType(ENUM_COMMON_ITEM_ENABLE type) { Set(ENUM_COMMON_ITEM_TYPE.LAN_Wakeup_On_LAN_Type, (int)type); }
        public void GetBuiltInLANType(ref STRUCT_COMMON_ITEM_INFOR pItemInfo) { Get(ENUM_COMMON_ITEM_TYPE.LAN_Built_In_LAN_Type, ref pItemInfo); }
        public void SetBuiltInLANType(ENUM_COMMON_ITEM_ENABLE type) { Set(ENUM_COMMON_ITEM_TYPE.LAN_Built_In_LAN_Type, (int)type); }
        public void GetTabLANSupportType(ref ENUM_COMMON_ITEM_SUPPORT pSupportType) { Show(ref pSupportType); }
        #endregion

        #region IODDTrayLock
        public void GetODDTrayLockType(ref STRUCT_ODD_TRAY_LOCK_ITEM_INFO pItemInfo)
        {
            pItemInfo.IsSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Show;
            pItemInfo.CurrentSetting = _ODDCurrent;
            pItemInfo.DefaultSetting = _ODDDefault;
            pItemInfo.bNeedReboot = 0;
        }

        public void SetODDTrayLockType(STRUCT_ODD_TRAY_LOCK_MODE type)
        {
            _ODDCurrent = 0 != type.bSetDefault ? _ODDDefault : type;
        }

        public void GetTabODDTrayLockSupportType(ref ENUM_COMMON_ITEM_SUPPORT pSupportType) { Show(ref pSupportType); }
        public void CheckODDTrayLockService(ref int pbODDServiceAbnormal) { pbODDServiceAbnormal = 0; }
        #endregion

        #region IPassword
        public void InitializePasswordComponents()
        {
        }

        public void IsNeedSupervisorPassword(ref int pbNeedPassword)
        {
            pbNeedPassword = null == _SupervisorPassword ? 0 : 1;
        }

        public void VerifySupervisorPassword(ref string pstrPassword, ref int pbIsPasswordRight)
        {
            pbIsPasswordRight = null != _SupervisorPassword && string.Equals(_SupervisorPassword, pstrPassword, StringComparison.Ordinal) ? 1 : 0;
        }
        #endregion

        #region ISATA
        public void GetESATAType(ref STRUCT_COMMON_ITEM_INFOR pItemInfo) { Get(ENUM_COMMON_ITEM_TYPE.SATA_eSATA_Type, ref pItemInfo); }
        public void SetESATAType(ENUM_COMMON_ITEM_ENABLE type) { Set(ENUM_COMMON_ITEM_TYPE.SATA_eSATA_Type, (int)type); }
        public void GetSATAInterfaceSettingType(ref STRUCT_COMMON_ITEM_INFOR result) { Get(ENUM_COMMON_ITEM_TYPE.SATA_Interface_Setting_Type, ref result); }
        public void SetSATAInterfaceSettingType(ENUM_SATA_TYPE type) { Set(ENUM_COMMON_ITEM_TYPE.SATA_Interface_Setting_Type, (int)type); }
        public void GetTabSATASupportType(ref ENUM_COMMON_ITEM_SUPPORT pSupportType) { Show(ref pSupportType); }
        #endregion

        #region ISleepChargeMusic
        public void GetSleepChargeType(ref STRUCT_COMMON_ITEM_INFOR pItemInfo) { Get(ENUM_COMMON_ITEM_TYPE.Sleep_Charge_Type, ref pItemInfo); }
        public void SetSleepChargeType(ENUM_SLEEP_CHARGER_TYPE type) { Set(ENUM_COMMON_ITEM_TYPE.Sleep_Charge_Type, (int)type); }
        public void GetSleepMusicType(ref STRUCT_COMMON_ITEM_INFOR pItemInfo) { Get(ENUM_COMMON_ITEM_TYPE.Sleep_Music_Type, ref pItemInfo); }
        public void SetSleepMusicType(ENUM_COMMON_ITEM_ENABLE type) { Set(ENUM_COMMON_ITEM_TYPE.Sleep_Music_Type, (int)type); }

        public void GetSleepChargeBatteryModeType(ref STRUCT_SLEEP_CHARGE_BATTERY_ITEM_INFO pItemInfo)
        {
            pItemInfo.IsSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Show;
            pItemInfo.CurrentSetting = _BatteryCurrent;
            pItemInfo.DefaultSetting = _BatteryDefault;
            pItemInfo.bNeedReboot = 0;
        }

        public void SetSleepChargeBatteryModeType(ref STRUCT_SLEEP_CHARGE_BATTERY_MODE pType)
        {
            _BatteryCurrent = 0 != pType.bSetDefault ? _BatteryDefault : pType;
        }

        public void GetSleepToastType(ref STRUCT_COMMON_ITEM_INFOR pItemInfo) { Get(ENUM_COMMON_ITEM_TYPE.Sleep_Toast_Type, ref pItemInfo); }
        public void SetSleepToastType(ENUM_COMMON_ITEM_ENABLE type) { Set(ENUM_COMMON_ITEM_TYPE.Sleep_Toast_Type, (int)type); }
        public void GetSleepChargeMusicDefaultSupportType(ref ENUM_COMMON_ITEM_SUPPORT pSupportType) { Show(ref pSupportType); }
        public void GetTabSleepChargeMusicSupportType(ref ENUM_COMMON_ITEM_SUPPORT pSupportType) { Show(ref pSupportType); }
        #endregion

        #region IUSB
        public void GetUSBCDPModeType(ref STRUCT_COMMON_ITEM_INFOR pItemInfo) { Get(ENUM_COMMON_ITEM_TYPE.USB_CDP_Charge_Mode_Type, ref pItemInfo); }
        public void SetUSBCDPModeType(ENUM_COMMON_ITEM_ENABLE type) { Set(ENUM_COMMON_ITEM_TYPE.USB_CDP_Charge_Mode_Type, (int)type); }
        public void GetUSB30ControllerType(ref STRUCT_COMMON_ITEM_INFOR pItemInfo) { Get(ENUM_COMMON_ITEM_TYPE.Internal_USB30_Controller_Type, ref pItemInfo); }
        public void SetUSB30ControllerType(ENUM_COMMON_ITEM_ENABLE type) { Set(ENUM_COMMON_ITEM_TYPE.Internal_USB30_Controller_Type, (int)type); }
        public void GetLegacyUSBType(ref STRUCT_COMMON_ITEM_INFOR pItemInfo) { Get(ENUM_COMMON_ITEM_TYPE.Legacy_USB_Emulation_Type, ref pItemInfo); }
        public void SetLegacyUSBType(ENUM_COMMON_ITEM_ENABLE type) { Set(ENUM_COMMON_ITEM_TYPE.Legacy_USB_Emulation_Type, (int)type); }
        public void GetTabUSBSupportType(ref ENUM_COMMON_ITEM_SUPPORT pSupportType) { Show(ref pSupportType); }
        #endregion

        #region IUndockSleep
        public void GetUndockSleepType(ref STRUCT_COMMON_ITEM_INFOR pItemInfo) { Get(ENUM_COMMON_ITEM_TYPE.Undock_Sleep_Enable_Type, ref pItemInfo); }
        public void SetUndockSleepType(ENUM_COMMON_ITEM_ENABLE type) { Set(ENUM_COMMON_ITEM_TYPE.Undock_Sleep_Enable_Type, (int)type); }
        public void GetTabUndockSleepSupportType(ref ENUM_COMMON_ITEM_SUPPORT pSupportType) { Show(ref pSupportType); }
        #endregion
    }
}
