/*
 * COM interface with Get and Set pairs for the wake-on-LAN and built-in LAN items, both set
 * through ENUM_COMMON_ITEM_ENABLE, plus a tab support query.
 */
using System;
using System.Runtime.InteropServices;

namespace EltaLin
{
    [ComImport, TypeIdentifier, Guid("146E1888-C0D7-4205-98E4-0A2D0587F68D"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILAN
    {
        void GetWakeupOnLANType([In, Out]ref STRUCT_COMMON_ITEM_INFOR pItemInfo);
        void SetWakeupOnLANType([In]ENUM_COMMON_ITEM_ENABLE type); 
        void GetBuiltInLANType([In, Out]ref STRUCT_COMMON_ITEM_INFOR pItemInfo);
        void SetBuiltInLANType([In]ENUM_COMMON_ITEM_ENABLE type);
        void GetTabLANSupportType([In, Out]ref ENUM_COMMON_ITEM_SUPPORT pSupportType);
    }
}
