/*
 * COM interface with a single Get and Set pair for the undock sleep item and a tab support query.
 */
using System;
using System.Runtime.InteropServices;

namespace EltaLin
{
    [ComImport, TypeIdentifier, Guid("6A821026-6753-4A7B-A5FD-CB8187D6087F"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IUndockSleep
    {
        void GetUndockSleepType([In, Out]ref STRUCT_COMMON_ITEM_INFOR pItemInfo);
        void SetUndockSleepType([In]ENUM_COMMON_ITEM_ENABLE type);
        void GetTabUndockSleepSupportType([In, Out]ref ENUM_COMMON_ITEM_SUPPORT pSupportType);
    }
}
