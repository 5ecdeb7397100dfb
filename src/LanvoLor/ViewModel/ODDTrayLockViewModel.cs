using System;
using System.Linq;
using EltaLin;
using LanvoLor.Base;
using LanvoLor.DataAccess;
using LanvoLor.Model;
using LanvoLor.View;

namespace LanvoLor.ViewModel
{
    /// <summary>
    /// ODDTrayLock Page 的 ViewModel
    /// </summary>
    public class ODDTrayLockViewModel : BaseViewModel
    {
        /// <summary>
        /// 資訊模型
        /// </summary>
        public ODDTrayLockModel InfoModel { get; set; }

        /// <summary>
        /// 存放自己的 instance
        /// </summary>
        private static ODDTrayLockViewModel _Instance;

        /// <summary>
        /// ODDTrayLockViewModel 的 instance
        /// </summary>
        public static ODDTrayLockViewModel Instance
        {
            get
            {
                if (null == _Instance)
                {
                    _Instance = new ODDTrayLockViewModel();
                }
                return _Instance;
            }
        }

        /// <summary>
        /// 建構式
        /// </summary>
        private ODDTrayLockViewModel()
        {
            // The view is created once with the single instance, so every use of this view model
            // shares the same control.
            this.TabContent = new ODDTrayLockControl() { DataContext = this };
        }

        /// <summary>
        /// 得到 Model 中的特定資料
        /// </summary>
        public override void ToGetData()
        {
            if (null == InfoModel)
            {
                InfoModel = new ODDTrayLockModel();
            }

            // Reading CurrentInfo loads the data access on first use, so this line may trigger its
            // full query.
            this.TabSupportType = InfoModel.TabSupportType = ODDTrayLockDataAccess.Instance.CurrentInfo.TabSupportType;
            // For a hidden tab, the names and item fields of InfoModel are left as they were
            // before.
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != InfoModel.TabSupportType)
            {
                this.TabName = InfoModel.TabName = ODDTrayLockDataAccess.Instance.CurrentInfo.TabName;
                this.TabLaunchName = InfoModel.TabLaunchName = ODDTrayLockDataAccess.Instance.CurrentInfo.TabLaunchName;
                InfoModel.ItemODDTrayLockSupport = ODDTrayLockDataAccess.Instance.CurrentInfo.ItemODDTrayLockSupport;
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != InfoModel.ItemODDTrayLockSupport)
                {
                    InfoModel.ItemODDTrayLockEnableValue = ODDTrayLockDataAccess.Instance.CurrentInfo.ItemODDTrayLockEnableValue;
                    InfoModel.ItemODDTrayLockListValue = ODDTrayLockDataAccess.Instance.CurrentInfo.ItemODDTrayLockListValue;
                    // The list is filled only while it is empty, so repeated calls add no
                    // duplicate entries. Once filled, it is not refreshed from the data access.
                    if (0 == InfoModel.ItemODDTrayLockList.Count)
                    {
                        ODDTrayLockDataAccess.Instance.CurrentInfo.ItemODDTrayLockList.ToList()
                            .ForEach(p => InfoModel.ItemODDTrayLockList.Add(p));
                    }
                }
            }
        }

        /// <summary>
        /// 存新的資料
        /// </summary>
        /// <returns>是否有成功</returns>
        public override bool ToSave()
        {
            return ODDTrayLockDataAccess.Instance.ToSaveData(InfoModel);
        }

        /// <summary>
        /// 預設
        /// </summary>
        public override void ToDoDefault()
        {
            // Only a shown item is reset. These new values reach the component only when ToSave is
            // called.
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == InfoModel.ItemODDTrayLockSupport)
            {
                InfoModel.ItemODDTrayLockEnableValue 
                    = ODDTrayLockDataAccess.Instance.DefaultInfo.ItemODDTrayLockEnableValue;
                InfoModel.ItemODDTrayLockListValue 
                    = ODDTrayLockDataAccess.Instance.DefaultInfo.ItemODDTrayLockListValue;
            }
        }

        /// <summary>
        /// 選定我的 TAB
        /// </summary>
        public void CheckAndReloadData()
        {
            // The data access reloads first, so the following ToGetData copies fresh CurrentInfo
            // values. Reversing the two calls would copy the stale data.
            if (ODDTrayLockDataAccess.Instance.IsODDTrayLockServiceAbnormal())
            {
                ODDTrayLockDataAccess.Instance.ToGetData();
                ToGetData();
            }
        }
    }
}
