/*
 * COM interface for the tray lock item. Unlike most sibling interfaces, its Get and Set use a
 * dedicated mode struct instead of the common item struct and a bare enum.
 */
using System;
using System.Runtime.InteropServices;

namespace EltaLin
{
    [ComImport, TypeIdentifier, Guid("DA794569-015D-4502-BE41-80B0ECDD92EA"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IODDTrayLock
    {
        void GetODDTrayLockType([In, Out] ref STRUCT_ODD_TRAY_LOCK_ITEM_INFO pItemInfo);
        void SetODDTrayLockType([In]STRUCT_ODD_TRAY_LOCK_MODE type);
        void GetTabODDTrayLockSupportType([In, Out]ref ENUM_COMMON_ITEM_SUPPORT pSupportType);
        void CheckODDTrayLockService([In, Out] ref Int32 pbODDServiceAbnormal);
     }
}
