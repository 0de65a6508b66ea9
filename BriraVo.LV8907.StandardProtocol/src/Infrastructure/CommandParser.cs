/*
 * Turns a split command line into one call on the platform state manager: the first argument picks
 * the action and any later arguments supply its parameters. "start" and "stop" are checked first
 * as shortcuts for Enout with Running or StandBy. Any other first word must name a CommandCode
 * member, matched ignoring case. Missing or malformed parameters throw ArgumentException, but an
 * unreadable Spi state or a command with no case returns false. Register addresses and data accept
 * hex with "0x" or "x" prefixes and fall back to decimal.
 */
using System;
using System.Linq;
using BriraVo.LV8907.StandardProtocol.Communication;
using BriraVo.LV8907.StandardProtocol.Enums.Communication;

namespace BriraVo.LV8907.StandardProtocol.Infrastructure
{
    internal class CommandParser : ICommandParser
    {
        /// <summary>
        /// Each command that is accepted ends in exactly one call on this manager.
        /// </summary>
        private readonly IPlatformStateManager _platformStateManager;

        public CommandParser(IPlatformStateManager platformStateManager)
        {
            _platformStateManager = platformStateManager;
        }

        public bool TranslateCommand(string[] args)
        {
            if (args[0].ToLower() == "start")
            {
                _platformStateManager.Enout(EnoutState.Running);
                return true;
            }

            if (args[0].ToLower() == "stop")
            {
                _platformStateManager.Enout(EnoutState.StandBy);
                return true;
            }
            CommandCode command;
            // Case is ignored, so "ADCREAD" and "adcread" both select AdcRead.
            if (!Enum.TryParse(args[0].ToLower(), true, out command)) throw new ArgumentException("Command not found");

            switch (command)
            {
                case CommandCode.Idle:
                    _platformStateManager.Idle();
                    break;
                case CommandCode.Enout:
                    {
                        EnoutState state;
                        // The length test runs first, so args[1] is only read when it exists; the
                        // two messages then separate a missing state from an unknown one.
                        if (args.Length < 2 || !Enum.TryParse(args[1].ToLower(), true, out state))
                        {
                            if (args.Length < 2)
                                throw new ArgumentException("Enout command mast have Enout state argument");
                            throw new ArgumentException(string.Format("Enout Command doesn't have state {0}", args[1]));
                        }
                        _platformStateManager.Enout(state);
                    }
                    break;
                case CommandCode.PortIn:
                    _platformStateManager.Portin();
                    break;
                case CommandCode.RegisterRead:
                    {
                        // A missing address becomes an empty string, which fails both parsers
                        // below and so throws.
                        string addr = args.Length > 1 ? args[1].ToLower() : string.Empty;
                        uint address;
                        // Hex is tried before decimal, so "0x10" reads as 16 while "10" reads as
                        // 10.
                        if (ParseHexUint(addr, out address))
                            _platformStateManager.RegisterRead(address);
                        else
                        {
                            if (uint.TryParse(addr, out address))
                                _platformStateManager.RegisterRead(address);
                            else
                                throw new ArgumentException("RegisterRead Command must have 1 argument: RegisterRead [0x00 | x00 | 0]");
                        }
                    }
                    break;
                case CommandCode.RegisterWrite:
                    {
                        string addr = args.Length > 1 ? args[1].ToLower() : string.Empty;
                        string data = args.Length > 2 ? args[2].ToLower() : string.Empty;
                        uint address;
                        byte bData;
                        // The || makes the decimal parse run only when the hex parse fails; the
                        // same holds for data on the next line.
                        bool  correctAddr = ParseHexUint(addr, out address) || uint.TryParse(addr, out address);
                        // Decimal data must fit a byte: "255" is accepted, "256" is not.
                        bool correctData = ParseHexByte(data, out bData) || byte.TryParse(data, out bData);
                        // If either value is missing or fails to parse, no write is sent and the
                        // command is reported as incorrect.
                        if (correctAddr && correctData)
                            _platformStateManager.RegisterWrite(address, bData);
                        else
                            throw new ArgumentException("RegisterWrite Command must have 2 arguments: RegisterWrite [0x00 | x00 | 0] [0x00 | x00 | 0]");
                    }
                    break;
                case CommandCode.Spi:
                    {
                        SpiState state;
                        // Unlike the other commands, a missing or unknown Spi state returns false
                        // instead of throwing.
                        if (args.Length < 2 || !Enum.TryParse(args[1].ToLower(), true, out state)) return false;
                        _platformStateManager.Spi(state);
                    }
                    break;
                case CommandCode.StatusRead:
                    _platformStateManager.StatusRead();
                    break;
                case CommandCode.AdcRead:
                    _platformStateManager.AdcRead();
                    break;
                case CommandCode.FgRead:
                    _platformStateManager.FgRead();
                    break;
                case CommandCode.Pwm:
                    {
                        PWMState state;
                        short frequency;
                        short duty;
                        // Short-circuiting guarantees args[1] to args[3] exist before they are
                        // read. Frequency and duty are decimal only and must fit a short.
                        if (args.Length < 4 || !Enum.TryParse(args[1].ToLower(), true, out state) ||
                            !short.TryParse(args[2].ToLower(), out frequency) || !short.TryParse(args[3].ToLower(), out duty))
                        {
                            throw new ArgumentException("Pwm Command must have 3 arguments: pwm [PwmState] [Freq] [Duty]");
                        }
                        _platformStateManager.Pwm(state, frequency, duty);
                    }
                    break;
                // A CommandCode member with no case here is reported by returning false, not by an
                // exception.
                default:
                    return false;
            }

            return true;
        }

        private bool ParseHexByte(string text, out byte value)
        {
            value = 0;
            // Length of at least 3 rejects a bare prefix such as "0x"; so does a digit that is not
            // hex.
            if (text.Length < 3 || !text.StartsWith("0x") && !text.StartsWith("x") || !text.Split('x')[1].All(Uri.IsHexDigit)) return false;
            // Splitting on 'x' gives ["0", "1f"] for "0x1f" and ["", "1f"] for "x1f", so index 1
            // is always the digits; "1f" decodes to 0x1F.
            value = StringToByteArray(text.Split('x')[1])[0];
            return true;
        }
        /// <summary>
        /// Uses the same prefix rule as ParseHexByte, then parses the digits after the x as hex, so
        /// "0x10" gives 16. Non-hex digits or a value above 0xFFFFFFFF make it return false.
        /// </summary>
        private bool ParseHexUint(string text, out uint value)
        {
            value = 0x00;
            // A length below 3 rejects a bare prefix such as "0x".
            if (text.Length < 3 || !text.StartsWith("0x") && !text.StartsWith("x")) return false;
            if (uint.TryParse(text.Split('x')[1], System.Globalization.NumberStyles.HexNumber, null, out value))
            {
                return true;
            }
            return false;
        }


        public static byte[] StringToByteArray(string hex)
        {
            // Reads pairs of hex digits: "1F2A" gives {0x1F, 0x2A}. An odd count is read with a
            // leading 0: "5" gives {0x05}.
            if (hex.Length % 2 != 0)
                hex = "0" + hex;
            // Convert.ToByte with base 16 throws on a pair that is not hex; ParseHexByte checks
            // every digit before calling this.
            return Enumerable.Range(0, hex.Length)
                             .Where(x => x % 2 == 0)
                             .Select(x => Convert.ToByte(hex.Substring(x, 2), 16))
                             .ToArray();
        }
    }
}
