/*
 * Holds three USB settings: legacy USB, internal USB 3.0 and charging while the system is on. Each
 * has an int value, a support state and a reboot flag. Changing a value raises the change
 * notification and enables the main window's Apply button. Changing a support state only raises
 * its notification.
 */
using System.Windows;
using LanvoLor.Base;
using LanvoLor.ViewModel;
using ZenveLia;

using EltaLin;

namespace LanvoLor.Model
{
    public class USBModel : BaseModel
    {
        private int _ItemLegacyUSBValue;
        /// <summary>
        /// Unlike CPUModel and UndockModel, the support fields have no initialiser, so they start
        /// at the enum's default value rather than at Support_Hide.
        /// </summary>
        private ENUM_COMMON_ITEM_SUPPORT _ItemLegacyUSBSupport;
        private int _ItemInternalUSB30Value;
        private ENUM_COMMON_ITEM_SUPPORT _ItemInternalUSB30Support;
        private int _ItemSystemOnCDPChargeValue;
        private ENUM_COMMON_ITEM_SUPPORT _ItemSystemOnCDPChargeSupport;

        public int ItemLegacyUSBValue
        {
            get
            {
                return this._ItemLegacyUSBValue;
            }
            set
            {
                // The equality guard stops a repeated assignment from marking the settings as
                // changed, so loading an identical value leaves Apply as it was.
                if (this._ItemLegacyUSBValue != value)
                {
                    this._ItemLegacyUSBValue = value;
                    this.OnPropertyChanged("ItemLegacyUSBValue");

                    // Apply is enabled by any of the three value setters and is never disabled in
                    // this class.
                    MainWindowViewModel.Instance.ApplyButtonEnable = true;
                }
            }
        }

        public ENUM_COMMON_ITEM_SUPPORT ItemLegacyUSBSupport
        {
            get
            {
                return this._ItemLegacyUSBSupport;
            }
            set
            {
                // Support changes notify the view but do not enable Apply, because they describe
                // what the hardware offers rather than a user edit.
                if (this._ItemLegacyUSBSupport != value)
                {
                    this._ItemLegacyUSBSupport = value;
                    this.OnPropertyChanged("ItemLegacyUSBSupport");
                }
            }
        }

        /// <summary>
        /// The reboot flags are plain properties with no change notification, so the view does not
        /// see later changes to them.
        /// </summary>
        public EnumTrueFalse ItemLegacyUSBReboot { get; set; }

        public int ItemInternalUSB30Value
        {
            get
            {
                return this._ItemInternalUSB30Value;
            }
            set
            {
                if (this._ItemInternalUSB30Value != value)
                {
                    this._ItemInternalUSB30Value = value;
                    this.OnPropertyChanged("ItemInternalUSB30Value");

                    MainWindowViewModel.Instance.ApplyButtonEnable = true;
                }
            }
        }


        public ENUM_COMMON_ITEM_SUPPORT ItemInternalUSB30Support
        {
            get
            {
                return this._ItemInternalUSB30Support;
            }
            set
            {
                if (this._ItemInternalUSB30Support != value)
                {
                    this._ItemInternalUSB30Support = value;
                    this.OnPropertyChanged("ItemInternalUSB30Support");
                }
            }
        }

        public EnumTrueFalse ItemInternalUSB30Reboot { get; set; }

        public int ItemSystemOnCDPChargeValue
        {
            get
            {
                return this._ItemSystemOnCDPChargeValue;
            }
            set
            {
                if (this._ItemSystemOnCDPChargeValue != value)
                {
                    this._ItemSystemOnCDPChargeValue = value;
                    this.OnPropertyChanged("ItemSystemOnCDPChargeValue");

                    MainWindowViewModel.Instance.ApplyButtonEnable = true;
                }
            }
        }


        public ENUM_COMMON_ITEM_SUPPORT ItemSystemOnCDPChargeSupport
        {
            get
            {
                return this._ItemSystemOnCDPChargeSupport;
            }
            set
            {
                if (this._ItemSystemOnCDPChargeSupport != value)
                {
                    this._ItemSystemOnCDPChargeSupport = value;
                    this.OnPropertyChanged("ItemSystemOnCDPChargeSupport");
                }
            }
        }

        public EnumTrueFalse ItemSystemOnCDPChargeReboot { get; set; }

        /// <summary>
        /// All three reboot flags start as Enum_False, and the values start at 0.
        /// </summary>
        public USBModel()
        {
            this.ItemLegacyUSBReboot = EnumTrueFalse.Enum_False;
            this.ItemInternalUSB30Reboot = EnumTrueFalse.Enum_False;
            this.ItemSystemOnCDPChargeReboot = EnumTrueFalse.Enum_False;
        }
    }
}
