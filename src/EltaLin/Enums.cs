/*
 * Integer codes passed across the COM interfaces of this namespace: most Set methods in IAdvanced,
 * IBoot, IButtonSetting and ICPUMode take a member of one of these enums, and the
 * GetTab…SupportType methods return an ENUM_COMMON_ITEM_SUPPORT by ref. Every enum here keeps the
 * default int underlying type, so members cross the boundary as 32-bit numbers. The other side
 * sees only those numbers, not the names, so renumbering a member changes behavior even though all
 * managed code still compiles.
 */
namespace EltaLin
{
	/// <summary>
	/// Values 0 through 9 are consecutive and NoDevice is 15, so a cast from 10 to 14 gives a value
	/// that matches no named member.
	/// </summary>
	public enum ENUM_BOOT_PRIORITY_TYPE
	{
		BOOT_Priority_FDD = 0,
		BOOT_Priority_HDDorSDD = 1,
		BOOT_Priority_ODD = 2,
		BOOT_Priority_LAN = 3,
		BOOT_Priority_USB_Memory = 4,
		BOOT_Priority_HDD2orSDD2 = 5,
		BOOT_Priority_eSATA = 6,
		BOOT_Priority_USB_ODD = 7,
		BOOT_Priority_SD = 8,
		BOOT_Priority_USB = 9,
		BOOT_Priority_NoDevice = 15,
	}

	public enum ENUM_BOOT_SPEED_TYPE
	{
		BOOT_Speed_Default = 0,
		BOOT_Speed_Fast = 1,
		BOOT_Speed_Normal = 2,
	}

	public enum ENUM_BOOT_USB_HDD_TYPE
	{
		BOOT_USB_HDD_Default = 0,
		BOOT_USB_HDD = 1,
		BOOT_USB_FDD = 2,
	}

	/// <summary>
	/// Item_Default is 2, next to the 0/1 pair, so a setter taking this enum has three choices
	/// rather than a boolean.
	/// </summary>
	public enum ENUM_COMMON_ITEM_ENABLE
	{
		Item_Disable = 0,
		Item_Enable = 1,
		Item_Default = 2,
	}

	/// <summary>
	/// Numbering starts at 1, so default(ENUM_COMMON_ITEM_SUPPORT) is 0 and names no member;
	/// GeneralDataAccess therefore seeds its ref variable with Support_Hide before each query.
	/// </summary>
	public enum ENUM_COMMON_ITEM_SUPPORT
	{
		Support_Show = 1,
		Support_Hide = 2,
		Support_Disable = 3,
	}

	public enum ENUM_COMMON_ITEM_TYPE
	{
		Display_Power_On_Type = 1,
		CPUMode_Type = 2,
		Keyboard_Special_Function_Type = 3,
		Keyboard_Wake_Up_Type = 4,
		USB_CDP_Charge_Mode_Type = 5,
		Internal_USB30_Controller_Type = 6,
		Legacy_USB_Emulation_Type = 7,
		Sleep_Charge_Type = 8,
		Sleep_Music_Type = 9,
		Sleep_Toast_Type = 10,
		HDD_Protection_Enable_Type = 11,
		HDD_Protection_Message_Type = 12,
		HDD_Protection_Display_Icon_Type = 13,
		HDD_Protection_Level_Battery_Type = 14,
		HDD_Protection_Level_AC_Power_Type = 15,
		HDD_Protection_Level_Tablet_PC_Type = 16,
		HDD_Protection_Raised_AC_Disconnected_Type = 17,
		HDD_Protection_Raised_Lid_Closed_Type = 18,
		Undock_Sleep_Enable_Type = 19,
		LAN_Wakeup_On_LAN_Type = 20,
		LAN_Built_In_LAN_Type = 21,
		LAN_Wireless_Communication_Switch_Type = 22,
		SATA_eSATA_Type = 23,
		SATA_Interface_Setting_Type = 24,
		Boot_Priority_Ex_Type = 25,
		Boot_Speed_Type = 26,
		Boot_PanelOpen_PwrOn_Type = 27,
		Boot_USB_Memory_Type = 28,
		Core_Multi_Processing_Type = 29,
		Web_Camera_Type = 30,
		Power_Button_Lamp_Mode_Type = 31,
		SD_Host_Controller_Type = 32,
		Wireless_WAN_Type = 33,
		Intel_Turbo_Boosts_Type = 34,
		Memory_Speed_Type = 35,
		Critical_Battery_Wakeup_Type = 36,
		Function_Button_Enable_Type = 37,
		Function_Button_Beep_Type = 38,
	}

