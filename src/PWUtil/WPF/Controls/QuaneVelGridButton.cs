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

		/// <summary>
		/// Keyboard and access-key clicks come here. Only Click is raised, so the handler below
		/// runs the command once, as for the mouse.
		/// </summary>
		protected override void OnClick() {
			this.RaiseEvent(new RoutedEventArgs(ButtonBase.ClickEvent, this));
		}

		private void QuaneVelGridButton_Click(object sender, RoutedEventArgs e) {
			// Neither Click raised above goes through the base OnClick, so the bound command is
			// run here.
			if (this.Command != null && this.Command.CanExecute(this)) {
				this.Command.Execute(this);
			}
		}
	}
}
