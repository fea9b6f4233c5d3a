/*
 * Base WPF control that presents itself as a QuaneVel descriptor, information source and control.
 * Each Begin method (initialise, show, set language, unload) wraps its arguments in an action
 * parameter and starts it through AsyncResultFactory with the shared GUI thread invoker. The
 * matching private Action method calls the overridable On hook and completes the async result with
 * the hook's value or the caught exception, which the End method collects. Initialise stores the
 * window and source object and copies the source's name, company, description, icons and version;
 * until then these read as empty strings or null.
 */
using System;

using PWID.Interfaces;
using PWID.Enumerations;
using PWID.EventArgs;

using PWUtil5;

using System.Drawing;

namespace PWUtil.WPF.Controls {
	public class ctrlPWBaseWPFControl : ctrlBaseWpf , IQuaneVelDescriptor 
		, IQuaneVelInfomation, IQuaneVelControl2 {
		/// <summary>
		/// Set only when the Id getter generates an id; RestoreModalWindowPosition returns its
		/// negation, so a generated id turns position restoring off.
		/// </summary>
		private bool m_DynamicId = false ;
		private Icon m_CompanyIcon;
		private Icon m_Icon;
		/// <summary>
		/// Empty means no id yet; the Id getter then creates one unless SetQuaneVelDescriptor
		/// supplies one first.
		/// </summary>
		private string m_Id = "";
		private string m_Version = "";
		private string m_Company = "";
		private string m_Description = "";
		private string m_Name = "";
		private Size m_StandardSize = System.Drawing.Size.Empty ;
		private IQuaneVelWindow m_ControlParent;
		private IQuaneVelDescriptor m_SourceObject;
		private QuaneVelEnumUserinterfaceType m_Typ;
		private int m_Language;
		private string m_TypInfo = "";
		private string m_Caption = null;
		private IQuaneVelWindow m_Wnd = null;

		public ctrlPWBaseWPFControl() {
		}

		/// <summary>
		/// Generated on first read as an upper-case GUID in braces and kept afterwards; a later
		/// SetQuaneVelDescriptor replaces the id but leaves DynamicId true.
		/// </summary>
		string IQuaneVelDescriptor.Id {
			get {
				if (m_Id == "") {
					m_Id = "{" + Guid.NewGuid().ToString().ToUpper() + "}";
					this.m_DynamicId = true;
				}
				return m_Id;
			}
		}

		QuaneVelEnumObjectTyp IQuaneVelDescriptor.ObjectTyp {
			get {
				return QuaneVelEnumObjectTyp.WindowWPF;
			}
		}

		/// <summary>
		/// Filled on first read from the version of the assembly that called this getter, unless
		/// initialise or SetQuaneVelDescriptor has set it.
		/// </summary>
		string IQuaneVelDescriptor.Version {
			get {
				if (m_Version == "") {
					m_Version = System.Reflection.Assembly.GetCallingAssembly().GetName().Version.ToString();
				}
				return m_Version;
			}
		}

		string IQuaneVelInfomation.Company {
			get { return m_Company; }
		}

		Icon IQuaneVelInfomation.CompanyIcon {
			get { return m_CompanyIcon; }
		}

		string IQuaneVelInfomation.Description {
			get { return m_Description; }
		}

		Icon IQuaneVelInfomation.Icon {
			get { return m_Icon; }
		}

		string IQuaneVelInfomation.Name {
			get { return m_Name; }
		}

		public event EventHandler<QuaneVelEventCancelBaseArgs> RequestUnloadEvent;

		bool IQuaneVelControl2.RestoreModalWindowPosition {
			get {
				return !this.m_DynamicId;
			}
		}

		/// <summary>
		/// Unpacks window, source object, interface type and type info from the parameter in that
		/// order, then completes with OnControlInitialise's value or the exception thrown on the
		/// way.
		/// </summary>
		private void ActionInitialize(object state) {
			try {
				bool retval = false;

				ActionParameterResult4<IQuaneVelWindow, IQuaneVelDescriptor, QuaneVelEnumUserinterfaceType, string> p = (ActionParameterResult4<IQuaneVelWindow, IQuaneVelDescriptor, QuaneVelEnumUserinterfaceType, string>)state;
				AsyncResult<bool> ar = p.AsyncResult as AsyncResult<bool>;
				Exception exception = null;

				try {

					// The same window is kept twice: Dispose and a failed unload clear Wnd, while
					// ControlParent stays for Caption.
					this.m_Wnd = p.Result1;
					this.m_ControlParent = p.Result1;
					this.m_SourceObject = p.Result2;
					this.m_Typ = p.Result3;
					this.m_TypInfo = p.Result4;
					// Sends a caption set before initialise, which the Caption setter could not
					// forward while no parent was known.
					if (this.m_ControlParent != null && this.m_Caption != null) {
						this.m_ControlParent.BeginSetCaption(Guid.NewGuid().ToString(), this.m_Caption, null, null);
					}
					if (this.m_SourceObject != null) {
						// The source object is expected to implement IQuaneVelInfomation too.
						// Otherwise the reads below throw and initialise completes with that
						// exception.
						IQuaneVelInfomation src = this.m_SourceObject as IQuaneVelInfomation;
						// An icon a derived class set already is kept; the other fields, Version
						// included, are overwritten from the source.
						if (m_Icon == null) {
							m_Icon = src.Icon;
						}
						this.m_CompanyIcon = src.CompanyIcon;
						this.m_Company = src.Company;
						this.m_Description = src.Description;
						this.m_Name = src.Name;
						m_Version = m_SourceObject.Version;
					}

					// Runs after all fields are set, so overrides can read SourceObject, Wnd and
					// the copied information.
					retval = OnControlInitialise();

				} catch (Exception ex) {
					exception = ex;
				}

				if (exception != null) {
					ar.SetAsCompleted(exception, false);
				} else {
					ar.SetAsCompleted(retval, false);
				}
			} catch (System.Exception) { }
		}

		IAsyncResult IQuaneVelControl.BeginInitialise(IQuaneVelWindow wnd, IQuaneVelDescriptor srcobj, QuaneVelEnumUserinterfaceType typ, string typinfo, AsyncCallback callback, object state) {
			return AsyncResultFactory.StartAction(new ActionParameterResult4<IQuaneVelWindow, IQuaneVelDescriptor, QuaneVelEnumUserinterfaceType, string>(new AsyncResult<bool>(callback , state ) , "" ,  wnd , srcobj , typ , typinfo) , ActionInitialize , SharedVariables.PWGuiThreadInvoker);
		}

		bool IQuaneVelControl.EndInitialise(IAsyncResult asyncResult) {
			return AsyncResultFactory.EndActionBool(asyncResult);
		}
		
		/// <summary>
		/// Completes with no value; a throw from OnShow is passed to the async result instead.
		/// </summary>
		private void ActionShow(object state) {
			try {
				AsyncResultNoResult ar = ((ActionParameter)state).AsyncResult as AsyncResultNoResult;
				Exception exception = null;

				try {
					OnShow();
				} catch (Exception ex) {
					exception = ex;
				}
				

				if (exception != null) {
					ar.SetAsCompleted(exception, false);
				} else {
					ar.SetAsCompleted(null, false);
				}
			}
			catch (System.Exception) { 
				
			}
		}

	

		IAsyncResult IQuaneVelControl1.BeginShow(AsyncCallback callback, object state) {
			return AsyncResultFactory.StartAction(new ActionParameter(new AsyncResultNoResult( callback, state ) ,"" ), ActionShow, SharedVariables.PWGuiThreadInvoker);
		}

		void IQuaneVelControl1.EndShow(IAsyncResult asyncResult) {
	
			AsyncResultFactory.EndActionBool(asyncResult);
			
		}

		/// <summary>
		/// Stores the language id before OnLanguage runs, so the hook and the Language property see
		/// the new value; success always yields true.
		/// </summary>
		private void ActionSetLanguage(object state) {
			try {

				bool retval = false;

				ActionParameterResult1<int> p = (ActionParameterResult1<int>)state;
				AsyncResult<bool> ar = p.AsyncResult as AsyncResult<bool>;
				Exception exception = null;

				try {
					this.m_Language = p.Result1;
					OnLanguage();
					retval = true;

				} catch (Exception ex) {
					exception = ex;
				}

				if (exception != null) {
					ar.SetAsCompleted(exception, false);
				} else {
					ar.SetAsCompleted(retval, false);
				}
			} catch (System.Exception) { }
		}

		IAsyncResult IQuaneVelControl.BeginSetLanguage(int languageid, AsyncCallback callback, object state) {
			return AsyncResultFactory.StartAction(new ActionParameterResult1<int>(new AsyncResult<bool>(callback, state), "", languageid), ActionSetLanguage, SharedVariables.PWGuiThreadInvoker);
		}

		bool IQuaneVelControl.EndSetLanguage(IAsyncResult asyncResult) {
			return AsyncResultFactory.EndActionBool(asyncResult);
		}

		private void ActionUnload(object state) {
			try {
				bool retval = false;

				AsyncResult<bool> ar = ((ActionParameter)state).AsyncResult as AsyncResult<bool>;
				Exception exception = null;

				try {
					retval = OnControlUnload();

				} catch (Exception ex) {
					exception = ex;
				}

				// After a failed unload the window reference is dropped; after a successful one it
				// stays until Dispose.
				if (exception != null) {
					m_Wnd = null;
					ar.SetAsCompleted(exception, false);
				} else {
					ar.SetAsCompleted(retval, false);
				}
			} catch (System.Exception) { }
		}

		IAsyncResult IQuaneVelControl.BeginUnload(AsyncCallback callback, object state) {
			return AsyncResultFactory.StartAction(new ActionParameter(new AsyncResult<bool>(callback, state), "" ), ActionUnload, SharedVariables.PWGuiThreadInvoker);
		}

		bool IQuaneVelControl.EndUnload(IAsyncResult asyncResult) {
			return AsyncResultFactory.EndActionBool(asyncResult);
		}

		int IQuaneVelControl.Language {
			get { return m_Language; }
		}

		System.Drawing.Size IQuaneVelControl.StandardSize {
			get {
				// With no standard size set, the render size is truncated to whole units, e.g.
				// 120.7 x 80.4 gives 120 x 80.
				if (m_StandardSize.IsEmpty) {
					return new Size( (int) this.RenderSize.Width , (int) this.RenderSize.Height ); 
				} else {
					return m_StandardSize;
				}
			}
		}

		public event EventHandler<QuaneVelEventBaseArgs> StandardSizeChanged;


		public QuaneVelEnumUserinterfaceType UiTyp {
			get { return m_Typ; }
		}

		public string UiTypInfo {
			get { return m_TypInfo; }
		}

		/// <summary>
		/// Freigabe der Ressourcen
		/// </summary>
		/// <param name="disposing">Ist true, wenn die verwalteten Ressourcen freigegeben werden sollen. </param>
		protected override bool Dispose(bool disposing) {
			
			// Only Wnd is cleared; ControlParent and SourceObject keep their references.
			m_Wnd = null;

			return base.Dispose(disposing);
		}

		/// <summary>
		/// Passing Size.Empty makes StandardSize follow the render size again; the event is raised
		/// on every call, even for an unchanged size.
		/// </summary>
		protected void SetStandardSize(Size size) {
			this.m_StandardSize = size;
			if (StandardSizeChanged != null) {
				StandardSizeChanged(this , new QuaneVelEventBaseArgs());
			}
		}

		/// <summary>
		/// An empty string here makes the Id or Version getter fill the value in again on its next
		/// read.
		/// </summary>
		protected void  SetQuaneVelDescriptor( string id, string version ) {
			m_Id = id;
			m_Version = version;
		}
		
		
		protected virtual bool OnControlInitialise() {
			return true;
		}

		protected virtual bool OnControlUnload() {
			return true;
		}

		protected virtual void OnLanguage() {
		}


		protected virtual void OnShow() {
		}

		public bool DynamicId {
			get { return m_DynamicId; }
		}

		public IQuaneVelDescriptor SourceObject {
			get { return m_SourceObject; }
		}

		protected IQuaneVelWindow ControlParent {
			get { return m_ControlParent; }
		}

		protected string Caption {
			get {
				return m_Caption;
			}
			set {
				m_Caption = value;
				// Forwarded only when both caption and parent are set, each time under a new GUID;
				// a null caption is stored but not sent.
				if (m_Caption != null && m_ControlParent != null) {
					this.m_ControlParent.BeginSetCaption(Guid.NewGuid().ToString(), this.m_Caption, null, null);
				}
			}
		}


		protected Icon Icon {
			get {
				return m_Icon;
			}
			set {
				this.m_Icon = value;
			}
		}

		public IQuaneVelWindow Wnd {
			get { return m_Wnd; }
		}
	}
}
