using EltaLin;
using LanvoLor.DataAccess;
using LanvoLor.Model;
using LanvoLor.View;

namespace LanvoLor.ViewModel
{
	public class LANViewModel : BaseViewModel
	{
		private static LANViewModel _Instance;
		public static LANViewModel Instance
		{
			get
			{
				if (LANViewModel._Instance == null)
				{
					LANViewModel._Instance = new LANViewModel();
				}
				return LANViewModel._Instance;
			}
		}
		public LANModel InfoModel
		{
			get;
			set;
		}
		private LANViewModel()
		{
			base.TabContent = new LANControl
			{
				DataContext = this
			};
		}
		public override void ToGetData()
		{
			if (this.InfoModel == null)
			{
				this.InfoModel = new LANModel();
			}
			base.TabSupportType = this.InfoModel.TabSupportType = LANDataAccess.Instance.CurrentInfo.TabSupportType;
			// When the tab is hidden, the name, launch name and item values keep whatever they
			// held before.
			if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != this.InfoModel.TabSupportType)
			{
				base.TabName = this.InfoModel.TabName = LANDataAccess.Instance.CurrentInfo.TabName;
				base.TabLaunchName = this.InfoModel.TabLaunchName = LANDataAccess.Instance.CurrentInfo.TabLaunchName;
				this.InfoModel.ItemWakeupOnLANSupport = LANDataAccess.Instance.CurrentInfo.ItemWakeupOnLANSupport;
				if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != this.InfoModel.ItemWakeupOnLANSupport)
				{
					this.InfoModel.ItemWakeupOnLANValue = LANDataAccess.Instance.CurrentInfo.ItemWakeupOnLANValue;
				}
				this.InfoModel.ItemBuiltInLANSupport = LANDataAccess.Instance.CurrentInfo.ItemBuiltInLANSupport;
				if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != this.InfoModel.ItemBuiltInLANSupport)
				{
					this.InfoModel.ItemBuiltInLANValue = LANDataAccess.Instance.CurrentInfo.ItemBuiltInLANValue;
				}
			}
		}
		public override bool ToSave()
		{
			return LANDataAccess.Instance.ToSaveData(this.InfoModel);
		}
		public override void ToDoDefault()
		{
			// Unlike the boot tab, resetting these values does not enable the Apply button.
			if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == this.InfoModel.ItemWakeupOnLANSupport)
			{
				this.InfoModel.ItemWakeupOnLANValue = LANDataAccess.Instance.DefaultInfo.ItemWakeupOnLANValue;
			}
			if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == this.InfoModel.ItemBuiltInLANSupport)
			{
				this.InfoModel.ItemBuiltInLANValue = LANDataAccess.Instance.DefaultInfo.ItemBuiltInLANValue;
			}
		}
	}
}
