/*
 * Single shared view model for the CPU tab. On first access to Instance the base constructor runs
 * ToGetData, copying settings from CPUDataAccess.Instance.CurrentInfo into a new CPUModel, then
 * this constructor creates CPUControl and binds it to this object. SaveCommand sends InfoModel to
 * CPUDataAccess.ToSaveData; DefaultCommand resets only the frequency mode value from DefaultInfo.
 */
using EltaLin;
using LanvoLor.DataAccess;
using LanvoLor.Model;
using LanvoLor.View;

namespace LanvoLor.ViewModel
{
    public class CPUViewModel : BaseViewModel
    {
        private static CPUViewModel _Instance;

        public CPUModel InfoModel { get; set; }


        public static CPUViewModel Instance
        {
            get
            {
                if (_Instance == null)
                {
                    _Instance = new CPUViewModel();
                }
                return _Instance;
            }
        }

        /// <summary>
        /// Private, so the only instance comes from Instance; InfoModel is already filled when the
        /// control is bound.
        /// </summary>
        private CPUViewModel()
        {
            this.TabContent = new CPUControl();
            this.TabContent.DataContext = this;
        }

        public override void ToGetData()
        {
            if (InfoModel == null)
            {
                InfoModel = new CPUModel();
            }
            // The chained assignment sets both the model and this view model's own TabSupportType,
            // whose setter notifies the view.
            TabSupportType = InfoModel.TabSupportType = CPUDataAccess.Instance.CurrentInfo.TabSupportType;
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != InfoModel.TabSupportType)
            {
                TabName = InfoModel.TabName = CPUDataAccess.Instance.CurrentInfo.TabName;
                TabLaunchName = InfoModel.TabLaunchName = CPUDataAccess.Instance.CurrentInfo.TabLaunchName;
                InfoModel.ItemCPUFrenquencyModeSupport = CPUDataAccess.Instance.CurrentInfo.ItemCPUFrenquencyModeSupport;
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != InfoModel.ItemCPUFrenquencyModeSupport)
                {
                    InfoModel.ItemCPUFrenquencyModeList = CPUDataAccess.Instance.CurrentInfo.ItemCPUFrenquencyModeList;
                    InfoModel.ItemCPUFrenquencyModeValue = CPUDataAccess.Instance.CurrentInfo.ItemCPUFrenquencyModeValue;
                }
            }
        }

        public override bool ToSave()
        {
            return CPUDataAccess.Instance.ToSaveData(InfoModel);
        }

        public override void ToDoDefault()
        {
            // Only Support_Show resets the value; any other support state leaves it as is.
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == InfoModel.ItemCPUFrenquencyModeSupport)
            {
                InfoModel.ItemCPUFrenquencyModeValue = CPUDataAccess.Instance.DefaultInfo.ItemCPUFrenquencyModeValue;
            }
        }
    }
}
