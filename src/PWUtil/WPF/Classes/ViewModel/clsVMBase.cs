/*
 * Base for view models: raises PropertyChanged, filling in the caller's member name when none is
 * passed, and offers an empty language hook.
 */
using PWUtil.Language.Classes;
using PWUtil5;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace PWUtil.WPF.Classes.ViewModel
{
	public abstract class clsVMBase:clsBase, INotifyPropertyChanged
	{
		public clsVMBase():base(false)
		{ 
		}

		protected void OnPropertyChanged([CallerMemberName]string propertyName = "")
		{
			// The event is null while nothing is subscribed.
			if (PropertyChanged != null) {
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;

		public virtual void SetLanguage(PWUtil.Language.Classes.Language language)
		{
		}

	}
}
