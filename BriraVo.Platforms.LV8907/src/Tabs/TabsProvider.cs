/*
 * Supplies this platform's tab list and registers each tab's view model in the Unity container.
 * GetTabs fixes the order of the list, RegisterTabs maps object to each view-model type under the
 * tab's GUID name, and GetSubmoduleTabs picks a subset by those same GUIDs.
 */
using System.Collections.Generic;
using System.Linq;
using Unity;
using BriraVo.Core.IViewManagement;
using BriraVo.Platforms.LV8907.Windows.FaultWindow;
using BriraVo.Platforms.LV8907.Windows.InverterWindow;
using BriraVo.Platforms.LV8907.Windows.MotorParametersWindow;
using BriraVo.Platforms.LV8907.Windows.OTPWindow;
using BriraVo.Platforms.LV8907.Windows.PIWindow;
using BriraVo.Platforms.LV8907.Windows.PWMFGTWindow;
using BriraVo.Platforms.LV8907.Windows.PWMTranslationWindow;
using BriraVo.Platforms.LV8907.Windows.PWMWindow;
using BriraVo.Platforms.LV8907.Windows.RegistersSettingsWindow;
using BriraVo.Platforms.LV8907.Windows.StartupWindow;
using BriraVo.Platforms.LV8907.Windows.SystemWindow;

namespace BriraVo.Platforms.LV8907.Tabs
{
    public class TabsProvider : ITabsProvider
    {
        private readonly IUnityContainer _unityContainer;

        public TabsProvider(IUnityContainer unityContainer)
        {
            _unityContainer = unityContainer;
        }

        public IEnumerable<ViewItemInfo> GetTabs()
        {
            yield return TabRegistry.PWM;
            yield return TabRegistry.MotorParameters;
            yield return TabRegistry.Startup;
            yield return TabRegistry.PWMFGT;
            yield return TabRegistry.Inverter;
            yield return TabRegistry.Fault;
            yield return TabRegistry.PWMTranslations;
            yield return TabRegistry.BitByteRegisterSettings;
            yield return TabRegistry.OTP;
            yield return TabRegistry.System;
        }

        public void RegisterTabs()
        {
            var tabs = GetTabs().ToList();
            // Each named registration lets the view model be resolved as object by its ViewModelId
            // string.
            foreach (var item in tabs) _unityContainer.RegisterType(typeof(object), item.ViewModelType, item.ViewModelId);
        }

        public IEnumerable<ViewItemInfo> GetSubmoduleTabs(IEnumerable<string> listOfId)
        {
            // The result keeps GetTabs order, not the order of listOfId; ids that match no tab are
            // ignored, and the filter runs only when the result is enumerated.
            return GetTabs().Where(e => listOfId.Contains(e.ViewModelId));
        }
    }
}
