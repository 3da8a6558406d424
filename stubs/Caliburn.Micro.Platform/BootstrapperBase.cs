// Stand-in for the WPF platform part of Caliburn.Micro (not served by any registry): the
// bootstrapper and the assembly list, with only what AppBootstrapper calls.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows;

namespace Caliburn.Micro
{
    /// <summary>
    /// The assemblies that the application composes its parts from.
    /// </summary>
    public static class AssemblySource
    {
        public static readonly List<Assembly> Instance = new List<Assembly>();
    }

    /// <summary>
    /// Starts the framework: sets the WPF platform provider, lists the application's assembly,
    /// runs Configure and hooks OnStartup to the running Application's Startup event.
    /// </summary>
    public abstract class BootstrapperBase
    {
        private readonly bool useApplication;

        protected BootstrapperBase(bool useApplication = true)
        {
            this.useApplication = useApplication;
        }

        public void Initialize()
        {
            PlatformProvider.Current = new XamlPlatformProvider();
            AssemblySource.Instance.Add(GetType().Assembly);
            Configure();

            if (useApplication && Application.Current != null)
                Application.Current.Startup += OnStartup;
        }

        protected virtual void Configure()
        {
        }

        protected virtual void OnStartup(object sender, StartupEventArgs e)
        {
        }

        protected virtual object GetInstance(Type service, string key)
        {
            return Activator.CreateInstance(service);
        }

        /// <summary>
        /// Resolves the model and the window manager and shows the model's view as the main window.
        /// </summary>
        protected void DisplayRootViewFor<TViewModel>()
        {
            var windowManager = (IWindowManager)GetInstance(typeof(IWindowManager), null);
            windowManager.ShowWindow(GetInstance(typeof(TViewModel), null));
        }
    }
}
