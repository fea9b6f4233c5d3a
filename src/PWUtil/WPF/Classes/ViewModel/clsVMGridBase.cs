using PWUtil.Language.Classes;

namespace PWUtil.WPF.Classes.ViewModel {
	/// <summary>
	/// ClsVMGridBase
	/// </summary>
	public class clsVMGridBase : clsVMBase {

		private enumProjectViewColumn? m_FrozenColumn;
		private bool m_IsSorted;

		/// <summary>
		/// Gets or sets the frozen column.
		/// </summary>
		/// <value>The frozen column.</value>
		public virtual enumProjectViewColumn? FrozenColumn {
			get {
				return this.m_FrozenColumn;
			}
			set {
				m_FrozenColumn = value;
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance is sorted.
		/// </summary>
		/// <value><c>true</c> if this instance is sorted; otherwise, <c>false</c>.</value>
		public virtual bool IsSorted {
			get {
				return m_IsSorted;
			}
			set {
				m_IsSorted = value;
				this.OnPropertyChanged();
			}
		}
	}
}
