using System.Windows;
using LanvoLor.Base;
using LanvoLor.DataAccess;
using LanvoLor.View;
using LanvoLor.Model;
using EltaLin;

namespace LanvoLor.ViewModel
{
    public class DisplayViewModel : BaseViewModel
    {
        #region Singleton
        private static DisplayViewModel _Instance = null;
        public static DisplayViewModel Instance
        {
            get
            {
                // Created lazily on first access without locking.
                if (null == _Instance)
                {
                    _Instance = new DisplayViewModel();
                }
                return _Instance;
            }
        }
        #endregion

        public DisplayModel InfoModel { get; set; }

        private DisplayViewModel()
        {
            TabContent = new DisplayControl() { DataContext = this };
        }

        public override void ToGetData()
        {
            if (null == InfoModel)
            {
                InfoModel = new DisplayModel();
            }
            // Tab support is copied first. When it is Support_Hide nothing else is read, so the
            // name and item fields keep whatever they held before.
            TabSupportType = InfoModel.TabSupportType = DisplayDataAccess.Instance.CurrentInfo.TabSupportType;
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != InfoModel.TabSupportType)
            {
                TabName = InfoModel.TabName = DisplayDataAccess.Instance.CurrentInfo.TabName;
                TabLaunchName = InfoModel.TabLaunchName = DisplayDataAccess.Instance.CurrentInfo.TabLaunchName;
                InfoModel.ItemPowerOnDisplaySupport = DisplayDataAccess.Instance.CurrentInfo.ItemPowerOnDisplaySupport;
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != InfoModel.ItemPowerOnDisplaySupport)
                {
                    InfoModel.ItemPowerOnDisplayList = DisplayDataAccess.Instance.CurrentInfo.ItemPowerOnDisplayList;
                    InfoModel.ItemPowerOnDisplayValue = DisplayDataAccess.Instance.CurrentInfo.ItemPowerOnDisplayValue;
                }
            }
        }

        public override bool ToSave()
        {
            return DisplayDataAccess.Instance.ToSaveData(InfoModel);
        }

        /// <summary>
        /// Needs ToGetData to have run first, since InfoModel is created there. Only a Support_Show
        /// item is reset; any other support state is left as it is.
        /// </summary>
        public override void ToDoDefault()
        {
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == InfoModel.ItemPowerOnDisplaySupport)
            {
                InfoModel.ItemPowerOnDisplayValue = DisplayDataAccess.Instance.DefaultInfo.ItemPowerOnDisplayValue;
            }
        }

    }
}
