using PWUtil.Language.Classes;
using System;

namespace PWUtil.WPF.Classes.ViewModel
{
	/// <summary>
	/// ClsVMGridRowItemBase
	/// </summary>
	public abstract class clsVMGridRowItemBase:clsVMBase
	{
		/// <summary>
		/// Rows start sorted and visible, and while sorted Level reads 0.
		/// </summary>
		private bool m_IsSorted =true;
		private bool m_IsVisible=true;
		private bool m_IsChanged;
		private bool m_IsReadOnly;
		private float m_Progress;
		private int m_Level;

		
		/// <summary>
		/// Ruft diese Methode auf, wenn der IsSorted Wert verändert wurde.
		/// </summary>
		protected virtual void OnIsSortedChanged() {

		}

		/// <summary>
		/// Ruft diese Methode auf, wenn der IsVisible Wert verändert wurde.
		/// </summary>
		protected virtual void OnIsVisibleChanged() { 
		}

		/// <summary>
		/// Ruft diese abgeleitete Methode auf, wenn sich der Wert des Progress geändert hat.
		/// </summary>
		/// <param name="oldvalue">Der eventuell  alte Wert wird hier übergeben.</param>
		protected virtual void OnProgressChanged(float oldvalue) { 
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance is changed.
		/// </summary>
		/// <value><c>true</c> if this instance is changed; otherwise, <c>false</c>.</value>
		public virtual bool IsChanged {
			// Notifies on every assignment, even when the value is unchanged.
			get
			{
				return m_IsChanged;
			}
			set
			{
				m_IsChanged = value;
				this.OnPropertyChanged();

			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance is read only.
		/// </summary>
		/// <value><c>true</c> if this instance is read only; otherwise, <c>false</c>.</value>
		public virtual bool IsReadOnly {
			get
			{
				return m_IsReadOnly;
			}
			set
			{
				m_IsReadOnly = value;
				this.OnPropertyChanged();
			}
		}
		

		/// <summary>
		/// Wahr wenn die Checkbox im Active View eingeblendet werden soll.
		/// </summary>
		public virtual bool IsSelectCheckboxVisible {
			get {
				return true;
			}
		}

		/// <summary>
		/// Is Visible
		/// </summary>
		/// <value><c>true</c> wenn das Objekt sichtbar ist, ansonsten falsch <c>false</c> .</value>

		public bool IsVisible
		{
			get
			{
				return m_IsVisible;
			}
			set
			{
				
				// Notifies and calls OnIsVisibleChanged only on a real change.
				if (m_IsVisible != value) {
					m_IsVisible = value;
					OnPropertyChanged();
					OnIsVisibleChanged();
				}
			}
		}

		/// <summary>
		/// Gets a value indicating whether this instance is advenced property visible.
		/// </summary>
		/// <value><c>true</c> wenn der Fortschrittsbalken angezeigt werden soll, ansonsten falsch <c>false</c> .</value>
		///<remarks>Hier muss eine Abfrage implementiert werden. Einfache Form ist if ( Progress > 0f )...wird aber auch in abgeleiteten Klassen teilweise vorausgesetzt.</remarks>
		public virtual bool IsProgressVisible {
			get {
				return Progress > 0f;
			}
		}


		/// <summary>
		/// Ist dieses Objekt sortiert
		/// </summary>
		/// <value><c>true</c> wenn vom Baum überprüft,und in der Baumsortierung vorhanden, ansonsten <c>false</c>.</value>
		public bool IsSorted
		{
			get
			{
				return this.m_IsSorted;
			}
			set
			{
				if ( m_IsSorted != value) {
					m_IsSorted = value;
					OnPropertyChanged();
					// Level is notified too, because its reported value depends on IsSorted.
					OnPropertyChanged("Level");
					OnIsSortedChanged();
				}
			}
		}

		/// <summary>
		/// Level
		/// </summary>
		/// <value>The level.</value>
		public int Level
		{
			get
			{
				// The stored level survives while sorted. With Level 3, it reads 0 while sorted
				// and 3 once IsSorted is false.
				if (IsSorted) {
					return 0;
				}
				return this.m_Level;
			}
			set
			{
				// Notifies only when the stored value changes, even while sorted makes it read 0.
				if (m_Level != value) {
					m_Level = value;
					this.OnPropertyChanged();
				}
			}
		}


		/// <summary>
		/// Progress
		/// </summary>
		/// <value>The progress.</value>
		public float Progress
		{
			get
			{
				return this.m_Progress;
			}
			set
			{
				// Listeners are notified first; then the hook receives the previous value.
				if (m_Progress != value) {
					float oldvalue = this. m_Progress;
					this.m_Progress = value;
					this.OnPropertyChanged();
					this.OnProgressChanged( oldvalue );
				}
			}
		}
	}
}
