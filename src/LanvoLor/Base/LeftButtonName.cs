/*
 * Holds the display text for each settings tab, read from the application's resource dictionaries
 * by key. Each static field is filled when the class is first used, so Application.Current must
 * exist and its resources must be loaded by then.
 */
using System.Windows;

namespace LanvoLor.Base
{
    public class LeftButtonName
    {
        /// <summary>
        /// FindResource throws if a key is absent, and the cast fails if the resource is not a
        /// string. Either failure breaks the type initializer, and the class then stays unusable
        /// for the rest of the process.
        /// </summary>
        public static string General = (string)(System.Windows.Application.Current.FindResource("General_Tab_Name"));
        public static string CPU = (string)(System.Windows.Application.Current.FindResource("CPU_Tab_Name"));
        public static string SATA = (string)(System.Windows.Application.Current.FindResource("SATA_Tab_Name"));
        // Display Setting
        public static string Display = (string)(System.Windows.Application.Current.FindResource("Display_Tab_Name"));
        // Keyboard Setting
        public static string Keyboard = (string)(System.Windows.Application.Current.FindResource("Keyboard_Tab_Name"));
        public static string Boot = (string)(System.Windows.Application.Current.FindResource("Boot_Tab_Name"));
        // LAN Power On
        public static string LAN = (string)(System.Windows.Application.Current.FindResource("LAN_Tab_Name"));
        public static string USB = (string)(System.Windows.Application.Current.FindResource("USB_Tab_Name"));
        public static string ODDTrayLock = (string)(System.Windows.Application.Current.FindResource("ODD_Tab_Name"));
        // Hard Disk Drive Protection
        public static string HDDProtection = (string)(System.Windows.Application.Current.FindResource("HDD_Tab_Name"));
        // Undock Mode
        public static string Undock = (string)(System.Windows.Application.Current.FindResource("Undock_Tab_Name"));
        public static string ButtonSetting = (string)(System.Windows.Application.Current.FindResource("Button_Tab_Name"));
        /// <summary>
        /// Unlike its neighbours, this entry reads a label key rather than a tab-name key.
        /// </summary>
        public static string SleepChargeMusic = (string)(System.Windows.Application.Current.FindResource("Sleep_Charge_Label"));
        public static string Advanced = (string)(System.Windows.Application.Current.FindResource("Advanced_Tab_Name"));
    }
}
