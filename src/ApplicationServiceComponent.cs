/*
 * Keeps the current IApplication for a designer-hostable component and raises ApplicationChanged
 * when that application is replaced or gains an interface. Construction installs a fresh
 * DefaultApplication, and RegisterInterface adds objects to it. ExchangeApplication disposes the
 * old application and installs another, and GetApplicationObject looks objects up by Type. Events
 * are held back inside BeginInit/EndInit and in design mode, and property changes are also held
 * back during disposal.
 */
using System;
using System.ComponentModel;



namespace melveLia.pApplication
{
    public partial class ApplicationServiceComponent : System.ComponentModel.Component, ISupportInitialize, IApplicationService
    {
        #region Variables

		/// <summary>
		/// Starts true so that changes raise events outside BeginInit/EndInit; EndInit does not
		/// replay changes made while this was false.
		/// </summary>
		private bool Initialized = true;
        private bool Disposing = false;

        private DefaultApplication mDefaultApplication = new DefaultApplication();
        private IApplication mApplication;
        #endregion

        #region Construction
        public ApplicationServiceComponent()
		{			
			InitializeComponent();	
            
            // No handler can be attached while the constructor runs, so the event raised by this
            // assignment reaches no one.
            PrvInit();         	
		}


		public ApplicationServiceComponent(System.ComponentModel.IContainer container)
		{
            //Required for Windows.Forms Class Composition Designer support
			container.Add(this);

			InitializeComponent();

            PrvInit();
        }
        private void PrvInit()
        {
            Application = mDefaultApplication;
        }
        private void PrvDispose()
        {
            this.Disposing = true;
            if (mDefaultApplication != null)
            {
                // This is often the same object as Application, and its Dispose nulls its map, so
                // the second Dispose below does nothing.
                mDefaultApplication.Dispose();
                mDefaultApplication = null;
            }
            if(Application != null)
            {
                Application.Dispose();
                Application = null;
            }
            Application = null; 
        }
        #endregion

        #region New-Init
        public void BeginInit()
        {
            Initialized = false;
        }
        public void EndInit()
        {
            Initialized = true;
        }
        #endregion

        #region Events

        public event EventHandler ApplicationChanged;
		
		public void OnApplicationChanged(EventArgs e)
		{
			if (ApplicationChanged != null)
				ApplicationChanged(this, e);
		}

		#endregion

        #region Properties
        [System.ComponentModel.Category("Application")]
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IApplication Application
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get { return mApplication; }
            
            private set
            {
                if (mApplication != value)
			    {
			    	mApplication = value;

                    if ((Initialized == true) && (Disposing == false) && (DesignMode == false))
                    {
                        OnApplicationChanged(EventArgs.Empty);
                    }
			    }
            }
        }
        #endregion

        #region Methodes

        public void RegisterInterface(Type type, Object ifc)
        {
            mDefaultApplication.AddInterface(type, ifc);
            // Raised even though Application itself is unchanged, so listeners can look up the
            // newly added interface.
            if ((Initialized == true) && (this.DesignMode == false))
            {
                OnApplicationChanged(EventArgs.Empty);
            }
        }

        public void ExchangeApplication(IApplication app)
        {
            // Passing the current application is a no-op; otherwise the old one is disposed before
            // the new one is set and announced.
            if (Application != app)
			{
                if (Application != null)
                {
                    Application.Dispose();
                }
				
                // RegisterInterface adds to this field, so it follows app when app is a
                // DefaultApplication.
                mDefaultApplication = app as DefaultApplication;
                Application = app;
			}
        }


        public Object GetApplicationObject(Type objectType)
        {
            if (Application == null)
            {
                throw new NullReferenceException("Application");
            }

            // With a DefaultApplication, an unregistered type yields null rather than an
            // exception.
            return Application.GetObject(objectType);
        }
        #endregion
    }
}
