using System.Windows.Input;
using EltaLin;
using LanvoLor.Base;
using LanvoLor.DataAccess;
using LanvoLor.Model;
using LanvoLor.View;

namespace LanvoLor.ViewModel
{
    public class HDDProtectionViewModel : BaseViewModel
    {
        /// <summary>
        /// Created on the first read of Instance, and that first read also builds the control.
        /// </summary>
        private static HDDProtectionViewModel _Instance = null;

        public static HDDProtectionViewModel Instance
        {
            get
            {
                if (_Instance == null)
                    _Instance = new HDDProtectionViewModel();
                return _Instance;
            }
        }
        public HDDProtectionModel InfoModel { get; set; }

        #region Command
        private RelayCommand _ViewerCommand;
        /// <summary>
        /// Created once and cached, so every binding gets the same command instance.
        /// </summary>
        public ICommand ViewerCommand
        {
            get
            {
                if (_ViewerCommand == null)
                {
                    _ViewerCommand = new RelayCommand(
                        param =>
                        {
                            HDDProtectionDataAccess.Instance.Launch3DViewer();
                        });
                }
                return _ViewerCommand;
            }
        }
        #endregion

        #region Construct
        private HDDProtectionViewModel()
        {
            TabContent = new HDDProtectionControl() { DataContext = this };
        }

        #endregion


