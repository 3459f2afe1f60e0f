using System;

namespace melveLia.pApplication
{
    /// <summary>
    /// We must work with known interfaces to make sure we can use them even in the
    /// worst scenario.
    /// </summary>
    public interface IApplicationService
    {
        /// <summary>
        /// Fired when the standard application exchanged. Listeners can then
        /// try to acquire the interfaces they need.
        /// </summary>
        event EventHandler ApplicationChanged;
        
        /// <summary>
        /// Get the default application
        /// </summary>
        IApplication Application { get; }

        /// <summary>
        /// Get an object from the current application
        /// </summary>
        /// <param name="objectType">Specify the type of the object</param>
        Object GetApplicationObject(Type objectType);
    }
}
