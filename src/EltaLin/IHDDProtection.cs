/*
 * COM interface that pairs a Get and a Set for each of eight disk protection items. Each Get fills
 * a caller-owned STRUCT_COMMON_ITEM_INFOR whose union holds the current and default values. The
 * three level setters take ENUM_HDD_PROTECTION_DETECTION_LEVEL, and the other setters take
 * ENUM_COMMON_ITEM_ENABLE. The remaining calls query support flags, launch the viewer and return a
 * service state.
 */
using System;
using System.Runtime.InteropServices;

namespace EltaLin
{
    /// <summary>
    /// Calls are dispatched by vtable slot, so reordering, inserting or removing members here
    /// shifts every later slot and breaks the binding to the COM object.
    /// </summary>
    [ComImport, TypeIdentifier, Guid("8083B8C3-AA22-4947-B31A-542414CA6921"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IHDDProtection
    {
        void GetHDDProtectionEnableType([In, Out]ref STRUCT_COMMON_ITEM_INFOR pItemInfo);
        void SetHDDProtectionEnableType([In]ENUM_COMMON_ITEM_ENABLE type);
        void GetHDDProtectionMessageType([In, Out]ref STRUCT_COMMON_ITEM_INFOR pItemInfo);
        void SetHDDProtectionMessageType([In]ENUM_COMMON_ITEM_ENABLE type);
        void GetHDDProtectionDisplayIconType([In, Out]ref STRUCT_COMMON_ITEM_INFOR pItemInfo);
        void SetHDDProtectionDisplayIconType([In]ENUM_COMMON_ITEM_ENABLE type);
        void GetHDDProtectionLevelBatteryType([In, Out]ref STRUCT_COMMON_ITEM_INFOR pItemInfo);
        void SetHDDProtectionLevelBatteryType([In]ENUM_HDD_PROTECTION_DETECTION_LEVEL type);
        void GetHDDProtectionLevelACType([In, Out]ref STRUCT_COMMON_ITEM_INFOR pItemInfo);
        void SetHDDProtectionLevelACType([In]ENUM_HDD_PROTECTION_DETECTION_LEVEL type);
        void GetHDDProtectionLevelTabletType([In, Out]ref STRUCT_COMMON_ITEM_INFOR pItemInfo);
        void SetHDDProtectionLevelTabletType([In]ENUM_HDD_PROTECTION_DETECTION_LEVEL type);
        void GetHDDProtectionRaisedACDisconnectedType([In, Out]ref STRUCT_COMMON_ITEM_INFOR pItemInfo);
        void SetHDDProtectionRaisedACDisconnectedType([In]ENUM_COMMON_ITEM_ENABLE type);
        void GetHDDProtectionRaisedLidClosedType([In, Out]ref STRUCT_COMMON_ITEM_INFOR pItemInfo);
        void SetHDDProtectionRaisedLidClosedType([In]ENUM_COMMON_ITEM_ENABLE type);
        void GetHDDProtection3DViewerSupportType([In, Out]ref ENUM_COMMON_ITEM_SUPPORT pSupportType);
        void LaunchHDDProtection3DViewer();
        void GetHDDProtectionDefaultSupportType([In, Out] ref ENUM_COMMON_ITEM_SUPPORT pSupportType);
        void GetTabHDDProtectionSupportType([In, Out]ref ENUM_COMMON_ITEM_SUPPORT pSupportType);
        /// <summary>
        /// The result comes back as an Int32 rather than a bool, so callers compare it with zero.
        /// </summary>
        void CheckAndResetHDDService([In, Out] ref Int32 pbHDDServiceAbnormal);
    }
}
