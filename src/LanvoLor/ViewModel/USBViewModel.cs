using System.Windows;
using LanvoLor.Base;
using LanvoLor.DataAccess;
using LanvoLor.View;
using LanvoLor.Model;
using EltaLin;

namespace LanvoLor.ViewModel
{
    public class USBViewModel : BaseViewModel
    {
        #region Singleton
        private static USBViewModel _Instance = null;
        public static USBViewModel Instance
        {
            get
            {
                // Built lazily on first read and then reused, so the control and InfoModel persist
                // across repeated ToGetData calls.
                if (null == _Instance)
                {
                    _Instance = new USBViewModel();
                }
                return _Instance;
            }
        }
        #endregion

        public USBModel InfoModel { get; set; }

        private USBViewModel()
        {
            TabContent = new USBControl() { DataContext = this };
        }

        public override void ToGetData()
        {
            if (null == InfoModel)
            {
                InfoModel = new USBModel();
            }
            // Each item copies its support state first and reads its value only when that state is
            // not Support_Hide, so a hidden item keeps its previous value in InfoModel. When the
            // tab itself is hidden, no item is read.
            TabSupportType = InfoModel.TabSupportType = USBDataAccess.Instance.CurrentInfo.TabSupportType;
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != InfoModel.TabSupportType)
            {
                TabName = InfoModel.TabName = USBDataAccess.Instance.CurrentInfo.TabName;
                TabLaunchName = InfoModel.TabLaunchName = USBDataAccess.Instance.CurrentInfo.TabLaunchName;
                InfoModel.ItemLegacyUSBSupport = USBDataAccess.Instance.CurrentInfo.ItemLegacyUSBSupport;
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != InfoModel.ItemLegacyUSBSupport)
                {
                    InfoModel.ItemLegacyUSBValue = USBDataAccess.Instance.CurrentInfo.ItemLegacyUSBValue;
                }
                InfoModel.ItemInternalUSB30Support = USBDataAccess.Instance.CurrentInfo.ItemInternalUSB30Support;
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != InfoModel.ItemInternalUSB30Support)
                {
                    InfoModel.ItemInternalUSB30Value = USBDataAccess.Instance.CurrentInfo.ItemInternalUSB30Value;
                }
                InfoModel.ItemSystemOnCDPChargeSupport = USBDataAccess.Instance.CurrentInfo.ItemSystemOnCDPChargeSupport;
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != InfoModel.ItemSystemOnCDPChargeSupport)
                {
                    InfoModel.ItemSystemOnCDPChargeValue = USBDataAccess.Instance.CurrentInfo.ItemSystemOnCDPChargeValue;
                }
            }
        }

        public override bool ToSave()
        {
            return USBDataAccess.Instance.ToSaveData(InfoModel);
        }

        /// <summary>
        /// Requires InfoModel from an earlier ToGetData call. Each item is reset on its own and
        /// only when its support state is Support_Show. For example, with legacy USB shown and
        /// internal USB 3.0 hidden, only the legacy value is reset.
        /// </summary>
        public override void ToDoDefault()
        {
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == InfoModel.ItemLegacyUSBSupport)
            {
                InfoModel.ItemLegacyUSBValue = USBDataAccess.Instance.DefaultInfo.ItemLegacyUSBValue;
            }
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == InfoModel.ItemInternalUSB30Support)
            {
                InfoModel.ItemInternalUSB30Value = USBDataAccess.Instance.DefaultInfo.ItemInternalUSB30Value;
            }
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == InfoModel.ItemSystemOnCDPChargeSupport)
            {
                InfoModel.ItemSystemOnCDPChargeValue = USBDataAccess.Instance.DefaultInfo.ItemSystemOnCDPChargeValue;
            }
        }

    }
}
