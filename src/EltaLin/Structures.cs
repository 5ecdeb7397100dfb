/*
 * These value types are passed by reference to the COM setting interfaces, and their layouts are
 * fixed to match the native side. Most items travel in STRUCT_COMMON_ITEM_INFOR, whose union holds
 * the current and default values. Tray lock and battery mode each embed their own mode struct
 * twice inside an info struct. The version and button structs carry BSTR strings. Field order and
 * packing must stay in step with the native definitions, or every field after a change is read at
 * the wrong offset.
 */
using System;
using System.Runtime.InteropServices;

namespace EltaLin
{
    /// <summary>
    /// Sequential layout with 4-byte packing keeps the fields in declared order, each aligned to at
    /// most 4 bytes. The two unions are embedded inline between the support flag and the trailing
    /// Int32 fields.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    [TypeIdentifier("f4d37529-0bf5-4507-8cee-c361c8d945f8", "EltaLin.STRUCT_COMMON_ITEM_INFOR")]
    public struct STRUCT_COMMON_ITEM_INFOR
    {
        public ENUM_COMMON_ITEM_TYPE ItemType;
        public ENUM_COMMON_ITEM_SUPPORT IsSupport;
        public UNION_COMMON_ITEM_SETTING CurrentSetting;
        public UNION_COMMON_ITEM_SETTING DefaultSetting;
        public Int32 iSupportTypes;
        public Int32 bNeedReboot;
    }

