/*
 * Holds button-related settings, each an integer selection, a support flag that starts as
 * Support_Hide and, for most items, a reboot flag. Changing the function-button enable, beep or
 * power-lamp value raises a change notification and sets
 * MainWindowViewModel.Instance.ApplyButtonEnable to true. Support flags and the selected SOLVIMEX
 * list entry only notify. The lamp value is also copied into AdvancedViewModel.Instance.InfoModel.
 * Reboot flags are plain properties that never notify.
 */
namespace LanvoLor.Model
{
	using System.Collections.ObjectModel;

	using EltaLin;
	using LanvoLor.Base;
	using LanvoLor.ViewModel;

	public class ButtonSettingModel : BaseModel
	{
		/// <summary>
		/// Value fields start at 0, so a new model reports selection 0 until one is assigned.
		/// </summary>
		private int _ItemFunctionButtonEnableValue;
		private int _ItemFunctionButtonBeepValue;
		private int _ItemPowerButtonLampValue;
		private int _ItemSOLVIMEXButtonListValue;

		private ENUM_COMMON_ITEM_SUPPORT _ItemFunctionButtonEnableSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
		private ENUM_COMMON_ITEM_SUPPORT _ItemFunctionButtonBeepSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
		private ENUM_COMMON_ITEM_SUPPORT _ItemPowerButtonLampSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
		private ENUM_COMMON_ITEM_SUPPORT _ItemSOLVIMEXButtonSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
		private ENUM_COMMON_ITEM_SUPPORT _ItemDefaultFunctionSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;

