/*
 * Puts the program together in a fixed order. CreateContainer registers the shared services,
 * publishes the container as the common service locator and then initializes the modules. Only
 * after that does Run resolve the Shell, whose constructor resolves the panel view models that the
 * modules supply. Run then makes the Shell the main window, shows it and announces
 * ApplicationInitializedEvent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using BriraVo.Common.Infrastructure;
using BriraVo.Console.Formatter;
using BriraVo.Core.COMPort;
using BriraVo.Core.IViewManagement;
using BriraVo.Core.MessageBox;
using BriraVo.Core.Serialization;
using BriraVo.Core.Services;
using BriraVo.Core.Signature;
using BriraVo.LV8907.StandardProtocol;
using BriraVo.Platforms.LV8907;
using CommonServiceLocator;
using Prism.Events;
using Prism.Modularity;
using Prism.Regions;
using Unity;
using Unity.Lifetime;

namespace BriraVo
{
    /// <summary>
    /// Builds the container and initializes the modules, then shows the Shell. CreateContainer
    /// touches no WPF type, so the program can be put together without a window.
    /// </summary>
    public class Bootstrapper
    {
        /// <summary>
        /// The modules of the program; they are initialized in their dependency order.
        /// </summary>
        private static readonly Type[] ModuleTypes =
        {
            typeof(StandardProtocolModule),
            typeof(LV8907PlatformModule)
        };

        public IUnityContainer Container { get; private set; }

        public void Run()
        {
            CreateContainer();

            var shell = Container.Resolve<Shell>();
            Application.Current.MainWindow = shell;
            shell.Show();
            Container.Resolve<IEventAggregator>().GetEvent<ApplicationInitializedEvent>().Publish(null);
        }

        public IUnityContainer CreateContainer()
        {
            Container = new UnityContainer();

            // ContainerControlledLifetimeManager keeps one instance for the container. For the
            // event aggregator this is required, so that publishers and subscribers share the same
            // events.
            Container.RegisterType<IEventAggregator, EventAggregator>(new ContainerControlledLifetimeManager());
            Container.RegisterType<IRegionManager, RegionManager>(new ContainerControlledLifetimeManager());
            // Registrations without a lifetime manager give a new instance on every resolve.
            Container.RegisterType<IMessageBoxService, MessageBoxService>();
            Container.RegisterType<IFileService, FileService>();
            Container.RegisterType<IPathProvider, PathProvider>();
            Container.RegisterType<ISerializator, XMLSerializator>();
            Container.RegisterType<ISignatureService, SignatureService>();
            Container.RegisterType<ICOMPortProvider, COMPortProvider>();
            Container.RegisterType<ILogFormatter, LogFormatter>();
            Container.RegisterType<IBriraVoSettings, BriraVoSettings>();
            // A single CurrentPlatform holds the active protocol for every caller.
            Container.RegisterType<ICurrentPlatform, CurrentPlatform>(new ContainerControlledLifetimeManager());

            // The locator is installed before the modules start, so any code using
            // ServiceLocator.Current during initialization resolves from this container.
            var serviceLocator = new UnityServiceLocator(Container);
            ServiceLocator.SetLocatorProvider(() => serviceLocator);

            InitializeModules();

            return Container;
        }

        private void InitializeModules()
        {
            // Each pass picks the first pending module whose ModuleDependency names are all
            // already initialized. For example, with [A, B] where A depends on B, the first pass
            // picks B and the second picks A. If no pending module qualifies, First throws.
            var pending = ModuleTypes.ToList();
            var initialized = new List<string>();
            while (pending.Any())
            {
                var moduleType = pending.First(t => t.GetCustomAttributes<ModuleDependencyAttribute>().All(d => initialized.Contains(d.ModuleName)));
                ((IModule)Container.Resolve(moduleType)).Initialize();
                // Every module type needs a ModuleAttribute, because its ModuleName is what
                // dependents wait for.
                initialized.Add(moduleType.GetCustomAttribute<ModuleAttribute>().ModuleName);
                pending.Remove(moduleType);
            }
        }
    }
}
