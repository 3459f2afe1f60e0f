using System;

namespace melveLia.pProject
{
    /// <summary>
    /// ProjectComponent owns the current project and disposes it whenever it is closed, replaced,
    /// or the component itself is disposed.
    /// </summary>
    public interface IProjectManager
    {
        /// <summary>
        /// Fired when the current project changed. This event always fires AFTER
        /// the project has changed.
        /// </summary>
        event EventHandler CurrentProjectChanged;

        /// <summary>
        /// gets the current opened project
        /// </summary>
        IProject CurrentProject { get; }


        /// <summary>
        /// Get an object from the current document
        /// </summary>
        /// <param name="objectType">Specify the type of the object</param>
        Object GetProjectObject(Type objectType);

    }
}
