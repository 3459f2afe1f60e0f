using System;

namespace melveLia.pProject
{
    /// <summary>
    /// ProjectComponent disposes the current project when it is closed, replaced or torn down.
    /// </summary>
    public interface IProject : IDisposable
    {
        /// <summary>
        /// Get the default interface
        /// </summary>
        Object GetObject(Type objectType);
    }
}
