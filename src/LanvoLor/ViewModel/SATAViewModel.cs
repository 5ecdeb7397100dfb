/*
 * Singleton view model for the SATA tab. It copies values from SATADataAccess.Instance.CurrentInfo
 * into its own SATAModel, passes that model to the data access to save, and resets shown items to
 * DefaultInfo values. The model is created once and refilled by each ToGetData call. An item's
 * value is copied only when that item is not hidden, so a hidden item keeps whatever the model
 * already held.
 */
using LanvoLor.Model;
using LanvoLor.View;
using LanvoLor.DataAccess;
using EltaLin;
using LanvoLor.Base;

namespace LanvoLor.ViewModel
{
    /// <summary>
    /// SATAViewModel
    /// <para>
    /// Create Date: 2012/9/12
    /// </para>
    /// </summary>
    public class SATAViewModel : BaseViewModel
    {
        private static SATAViewModel _Instance;

        /// <summary>
        /// SATA Info Model
        /// </summary>
        public SATAModel InfoModel
        {
            get;
            set;
        }

        /// <summary>
        /// Singleton
        /// </summary>
        public static SATAViewModel Instance
        {
            get
            {
                if (_Instance == null)
                {
                    _Instance = new SATAViewModel();
                }
                return _Instance;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        private SATAViewModel()
        {
            // The view is created once, with this instance as its binding source, when Instance is
            // first read.
            TabContent = new SATAControl { DataContext = this };
        }


        /// <summary>
        /// Get Data
        /// </summary>
        public override void ToGetData()
        {
            if (InfoModel == null)
            {
                InfoModel = new SATAModel();
            }

            // Reading CurrentInfo loads the data access on first use. The base TabSupportType and
            // the model's copy are set together.
            TabSupportType = InfoModel.TabSupportType = SATADataAccess.Instance.CurrentInfo.TabSupportType;
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != InfoModel.TabSupportType)
            {
                TabName = InfoModel.TabName = SATADataAccess.Instance.CurrentInfo.TabName;
                TabLaunchName = InfoModel.TabLaunchName = SATADataAccess.Instance.CurrentInfo.TabLaunchName;

                InfoModel.ItemESATASupport = SATADataAccess.Instance.CurrentInfo.ItemESATASupport;
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != InfoModel.ItemESATASupport)
                {
                    InfoModel.ItemESATAValue = SATADataAccess.Instance.CurrentInfo.ItemESATAValue;
                }

                InfoModel.ItemSATAInterfaceSupport = SATADataAccess.Instance.CurrentInfo.ItemSATAInterfaceSupport;
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != InfoModel.ItemSATAInterfaceSupport)
                {
                    // The list reference is shared with the data access snapshot, not copied, so
                    // both see the same collection.
                    InfoModel.ItemSATAInterfaceList = SATADataAccess.Instance.CurrentInfo.ItemSATAInterfaceList;
                    InfoModel.ItemSATAInterfaceValue = SATADataAccess.Instance.CurrentInfo.ItemSATAInterfaceValue;
                }
            }
        }

        /// <summary>
        /// Save
        /// </summary>
        /// <returns></returns>
        public override bool ToSave()
        {
            // ToGetData must already have run, because saving passes InfoModel as it stands. The
            // data access decides per item whether to write.
            return SATADataAccess.Instance.ToSaveData(InfoModel);
        }

        /// <summary>
        /// DefaultClick
        /// </summary>
        public override void ToDoDefault()
        {
            // Only items marked Support_Show are reset. The new values stay in InfoModel until
            // ToSave runs.
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == InfoModel.ItemESATASupport)
            {
                InfoModel.ItemESATAValue = SATADataAccess.Instance.DefaultInfo.ItemESATAValue;
            }

            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == InfoModel.ItemSATAInterfaceSupport)
            {
                InfoModel.ItemSATAInterfaceValue = SATADataAccess.Instance.DefaultInfo.ItemSATAInterfaceValue;
            }
        }
    }
}
