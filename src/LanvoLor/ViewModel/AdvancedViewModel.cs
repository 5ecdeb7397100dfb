using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Microsoft.Win32;
using EltaLin;
using LanvoLor.Base;
using LanvoLor.View;



namespace LanvoLor.ViewModel
{
    public class AdvancedViewModel : BaseViewModel
    {
        #region Instance

        /// <summary>
        /// Null until Instance is first read; after that the same object, and the view it created,
        /// is returned for every call.
        /// </summary>
        private static AdvancedViewModel _Instance;

        #endregion

        #region Attribute

        /// <summary>
        /// 信息Model
        /// </summary>
        public Model.AdvancedModel InfoModel { get; set; }

        #endregion

        #region Attribute — Instance

        /// <summary>
        /// 界面初始方法
        /// </summary>
        public static AdvancedViewModel Instance
        {
            get
            {
                // Lazy creation on first access; the private constructor leaves this getter as the
                // only way to obtain the view model.
                if (_Instance == null)
                {
                    _Instance = new AdvancedViewModel();
                }
                return _Instance;
            }
        }

        #endregion

        #region Method

        /// <summary>
        /// 構造方法
        /// </summary>
        private AdvancedViewModel()
        {
            // 为每个TAB赋值
            TabContent = new View.AdvancedControl { DataContext = this };
        }

        #endregion

        #region BaseViewModel

        /// <summary>
        /// Load信息
        /// </summary>
        public override void ToGetData()
        {
            // The model is created once and reused on later loads, so bindings that point at it
            // keep seeing the updated values.
            if ( InfoModel == null )
            {
                InfoModel = new Model.AdvancedModel();
            }

            // A chained assignment stores the tab support state on both the view model and the
            // model in one step.
            TabSupportType = InfoModel.TabSupportType = DataAccess.AdvancedDataAccess.Instance.CurrentInfo.TabSupportType;

            // When the tab is hidden, name and item reads are skipped and the model keeps whatever
            // it held before.
            if ( ENUM_COMMON_ITEM_SUPPORT.Support_Hide != InfoModel.TabSupportType )
            {
                TabName = InfoModel.TabName = DataAccess.AdvancedDataAccess.Instance.CurrentInfo.TabName;
                TabLaunchName = InfoModel.TabLaunchName = DataAccess.AdvancedDataAccess.Instance.CurrentInfo.TabLaunchName;

                // Support states are copied before any value, because the checks below decide from
                // them which values to read.
                InfoModel.ItemAllAdvancedSupport = DataAccess.AdvancedDataAccess.Instance.CurrentInfo.ItemAllAdvancedSupport;
                InfoModel.ItemCoreMultiProcessignSupport = DataAccess.AdvancedDataAccess.Instance.CurrentInfo.ItemCoreMultiProcessignSupport;
                InfoModel.ItemWebCameraSupport = DataAccess.AdvancedDataAccess.Instance.CurrentInfo.ItemWebCameraSupport;
                InfoModel.ItemPowerButtonLampSupport = DataAccess.AdvancedDataAccess.Instance.CurrentInfo.ItemPowerButtonLampSupport;
                InfoModel.ItemSDHostControllerSupport = DataAccess.AdvancedDataAccess.Instance.CurrentInfo.ItemSDHostControllerSupport;
                InfoModel.ItemWirelessWANSupport = DataAccess.AdvancedDataAccess.Instance.CurrentInfo.ItemWirelessWANSupport;
                InfoModel.ItemTurboBoostSupport = DataAccess.AdvancedDataAccess.Instance.CurrentInfo.ItemTurboBoostSupport;
                InfoModel.ItemMemoryPerformanceSupport = DataAccess.AdvancedDataAccess.Instance.CurrentInfo.ItemMemoryPerformanceSupport;
                InfoModel.ItemCriticalBatteryWakeupSupport = DataAccess.AdvancedDataAccess.Instance.CurrentInfo.ItemCriticalBatteryWakeupSupport;

                // A hidden item's value is not read and keeps its previous or default value in the
                // model.
                if ( ENUM_COMMON_ITEM_SUPPORT.Support_Hide != InfoModel.ItemCoreMultiProcessignSupport )
                {
                    InfoModel.ItemCoreMultiProcessignValue = DataAccess.AdvancedDataAccess.Instance.CurrentInfo.ItemCoreMultiProcessignValue;
                }

                if ( ENUM_COMMON_ITEM_SUPPORT.Support_Hide != InfoModel.ItemWebCameraSupport )
                {
                    InfoModel.ItemWebCameraValue = DataAccess.AdvancedDataAccess.Instance.CurrentInfo.ItemWebCameraValue;
                }

                if ( ENUM_COMMON_ITEM_SUPPORT.Support_Hide != InfoModel.ItemPowerButtonLampSupport )
                {
                    InfoModel.ItemPowerButtonLampValue = DataAccess.AdvancedDataAccess.Instance.CurrentInfo.ItemPowerButtonLampValue;
                }

                if ( ENUM_COMMON_ITEM_SUPPORT.Support_Hide != InfoModel.ItemSDHostControllerSupport )
                {
                    InfoModel.ItemSDHostControllerValue = DataAccess.AdvancedDataAccess.Instance.CurrentInfo.ItemSDHostControllerValue;
                }

                if ( ENUM_COMMON_ITEM_SUPPORT.Support_Hide != InfoModel.ItemWirelessWANSupport )
                {
                    InfoModel.ItemWirelessWANValue = DataAccess.AdvancedDataAccess.Instance.CurrentInfo.ItemWirelessWANValue;
                }

                if ( ENUM_COMMON_ITEM_SUPPORT.Support_Hide != InfoModel.ItemTurboBoostSupport )
                {
                    InfoModel.ItemTurboBoostValue = DataAccess.AdvancedDataAccess.Instance.CurrentInfo.ItemTurboBoostValue;
                }

                if ( ENUM_COMMON_ITEM_SUPPORT.Support_Hide != InfoModel.ItemMemoryPerformanceSupport )
                {
                    InfoModel.ItemMemoryPerformanceValue = DataAccess.AdvancedDataAccess.Instance.CurrentInfo.ItemMemoryPerformanceValue;
                    // Memory performance is the only item whose choice list is loaded too, and
                    // only when the item is not hidden.
                    InfoModel.ItemMemoryPerformanceList = DataAccess.AdvancedDataAccess.Instance.CurrentInfo.ItemMemoryPerformanceList;
                }

                if ( ENUM_COMMON_ITEM_SUPPORT.Support_Hide != InfoModel.ItemCriticalBatteryWakeupSupport )
                {
                    InfoModel.ItemCriticalBatteryWakeupValue = DataAccess.AdvancedDataAccess.Instance.CurrentInfo.ItemCriticalBatteryWakeupValue;
                }
            }
        }

