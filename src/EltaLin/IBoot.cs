/*
 * Binds the boot-settings vtable with the same pattern of Get by ref and Set by enum; declaration
 * order fixes the slot order.
 */
using System;
using System.Runtime.InteropServices;

namespace EltaLin
{
	[ComImport, Guid("30B952E1-E4A6-4026-A470-E867F4CB6961"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IBoot
	{
		void GetBootSpeedType(ref STRUCT_COMMON_ITEM_INFOR pItemInfo);
		void SetBootSpeedType(ENUM_BOOT_SPEED_TYPE type);

		void GetBootPanelOpenPowerOnType(ref STRUCT_COMMON_ITEM_INFOR pItemInfo);
		void SetBootPanelOpenPowerOnType(ENUM_COMMON_ITEM_ENABLE type);

		void GetBootUSBMemoryType(ref STRUCT_COMMON_ITEM_INFOR pItemInfo);
		void SetBootUSBMemoryType(ENUM_BOOT_USB_HDD_TYPE type);

		void GetBootPriorityType(ref STRUCT_BOOT_PRIORITY_INFO pItemInfo);
		/// <summary>
		/// A System.Array parameter is marshaled as a SAFEARRAY, and this signature does not fix
		/// its element type or order.
		/// </summary>
		void SetBootPriorityType(Array type);

		void GetTabBootSupportType(ref ENUM_COMMON_ITEM_SUPPORT pSupportType);
	}
}
