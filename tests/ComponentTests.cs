/*
 * These xUnit tests pin down the two components and the default application and project. They
 * cover looking up registered objects and when change events fire or stay silent. They also check
 * which objects get disposed when an application is exchanged, a project is replaced or closed, or
 * the container is disposed. Recorder and OwnApplication are host objects that record their own
 * disposal, so the tests can count it.
 */
using System;
using System.ComponentModel;
using melveLia.pApplication;
using melveLia.pProject;
using Xunit;

namespace melveLia.Tests
{
    public class ComponentTests
    {
        #region Host-Objects

        // What a host hands in: an interface object that records its Dispose.
        private class Recorder : IDisposable
        {
            /// <summary>
            /// Counts Dispose calls, so a test can check that a holder disposes this object exactly
            /// once.
            /// </summary>
            public int mDisposeCount;

            public void Dispose()
            {
                mDisposeCount++;
            }
        }

        // What a host hands in: its own application, holding one object.
        private class OwnApplication : IApplication
        {
            public object mObject = new object();
            public bool mDisposed;

            /// <summary>
            /// Only string is answered, and every other type gives null.
            /// </summary>
            public object GetObject(Type objectType)
            {
                return objectType == typeof(string) ? mObject : null;
            }

            public void Dispose()
            {
                mDisposed = true;
            }
        }

        #endregion

        #region Application

        [Fact]
        public void RegisterInterface_GivesTheObjectBackAndRaisesApplicationChangedWhenInitialized()
        {
            // Built without a container, so the component stands alone.
            var service = new ApplicationServiceComponent();
            int changed = 0;
            service.ApplicationChanged += (s, e) => changed++;
            var recorder = new Recorder();

            service.RegisterInterface(typeof(IDisposable), recorder);

            Assert.Same(recorder, service.GetApplicationObject(typeof(IDisposable)));
            // Both lookups return the recorder, so the service reads from its current application.
            Assert.Same(recorder, service.Application.GetObject(typeof(IDisposable)));
            Assert.Null(service.GetApplicationObject(typeof(string)));
            Assert.Equal(1, changed);

            // Between BeginInit and EndInit, registering raises nothing, and EndInit itself raises
            // nothing. The count is 1 after the first registration, still 1 after int, and 2 only
            // after long is registered following EndInit.
            service.BeginInit();
            service.RegisterInterface(typeof(int), 1);
            Assert.Equal(1, changed);
            service.EndInit();
            service.RegisterInterface(typeof(long), 2L);
            Assert.Equal(2, changed);
        }

        [Fact]
        public void ExchangeApplication_ReadsFromTheNewOneAndDisposesTheOld()
        {
            var service = new ApplicationServiceComponent();
            var recorder = new Recorder();
            service.RegisterInterface(typeof(IDisposable), recorder);
            int changed = 0;
            // Subscribing after the first registration means changed counts only what the exchange
            // does.
            service.ApplicationChanged += (s, e) => changed++;
            var own = new OwnApplication();

            // Exchanging disposes the old application, which disposes its recorder once, and
            // raises ApplicationChanged once.
            service.ExchangeApplication(own);

            Assert.Same(own, service.Application);
            Assert.Same(own.mObject, service.GetApplicationObject(typeof(string)));
            Assert.Equal(1, recorder.mDisposeCount);
            Assert.Equal(1, changed);

            // Exchanging for the current instance does nothing: there is no disposal and no event.
            service.ExchangeApplication(own);
            Assert.False(own.mDisposed);
            Assert.Equal(1, changed);

            // Disposing the service disposes its current application without raising
            // ApplicationChanged.
            service.Dispose();
            Assert.True(own.mDisposed);
            Assert.Equal(1, changed);

            var exchanged = new ApplicationServiceComponent();
            // Registering still works after a DefaultApplication is exchanged in, and the object
            // is found through it.
            exchanged.ExchangeApplication(new DefaultApplication());
            exchanged.RegisterInterface(typeof(string), "registered");
            Assert.Equal("registered", exchanged.GetApplicationObject(typeof(string)));
        }

        #endregion

        #region Project

