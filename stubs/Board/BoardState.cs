// Stand-in for the LV8907 evaluation board (its state and replies): used by the tests and for trying the program without hardware.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Xml.Linq;

namespace Board
{
    internal sealed class BoardState
    {
        private const int StatusFirst = 0x201, StatusLast = 0x203;

        private readonly object _sync = new object();
        private readonly Stopwatch _clock = Stopwatch.StartNew();
        private readonly Dictionary<int, byte> _memory = new Dictionary<int, byte>();
        private readonly List<int> _map = new List<int>();
        private readonly List<int> _main;
        private readonly List<int> _otp;
        private readonly int _poles;

        private bool _running;
        private bool _pwmOn;
        private int _pwmDuty;
        private bool _demo;
        private long _demoStart;
        private int _demoInterval, _demoStep, _demoDelay;
        private int _saves;
        private volatile bool _stalled;

        public BoardState(XDocument profile)
        {
            var root = profile.Root;
            var otpRows = new HashSet<int>();
            foreach (var reg in root.Element("Registers").Elements("RegisterConfigurationData"))
            {
                var address = (int)reg.Element("Address");
                if (_map.Contains(address))
                    continue;
                _map.Add(address);
                if ((bool?)reg.Element("IsOTPType") == true)
                    otpRows.Add(address);
                if (IsStatus(address))
                    continue;
                var value = 0;
                foreach (var range in reg.Element("Ranges")?.Elements("NamedRange") ?? Enumerable.Empty<XElement>())
                {
                    var start = (int)range.Element("StartIndex");
                    var end = (int)range.Element("EndIndex");
                    var mask = ((1 << (end - start + 1)) - 1) << start;
                    value = (value & ~mask) | (((int?)range.Element("Value") ?? 0) << start & mask);
                }
                _memory[address] = (byte)value;
            }
            _main = _map.Where(a => !IsStatus(a) && !otpRows.Contains(a)).OrderBy(a => a).ToList();
            _otp = otpRows.OrderBy(a => a).ToList();
            var poles = (int?)root.Element("MotorParameters")?.Element("NumberOfPoles") ?? 0;
            _poles = poles > 0 ? poles : 4;
        }

        /// <summary>
        /// A stalled rotor stops turning and, while the motor is driven, is reported as locked (CPO).
        /// </summary>
        public bool Stalled
        {
            get { return _stalled; }
            set { _stalled = value; }
        }

        private static bool IsStatus(int address)
        {
            return address >= StatusFirst && address <= StatusLast;
        }

        private bool Moving
        {
            get { return _running || _demo; }
        }

        /// <summary>PWM duty in tenths of %: the demo ramp while the demo runs, else the last PWM setting.</summary>
        private int Duty
        {
            get
            {
                if (!_demo)
                    return _pwmOn ? Math.Clamp(_pwmDuty, 0, 1000) : 0;
                var t = _clock.ElapsedMilliseconds - _demoStart - _demoDelay;
                return t < 0 ? 0 : (int)Math.Min(1000, _demoStep * (t / _demoInterval + 1));
            }
        }

        private bool IsFault
        {
            get { return Stalled && Moving; }
        }

        /// <summary>Status rows 0x201-0x203 (D0-D2): CPO, bit 0 of D0, while the rotor is locked.</summary>
        private byte[] Status
        {
            get { return new[] { (byte)(IsFault ? 0x01 : 0x00), (byte)0, (byte)0 }; }
        }

        private byte Read(int address)
        {
            return IsStatus(address) ? Status[address - StatusFirst] : _memory.GetValueOrDefault(address);
        }

        private void Write(int address, byte value)
        {
            if (!IsStatus(address))
                _memory[address] = value;
        }

