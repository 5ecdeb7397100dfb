/*
 * Code-behind for a user control that only builds its XAML-defined content.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace LanvoLor.View
{
	public partial class LANControl : UserControl, IComponentConnector
	{
		public LANControl()
		{
			this.InitializeComponent();
		}
	}
}
