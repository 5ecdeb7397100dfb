/*
 * A button entry that adds to the text-and-value pair a choice from its own function list, an
 * enable flag and three strings: description, target path and option. Changing the chosen function
 * clears the three strings, and changing the function or any string sets
 * MainWindowViewModel.Instance.ApplyButtonEnable. Clone builds a new entry through these setters
 * and shares the function list.
 */
namespace LanvoLor.Model
{
	using System;
	using System.Collections.ObjectModel;
	using System.Windows;

	using LanvoLor.Base;
	using LanvoLor.ViewModel;

	public class SOLVIMEXButtonModel : SettingModel, ICloneable
	{
		public SOLVIMEXButtonModel()
		{
			// Each instance starts with its own empty list; Clone replaces it with the source's
			// list.
			this.DefaultFunctionList = new System.Collections.ObjectModel.ObservableCollection<SettingModel>();
		}
		/// <summary>
		/// ファンクションリスト
		/// </summary>
		public ObservableCollection<SettingModel> DefaultFunctionList { get; set; }

		private int _DefaultFunctionListValue;

		/// <summary>
		/// ファンクション設定
		/// </summary>
		public int DefaultFunctionListValue
		{
			get
			{
				return this._DefaultFunctionListValue;
			}
			set
			{
				if (this._DefaultFunctionListValue != value)
				{
					this._DefaultFunctionListValue = value;
					this.OnPropertyChanged("DefaultFunctionListValue");

					// ファンクションを変更したら、値を初期化する。
					this.SOLVIMEXButtonDescription = String.Empty;
					this.SOLVIMEXButtonTargetPath = String.Empty;
					this.SOLVIMEXButtonOption = String.Empty;

					// Set even when the strings were already empty, so any function change counts
					// as a change to apply.
					MainWindowViewModel.Instance.ApplyButtonEnable = true;
				}
			}
		}

		private bool _DefaultFunctionListEnableValue;

		/// <summary>
		/// ファンクションの設定可/不可
		/// </summary>
		public bool DefaultFunctionListEnableValue
		{
			get
			{
				return this._DefaultFunctionListEnableValue;
			}
			set
			{
				// The enable flag only notifies and is not treated as a change to apply.
				if (this._DefaultFunctionListEnableValue != value)
				{
					this._DefaultFunctionListEnableValue = value;
					this.OnPropertyChanged("DefaultFunctionListEnableValue");
				}
			}
		}

		private String _SOLVIMEXButtonDescription = string.Empty;

		/// <summary>
		/// 説明文
		/// </summary>
		public String SOLVIMEXButtonDescription
		{
			get
			{
				return this._SOLVIMEXButtonDescription;
			}
			set
			{
				if (this._SOLVIMEXButtonDescription != value)
				{
					this._SOLVIMEXButtonDescription = value;
					this.OnPropertyChanged("SOLVIMEXButtonDescription");
					MainWindowViewModel.Instance.ApplyButtonEnable = true;
				}
			}
		}

		private String _SOLVIMEXButtonTargetPath = string.Empty;

		/// <summary>
		/// ターゲットパス
		/// </summary>
		public String SOLVIMEXButtonTargetPath
		{
			get
			{
				return this._SOLVIMEXButtonTargetPath;
			}
			set
			{
				if (this._SOLVIMEXButtonTargetPath != value)
				{
					this._SOLVIMEXButtonTargetPath = value;
					this.OnPropertyChanged("SOLVIMEXButtonTargetPath");
					MainWindowViewModel.Instance.ApplyButtonEnable = true;
				}
			}
		}

		private String _SOLVIMEXButtonOption = string.Empty;

		/// <summary>
		/// オプション
		/// </summary>
		public String SOLVIMEXButtonOption
		{
			get
			{
				return this._SOLVIMEXButtonOption;
			}
			set
			{
				if (this._SOLVIMEXButtonOption != value)
				{
					this._SOLVIMEXButtonOption = value;
					this.OnPropertyChanged("SOLVIMEXButtonOption");
					MainWindowViewModel.Instance.ApplyButtonEnable = true;
				}
			}
		}

		public override string ToString()
		{
			return this.Text.ToString();
		}

		public object Clone()
		{
			// Initializer assignments run in written order through the setters, and
			// DefaultFunctionListValue comes before the strings so its clearing cannot wipe them:
			// cloning an entry with function 2 and a path clears the still-empty strings, then
			// sets the path. Any nonzero function or non-empty string also sets ApplyButtonEnable
			// while cloning. DefaultFunctionList is the same collection object.
			return new SOLVIMEXButtonModel()
			{
				Text = this.Text,
				Value = this.Value,
				DefaultFunctionList = this.DefaultFunctionList,
				DefaultFunctionListValue = this.DefaultFunctionListValue,
				DefaultFunctionListEnableValue = this.DefaultFunctionListEnableValue,
				SOLVIMEXButtonDescription = this.SOLVIMEXButtonDescription,
				SOLVIMEXButtonTargetPath = this.SOLVIMEXButtonTargetPath,
				SOLVIMEXButtonOption = this.SOLVIMEXButtonOption
			};
		}
	}
}
