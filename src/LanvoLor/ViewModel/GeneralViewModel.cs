using LanvoLor.DataAccess;
using LanvoLor.Model;
using LanvoLor.View;
using System.Linq;
using System;
using System.Windows;

using EltaLin;

namespace LanvoLor.ViewModel
{
    public class GeneralViewModel : BaseViewModel
    {
        public GeneralModel InfoModel { get; set; }

        private static GeneralViewModel _Instance = null;
        public static GeneralViewModel Instance 
        {
            get 
            {
                if (_Instance == null)
                {
                    _Instance = new GeneralViewModel();
                }
                return _Instance;
            }
        }

        private GeneralViewModel()
        {
            // The view is built in the constructor, so it exists as soon as Instance is first
            // read.
            TabContent = new GeneralControl() { DataContext = this};
        }

        public override void ToGetData()
        {
            if (InfoModel == null)
            {
                InfoModel = new GeneralModel();
            }
            TabSupportType = InfoModel.TabSupportType = GeneralDataAccess.Instance.CurrentInfo.TabSupportType;
            // For a hidden tab, only TabSupportType is copied; names, versions and item states
            // keep their previous values.
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != InfoModel.TabSupportType)
            {
                TabName = InfoModel.TabName = GeneralDataAccess.Instance.CurrentInfo.TabName;
                TabLaunchName = InfoModel.TabLaunchName = GeneralDataAccess.Instance.CurrentInfo.TabLaunchName;
                DefaultButtonIsDisplay = InfoModel.DefaultButtonIsDisplay = GeneralDataAccess.Instance.CurrentInfo.DefaultButtonIsDisplay;
                // The App_Name resource, a space, then General_Ver used as a format with the
                // version as {0}. For example, "Ver {0}" and "1.2" give "<name> Ver 1.2".
                InfoModel.ApplicationInfo = string.Format("{0} {1}",
                    Application.Current.FindResource("App_Name"),
                    string.Format((string)Application.Current.FindResource("General_Ver"), GeneralDataAccess.Instance.GetApplicationVersion()));
                InfoModel.ItemBIOSInfoSupport = GeneralDataAccess.Instance.CurrentInfo.ItemBIOSInfoSupport;
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != InfoModel.ItemBIOSInfoSupport)
                {
                    InfoModel.BIOSVersion = GeneralDataAccess.Instance.CurrentInfo.BIOSVersion;
                }

                InfoModel.ItemECInfoSupport = GeneralDataAccess.Instance.CurrentInfo.ItemECInfoSupport;
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != InfoModel.ItemECInfoSupport)
                {
                    InfoModel.ECVersion = GeneralDataAccess.Instance.CurrentInfo.ECVersion;
                }
            }
        }

        public override void ToDoDefault()
        {
            // The General tab is skipped to avoid calling this same method again, and hidden tabs
            // are skipped as well. ToList works on a snapshot of the tab collection.
            MainWindowViewModel.Instance.TabViewModelItems.ToList().ForEach(
                (p) =>
                {
                    if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != p.TabSupportType &&
                        ! p.TabName.Equals(Base.LeftButtonName.General))
                    {
                        p.ToDoDefault();
                    }
                });
        }

        public override bool ToSave()
        {
            return GeneralDataAccess.Instance.ToSaveData(InfoModel);
        }
    }
}
