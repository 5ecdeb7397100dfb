/*
 * COM interface with Get and Set pairs for two keyboard items and a tab support query; each Get
 * fills a caller-supplied STRUCT_COMMON_ITEM_INFOR in place.
 */
using System;
using System.Runtime.InteropServices;

namespace EltaLin
{
    [ComImport, TypeIdentifier, Guid("E895BC5F-90F6-4D84-9584-31A311460CB2"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IKeyboard
    {
        void GetKeyboardFunctionKeysType([In, Out]ref STRUCT_COMMON_ITEM_INFOR pItemInfo);
        void SetKeyboardFunctionKeysType([In]ENUM_KEYBOARD_FUNCTION_KEYS_TYPE type);
        void GetKeyboardWakeUpType([In, Out]ref STRUCT_COMMON_ITEM_INFOR pItemInfo);
        void SetKeyboardWakeUpType([In]ENUM_COMMON_ITEM_ENABLE type);
        void GetTabKeyboardSupportType([In, Out]ref ENUM_COMMON_ITEM_SUPPORT pSupportType);
    }
}
