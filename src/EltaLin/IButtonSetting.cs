/*
 * Binds the button-settings vtable: the enable, beep and lamp items use the Get/Set pattern, a
 * summary call returns a support level and three ints by ref, and LaunchHotkeySetting takes no
 * arguments.
 */
using System;
using System.Runtime.InteropServices;

namespace EltaLin
{
	[ComImport, Guid("78A34087-DD17-4562-82B2-BD7B919628D5"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IButtonSetting
	{
		void GetFunctionButtonEnableType([In] ref STRUCT_COMMON_ITEM_INFOR pItemInfo);
		void SetFunctionButtonEnableType(ENUM_COMMON_ITEM_ENABLE type);

		void GetFunctionButtonBeepType([In] ref STRUCT_COMMON_ITEM_INFOR pItemInfo);
		void SetFunctionButtonBeepType(ENUM_COMMON_ITEM_ENABLE type);

		void GetPowerButtonLampType([In] ref STRUCT_COMMON_ITEM_INFOR pItemInfo);
		void SetPowerButtonLampType(ENUM_COMMON_ITEM_ENABLE type);

		void GetSOLVIMEXButtonSummaryInfo(ref ENUM_COMMON_ITEM_SUPPORT pSupportType, ref int piButtonNumbers, ref int piDefaultApps, ref int pbNeedReboot);
		/// <summary>
		/// The two IntPtr arguments point to unmanaged memory that the caller allocates and frees,
		/// since the marshaler copies nothing for them; only pDefaultAppsInfo is marshaled as an
		/// array.
		/// </summary>
		void GetSOLVIMEXButtonType([In, Out] IntPtr pCurrentButtonsInfo,
			int iButtons, 
			[In, Out] Array pDefaultAppsInfo,
			[In, Out] IntPtr pDefaultButtonsInfo);
		void SetSOLVIMEXButtonType(ref STRUCT_FUNCTION_BUTTON_INFO pType);

		void GetTabButtonSettingSupportType(ref ENUM_COMMON_ITEM_SUPPORT pSupportType);

		void LaunchHotkeySetting();

	}
}
