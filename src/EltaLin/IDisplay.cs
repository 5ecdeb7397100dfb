/*
 * COM interface over IUnknown for one display power-on item: the Get call fills a caller's struct
 * by reference, and the Set call takes an enum.
 */
using System;
using System.Runtime.InteropServices;

namespace EltaLin
{
    [ComImport, Guid("B1939350-0CE6-42AD-A994-6BDF51C583A0"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeIdentifier]
    public interface IDisplay
    {
        void GetDisplayPowerOnType([In, Out] ref STRUCT_COMMON_ITEM_INFOR pItemInfo);
        void SetDisplayPowerOnType([In]ENUM_DISPLAY_POWERON_TYPE type);
        void GetTabDisplaySupportType([In, Out]ref ENUM_COMMON_ITEM_SUPPORT pSupportType);
    }
}