        #region OverWriteMethod
        /// <summary>
        /// If the tab support is Support_Hide, only TabSupportType is refreshed and the other
        /// fields keep whatever they held before. Each item value is copied only when its own
        /// support flag is not Support_Hide.
        /// </summary>
        public override void ToGetData()
        {
            if (InfoModel == null)
            {
                InfoModel = new HDDProtectionModel();
            }
            TabSupportType = InfoModel.TabSupportType = HDDProtectionDataAccess.Instance.CurrentInfo.TabSupportType;
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != InfoModel.TabSupportType)
            {
                TabName = InfoModel.TabName = HDDProtectionDataAccess.Instance.CurrentInfo.TabName;
                TabLaunchName = InfoModel.TabLaunchName = HDDProtectionDataAccess.Instance.CurrentInfo.TabLaunchName;
                InfoModel.ItemHDDProtectionSupport = HDDProtectionDataAccess.Instance.CurrentInfo.ItemHDDProtectionSupport;
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != InfoModel.ItemHDDProtectionSupport)
                {
                    InfoModel.ItemHDDProtectionValue = HDDProtectionDataAccess.Instance.CurrentInfo.ItemHDDProtectionValue;
                }
                InfoModel.ItemHDDProtectionMessageSupport =
                    HDDProtectionDataAccess.Instance.CurrentInfo.ItemHDDProtectionMessageSupport;
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != InfoModel.ItemHDDProtectionMessageSupport)
                {
                    InfoModel.ItemHDDProtectionMessageValue = HDDProtectionDataAccess.Instance.CurrentInfo.ItemHDDProtectionMessageValue;
                }
                InfoModel.ItemDisplayIconSupport = HDDProtectionDataAccess.Instance.CurrentInfo.ItemDisplayIconSupport;
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != InfoModel.ItemDisplayIconSupport)
                {
                    InfoModel.ItemDisplayIconValue = HDDProtectionDataAccess.Instance.CurrentInfo.ItemDisplayIconValue;
                }
                // Title rows carry only a support flag and have no value to copy.
                InfoModel.ItemDetectionLevelTitleSupport =
                    HDDProtectionDataAccess.Instance.CurrentInfo.ItemDetectionLevelTitleSupport;
               
                InfoModel.ItemDetectionBatterySupport = HDDProtectionDataAccess.Instance.CurrentInfo.ItemDetectionBatterySupport;
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != InfoModel.ItemDetectionBatterySupport)
                {
                    InfoModel.ItemDetectionBatteryValue = HDDProtectionDataAccess.Instance.CurrentInfo.ItemDetectionBatteryValue;
                }

                InfoModel.ItemDetectionACSupport = HDDProtectionDataAccess.Instance.CurrentInfo.ItemDetectionACSupport;
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != InfoModel.ItemDetectionACSupport)
                {
                    InfoModel.ItemDetectionACValue = HDDProtectionDataAccess.Instance.CurrentInfo.ItemDetectionACValue;
                }
                InfoModel.ItemDetectionTabletSupport = HDDProtectionDataAccess.Instance.CurrentInfo.ItemDetectionTabletSupport;
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != InfoModel.ItemDetectionTabletSupport)
                {
                    InfoModel.ItemDetectionTabletValue = HDDProtectionDataAccess.Instance.CurrentInfo.ItemDetectionTabletValue;
                }
                InfoModel.ItemRaisedLevelTitleSupport =
                    HDDProtectionDataAccess.Instance.CurrentInfo.ItemRaisedLevelTitleSupport;
                
                InfoModel.ItemRaisedACDisconnectedSupport =
                    HDDProtectionDataAccess.Instance.CurrentInfo.ItemRaisedACDisconnectedSupport;
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != InfoModel.ItemRaisedACDisconnectedSupport)
                {
                    InfoModel.ItemRaisedACDisconnectedValue = HDDProtectionDataAccess.Instance.CurrentInfo.ItemRaisedACDisconnectedValue;
                }
                InfoModel.ItemRaisedLidClosedSupport = HDDProtectionDataAccess.Instance.CurrentInfo.ItemRaisedLidClosedSupport;
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != InfoModel.ItemRaisedLidClosedSupport)
                {
                    InfoModel.ItemRaisedLidClosedValue = HDDProtectionDataAccess.Instance.CurrentInfo.ItemRaisedLidClosedValue;
                }
                // These two are copied without any support check, whenever the tab is not hidden.
                InfoModel.DefaultButtonIsDisplay = HDDProtectionDataAccess.Instance.CurrentInfo.DefaultButtonIsDisplay;
                InfoModel.ItemButton3DViewerSupport = HDDProtectionDataAccess.Instance.CurrentInfo.ItemButton3DViewerSupport;
            }
        }

        /// <summary>
        /// Resets only items whose support equals Support_Show, which is narrower than ToGetData's
        /// "not Support_Hide" test. Title rows, DefaultButtonIsDisplay and the 3D viewer button are
        /// never reset here.
        /// </summary>
        public override void ToDoDefault()
        {
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == InfoModel.ItemHDDProtectionSupport)
            {
                InfoModel.ItemHDDProtectionValue = HDDProtectionDataAccess.Instance.DefaultInfo.ItemHDDProtectionValue;
            }
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == InfoModel.ItemHDDProtectionMessageSupport)
            {
                InfoModel.ItemHDDProtectionMessageValue = HDDProtectionDataAccess.Instance.DefaultInfo.ItemHDDProtectionMessageValue;
            }
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == InfoModel.ItemDisplayIconSupport)
            {
                InfoModel.ItemDisplayIconValue = HDDProtectionDataAccess.Instance.DefaultInfo.ItemDisplayIconValue;
            }
            
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == InfoModel.ItemDetectionBatterySupport)
            {
                InfoModel.ItemDetectionBatteryValue = HDDProtectionDataAccess.Instance.DefaultInfo.ItemDetectionBatteryValue;
            }
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == InfoModel.ItemDetectionACSupport)
            {
                InfoModel.ItemDetectionACValue = HDDProtectionDataAccess.Instance.DefaultInfo.ItemDetectionACValue;
            }
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == InfoModel.ItemDetectionTabletSupport)
            {
                InfoModel.ItemDetectionTabletValue = HDDProtectionDataAccess.Instance.DefaultInfo.ItemDetectionTabletValue;
            }
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == InfoModel.ItemRaisedACDisconnectedSupport)
            {
                InfoModel.ItemRaisedACDisconnectedValue = HDDProtectionDataAccess.Instance.DefaultInfo.ItemRaisedACDisconnectedValue;
            }
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == InfoModel.ItemRaisedLidClosedSupport)
            {
                InfoModel.ItemRaisedLidClosedValue = HDDProtectionDataAccess.Instance.DefaultInfo.ItemRaisedLidClosedValue;
            }
        }

        /// <summary>
        /// Passes the whole InfoModel and returns the access layer's success flag unchanged.
        /// </summary>
        public override bool ToSave()
        {
            return HDDProtectionDataAccess.Instance.ToSaveData(InfoModel);
        }
        #endregion
        /// <summary>
        /// Does nothing unless the access layer reports the service as abnormal.
        /// </summary>
        public void CheckAndReloadData()
        {
            if (HDDProtectionDataAccess.Instance.IsHDDServiceAbnormal())
            {
                // The access layer must reload first so that the ToGetData call below copies the
                // refreshed CurrentInfo rather than stale values.
                HDDProtectionDataAccess.Instance.ToGetData();
                ToGetData();
            }
        }


    }
}
