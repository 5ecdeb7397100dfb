/*
 * Singleton view model for the Undock tab. It copies the undock sleep setting from
 * UndockDataAccess.Instance.CurrentInfo into its own UndockModel and passes that model back for
 * saving. Default restores the value from DefaultInfo. The tab name, launch name and item are
 * copied only when the tab is not hidden.
 */
using LanvoLor.View;
using LanvoLor.Model;
using EltaLin;
using LanvoLor.DataAccess;

namespace LanvoLor.ViewModel
{
    /// <summary>
    /// Undock Tab ViewModel
    /// <para>Create date:  2012/9/11</para>
    /// </summary>
    public class UndockViewModel : BaseViewModel
    {
        private static UndockViewModel _Instance;

        /// <summary>
        /// UndockModel
        /// </summary>
        public UndockModel InfoModel
        {
            get;
            set;
        }

        /// <summary>
        /// Singleton
        /// </summary>
        public static UndockViewModel Instance
        {
            get
            {
                if (_Instance == null)
                {
                    _Instance = new UndockViewModel();
                }
                return _Instance;
            }
        }

        /// <summary>
        /// Private construction
        /// </summary>
        private UndockViewModel()
        {
            // The view is created once, with this instance as its binding source, when Instance is
            // first read.
            TabContent = new UndockControl { DataContext = this };
        }

        /// <summary>
        /// Get data
        /// </summary>
        public override void ToGetData()
        {
            if (InfoModel == null)
            {
                InfoModel = new UndockModel();
            }

            // Reading CurrentInfo loads the data access on first use. The base TabSupportType and
            // the model's copy are set together.
            TabSupportType = InfoModel.TabSupportType = UndockDataAccess.Instance.CurrentInfo.TabSupportType;
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != InfoModel.TabSupportType)
            {
                TabName = InfoModel.TabName = UndockDataAccess.Instance.CurrentInfo.TabName;
                TabLaunchName = InfoModel.TabLaunchName = UndockDataAccess.Instance.CurrentInfo.TabLaunchName;
                InfoModel.ItemUndockSleepSupport = UndockDataAccess.Instance.CurrentInfo.ItemUndockSleepSupport;
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != InfoModel.ItemUndockSleepSupport)
                {
                    InfoModel.ItemUndockSleepValue = UndockDataAccess.Instance.CurrentInfo.ItemUndockSleepValue;
                }
            }
        }

        /// <summary>
        /// ToSave
        /// </summary>
        /// <returns></returns>
        public override bool ToSave()
        {
            // Passes InfoModel as it stands, so ToGetData must have run before saving.
            return UndockDataAccess.Instance.ToSaveData(InfoModel);
        }

        /// <summary>
        /// ToDoDefault
        /// </summary>
        public override void ToDoDefault()
        {
            // Resets only a shown item. The value is written to the device when ToSave runs, not
            // here.
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == InfoModel.ItemUndockSleepSupport)
            {
                InfoModel.ItemUndockSleepValue = UndockDataAccess.Instance.DefaultInfo.ItemUndockSleepValue;
            }
        }
    }
}
