/*
 * Defines each tab of this platform as a view-model type paired with a display title and a fixed
 * GUID string. Every property builds a new ViewItemInfo on each read, so callers get fresh
 * instances rather than shared ones. TabsProvider uses the GUID as the registration name in the
 * Unity container and as the key for choosing submodule tabs. These strings must therefore stay
 * unique and unchanged for registration and lookup to keep matching.
 */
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
    internal class TabRegistry
    {
        /// <summary>
        /// Titles are independent of property names: this tab is shown as "GUI Parameters", System
        /// as "Demo" and PWMTranslations as "Utility".
        /// </summary>
        public static ViewItemInfo MotorParameters
            =>
                new ViewItemInfo<MotorParametersViewModel>("GUI Parameters",
                    "16147409-626B-4632-BEC0-9F7FBC46D190");

        public static ViewItemInfo BitByteRegisterSettings
            => new ViewItemInfo<RegistersSettingsViewModel>("Register Map", "86277ED5-15A5-4F0B-9CE2-31BA6B814D63");

        public static ViewItemInfo System
            => new ViewItemInfo<SystemViewModel>("Demo", "5DB78263-DFA8-4B36-8A94-290003F3ACFD");

        public static ViewItemInfo Startup
            => new ViewItemInfo<StartupViewModel>("Start-up", "C89564EE-11B0-456C-9A0D-D0E4BA651E90");

        public static ViewItemInfo Inverter
            => new ViewItemInfo<InverterViewModel>("Waveform", "26E6FF56-2BB4-40E9-B928-1CD7E3C1AC81");

        public static ViewItemInfo Fault
            => new ViewItemInfo<FaultViewModel>("Fault", "47EEC2EA-C62B-40E9-BA66-94CCFB6C9A92");

        public static ViewItemInfo PI
            => new ViewItemInfo<PIViewModel>("PI", "32AD86E1-A1E9-4D1D-BA78-AEED49EECE6E");

        public static ViewItemInfo PWMTranslations
            => new ViewItemInfo<PWMTranslationViewModel>("Utility", "F24777DB-9C1C-4FF7-8ACC-CDFA98DDD07A");

        public static ViewItemInfo PWMFGT
        => new ViewItemInfo<PWMFGTViewModel>("Speed control", "B7E17170-0F7D-44F3-A580-25C635734E82");

        public static ViewItemInfo OTP
            => new ViewItemInfo<OTPViewModel>("OTP", "CCB6C669-7484-49CF-8FED-717F193375E3");

        public static ViewItemInfo PWM => new ViewItemInfo<PWMViewModel>("Input PWM", "158E88C3-B6CD-4534-A579-06C286922D13");
    }
}
