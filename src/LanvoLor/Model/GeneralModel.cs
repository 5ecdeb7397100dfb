using System;
using LanvoLor.Base;
using EltaLin;

namespace LanvoLor.Model
{
    /// <summary>
    /// General Page 要使用到的 Model
    /// </summary>
    public class GeneralModel : BaseModel
    {
        /// <summary>
        /// 存放 Application Information
        /// </summary>
        private string _ApplicationInfo = string.Empty;

        /// <summary>
        /// Application Information
        /// </summary>
        public string ApplicationInfo
        {
            // Text fields start empty rather than null, so bindings show blank text before data is
            // loaded.
            get { return _ApplicationInfo; }
            set
            {
                // Strings compare by value, so assigning identical text raises no notification.
                // None of these setters enables Apply.
                if (_ApplicationInfo != value)
                {
                    _ApplicationInfo = value;
                    OnPropertyChanged("ApplicationInfo");
                }
            }
        }

        /// <summary>
        /// 存放 BIOS Version
        /// </summary>
        private string _BIOSVersion = string.Empty;

        /// <summary>
        /// BIOS Version
        /// </summary>
        public string BIOSVersion
        {
            get { return _BIOSVersion; }
            set
            {
                if (_BIOSVersion != value)
                {
                    _BIOSVersion = value;
                    OnPropertyChanged("BIOSVersion");
                }
            }
        }

        /// <summary>
        /// 存放 BIOS Information 的支援狀態
        /// </summary>
        private ENUM_COMMON_ITEM_SUPPORT _ItemBIOSInfoSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;

        /// <summary>
        /// BIOS Information 的支援狀態
        /// </summary>
        public ENUM_COMMON_ITEM_SUPPORT ItemBIOSInfoSupport
        {
            // Support starts as Support_Hide, so BIOS information stays hidden until loaded data
            // reports otherwise.
            get { return _ItemBIOSInfoSupport; }
            set
            {
                if (_ItemBIOSInfoSupport != value)
                {
                    _ItemBIOSInfoSupport = value;
                    OnPropertyChanged("ItemBIOSInfoSupport");
                }
            }
        }

        /// <summary>
        /// 存放 EC Version
        /// </summary>
        private string _ECVersion = string.Empty;

        /// <summary>
        /// EC Version
        /// </summary>
        public string ECVersion
        {
            get { return _ECVersion; }
            set
            {
                if (_ECVersion != value)
                {
                    _ECVersion = value;
                    OnPropertyChanged("ECVersion");
                }
            }
        }

        /// <summary>
        /// 存放 EC Information 的支援狀態
        /// </summary>
        private ENUM_COMMON_ITEM_SUPPORT _ItemECInfoSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;

        /// <summary>
        /// EC Information 的支援狀態
        /// </summary>
        public ENUM_COMMON_ITEM_SUPPORT ItemECInfoSupport
        {
            // EC information is likewise hidden until its support state is set.
            get { return _ItemECInfoSupport; }
            set
            {
                if (_ItemECInfoSupport != value)
                {
                    _ItemECInfoSupport = value;
                    OnPropertyChanged("ItemECInfoSupport");
                }
            }
        }

        /// <summary>
        /// 建構式
        /// </summary>
        public GeneralModel()
        {
        }
    }
}
