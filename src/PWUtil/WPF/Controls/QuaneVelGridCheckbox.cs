using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace PWUtil.WPF.Controls {
	public class QuaneVelGridCheckbox : CheckBox {
		public QuaneVelGridCheckbox() {
			this.Click += QuaneVelGridCheckBox_Click;
		}

		/// <summary>
		/// Marking the preview mouse events handled stops the normal mouse handling. The click is
		/// raised here on button up instead.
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
		/// toggles the state and runs the command once, as for the mouse.
		/// </summary>
		protected override void OnClick() {
			this.RaiseEvent(new RoutedEventArgs(ButtonBase.ClickEvent, this));
		}

		private void QuaneVelGridCheckBox_Click(object sender, RoutedEventArgs e) {
			// An indeterminate (null) state becomes checked; otherwise the state flips.
			if (this.IsChecked.HasValue) {
				this.IsChecked = !this.IsChecked.Value;
			} else {
				this.IsChecked = true;
			}
			// Neither Click raised above goes through the base OnClick, so the bound command is
			// run here.
			if (this.Command != null && this.Command.CanExecute(this)) {
				this.Command.Execute(this);
			}
		}
	}
}
