using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Input;
using System.Windows.Threading;
using EltaLin;
using LanvoLor.Base;
using LanvoLor.DataAccess;
using LanvoLor.Model;
using LanvoLor.View;
using LanvoLor.ViewModel;

namespace LanvoLor.ViewModel
{
	public class BootViewModel : BaseViewModel
	{
		/// <summary>
		/// Created on first access to Instance; the private constructor forces all use through that
		/// property.
		/// </summary>
		private static BootViewModel _Instance;
		public static BootViewModel Instance
		{
			get
			{
				if (BootViewModel._Instance == null)
				{
					BootViewModel._Instance = new BootViewModel();
				}
				return BootViewModel._Instance;
			}
		}
		public BootModel InfoModel
		{
			get;
			set;
		}
		private RelayCommand _UpCommand;
		private RelayCommand _DownCommand;
		public ICommand UpCommand
		{
			get
			{
				if (this._UpCommand == null)
				{
					// Built once and cached; with no predicate, the command is always enabled.
					this._UpCommand = new RelayCommand(delegate(object e)
				{
					if (InfoModel.ItemBootPriorityList != null && InfoModel.ItemBootPriorityList.Count > 0)
					{
						// The swap is made on a copy; afterwards the model list is cleared and
						// refilled in the new order.
						List<SettingModel> list = new List<SettingModel>();
						list.AddRange(InfoModel.ItemBootPriorityList);
						// The selected entry is found by its Value, while the swap position comes
						// from ItemBootPrioritySelectIndex. An index of -1 means nothing is
						// selected, and the command does nothing.
						SettingModel settingModel = list.FirstOrDefault(p => p.Value == InfoModel.ItemBootPrioritySelectValue);
						int itemBootPrioritySelectIndex = InfoModel.ItemBootPrioritySelectIndex;
						if (settingModel != null && -1 != itemBootPrioritySelectIndex)
						{
							// Example: [A,B,C] with B selected at index 1 becomes [B,A,C], and the
							// index becomes 0. With index 0, nothing moves.
							if (itemBootPrioritySelectIndex > 0)
							{
								list[itemBootPrioritySelectIndex] = list[itemBootPrioritySelectIndex - 1];
								list[itemBootPrioritySelectIndex - 1] = settingModel;
								InfoModel.ItemBootPriorityList.Clear();
								list.ForEach(p => InfoModel.ItemBootPriorityList.Add(p));
								// Selection value and index are set again after the refill, so the
								// moved entry remains the selected one. The scroll is then queued
								// on the dispatcher to run after the list box has taken the new
								// order.
								InfoModel.ItemBootPrioritySelectValue = settingModel.Value;
								InfoModel.ItemBootPrioritySelectIndex = itemBootPrioritySelectIndex - 1;
								((BootControl)base.TabContent).BootProrityListBox.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new ThreadStart(delegate
								{
									((BootControl)base.TabContent).BootProrityListBox.ScrollIntoView(((BootControl)base.TabContent).BootProrityListBox.SelectedItem);
								}));
								// Only a completed move enables Apply; a blocked move leaves it
								// unchanged.
								MainWindowViewModel.Instance.ApplyButtonEnable = true;
							}
						}
					}
				});
				}
				return this._UpCommand;
			}
		}
		public ICommand DownCommand
		{
			get
			{
				if (this._DownCommand == null)
				{
					this._DownCommand = new RelayCommand(delegate(object e)
				{
					if (InfoModel.ItemBootPriorityList != null && InfoModel.ItemBootPriorityList.Count > 0)
					{
						List<SettingModel> list = new List<SettingModel>();
						list.AddRange(InfoModel.ItemBootPriorityList);
						SettingModel settingModel = list.FirstOrDefault(p => p.Value == InfoModel.ItemBootPrioritySelectValue);
						int itemBootPrioritySelectIndex = InfoModel.ItemBootPrioritySelectIndex;
						if (settingModel != null && -1 != itemBootPrioritySelectIndex)
						{
							// Mirror of UpCommand. For example, [A,B,C] with B at index 1 becomes
							// [A,C,B], and the index becomes 2. The last entry cannot move down.
							if (itemBootPrioritySelectIndex < InfoModel.ItemBootPriorityList.Count - 1)
							{
								list[itemBootPrioritySelectIndex] = list[itemBootPrioritySelectIndex + 1];
								list[itemBootPrioritySelectIndex + 1] = settingModel;
								InfoModel.ItemBootPriorityList.Clear();
								list.ForEach(p => InfoModel.ItemBootPriorityList.Add(p));
								InfoModel.ItemBootPrioritySelectValue = settingModel.Value;
								InfoModel.ItemBootPrioritySelectIndex = itemBootPrioritySelectIndex + 1;
								((BootControl)base.TabContent).BootProrityListBox.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new ThreadStart(delegate
								{
									((BootControl)base.TabContent).BootProrityListBox.ScrollIntoView(((BootControl)base.TabContent).BootProrityListBox.SelectedItem);
								}));
								MainWindowViewModel.Instance.ApplyButtonEnable = true;
							}
						}
					}
				});
				}
				return this._DownCommand;
			}
		}
		/// <summary>
		/// The view is created here with this instance as its DataContext. The commands later cast
		/// TabContent back to BootControl to reach its list box.
		/// </summary>
		private BootViewModel()
		{
			base.TabContent = new BootControl
			{
				DataContext = this
			};
		}
		/// <summary>
		/// The tab support type is written to both the base view model and the model. A hidden tab
		/// loads nothing further, and each item's value and list are read only when that item is
		/// not hidden.
		/// </summary>
		public override void ToGetData()
		{
			if (InfoModel == null)
			{
				InfoModel = new BootModel();
			}
			base.TabSupportType = InfoModel.TabSupportType = BootDataAccess.Instance.CurrentInfo.TabSupportType;
			if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != InfoModel.TabSupportType)
			{
				base.TabName = InfoModel.TabName = BootDataAccess.Instance.CurrentInfo.TabName;
				base.TabLaunchName = InfoModel.TabLaunchName = BootDataAccess.Instance.CurrentInfo.TabLaunchName;
				InfoModel.ItemBootPrioritySupport = BootDataAccess.Instance.CurrentInfo.ItemBootPrioritySupport;
				if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != InfoModel.ItemBootPrioritySupport)
				{
					InfoModel.ItemBootPriorityList.Clear();
					BootDataAccess.Instance.CurrentInfo.ItemBootPriorityList.ToList().ForEach(p => InfoModel.ItemBootPriorityList.Add(p));
					// The first entry becomes selected, so a non-hidden priority list must hold at
					// least one item, or ElementAt throws.
					InfoModel.ItemBootPrioritySelectValue = InfoModel.ItemBootPriorityList.ElementAt(0).Value;
					InfoModel.ItemBootPrioritySelectIndex = 0;
				}
				InfoModel.ItemBootSpeedSupport = BootDataAccess.Instance.CurrentInfo.ItemBootSpeedSupport;
				if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != InfoModel.ItemBootSpeedSupport)
				{
					InfoModel.ItemBootSpeedValue = BootDataAccess.Instance.CurrentInfo.ItemBootSpeedValue;
					InfoModel.ItemBootSpeedList = BootDataAccess.Instance.CurrentInfo.ItemBootSpeedList;
				}
				InfoModel.ItemPanelOpenPowerOnSupport = BootDataAccess.Instance.CurrentInfo.ItemPanelOpenPowerOnSupport;
				if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != InfoModel.ItemPanelOpenPowerOnSupport)
				{
					InfoModel.ItemPanelOpenPowerOnValue = BootDataAccess.Instance.CurrentInfo.ItemPanelOpenPowerOnValue;
				}
				InfoModel.ItemUSBMemoryBootSupport = BootDataAccess.Instance.CurrentInfo.ItemUSBMemoryBootSupport;
				if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != InfoModel.ItemUSBMemoryBootSupport)
				{
					InfoModel.ItemUSBMemoryBootValue = BootDataAccess.Instance.CurrentInfo.ItemUSBMemoryBootValue;
					InfoModel.ItemUSBMemoryBootList = BootDataAccess.Instance.CurrentInfo.ItemUSBMemoryBootList;
				}
			}
		}
		public override bool ToSave()
		{
			return BootDataAccess.Instance.ToSaveData(InfoModel);
		}
		/// <summary>
		/// Only items flagged Support_Show are reset; items in any other support state keep their
		/// values.
		/// </summary>
		public override void ToDoDefault()
		{
			// The priority list is replaced only when CheckListEquals reports it differs from the
			// default, and only then is Apply enabled. The other items are reset without touching
			// Apply.
			if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == InfoModel.ItemBootPrioritySupport && !BootDataAccess.Instance.CheckListEquals(InfoModel.ItemBootPriorityList, BootDataAccess.Instance.DefaultInfo.ItemBootPriorityList))
			{
				InfoModel.ItemBootPriorityList.Clear();
				BootDataAccess.Instance.DefaultInfo.ItemBootPriorityList.ToList().ForEach(p => InfoModel.ItemBootPriorityList.Add(p));
				InfoModel.ItemBootPrioritySelectValue = InfoModel.ItemBootPriorityList.ElementAt(0).Value;
				InfoModel.ItemBootPrioritySelectIndex = 0;
				MainWindowViewModel.Instance.ApplyButtonEnable = true;
			}
			if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == InfoModel.ItemBootSpeedSupport)
			{
				InfoModel.ItemBootSpeedValue = BootDataAccess.Instance.DefaultInfo.ItemBootSpeedValue;
			}
			if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == InfoModel.ItemPanelOpenPowerOnSupport)
			{
				InfoModel.ItemPanelOpenPowerOnValue = BootDataAccess.Instance.DefaultInfo.ItemPanelOpenPowerOnValue;
			}
			if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == InfoModel.ItemUSBMemoryBootSupport)
			{
				InfoModel.ItemUSBMemoryBootValue = BootDataAccess.Instance.DefaultInfo.ItemUSBMemoryBootValue;
			}
		}
	}
}
