/*
 * Holds one speed setting as a code clamped to 4..95 plus the mechanical RPM it stands for, so a
 * view can bind to either. Setting RPM converts to a code and goes through the Code setter, which
 * clamps the code, recomputes RPM from it and raises both change notifications. The pole count is
 * reread from the platform configuration on each recompute.
 */
namespace BriraVo.Platforms.LV8907.Windows.PWMFGTWindow
{
    public class FGTItem : Prism.Mvvm.BindableBase
    {
        private const int CodeMin = 4;
        private const int CodeMax = 95;
        private int _numberOfPoles;

        private byte _code;
        public byte Code
        {
            get { return _code; }
            set
            {
                // Out-of-range values are pulled to the nearest limit rather than rejected, e.g. 2
                // becomes 4 and 120 becomes 95.
                if (value > CodeMax)
                    _code = CodeMax;
                else if (value < CodeMin)
                    _code = CodeMin;
                else
                    _code = value;

                Calc();
            }
        }
        
        private int _rpm;
        public int RPM
        {
            get { return _rpm; }
            set
            {
                // A change of exactly one RPM, as from a spinner, moves one code step, since
                // converting a one-RPM increase would usually round back to the same code; an
                // unchanged value only re-raises both notifications so a bound control shows the
                // stored values again.
                if (value == _rpm + 1)
                    Code += 1;
                else if (value == _rpm - 1)
                    Code -= 1;
                else if (value != _rpm)
                    Code = RPMToCode(value);
                else
                {
                    OnPropertyChanged(() => Code);
                    OnPropertyChanged(() => RPM);
                }

            }
        }

        private int CodeToRPM(byte code)
        {
            if (_numberOfPoles < 2)
                _numberOfPoles = 2; 

            int electricalRpm;
            // Segments of 200, 400, 800 and 2000 electrical RPM per code meet at 13200, 17600 and
            // 24000; e.g. code 70 gives 2*400+13200 = 14000, divided by 2 for 4 poles to 7000 RPM.
            if (code <= CodeMin)
                electricalRpm = 400;
            else if (code <= 68)
                electricalRpm = code * 200 - 400;
            else if (code <= 79)
                electricalRpm = (code - 68) * 400 + 13200;
            else if (code <= 87)
                electricalRpm = (code - 79) * 800 + 17600;
            else if (code <= CodeMax)
                electricalRpm = (code - 87) * 2000 + 24000;
            else
                electricalRpm = 40000;

            return (int)(electricalRpm / (_numberOfPoles / 2.0)); 
        }

        private void Calc()
        {            
            _numberOfPoles = NumberOfPoles();

            _rpm = CodeToRPM(_code);

            OnPropertyChanged(() => Code);
            OnPropertyChanged(() => RPM);

        }

        private int NumberOfPoles()
        {
            var platform = CommonServiceLocator.ServiceLocator.Current.GetInstance<Common.Interfaces.IPlatformConfiguration>();

            return platform.Subplatform.MotorParameters.NumberOfPoles;
        }

        public FGTItem()
        {
            _code = CodeMin;
            Calc();
        }

        private byte RPMToCode(int rpm)
        {
            var platform = CommonServiceLocator.ServiceLocator.Current.GetInstance<Common.Interfaces.IPlatformConfiguration>();

            var numberOfPoles = platform.Subplatform.MotorParameters.NumberOfPoles;
            
            if (numberOfPoles < 2)
                numberOfPoles = 2; 

            rpm *= (int)(numberOfPoles / 2.0); 

            // Inverts the segments of CodeToRPM, with integer division rounding down to the lower
            // code; e.g. 7000 RPM at 4 poles becomes 14000, giving 14000/400+35 = 70.
            if (rpm < 400)
                return CodeMin;

            if (rpm <= 13200)
                return (byte)(rpm / 200 + 2);

            if (rpm <= 17600)
                return (byte) ((rpm) / 400 + 35);

            if (rpm <= 24000)
                return (byte)(rpm / 800 + 57);

            if (rpm <= 40000)
                return (byte)(rpm / 2000 + 75);


            return CodeMax;

        }
    }
}