    /// <summary>
    /// Every member sits at offset 0, so all members share one storage slot and the union is as
    /// large as its largest member. Writing one member and reading another reinterprets the same
    /// bytes. For example, setting USBCDPModeType and then reading LegacyUSBType returns the same
    /// ENUM_COMMON_ITEM_ENABLE value, while reading BootSpeedType returns those same bytes as a
    /// different enum.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Pack = 4)]
    [TypeIdentifier("f4d37529-0bf5-4507-8cee-c361c8d945f8", "EltaLin.UNION_COMMON_ITEM_SETTING")]
    public struct UNION_COMMON_ITEM_SETTING
    {
        [FieldOffset(0)]
        public ENUM_DISPLAY_POWERON_TYPE DisplayPowerOnType;
        [FieldOffset(0)]
        public ENUM_CPUMODE_TYPE CPUModeType;
        [FieldOffset(0)]
        public ENUM_KEYBOARD_FUNCTION_KEYS_TYPE KeyboardFunctionKeysType;
        [FieldOffset(0)]
        public ENUM_COMMON_ITEM_ENABLE KeyboardWakeUpType;
        [FieldOffset(0)]
        public ENUM_COMMON_ITEM_ENABLE USBCDPModeType;
        [FieldOffset(0)]
        public ENUM_COMMON_ITEM_ENABLE USB30ControllerType;
        [FieldOffset(0)]
        public ENUM_COMMON_ITEM_ENABLE LegacyUSBType;
        [FieldOffset(0)]
        public ENUM_SLEEP_CHARGER_TYPE SleepChargeType;
        [FieldOffset(0)]
        public ENUM_COMMON_ITEM_ENABLE SleepMusicType;
        [FieldOffset(0)]
        public ENUM_COMMON_ITEM_ENABLE SleepToastType;
        [FieldOffset(0)]
        public ENUM_COMMON_ITEM_ENABLE HDDProtectionEnableType;
        [FieldOffset(0)]
        public ENUM_COMMON_ITEM_ENABLE HDDProtectionMessageType;
        [FieldOffset(0)]
        public ENUM_COMMON_ITEM_ENABLE HDDProtectionDisplayIconType;
        [FieldOffset(0)]
        public ENUM_HDD_PROTECTION_DETECTION_LEVEL HDDProtectionLevelBatteryType;
        [FieldOffset(0)]
        public ENUM_HDD_PROTECTION_DETECTION_LEVEL HDDProtectionLevelACPowerType;
        [FieldOffset(0)]
        public ENUM_HDD_PROTECTION_DETECTION_LEVEL HDDProtectionLevelTabletPCType;
        [FieldOffset(0)]
        public ENUM_COMMON_ITEM_ENABLE HDDProtectionRaisedACDisconnectedType;
        [FieldOffset(0)]
        public ENUM_COMMON_ITEM_ENABLE HDDProtectionRaisedLidClosedType;
        [FieldOffset(0)]
        public ENUM_COMMON_ITEM_ENABLE UndockSleepEnableType;
        [FieldOffset(0)]
        public ENUM_COMMON_ITEM_ENABLE WakeupOnLANType;
        [FieldOffset(0)]
        public ENUM_COMMON_ITEM_ENABLE BuiltInLANType;
        [FieldOffset(0)]
        public ENUM_COMMON_ITEM_ENABLE WirelessCommunicationSwitchType;
        [FieldOffset(0)]
        public ENUM_COMMON_ITEM_ENABLE SATAeSATAType;
        [FieldOffset(0)]
        public ENUM_SATA_TYPE SATAInterfaceSettingType;
        [FieldOffset(0)]
        public ENUM_BOOT_PRIORITY_TYPE BootPriorityExType;
        [FieldOffset(0)]
        public ENUM_BOOT_SPEED_TYPE BootSpeedType;
        [FieldOffset(0)]
        public ENUM_COMMON_ITEM_ENABLE BootPanelOpenPwrOnType;
        [FieldOffset(0)]
        public ENUM_BOOT_USB_HDD_TYPE BootUSBMemoryType;
        [FieldOffset(0)]
        public ENUM_COMMON_ITEM_ENABLE CoreMultiProcessingType;
        [FieldOffset(0)]
        public ENUM_COMMON_ITEM_ENABLE WebCameraType;
        [FieldOffset(0)]
        public ENUM_COMMON_ITEM_ENABLE PowerButtonLampModeType;
        [FieldOffset(0)]
        public ENUM_COMMON_ITEM_ENABLE SDHostControllerType;
        [FieldOffset(0)]
        public ENUM_COMMON_ITEM_ENABLE WirelessWANType;
        [FieldOffset(0)]
        public ENUM_COMMON_ITEM_ENABLE IntelTurboBoostsType;
        [FieldOffset(0)]
        public ENUM_MEMORY_SPEED_TYPE MemorySpeedType;
        [FieldOffset(0)]
        public ENUM_COMMON_ITEM_ENABLE CriticalBatteryWakeupType;
        [FieldOffset(0)]
        public ENUM_COMMON_ITEM_ENABLE FunctionButtonEnableType;
        [FieldOffset(0)]
        public ENUM_COMMON_ITEM_ENABLE FunctionButtonBeepType; 
    }

    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    [TypeIdentifier("f4d37529-0bf5-4507-8cee-c361c8d945f8", "EltaLin.STRUCT_ODD_TRAY_LOCK_ITEM_INFO")]
    public struct STRUCT_ODD_TRAY_LOCK_ITEM_INFO
    {
        /// <summary>
        /// This struct is like the common item struct without ItemType and iSupportTypes. The
        /// current and default values are whole STRUCT_ODD_TRAY_LOCK_MODE values stored inline
        /// rather than a union.
        /// </summary>
        public ENUM_COMMON_ITEM_SUPPORT IsSupport;
        public STRUCT_ODD_TRAY_LOCK_MODE CurrentSetting;
        public STRUCT_ODD_TRAY_LOCK_MODE DefaultSetting;
        public Int32 bNeedReboot;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    [TypeIdentifier("f4d37529-0bf5-4507-8cee-c361c8d945f8", "EltaLin.STRUCT_ODD_TRAY_LOCK_MODE")]
    public struct STRUCT_ODD_TRAY_LOCK_MODE
    {
        /// <summary>
        /// The fields come in order as two Int32 flags followed by the lock time, which is typed as
        /// ENUM_ODD_TRAY_LOCK_TYPE rather than as a raw count.
        /// </summary>
        public Int32 bSetDefault;
        public Int32 bIsEnable;
        public ENUM_ODD_TRAY_LOCK_TYPE iLockTime;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    [TypeIdentifier("f4d37529-0bf5-4507-8cee-c361c8d945f8", "EltaLin.STRUCT_SLEEP_CHARGE_BATTERY_ITEM_INFO")]
    public struct STRUCT_SLEEP_CHARGE_BATTERY_ITEM_INFO
    {
        /// <summary>
        /// This struct mirrors the tray lock info struct, with two inline
        /// STRUCT_SLEEP_CHARGE_BATTERY_MODE copies between IsSupport and bNeedReboot.
        /// </summary>
        public ENUM_COMMON_ITEM_SUPPORT IsSupport;
        public STRUCT_SLEEP_CHARGE_BATTERY_MODE CurrentSetting;
        public STRUCT_SLEEP_CHARGE_BATTERY_MODE DefaultSetting;
        public Int32 bNeedReboot;


    }
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    [TypeIdentifier("f4d37529-0bf5-4507-8cee-c361c8d945f8", "EltaLin.STRUCT_SLEEP_CHARGE_BATTERY_MODE")]
    public struct STRUCT_SLEEP_CHARGE_BATTERY_MODE
    {
        /// <summary>
        /// Three Int32 fields need no padding, so the struct is 12 bytes. iBatteryLimit is a plain
        /// integer, unlike the enum used for the tray lock time.
        /// </summary>
        public Int32 bSetDefault;
        public Int32 bIsEnable;
        public Int32 iBatteryLimit;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    [TypeIdentifier("f4d37529-0bf5-4507-8cee-c361c8d945f8", "EltaLin.STRUCT_BIOS_EC_VERSION_INFOR")]
    public struct STRUCT_BIOS_EC_VERSION_INFOR
    {
        /// <summary>
        /// The BSTR string fields make this struct non-blittable, so the marshaler converts it on
        /// each call instead of passing the managed memory directly.
        /// </summary>
        [MarshalAs(UnmanagedType.BStr)]
        public string strBIOSVersion;
        [MarshalAs(UnmanagedType.BStr)]
        public string strECVersion;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    [TypeIdentifier("f4d37529-0bf5-4507-8cee-c361c8d945f8", "EltaLin.STRUCT_BOOT_PRIORITY_INFO")]
    public struct STRUCT_BOOT_PRIORITY_INFO
    {
        public ENUM_COMMON_ITEM_SUPPORT IsSupport;
        /// <summary>
        /// Both settings lists are untyped System.Array references, so callers must cast the
        /// elements to the expected type when reading them.
        /// </summary>
        public Array pCurrentBootPrioritySetting;
        public Array pDefaultBootPrioritySetting;
        public Int32 bNeedReboot;
    }
    /// <summary>
    /// Two enum fields come first, then three BSTR strings, and an Int32 closes the layout.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    [TypeIdentifier("f4d37529-0bf5-4507-8cee-c361c8d945f8", "EltaLin.STRUCT_FUNCTION_BUTTON_INFO")]
    public struct STRUCT_FUNCTION_BUTTON_INFO
    {
        public ENUM_FUNCTION_BUTTON_TYPE ButtonName;
        public ENUM_FUNCTION_BUTTON_DEFAULT_APP ButtonDefaultApp;
        [MarshalAs(UnmanagedType.BStr)]
        public string strButtonDescription;
        [MarshalAs(UnmanagedType.BStr)]
        public string strButtonTargetPath;
        [MarshalAs(UnmanagedType.BStr)]
        public string strButtonOption;
        public Int32 bSetDefault;
    }
}
