using PWUtil.Language.Classes;


namespace PWUtil.WPF.Classes.ViewModel
{
	/// <summary>
	/// ClsVMProjectViewBase
	/// </summary>
	public abstract class clsVMProjectViewBase:clsVMGridBase
	{
		/// <summary>
		/// Both default to true, and both setters notify only on a real change.
		/// </summary>
		private bool m_AdvancedView=true;
		private bool m_IsSelectModeActive = true;
		/// <summary>
		/// Advanced DataColumns Visible
		/// </summary>
		/// <value><c>true</c> wenn alle Daten angezeigt werden, ansonst flasch <c>false</c>.</value>
		public virtual bool AdvancedView
		{
			get
			{
				return m_AdvancedView;
			}
			set
			{
				if ( m_AdvancedView != value)
				{
					m_AdvancedView = value;
					OnPropertyChanged();
				}
			}
		}

		public bool IsSelectModeActive
		{
			get
			{
				return m_IsSelectModeActive;
			}
			set
			{
				if (m_IsSelectModeActive != value) {
					m_IsSelectModeActive = value;
					OnPropertyChanged();
				}
			}
		}
	}
		
		
}
