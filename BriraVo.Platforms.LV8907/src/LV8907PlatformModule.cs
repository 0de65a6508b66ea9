using AutoMapper;
using BriraVo.Common.Infrastructure;
using BriraVo.Common.Interfaces;
using BriraVo.Common.RegisterReader;
using BriraVo.Core.Helpers;
using BriraVo.Core.IViewManagement;
using BriraVo.Platforms.LV8907.Configuration;
using BriraVo.Platforms.LV8907.Data;
using BriraVo.Platforms.LV8907.Data.SubmoduleConfiguration;
using BriraVo.Platforms.LV8907.Subplatforms;
using BriraVo.Platforms.LV8907.Tabs;
using Prism.Modularity;
using Unity;
using Unity.Lifetime;

namespace BriraVo.Platforms.LV8907
{
    /// <summary>
    /// Registers the LV8907 platform: its configuration, its board profiles and its tabs. The
    /// protocol module depends on it by this module name.
    /// </summary>
    [Module(ModuleName = "LV8907Platform")]
    public class LV8907PlatformModule : IModule
    {
        private readonly IUnityContainer _unityContainer;

        public LV8907PlatformModule(IUnityContainer unityContainer)
        {
            _unityContainer = unityContainer;
        }

        public void Initialize()
        {
            // One configuration for the whole program: the port panel, the profiles and the
            // protocol all read and write the same instance.
            _unityContainer.RegisterType<IPlatformConfiguration, PlatformConfiguration>(new ContainerControlledLifetimeManager());
            _unityContainer.RegisterType<IPlatformSettings, PlatformSettings>();
            _unityContainer.RegisterType<ISubplatformProvider, SubplatformProvider>();
            _unityContainer.RegisterType<IRegistersReader, RegistersReader>();
            _unityContainer.RegisterType<ITabsProvider, TabsProvider>(new ContainerControlledLifetimeManager());
            _unityContainer.Resolve<ITabsProvider>().RegisterTabs();

            // SubplatformProvider.PrepareConfiguration maps the profile's registers to FullRegister.
            Mapper.Reset();
            Mapper.Initialize(cfg =>
            {
                cfg.CreateMap<RegisterConfigurationData, FullRegister>();
                cfg.CreateMap<NamedRange, INamedRange>().As<NamedRange>();
                cfg.CreateMap<NamedRange, NamedRange>();
            });
        }
    }
}
