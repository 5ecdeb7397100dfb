/*
 * Binds to the advanced-settings vtable of a COM object: each Get method fills a caller-supplied
 * STRUCT_COMMON_ITEM_INFOR by ref, each Set method takes one enum value, and
 * GetTabAdvancedSupportType reports the tab's support level.
 */
using System;
using System.Runtime.InteropServices;

namespace EltaLin
{
	/// <summary>
	/// With InterfaceIsIUnknown, methods map to vtable slots in declaration order right after
	/// IUnknown, so reordering or inserting members misroutes calls; because the methods return
	/// void, a failing HRESULT surfaces as an exception.
	/// </summary>
	[ComImport, Guid("B0CAF601-3752-42BD-A242-41CFA49D11B9"),InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IAdvanced
	{
		void GetCoreMultiProcessingType(ref STRUCT_COMMON_ITEM_INFOR pItemInfo);
		void SetCoreMultiProcessingType(ENUM_COMMON_ITEM_ENABLE type);

		void GetWebCameraType(ref STRUCT_COMMON_ITEM_INFOR pItemInfo);
		void SetWebCameraType(ENUM_COMMON_ITEM_ENABLE type);

		void GetAdvancedPowerButtonLampModeType(ref STRUCT_COMMON_ITEM_INFOR pItemInfo);

		void GetSDHostControllerType(ref STRUCT_COMMON_ITEM_INFOR pItemInfo);
		void SetSDHostControllerType(ENUM_COMMON_ITEM_ENABLE type);

		void GetWirelessWANType(ref STRUCT_COMMON_ITEM_INFOR pItemInfo);
		void SetWirelessWANType(ENUM_COMMON_ITEM_ENABLE type);

		void GetIntelTurboBoostType(ref STRUCT_COMMON_ITEM_INFOR pItemInfo);
		void SetIntelTurboBoostType(ENUM_COMMON_ITEM_ENABLE type);

		void GetMemorySpeedType(ref STRUCT_COMMON_ITEM_INFOR pItemInfo);
		void SetMemorySpeedType(ENUM_MEMORY_SPEED_TYPE type);

		void GetCriticalBatteryWakeupType(ref STRUCT_COMMON_ITEM_INFOR pItemInfo);
		void SetCriticalBatteryWakeupType(ENUM_COMMON_ITEM_ENABLE type);

		void GetTabAdvancedSupportType(ref ENUM_COMMON_ITEM_SUPPORT pSupportType);
	}
}