        public byte[] Handle(byte[] request, byte[] block)
        {
            lock (_sync)
            {
                if (request[0] == 0x10)
                    return Dump(request[2]);

                // Requests not handled below (0x03 SPI, 0x34 MCU save) are answered with their echo.
                var r = (byte[])request.Clone();
                var address = request[2] | request[3] << 8;
                switch (request[0])
                {
                    case 0x04:
                        _running = request[2] != 0;
                        break;
                    case 0x05:
                        r[2] = (byte)(_running ? 1 : 0);
                        r[3] = (byte)(IsFault ? 0 : 1);
                        break;
                    case 0x0B:
                        var start = request[3] | request[4] << 8;
                        for (var i = 0; i < Math.Min(request[2], (byte)4); i++)
                            Write(start + i, request[5 + i]);
                        break;
                    case 0x12:
                    case 0x13:
                        if (request[0] == 0x13)
                            Write(address, request[4]);
                        r[4] = Read(address);
                        r[5] = 1;
                        break;
                    case 0x14:
                        Array.Copy(Status, 0, r, 2, 3);
                        var diags = IsFault ? 1 << 5 : 0;
                        r[5] = (byte)(diags | (Moving ? 6 : 2));
                        break;
                    case 0x20:
                        var d = Moving ? Duty : 0;
                        PutLE16(r, 2, d * 255 / 1000);
                        PutLE16(r, 4, 0x80 | (28 + d / 200));
                        PutLE16(r, 6, 3 + d / 500);
                        PutLE16(r, 8, 30 + d / 20);
                        break;
                    case 0x30:
                        _pwmOn = request[2] != 0;
                        _pwmDuty = (short)(request[5] | request[6] << 8);
                        break;
                    case 0x31:
                        var rpm = Moving && !Stalled ? Duty * 3 : 0;
                        var period = rpm > 0 ? (int)(60e6 * 2 / ((double)rpm * _poles)) : 0;
                        PutLE16(r, 2, period);
                        PutLE16(r, 4, period >> 16);
                        break;
                    case 0x32:
                        // Without a block the main registers are saved (NVM), with one the block is
                        // the OTP image; crc is the low byte of the sum of what was saved.
                        byte[] saved;
                        if (block == null)
                        {
                            saved = _main.Select(a => _memory[a]).ToArray();
                        }
                        else
                        {
                            saved = BlockData(block);
                            for (var i = 0; i < saved.Length; i++)
                                Write(0x1000 + i, saved[i]);
                        }
                        _saves++;
                        r[4] = 0;
                        r[5] = Program.Checksum(saved, 0, saved.Length);
                        r[6] = (byte)_saves;
                        break;
                    case 0x33:
                        _demo = request[2] != 0;
                        _demoStart = _clock.ElapsedMilliseconds;
                        _demoInterval = 1000 << Math.Min((int)request[3], 3);
                        _demoStep = 4 << Math.Min((int)request[4], 3);
                        _demoDelay = new[] { 500, 3000, 10000, 30000 }[Math.Min((int)request[5], 3)];
                        break;
                }
                r[10] = Program.Checksum(r, 0, 10);
                return r;
            }
        }

        /// <summary>0x10: 11-byte frame, then a block [area, (lo, hi, data)..., checksum] whose length is in bytes 2-3.</summary>
        private byte[] Dump(byte area)
        {
            var addresses = new List<int>();
            var values = new List<byte>();
            switch (area)
            {
                case 1:
                    addresses = _map.Where(a => a < 0x100).ToList();
                    values = addresses.Select(Read).ToList();
                    break;
                case 2:
                    addresses = _map.Where(a => a >= 0x100 && !IsStatus(a)).ToList();
                    values = addresses.Select(Read).ToList();
                    break;
                case 3:
                    // The main registers as they would be burnt into the OTP rows.
                    addresses = _otp.Take(_main.Count).ToList();
                    values = _main.Take(addresses.Count).Select(Read).ToList();
                    break;
            }
            var extra = 3 * addresses.Count + 2;
            var r = new byte[11 + extra];
            r[0] = 0x10;
            r[1] = 0x0B;
            PutLE16(r, 2, extra);
            r[5] = (byte)(area >= 1 && area <= 3 ? 1 : 0);
            r[10] = Program.Checksum(r, 0, 10);
            r[11] = area;
            for (var i = 0; i < addresses.Count; i++)
            {
                PutLE16(r, 12 + 3 * i, addresses[i]);
                r[14 + 3 * i] = values[i];
            }
            r[r.Length - 1] = Program.Checksum(r, 11, extra - 1);
            return r;
        }

        /// <summary>The data of a request block [code, data..., checksum].</summary>
        private static byte[] BlockData(byte[] block)
        {
            return block.Skip(1).Take(Math.Max(block.Length - 2, 0)).ToArray();
        }

        private static void PutLE16(byte[] bytes, int index, int value)
        {
            bytes[index] = (byte)value;
            bytes[index + 1] = (byte)(value >> 8);
        }
    }
}