        /// <summary>
        /// 保存操作
        /// </summary>
        /// <returns></returns>
        public override bool ToSave()
        {
            // Returns whatever the data access layer reports. If ToGetData never ran, InfoModel is
            // still null when it is passed on.
            return DataAccess.AdvancedDataAccess.Instance.ToSaveData(InfoModel);
        }

        /// <summary>
        /// Default处理
        /// </summary>
        public override void ToDoDefault()
        {
            // This method tests for Support_Show, whereas ToGetData tests against Support_Hide, so
            // an item in any support state other than Support_Show keeps its current value here.
            if ( ENUM_COMMON_ITEM_SUPPORT.Support_Show == InfoModel.ItemCoreMultiProcessignSupport )
            {
                InfoModel.ItemCoreMultiProcessignValue = DataAccess.AdvancedDataAccess.Instance.DefaultInfo.ItemCoreMultiProcessignValue;
            }

            if ( ENUM_COMMON_ITEM_SUPPORT.Support_Show == InfoModel.ItemWebCameraSupport )
            {
                InfoModel.ItemWebCameraValue = DataAccess.AdvancedDataAccess.Instance.DefaultInfo.ItemWebCameraValue;
            }

            if ( ENUM_COMMON_ITEM_SUPPORT.Support_Show == InfoModel.ItemPowerButtonLampSupport )
            {
                InfoModel.ItemPowerButtonLampValue = DataAccess.AdvancedDataAccess.Instance.DefaultInfo.ItemPowerButtonLampValue;
            }

            if ( ENUM_COMMON_ITEM_SUPPORT.Support_Show == InfoModel.ItemSDHostControllerSupport )
            {
                InfoModel.ItemSDHostControllerValue = DataAccess.AdvancedDataAccess.Instance.DefaultInfo.ItemSDHostControllerValue;
            }

            if ( ENUM_COMMON_ITEM_SUPPORT.Support_Show == InfoModel.ItemWirelessWANSupport )
            {
                InfoModel.ItemWirelessWANValue = DataAccess.AdvancedDataAccess.Instance.DefaultInfo.ItemWirelessWANValue;
            }

            if ( ENUM_COMMON_ITEM_SUPPORT.Support_Show == InfoModel.ItemTurboBoostSupport )
            {
                InfoModel.ItemTurboBoostValue = DataAccess.AdvancedDataAccess.Instance.DefaultInfo.ItemTurboBoostValue;
            }

            if ( ENUM_COMMON_ITEM_SUPPORT.Support_Show == InfoModel.ItemMemoryPerformanceSupport )
            {
                // Only the value is reset; the choice list loaded in ToGetData stays as it is.
                InfoModel.ItemMemoryPerformanceValue = DataAccess.AdvancedDataAccess.Instance.DefaultInfo.ItemMemoryPerformanceValue;
            }

            if ( ENUM_COMMON_ITEM_SUPPORT.Support_Show == InfoModel.ItemCriticalBatteryWakeupSupport )
            {
                // Each reset goes through the model's setters, so with models that follow the HDD
                // protection pattern, a value that differs from the default enables the apply
                // button.
                InfoModel.ItemCriticalBatteryWakeupValue = DataAccess.AdvancedDataAccess.Instance.DefaultInfo.ItemCriticalBatteryWakeupValue;
            }
        }

        #endregion
    }
}
