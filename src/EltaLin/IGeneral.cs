/*
 * COM interface whose every method is a Get: it returns support flags for several items, a
 * two-string BIOS and EC version struct, and one version string.
 */
using System;
using System.Runtime.InteropServices;

namespace EltaLin
{
    [ComImport, TypeIdentifier, Guid("CD98E7B7-B56F-457E-9728-1003B197C6E3"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IGeneral
    {
        void GetGeneralBIOSInfoSupportType([In, Out]ref ENUM_COMMON_ITEM_SUPPORT pSupportType);
        void GetGeneralECInfoSupportType(ref ENUM_COMMON_ITEM_SUPPORT pSupportType);
        void GetBiosECVersion([In, Out]ref STRUCT_BIOS_EC_VERSION_INFOR pItemInfo);
        void GetGeneralDefaultButtonSupportType([In, Out]ref ENUM_COMMON_ITEM_SUPPORT pSupportType);
        void GetTabGeneralSupportType([In, Out]ref ENUM_COMMON_ITEM_SUPPORT pSupportType);
        /// <summary>
        /// The string is marshaled in both directions as a BSTR, so the callee writes its value
        /// into the caller's variable.
        /// </summary>
        void GetTSSVersionInfo([In, Out, MarshalAs(UnmanagedType.BStr)] ref string pstrTSSVersion);
    }
}
