using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace PWUtil.WPF.Controls {
	public class QuaneVelGridButton : Button {
		public QuaneVelGridButton() {
			this.Click += QuaneVelGridButton_Click;
		}

		/// <summary>
		/// The preview mouse events are marked handled, and the click is raised here on button up.
		/// </summary>
		protected override void OnPreviewMouseLeftButtonUp(MouseButtonEventArgs e) {
			e.Handled = true;
			this.RaiseEvent(new RoutedEventArgs(ButtonBase.ClickEvent, this));
			base.OnPreviewMouseLeftButtonUp(e);
		}

		protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e) {
			e.Handled = true;
			base.OnPreviewMouseLeftButtonDown(e);
		}

		private void QuaneVelGridButton_Click(object sender, RoutedEventArgs e) {
			// The Click raised above does not go through OnClick, so the bound command is run
			// here.
			if (this.Command != null && this.Command.CanExecute(this)) {
				this.Command.Execute(this);
			}
		}
	}
}
