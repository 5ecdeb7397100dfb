/*
 * COM interface with Get and Set pairs for four sleep items. Three of them use the common item
 * struct and plain enums, while battery mode uses its own three-Int32 mode struct. Two further
 * calls return support flags.
 */
using System;
using System.Runtime.InteropServices;

namespace EltaLin
{
    [ComImport, TypeIdentifier, Guid("8AEDFEB0-737F-42C8-899F-7EF459C6F0C2"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISleepChargeMusic
    {
        void GetSleepChargeType([In, Out]ref STRUCT_COMMON_ITEM_INFOR pItemInfo);
        void SetSleepChargeType([In] ENUM_SLEEP_CHARGER_TYPE type);
        void GetSleepMusicType([In, Out]ref STRUCT_COMMON_ITEM_INFOR pItemInfo);
        void SetSleepMusicType([In] ENUM_COMMON_ITEM_ENABLE type);
        void GetSleepChargeBatteryModeType([In, Out] ref STRUCT_SLEEP_CHARGE_BATTERY_ITEM_INFO pItemInfo);
        /// <summary>
        /// The mode struct is passed by reference but marked [In] only, so it is marshaled toward
        /// the callee as input.
        /// </summary>
        void SetSleepChargeBatteryModeType([In] ref STRUCT_SLEEP_CHARGE_BATTERY_MODE pType);
        void GetSleepToastType([In, Out]ref STRUCT_COMMON_ITEM_INFOR pItemInfo);
        void SetSleepToastType([In] ENUM_COMMON_ITEM_ENABLE type);
        void GetSleepChargeMusicDefaultSupportType([In, Out] ref ENUM_COMMON_ITEM_SUPPORT pSupportType);
        void GetTabSleepChargeMusicSupportType([In, Out]ref ENUM_COMMON_ITEM_SUPPORT pSupportType);
    }
}
