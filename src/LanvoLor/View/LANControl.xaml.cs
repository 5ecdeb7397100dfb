using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace LanvoLor.View
{
	public class LANControl : UserControl, IComponentConnector
	{
		internal TextBlock ChargeLab;
		internal Slider sliderWake;
		internal Slider sliderBuilt;
		private bool _contentLoaded;
		public LANControl()
		{
			this.InitializeComponent();
		}
		[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		[DebuggerNonUserCode]
		public void InitializeComponent()
		{
			if (this._contentLoaded)
			{
				return;
			}
			this._contentLoaded = true;
			Uri resourceLocator = new Uri("/DalveBex;component/view/lancontrol.xaml", UriKind.Relative);
			Application.LoadComponent(this, resourceLocator);
		}
		[EditorBrowsable(EditorBrowsableState.Never), GeneratedCode("PresentationBuildTasks", "4.0.0.0"), DebuggerNonUserCode]
		void IComponentConnector.Connect(int connectionId, object target)
		{
			switch (connectionId)
			{
			case 1:
				this.ChargeLab = (TextBlock)target;
				break;
			case 2:
				this.sliderWake = (Slider)target;
				break;
			case 3:
				this.sliderBuilt = (Slider)target;
				break;
			default:
				this._contentLoaded = true;
				break;
			}
		}
	}
}
