/*
 * A text-and-integer pair whose setters raise a change notification only when the new value
 * differs from the stored one.
 */
namespace LanvoLor.Base
{
	using System;

	public class SettingModel : ModelBase
	{
		public SettingModel()
		{
		}

		private string _Text = string.Empty;
		/// <summary>
		/// テキスト
		/// </summary>
		public string Text
		{
			get
			{
				return this._Text;
			}
			set
			{
				if (this._Text != value)
				{
					this._Text = value;
					base.OnPropertyChanged("Text");
				}
			}
		}

		private int _Value;
		/// <summary>
		/// 値
		/// </summary>
		public Int32 Value
		{
			get
			{
				return this._Value;
			}
			set
			{
				if (this._Value != value)
				{
					this._Value = value;
					base.OnPropertyChanged("Value");
				}
			}
		}

		/// <summary>
		/// List controls with no template show ToString, so entries appear as their Text.
		/// </summary>
		public override string ToString()
		{
			return this.Text.ToString();
		}
	}
}