        [Fact]
        public void OpenAndCloseProject_DisposeTheProjectsAndRaiseCurrentProjectChanged()
        {
            var manager = new ProjectComponent();
            int changed = 0;
            manager.CurrentProjectChanged += (s, e) => changed++;
            var first = new DefaultProject();
            var firstRecorder = new Recorder();
            first.AddInterface(typeof(IDisposable), firstRecorder);

            manager.OpenProject(first);

            Assert.Same(first, manager.CurrentProject);
            Assert.Same(firstRecorder, manager.GetProjectObject(typeof(IDisposable)));
            Assert.Equal(1, changed);

            // Reopening the current project neither disposes it nor raises the event.
            manager.OpenProject(first);
            Assert.Equal(0, firstRecorder.mDisposeCount);
            Assert.Equal(1, changed);

            var second = new DefaultProject();
            var secondRecorder = new Recorder();
            second.AddInterface(typeof(IDisposable), secondRecorder);
            // Opening a different project disposes the previous one, so firstRecorder counts 1,
            // and raises the event, so changed becomes 2.
            manager.OpenProject(second);

            Assert.Equal(1, firstRecorder.mDisposeCount);
            Assert.Same(secondRecorder, manager.GetProjectObject(typeof(IDisposable)));
            Assert.Equal(2, changed);

            // Closing disposes the current project, clears CurrentProject and raises the event, so
            // changed becomes 3.
            manager.CloseProject();

            Assert.Equal(1, secondRecorder.mDisposeCount);
            Assert.Null(manager.CurrentProject);
            Assert.Equal(3, changed);
            // With no project open, the lookup throws NullReferenceException instead of returning
            // null.
            Assert.Throws<NullReferenceException>(() => manager.GetProjectObject(typeof(IDisposable)));
        }

        #endregion

        #region Designer-Hosting

        [Fact]
        public void DisposingTheContainer_DisposesWhatTheComponentsHoldWithoutEvents()
        {
            var container = new Container();
            var service = new ApplicationServiceComponent(container);
            var manager = new ProjectComponent(container);
            // Each component adds itself to the container given to its constructor, in
            // construction order.
            Assert.Same(service, container.Components[0]);
            Assert.Same(manager, container.Components[1]);

            var applicationRecorder = new Recorder();
            service.RegisterInterface(typeof(IDisposable), applicationRecorder);
            var project = new DefaultProject();
            var projectRecorder = new Recorder();
            project.AddInterface(typeof(IDisposable), projectRecorder);
            manager.OpenProject(project);
            int changed = 0;
            service.ApplicationChanged += (s, e) => changed++;
            // Handlers are attached after setup, so changed measures container disposal alone.
            manager.CurrentProjectChanged += (s, e) => changed++;

            // Disposing the container disposes both components, which dispose the registered
            // recorder and the open project and clear CurrentProject without raising either event.
            container.Dispose();

            Assert.Equal(1, applicationRecorder.mDisposeCount);
            Assert.Equal(1, projectRecorder.mDisposeCount);
            Assert.Null(manager.CurrentProject);
            Assert.Equal(0, changed);
        }

        #endregion

        #region AddInterface-Rules

        [Fact]
        public void DefaultApplication_AddInterface_KeepsItsRules()
        {
            var application = new DefaultApplication();
            PrvCheckAddInterfaceRules(application.AddInterface, application.GetObject, application);
        }

        [Fact]
        public void DefaultProject_AddInterface_KeepsItsRules()
        {
            var project = new DefaultProject();
            PrvCheckAddInterfaceRules(project.AddInterface, project.GetObject, project);
        }

        /// <summary>
        /// Applies one set of rules to both defaults through delegates; target is the object whose
        /// Dispose must block later add and get calls.
        /// </summary>
        private static void PrvCheckAddInterfaceRules(Action<Type, object> add, Func<Type, object> get, IDisposable target)
        {
            add(typeof(string), "first");

            // Assert.Throws needs exactly Exception here. The message carries the type's full
            // name, and the first object stays registered.
            var twice = Assert.Throws<Exception>(() => add(typeof(string), "second"));
            Assert.Equal("Interface already registered: System.String", twice.Message);
            Assert.Equal("first", get(typeof(string)));
            // A null type or a null object throws NullReferenceException, and the rejected int
            // entry is not stored, so looking it up gives null.
            Assert.Throws<NullReferenceException>(() => add(null, "object"));
            Assert.Throws<NullReferenceException>(() => add(typeof(int), null));
            Assert.Null(get(typeof(int)));

            target.Dispose();

            // After Dispose, both adding and looking up throw ObjectDisposedException, even for
            // the type registered earlier.
            Assert.Throws<ObjectDisposedException>(() => add(typeof(int), 1));
            Assert.Throws<ObjectDisposedException>(() => get(typeof(string)));
        }

        #endregion
    }
}
