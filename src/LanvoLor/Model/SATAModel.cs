/*
 * Holds the SATA tab's state for binding: an eSATA value and a SATA interface value with its
 * choice list, each paired with a support flag and a reboot flag. Value and support setters raise
 * property-change notifications only when the value actually changes. The two value setters also
 * enable the main window's Apply button, so edits made through bindings mark the page as changed.
 */
using System.Collections.Generic;
using EltaLin;
using LanvoLor.Base;
using System.Windows.Controls;
using LanvoLor.ViewModel;
using System.Windows;
using ZenveLia;
namespace LanvoLor.Model
{
    public class SATAModel : BaseModel
    {
        #region ==========属性...

        private int _ItemESATAValue;
        public int ItemESATAValue
        {
            get
            {
                return _ItemESATAValue;
            }
            set
            {
                if (_ItemESATAValue != value)
                {
                    _ItemESATAValue = value;
                    OnPropertyChanged("ItemESATAValue");
                    // This also fires when code rather than the user assigns a new value, such as
                    // when loading data into the model.
                    MainWindowViewModel.Instance.ApplyButtonEnable = true;
                }
            }
        }

        /// <summary>
        /// Defaults to shown until loaded data says otherwise; this setter does not touch the Apply
        /// button.
        /// </summary>
        private ENUM_COMMON_ITEM_SUPPORT _ItemESATASupport = ENUM_COMMON_ITEM_SUPPORT.Support_Show;
        public ENUM_COMMON_ITEM_SUPPORT ItemESATASupport
        {
            get
            {
                return _ItemESATASupport;
            }
            set
            {
                if (_ItemESATASupport != value)
                {
                    _ItemESATASupport = value;
                    OnPropertyChanged("ItemESATASupport");
                }
            }
        }

        /// <summary>
        /// Plain property with no change notification; the constructor sets it to Enum_False.
        /// </summary>
        public EnumTrueFalse ItemESATAReboot { get; set; }

        private ENUM_COMMON_ITEM_SUPPORT _ItemSATAInterfaceSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Show;
        public ENUM_COMMON_ITEM_SUPPORT ItemSATAInterfaceSupport
        {
            get
            {
                return _ItemSATAInterfaceSupport;
            }
            set
            {
                if (_ItemSATAInterfaceSupport != value)
                {
                    _ItemSATAInterfaceSupport = value;
                    OnPropertyChanged("ItemSATAInterfaceSupport");
                }
            }
        }

        /// <summary>
        /// Replacing this list raises no change event; the constructor starts it empty.
        /// </summary>
        public List<SettingModel> ItemSATAInterfaceList { get; set; }

        private int _ItemSATAInterfaceValue;
        public int ItemSATAInterfaceValue
        {
            get
            {
                return _ItemSATAInterfaceValue;
            }
            set
            {
                if (_ItemSATAInterfaceValue != value)
                {
                    _ItemSATAInterfaceValue = value;
                    OnPropertyChanged("ItemSATAInterfaceValue");
                    MainWindowViewModel.Instance.ApplyButtonEnable = true;
                }
            }
        }

        public EnumTrueFalse ItemSATAInterfaceReboot { get; set; }

        #endregion ==========...属性

        #region ==========构造函数和析构函数...

        /// <summary>
        /// Both reboot flags start as false and the list starts empty, so a fresh model is usable
        /// before any load.
        /// </summary>
        public SATAModel() 
        {
            //先初始化基本的数据...
            ItemESATAReboot = EnumTrueFalse.Enum_False;
            ItemSATAInterfaceReboot = EnumTrueFalse.Enum_False;

            ItemSATAInterfaceList = new List<SettingModel>();
        }
        #endregion ==========...构造函数和析构函数
    }
}
