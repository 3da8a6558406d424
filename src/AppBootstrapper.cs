/*
 * Caliburn.Micro bootstrapper that resolves view models and services from a MEF container and
 * opens MainViewModel as the root view at startup. Configure builds a catalog from every assembly
 * Caliburn.Micro knows about. It registers a shared window manager, an event aggregator and the
 * container itself, and GetInstance answers Caliburn.Micro's lookups from that container.
 */
using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.Linq;
using System.Windows;
using Caliburn.Micro;
using CysaRio.ColumnDesign.Column.ViewModels;

namespace CysaRio.ColumnDesign
{
    internal class AppBootstrapper : BootstrapperBase
    {
        private CompositionContainer container;

        /// <summary>
        /// Passing true attaches the bootstrapper to the running Application, and Initialize runs
        /// Configure here so the container exists before any lookup.
        /// </summary>
        public AppBootstrapper()
            : base(true)
        {
            Initialize();
        }

        protected override void OnStartup(object sender, StartupEventArgs e)
        {
            DisplayRootViewFor<MainViewModel>();
        }

        protected override void Configure()
        {
            container = new CompositionContainer(
                new AggregateCatalog(
                    AssemblySource.Instance.Select(x => new AssemblyCatalog(x)).OfType<ComposablePartCatalog>()),
                                                                                                            new ExportProvider[0]);

            var batch = new CompositionBatch();

            batch.AddExportedValue<IWindowManager>(new AppWindowManager());
            batch.AddExportedValue<IEventAggregator>(new EventAggregator());
            batch.AddExportedValue(container);

            container.Compose(batch);
        }

        protected override object GetInstance(Type serviceType, string key)
        {
            // An empty key falls back to the MEF contract name of the type, so a request for
            // IWindowManager finds the AppWindowManager registered in Configure.
            string contract = string.IsNullOrEmpty(key) ? AttributedModelServices.GetContractName(serviceType) : key;
            var exports = container.GetExportedValues<object>(contract);

            if (exports.Any())
                return exports.First();

            throw new Exception(string.Format("Could not locate any instances of contract {0}.", contract));
        }
    }
}
