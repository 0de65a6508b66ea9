using System;
using BriraVo.LV8907.StandardProtocol.Data;
using BriraVo.LV8907.StandardProtocol.Data.Rows;
using BriraVo.LV8907.StandardProtocol.Enums.Communication;

namespace BriraVo.LV8907.StandardProtocol.Communication
{
    /// <summary>
    /// Platform state manager interface
    /// </summary>
    internal interface IPlatformStateManager
    {
        /// <summary>
        /// Triggers when device comes online
        /// </summary>
        event EventHandler<CommandEventArgs<bool>> OnDeviceOnline;

        /// <summary>
        /// Triggers when device EN set
        /// </summary>
        event EventHandler<CommandEventArgs<EnoutState>> OnDeviceIsInStandBy;

        /// <summary>
        /// Triggers when device Diagout set
        /// </summary>
        event EventHandler<CommandEventArgs<DiagState>> OnDeviceIsFault;

        /// <summary>
        /// Triggers when Register updated
        /// </summary>
        event EventHandler<CommandEventArgs<RegisterSet>> OnRegisterUpdated;
        /// <summary>
        /// Triggers when ADC updated
        /// </summary>
        event EventHandler<CommandEventArgs<ADCRow>> OnAdcUpdate;
        /// <summary>
        /// Triggers when SPI state changed
        /// </summary>
        event EventHandler<CommandEventArgs<SpiState>> OnSpiChanged;

        /// <summary>
        /// OnMultipleRegisterWrite
        /// </summary>
        event EventHandler<CommandEventArgs<DiagState>> OnMultipleRegisterWrite;
        /// <summary>
        /// Triggers when PWMSETL updated
        /// </summary>
        event EventHandler<CommandEventArgs<PwmRow>> OnPwmChanged;

        /// <summary>
        /// Triggers when PWMSETH changed
        /// </summary>
        event EventHandler<CommandEventArgs<RegisterPwmRow>> OnRegisterPwmChanged;

        /// <summary>
        /// Triggers when LOOPGAIN changed
        /// </summary>
        event EventHandler<CommandEventArgs<LoopGainRow>> OnRegisterLoopGainChanged;

        /// <summary>
        /// Triggers when TAGH changed
        /// </summary>
        event EventHandler<CommandEventArgs<TaghRow>> OnRegisterTagHChanged;

        /// <summary>
        /// Triggers when TAGL changed
        /// </summary>
        event EventHandler<CommandEventArgs<TaglRow>> OnRegisterTagLChanged;

        /// <summary>
        /// Triggers when WDTSEL changed
        /// </summary>
        event EventHandler<CommandEventArgs<WdtselRow>> OnRegisterWDTSELChanged;

        /// <summary>
        /// Triggers when FG read
        /// </summary>
        event EventHandler<CommandEventArgs<int>> OnFgChanged;

        /// <summary>
        /// Carries the parsed status-read result, apart from the register updates.
        /// </summary>
        event EventHandler<CommandEventArgs<RegisterSet>> OnStatusChanged;

        event EventHandler<CommandEventArgs<OTPStatusRow>> OnOTPStatusUpdated;

        /// <summary>
        /// Idle command
        /// </summary>
        void Idle();

        /// <summary>
        /// SPI command
        /// </summary>
        /// <param name="enable">enable/disable</param>
        void Spi(SpiState enable);

        /// <summary>
        /// Change enout state
        /// </summary>
        /// <param name="state">new State</param>
        void Enout(EnoutState state);

        /// <summary>
        /// Portin comand
        /// </summary>
        void Portin();

        /// <summary>
        /// These commands use the separate command codes 0x0A and 0x0B.
        /// </summary>
        void LV8961MultByteRegisterRead(uint register, byte len);

        void LV8961MultByteRegisterWrite(uint register, byte[] data);

        /// <summary>
        /// Register Read command
        /// </summary>
        /// <param name="address">Register Address</param>
        void RegisterRead(uint address);

        /// <summary>
        /// Register Write
        /// </summary>
        /// <param name="address">Register Address</param>
        /// <param name="data">Register Data</param>
        void RegisterWrite(uint address, byte data);

        /// <summary>
        /// Multi Register Read
        /// </summary>
        /// <param name="area">N=01h:MasterBuffer and EEPROM1 area/ N=11h --> Slave Register</param>
        void MultiRegisterRead(byte area);

        /// <summary>
        /// Multi Register Write
        /// </summary>
        /// <param name="data">Data</param>
        void MultiRegisterWrite(byte[] data);

        /// <summary>
        /// Status Read
        /// </summary>
        void StatusRead();

        /// <summary>
        /// Adc Read
        /// </summary>
        void AdcRead();

        /// <summary>
        /// PWM command
        /// </summary>
        /// <param name="ena">1-Run,0-Stop</param>
        /// <param name="freq">Freq</param>
        /// <param name="duty">Duty[%]</param>
        void Pwm(PWMState ena, short freq, short duty);

        /// <summary>
        /// Flywheel read
        /// </summary>
        void FgRead();

        /// <summary>
        /// Write EEPROM through current registers
        /// </summary>
        void NVMWrite();

        /// <summary>
        /// Save ROM data
        /// </summary>
        void SaveROM(byte[] data);

        /// <summary>
        /// Start demo mode command
        /// </summary>
        /// <param name="state">state</param>
        /// <param name="sampling">sampling</param>
        /// <param name="dutyStep">dutyStep</param>
        /// <param name="startDelay">startDelay</param>
        void DemoMode(DemoState state, int sampling, int dutyStep, int startDelay);

        /// <summary>
        /// Write current register contents to the analog section of the mcu register  of the board.
        /// </summary>
        void MCUWrite();

        void OTPWrite(System.Collections.Generic.IList<Common.Interfaces.IRegisterItem> items, uint mrodlAddress,
            uint mrorbAddress);

        void ImportRegisters(System.Collections.Generic.IList<Common.Interfaces.IRegisterItem> items);

        void ResetStorage();

        /// <summary>
        /// Returns the stored state that ResetStorage clears.
        /// </summary>
        StateStorage GetCurentState();
    }
}