	public enum ENUM_CPUMODE_TYPE
	{
		CPUMode_Default = 0,
		CPUMode_Dynamic_switch = 1,
		CPUMode_Always_High = 2,
		CPUMode_Always_Low = 4,
	}

	public enum ENUM_DISPLAY_POWERON_TYPE
	{
		Display_Default = 0,
		Display_Auto_Selected = 1,
		Display_LCD_RGB = 2,
		Display_LCD_Only = 4,
	}

	/// <summary>
	/// Every nonzero member is a distinct power of two, so a set of apps fits in one int without
	/// overlap, e.g. Display_Output | Web_Camera = 2 + 64 = 66.
	/// </summary>
	public enum ENUM_FUNCTION_BUTTON_DEFAULT_APP
	{
		Default_App_Not_Support = 0,
		Default_App_Default = 1,
		Default_App_Display_Output = 2,
		Default_App_Wireless_Display = 4,
		Default_App_Bulletin_Board = 8,
		Default_App_Eco_Utility = 16,
		Default_App_Assist = 32,
		Default_App_Web_Camera = 64,
	}

	public enum ENUM_FUNCTION_BUTTON_TYPE
	{
		Function_Button_UNKNOWN = 0,
		Function_Button_CD_DVD = 1,
		Function_Button_Camera = 2,
		Function_Button_Internet = 4,
		Function_Button_Brightness_Up = 8,
		Function_Button_Brightness_Down = 16,
		Function_Button_ECO = 32,
		Function_Button_Mute = 64,
		Function_Button_Presentation = 128,
		Function_Button_Wireless = 256,
		Function_Button_Play_Pause = 512,
		Function_Button_Illumination = 1024,
		Function_Button_Programmable = 2048,
		Function_Button_MediaPlayer = 5096,
		Function_Button_3D = 10192,
		Function_Button_WPresentation = 20384,
	}

	/// <summary>
	/// Default takes -1 so that 0 stays free for Off; ENUM_ODD_TRAY_LOCK_TYPE follows the same
	/// pattern, and there each Time_n member's value equals n.
	/// </summary>
	public enum ENUM_HDD_PROTECTION_DETECTION_LEVEL
	{
		HDD_Protection_Level_Default = -1,
		HDD_Protection_Level_Off = 0,
		HDD_Protection_Level_One = 1,
		HDD_Protection_Level_Two = 2,
		HDD_Protection_Level_Three = 3,
	}

	public enum ENUM_KEYBOARD_FUNCTION_KEYS_TYPE
	{
		Keyboard_Function_Keys_Default = 0,
		Keyboard_Special_Function_Mode = 1,
		Keyboard_Standard_F1_F12_Mode = 2,
	}

	public enum ENUM_MEMORY_SPEED_TYPE
	{
		Memory_Speed_Default = 0,
		Memory_Speed_BatteryLife = 1,
		Memory_Speed_Performance = 2,
	}

	public enum ENUM_ODD_TRAY_LOCK_TYPE
	{
		ODD_Tray_Lock_Default = -1,
		ODD_Tray_Lock_Disable = 0,
		ODD_Tray_Lock_Time_1 = 1,
		ODD_Tray_Lock_Time_3 = 3,
		ODD_Tray_Lock_Time_5 = 5,
	}

	public enum ENUM_SATA_TYPE
	{
		SATA_Default = 0,
		SATA_INTERFACE_SETTING_Performance = 1,
		SATA_INTERFACE_SETTING_Battery_Life = 2,
	}

	/// <summary>
	/// Disable is 0 and Default is 1; from Mode1 on, the values double from 2 up to 64.
	/// </summary>
	public enum ENUM_SLEEP_CHARGER_TYPE
	{
		Sleep_Charge_Disable = 0,
		Sleep_Charge_Default = 1,
		Sleep_Charge_Mode1 = 2,
		Sleep_Charge_Mode2 = 4,
		Sleep_Charge_Mode3_Alternate = 8,
		Sleep_Charge_Mode4_Typical = 16,
		Sleep_Charge_Auto = 32,
		Sleep_Charge_Tablet = 64,
	}
}
