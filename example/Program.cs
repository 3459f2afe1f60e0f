/*
 * Puts an application service and a project component into one container and registers the project
 * component as the IProjectManager object. It then reads that object back through the service,
 * opens a project holding a string object and reads the string through the manager. Finally it
 * closes the project and disposes the container.
 */
using System;
using System.ComponentModel;
using melveLia.pApplication;
using melveLia.pProject;

namespace melveLia.Example
{
    // Does what a host form does with the two components.
    public static class Program
    {
        public static void Main()
        {
            var components = new Container();
            var applicationService = new ApplicationServiceComponent(components);
            var projectComponent = new ProjectComponent(components);

            // The handler is attached before registering, so the registration on the next line
            // prints ApplicationChanged once.
            applicationService.ApplicationChanged += (s, e) => Console.WriteLine("ApplicationChanged");
            applicationService.RegisterInterface(typeof(IProjectManager), projectComponent);

            var projectManager = (IProjectManager)applicationService.GetApplicationObject(typeof(IProjectManager));
            Console.WriteLine("IProjectManager: " + projectManager.GetType().Name);
            projectManager.CurrentProjectChanged += (s, e) => Console.WriteLine("CurrentProjectChanged: " + (projectManager.CurrentProject == null ? "none" : "open"));

            var project = new DefaultProject();
            project.AddInterface(typeof(string), "a project's object");
            // Opening raises CurrentProjectChanged while the project is set, printing "open"; the
            // close below raises it again with CurrentProject null, printing "none".
            projectComponent.OpenProject(project);
            Console.WriteLine("GetProjectObject: " + projectManager.GetProjectObject(typeof(string)));

            projectComponent.CloseProject();
            // The project is already closed here, so disposing the container has no open project
            // left to dispose.
            components.Dispose();
        }
    }
}
