using System;

namespace melveLia.pApplication
{
    /// <summary>
    /// Interface of the Application object, to store application interfaces. They are not
    /// directly accessible through a well defined property, so this interface provides a
    /// common way for objects to talk to well known interfaces.
    /// </summary>
    public interface IApplication : IDisposable
    {
        /// <summary>
        /// Get the default interface
        /// </summary>
        Object GetObject(Type objectType);
    }
}
