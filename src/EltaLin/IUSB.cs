/*
 * COM interface with Get and Set pairs for three USB items, all set through
 * ENUM_COMMON_ITEM_ENABLE, plus a tab support query. Each Get writes into a caller-owned
 * STRUCT_COMMON_ITEM_INFOR.
 */
using System;
using System.Runtime.InteropServices;

namespace EltaLin
{
    [ComImport, TypeIdentifier, Guid("3F5F2AF0-6D65-496D-89E1-7BEED31A2C20"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IUSB
    {
        void GetUSBCDPModeType([In, Out]ref STRUCT_COMMON_ITEM_INFOR pItemInfo);
        void SetUSBCDPModeType([In]ENUM_COMMON_ITEM_ENABLE type);
        void GetUSB30ControllerType([In, Out]ref STRUCT_COMMON_ITEM_INFOR pItemInfo);
        void SetUSB30ControllerType([In]ENUM_COMMON_ITEM_ENABLE type);
        void GetLegacyUSBType([In, Out]ref STRUCT_COMMON_ITEM_INFOR pItemInfo);
        void SetLegacyUSBType([In]ENUM_COMMON_ITEM_ENABLE type);
        void GetTabUSBSupportType([In, Out]ref ENUM_COMMON_ITEM_SUPPORT pSupportType);
    }
}
