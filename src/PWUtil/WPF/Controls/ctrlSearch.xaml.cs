/*
 * Search panel code-behind: registers its three buttons for translation, binds a new search view
 * model as DataContext and hands the search interface on to it.
 */
using System.Windows;
using System.Windows.Controls;

using PWID.Interfaces;
using PWUtil.Language.Classes;
using PWUtil.WPF.Classes.ViewModel;


namespace PWUtil.WPF.Controls {
	/// <summary>
	/// Interaktionslogik für ctrlSearch.xaml
	/// </summary>
	public partial class ctrlSearch : ctrlBaseWpf {
		private clsVMSearch m_Viewmodel;
		public ctrlSearch() {
			InitializeComponent();

			AddTranslateControl(btResetSearchText);
			AddTranslateControl(btSearch);
			AddTranslateControl(btResetAllFilters);

			m_Viewmodel = new clsVMSearch();
			this.DataContext = m_Viewmodel;
		}

		public void SetSearchInterface(PWUtil.WPF.Interfaces.ISearch searchinterface) {
			m_Viewmodel.SetSearchInterface(searchinterface);
		}

		public override void SetLanguage(PWUtil.Language.Classes.Language language) {
			// Passes Statics.Language to the base, whatever language the caller gives.
			base.SetLanguage(Statics.Language);
		}
	}
}