		/// <summary>
		/// Sets three reboot flags to Enum_False and creates an empty button list, so the list is
		/// non-null right after construction; ItemSOLVIMEXButtonReboot keeps its enum default.
		/// </summary>
		public ButtonSettingModel()
		{
			this.ItemFunctionButtonEnableReboot = EnumTrueFalse.Enum_False;
			this.ItemFunctionButtonBeepReboot = EnumTrueFalse.Enum_False;
			this.ItemPowerButtonLampReboot = EnumTrueFalse.Enum_False;
			this.ItemSOLVIMEXButtonList = new ObservableCollection<SOLVIMEXButtonModel>();
		}
		/// <summary>
		/// 押せるボタンの選択
		/// </summary>
		public int ItemFunctionButtonEnableValue 
		{
			get
			{
				return this._ItemFunctionButtonEnableValue;
			}
			set
			{
				// Assigning the current value again is ignored, so it neither notifies nor sets
				// ApplyButtonEnable.
				if (this._ItemFunctionButtonEnableValue != value)
				{
					this._ItemFunctionButtonEnableValue = value;
					this.OnPropertyChanged("ItemFunctionButtonEnableValue");
					// Flags the main window as having a change to apply;
					// MainWindowViewModel.Instance must be non-null whenever this setter changes
					// the value, including during loading.
					MainWindowViewModel.Instance.ApplyButtonEnable = true;
				}
			}
		}
		/// <summary>
		/// 押せるボタンの選択出力
		/// </summary>
		public ENUM_COMMON_ITEM_SUPPORT ItemFunctionButtonEnableSupport
		{
			get
			{
				return this._ItemFunctionButtonEnableSupport;
			}
			set
			{
				// Support setters only notify; unlike the value setters they leave
				// ApplyButtonEnable untouched.
				if (this._ItemFunctionButtonEnableSupport != value)
				{
					this._ItemFunctionButtonEnableSupport = value;
					this.OnPropertyChanged("ItemFunctionButtonEnableSupport");
				}
			}
		}
		/// <summary>
		/// 再起動有無
		/// </summary>
		public EnumTrueFalse ItemFunctionButtonEnableReboot{ get; set; }
		/// <summary>
		/// ブザー音ON OFF
		/// </summary>
		public int ItemFunctionButtonBeepValue 
		{
			get
			{
				return this._ItemFunctionButtonBeepValue;
			}
			set
			{
				if (this._ItemFunctionButtonBeepValue != value)
				{
					this._ItemFunctionButtonBeepValue = value;
					this.OnPropertyChanged("ItemFunctionButtonBeepValue");
					MainWindowViewModel.Instance.ApplyButtonEnable = true;
				}
			}
		}
		/// <summary>
		/// ブザー音ON OFF出力
		/// </summary>
		public ENUM_COMMON_ITEM_SUPPORT ItemFunctionButtonBeepSupport 
		{
			get
			{
				return this._ItemFunctionButtonBeepSupport;
			}
			set
			{
				if (this._ItemFunctionButtonBeepSupport != value)
				{
					this._ItemFunctionButtonBeepSupport = value;
					this.OnPropertyChanged("ItemFunctionButtonBeepSupport");
				}
			}
		}
		/// <summary>
		/// 再起動有無
		/// </summary>
		public EnumTrueFalse ItemFunctionButtonBeepReboot { get; set; }
		/// <summary>
		/// パワーボタンのランプの点灯設定
		/// </summary>
		public int ItemPowerButtonLampValue
		{
			get
			{
				return this._ItemPowerButtonLampValue;
			}
			set
			{
				if (this._ItemPowerButtonLampValue != value)
				{
					this._ItemPowerButtonLampValue = value;
					// Mirrors the lamp value into the advanced view's InfoModel before this
					// property is announced, so both models already hold it when listeners react;
					// AdvancedViewModel.Instance and its InfoModel must be non-null here.
					AdvancedViewModel.Instance.InfoModel.ItemPowerButtonLampValue = value;
					this.OnPropertyChanged("ItemPowerButtonLampValue");
					MainWindowViewModel.Instance.ApplyButtonEnable = true;
				}
			}
		}
		/// <summary>
		/// パワーボタンのランプの点灯設定出力
		/// </summary>
		public ENUM_COMMON_ITEM_SUPPORT ItemPowerButtonLampSupport
		{
			get
			{
				return this._ItemPowerButtonLampSupport;
			}
			set
			{
				if (this._ItemPowerButtonLampSupport != value)
				{
					this._ItemPowerButtonLampSupport = value;
					this.OnPropertyChanged("ItemPowerButtonLampSupport");
				}
			}
		}
		/// <summary>
		/// 再起動有無
		/// </summary>
		public EnumTrueFalse ItemPowerButtonLampReboot { get; set; }
		/// <summary>
		/// SOLVIMEXボタンの設定
		/// </summary>
		public ENUM_COMMON_ITEM_SUPPORT ItemSOLVIMEXButtonSupport
		{
			get
			{
				return this._ItemSOLVIMEXButtonSupport;
			}
			set
			{
				if (this._ItemSOLVIMEXButtonSupport != value)
				{
					this._ItemSOLVIMEXButtonSupport = value;
					this.OnPropertyChanged("ItemSOLVIMEXButtonSupport");
				}
			}
		}
		/// <summary>
		/// 再起動有無
		/// </summary>
		public EnumTrueFalse ItemSOLVIMEXButtonReboot { get; set; }
		/// <summary>
		/// SOLVIMEXボタンのリスト
		/// </summary>
		public ObservableCollection<SOLVIMEXButtonModel> ItemSOLVIMEXButtonList { get; set; }
		/// <summary>
		/// SOLVIMEXボタンのリストで選ばれたもの
		/// </summary>
		public int ItemSOLVIMEXButtonListValue
		{
			get
			{
				return this._ItemSOLVIMEXButtonListValue;
			}
			set
			{
				// Choosing another list entry only notifies and does not set ApplyButtonEnable;
				// edits inside a SOLVIMEXButtonModel set that flag themselves.
				if (this._ItemSOLVIMEXButtonListValue != value)
				{
					this._ItemSOLVIMEXButtonListValue = value;
					this.OnPropertyChanged("ItemSOLVIMEXButtonListValue");
				}
			}
		}
		/// <summary>
		/// デフォルトファンクションの許可
		/// </summary>
		public ENUM_COMMON_ITEM_SUPPORT ItemDefaultFunctionSupport
		{
			get
			{
				return this._ItemDefaultFunctionSupport;
			}
			set
			{
				// Notifies only, like the other support flags.
				if (this._ItemDefaultFunctionSupport != value)
				{
					this._ItemDefaultFunctionSupport = value;
					this.OnPropertyChanged("ItemDefaultFunctionSupport");
				}
			}
		}
	}
}
