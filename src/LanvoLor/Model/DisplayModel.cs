/*
 * Holds the state of one power-on display setting for binding: an integer value, a support state
 * that starts hidden, a list of SettingModel options and a reboot flag that starts false. Changing
 * the value raises a change notification and turns on the shared apply button.
 */
using System.Collections.ObjectModel;
using LanvoLor.Base;
using EltaLin;


namespace LanvoLor.Model
{
    public class DisplayModel : BaseModel
    {
       
        private int _ItemPowerOnDisplayValue;
        public int ItemPowerOnDisplayValue
        {
            get { return _ItemPowerOnDisplayValue; }
            set
            {
                if (_ItemPowerOnDisplayValue != value)
                {
                    _ItemPowerOnDisplayValue = value;
                    OnPropertyChanged("ItemPowerOnDisplayValue");
                    // Only the value setter does this; changing the support state or the list
                    // leaves the apply button alone.
                    ViewModel.MainWindowViewModel.Instance.ApplyButtonEnable = true;
                }
            }
        }

        private ENUM_COMMON_ITEM_SUPPORT _ItemPowerOnDisplaySupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
        public ENUM_COMMON_ITEM_SUPPORT ItemPowerOnDisplaySupport
        {
            get { return _ItemPowerOnDisplaySupport; }
            set
            {
                if (_ItemPowerOnDisplaySupport != value)
                {
                    _ItemPowerOnDisplaySupport = value;
                    OnPropertyChanged("ItemPowerOnDisplaySupport");
                }
            }
        }

        public ObservableCollection<SettingModel> ItemPowerOnDisplayList { get; set; }

        public EnumTrueFalse ItemPowerOnDisplayReboot { get; set; }

        public DisplayModel()
            : base()
        {
            ItemPowerOnDisplayReboot = EnumTrueFalse.Enum_False;
            // The list starts empty rather than null, so options can be added to it at once.
            ItemPowerOnDisplayList = new ObservableCollection<SettingModel>();
        }

    }
}
