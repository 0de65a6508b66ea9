/*
 * Registers StandardProtocol as the IProtocol named by its ProtocolId, with a container-controlled
 * lifetime, so each resolve by that name returns one shared instance. The module declares a
 * dependency on the LV8907Platform module, so Prism loads it after that one.
 */
using Unity;
using Unity.Lifetime;
using BriraVo.Common.Infrastructure;
using Prism.Modularity;

namespace BriraVo.LV8907.StandardProtocol
{
    [Module(ModuleName = "LV8907Platform.StandardProtocol")]
    [ModuleDependency("LV8907Platform")]
    public class StandardProtocolModule : IModule
    {
        private readonly IUnityContainer _unityContainer;

        public StandardProtocolModule(IUnityContainer unityContainer)
        {
            _unityContainer = unityContainer;
        }

        public void Initialize()
        {
            _unityContainer.RegisterType<IProtocol, StandardProtocol>(StandardProtocol.ProtocolId, new ContainerControlledLifetimeManager());
        }
    }
}
