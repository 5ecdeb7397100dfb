/*
 * COM interface with Get and Set pairs for the eSATA item, set through ENUM_COMMON_ITEM_ENABLE,
 * and for the interface setting, set through ENUM_SATA_TYPE, plus a tab support query.
 */
using System;
using System.Runtime.InteropServices;

namespace EltaLin
{
    [ComImport, TypeIdentifier, Guid("CFC16D6C-3D7A-4011-92E7-698E11060355"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISATA
    {
        void GetESATAType([In, Out]ref STRUCT_COMMON_ITEM_INFOR pItemInfo);
        void SetESATAType([In]ENUM_COMMON_ITEM_ENABLE type);
        void GetSATAInterfaceSettingType([In, Out]ref STRUCT_COMMON_ITEM_INFOR result);
        void SetSATAInterfaceSettingType([In]ENUM_SATA_TYPE type);
        void GetTabSATASupportType([In, Out]ref ENUM_COMMON_ITEM_SUPPORT pSupportType);
    }
}
