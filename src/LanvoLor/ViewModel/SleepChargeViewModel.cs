using EltaLin;
using LanvoLor.DataAccess;
using LanvoLor.Model;
using LanvoLor.View;

namespace LanvoLor.ViewModel
{
    public class SleepChargeViewModel : BaseViewModel
    {
        private static SleepChargeViewModel _Instance;

        public SleepChargeModel InfoModel { get; set; }


        /// <summary>
        /// Created on first read; later reads return the same object, so the tab keeps its state
        /// between uses.
        /// </summary>
        public static SleepChargeViewModel Instance
        {
            get
            {
                if (_Instance == null)
                {
                    _Instance = new SleepChargeViewModel();
                }
                return _Instance;
            }
        }

        private SleepChargeViewModel()
        {
            this.TabContent = new SleepControl();
            this.TabContent.DataContext = this;
        }

        public override void ToGetData()
        {
            if (InfoModel == null)
            {
                InfoModel = new SleepChargeModel();
            }
            // When the tab is hidden, nothing below is copied and the model keeps its defaults or
            // earlier values.
            TabSupportType = InfoModel.TabSupportType = SleepDataAccess.Instance.CurrentInfo.TabSupportType;
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != InfoModel.TabSupportType)
            {
                TabName = InfoModel.TabName = SleepDataAccess.Instance.CurrentInfo.TabName;
                TabLaunchName = InfoModel.TabLaunchName = SleepDataAccess.Instance.CurrentInfo.TabLaunchName;
                
                // Unlike the CPU tab, this one also copies whether the default button is shown
                // into the view model.
                DefaultButtonIsDisplay = InfoModel.DefaultButtonIsDisplay = SleepDataAccess.Instance.CurrentInfo.DefaultButtonIsDisplay;
                InfoModel.ItemSleepChargeSupport = SleepDataAccess.Instance.CurrentInfo.ItemSleepChargeSupport;
                // An item's values are copied only when its support state is not Support_Hide; the
                // same pattern repeats for every item below.
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != InfoModel.ItemSleepChargeSupport)
                {
                    InfoModel.ItemSleepChargeEnableValue = SleepDataAccess.Instance.CurrentInfo.ItemSleepChargeEnableValue;
                    InfoModel.ItemSleepChargeListValue = SleepDataAccess.Instance.CurrentInfo.ItemSleepChargeListValue;
                    InfoModel.ItemSleepChargeList = SleepDataAccess.Instance.CurrentInfo.ItemSleepChargeList;
                }
                InfoModel.ItemSleepMusicSupport = SleepDataAccess.Instance.CurrentInfo.ItemSleepMusicSupport;
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != InfoModel.ItemSleepMusicSupport)
                {
                    InfoModel.ItemSleepMusicValue = SleepDataAccess.Instance.CurrentInfo.ItemSleepMusicValue;
                }
                InfoModel.ItemSleepChargeBatterySupport = SleepDataAccess.Instance.CurrentInfo.ItemSleepChargeBatterySupport;
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != InfoModel.ItemSleepChargeBatterySupport)
                {
                    InfoModel.ItemSleepChargeBatteryEnableValue = SleepDataAccess.Instance.CurrentInfo.ItemSleepChargeBatteryEnableValue;
                    InfoModel.ItemSleepChargeBatteryLimitValue = SleepDataAccess.Instance.CurrentInfo.ItemSleepChargeBatteryLimitValue;
                    // The power value is loaded here but never reset to a default;
                    // RefreshSystemPower updates it later.
                    InfoModel.ItemSleepChargeBatteryPowerValue = SleepDataAccess.Instance.CurrentInfo.ItemSleepChargeBatteryPowerValue;
                }
                InfoModel.ItemSleepToastSupport = SleepDataAccess.Instance.CurrentInfo.ItemSleepToastSupport;
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != InfoModel.ItemSleepToastSupport)
                {
                    InfoModel.ItemSleepToastValue = SleepDataAccess.Instance.CurrentInfo.ItemSleepToastValue;
                }
            }
        }

        /// <summary>
        /// Resets each item whose support is exactly Support_Show to DefaultInfo values, for
        /// example charge enable and list value together; the charge list itself and battery power
        /// stay unchanged.
        /// </summary>
        public override void ToDoDefault()
        {
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == InfoModel.ItemSleepChargeSupport)
            {
                InfoModel.ItemSleepChargeEnableValue = SleepDataAccess.Instance.DefaultInfo.ItemSleepChargeEnableValue;
                InfoModel.ItemSleepChargeListValue = SleepDataAccess.Instance.DefaultInfo.ItemSleepChargeListValue;
            }
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == InfoModel.ItemSleepMusicSupport)
            {
                InfoModel.ItemSleepMusicValue = SleepDataAccess.Instance.DefaultInfo.ItemSleepMusicValue;
            }
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == InfoModel.ItemSleepChargeBatterySupport)
            {
                InfoModel.ItemSleepChargeBatteryEnableValue = SleepDataAccess.Instance.DefaultInfo.ItemSleepChargeBatteryEnableValue;
                InfoModel.ItemSleepChargeBatteryLimitValue = SleepDataAccess.Instance.DefaultInfo.ItemSleepChargeBatteryLimitValue;
            }
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == InfoModel.ItemSleepToastSupport)
            {
                InfoModel.ItemSleepToastValue = SleepDataAccess.Instance.DefaultInfo.ItemSleepToastValue;
            }
        }

        /// <summary>
        /// Sends the whole model, including items that are hidden or not shown, to SleepDataAccess
        /// and returns its result.
        /// </summary>
        public override bool ToSave()
        {
              return SleepDataAccess.Instance.ToSaveData(InfoModel);
        }

        /// <summary>
        /// Reads the current power through GetSystemPower and stores it in the model, whatever the
        /// item's support state.
        /// </summary>
        public void RefreshSystemPower()
        {
            InfoModel.ItemSleepChargeBatteryPowerValue = SleepDataAccess.Instance.GetSystemPower();
        }
    }
}
