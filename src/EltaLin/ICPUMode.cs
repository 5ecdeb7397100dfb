/*
 * Binds a three-slot COM vtable that reads the CPU mode setting, sets it and reports its tab
 * support.
 */
using System;
using System.Runtime.InteropServices;

namespace EltaLin
{
    [ComImport, Guid("A57B71D6-13DA-422E-821E-C1A1BD5AEC3F"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICPUMode
    {
        void GetCPUModeType(ref STRUCT_COMMON_ITEM_INFOR pItemInfo);
        void SetCPUModeType(ENUM_CPUMODE_TYPE type);
        void GetTabCPUModeSupportType(ref ENUM_COMMON_ITEM_SUPPORT pSupportType);
    }
}
