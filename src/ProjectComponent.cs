/*
 * Tracks the single open IProject for a designer-hostable component and raises
 * CurrentProjectChanged after it changes. OpenProject and CloseProject dispose the outgoing
 * project before the property is set, and GetProjectObject fetches objects from the open project
 * by Type. No project exists until OpenProject is called. BeginInit/EndInit, disposal and design
 * mode all hold the event back.
 */
using System;
using System.ComponentModel;



namespace melveLia.pProject
{
    public partial class ProjectComponent : System.ComponentModel.Component, IProjectManager, ISupportInitialize
    {
        #region Private-Vars

		private bool Initialized = true;
        private bool Disposing = false;

        private IProject mCurrentProject;
        #endregion

        #region Construction
        public ProjectComponent()
		{			
			InitializeComponent();	         	
		}


		public ProjectComponent(System.ComponentModel.IContainer container)
		{
            //Required for Windows.Forms Class Composition Designer support
			container.Add(this);
            InitializeComponent();
        }
        private void PrvDispose()
        {
            this.Disposing = true;
            if (CurrentProject != null)
            {
                CurrentProject.Dispose();
                // The field is cleared directly, bypassing the setter, so no change event is
                // raised during disposal.
                mCurrentProject = null;
            }
            // Setting the event to null releases the references to every subscriber.
            CurrentProjectChanged = null;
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

        public event EventHandler CurrentProjectChanged;
		
		/// <summary>
		/// Virtual, so a derived component can add work around the notification.
		/// </summary>
		public virtual void OnCurrentProjectChanged(EventArgs e)
		{
			if (CurrentProjectChanged != null)
				CurrentProjectChanged(this, e);
		}

		#endregion

        #region Properties
        [System.ComponentModel.Category("Project")]
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IProject CurrentProject
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get { return mCurrentProject; }
            
            private set
            {
                if (mCurrentProject != value)
			    {
			    	mCurrentProject = value;

                    if ((Initialized == true) && (Disposing == false) && (DesignMode == false))
                    {
                        OnCurrentProjectChanged(EventArgs.Empty);
                    }
			    }
            }
        }
        #endregion

        #region Methodes        

        public void CloseProject()
        {
            if (CurrentProject != null)
            {
                CurrentProject.Dispose();
                // Going through the setter raises CurrentProjectChanged with CurrentProject
                // already null.
                CurrentProject = null;
            }
        }

        public void OpenProject(IProject project)
        {
            // Reopening the current project does nothing, and OpenProject(null) closes the current
            // one just as CloseProject does.
            if (CurrentProject != project)
            {
                if (CurrentProject != null)
                {
                    CurrentProject.Dispose();
                }
                
                CurrentProject = project;
            }
        }
        
        public object GetProjectObject(Type objectType)
        {
            if (CurrentProject == null)
            {
                // Callers must open a project first; otherwise the lookup fails here rather than
                // returning null.
                throw new NullReferenceException("CurrentProject");
            }

            return CurrentProject.GetObject(objectType);
        }

        #endregion
    }
}
