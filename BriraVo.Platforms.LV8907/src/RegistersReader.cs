/*
 * Parses text lines of address,value pairs into register items and reports the first bad line
 * through a message box. GetItems treats the first line as a header. It splits each later line on
 * commas and hands the first two fields to GetAddressValue and GetValue, which accept hex with a
 * 0x prefix or plain decimal. Any rejected line or thrown exception makes the whole result empty,
 * so callers get either every line or nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraVo.Common.Interfaces;
using BriraVo.Common.RegisterReader;
using BriraVo.Core.MessageBox;
using BriraVo.Platforms.LV8907.Data;

namespace BriraVo.Platforms.LV8907
{
    public class RegistersReader : IRegistersReader
    {
        private readonly IMessageBoxService _messageBoxService;

        public RegistersReader(IMessageBoxService messageBoxService)
        {
            _messageBoxService = messageBoxService;
        }

        public IEnumerable<IRegisterItem> GetItems(string[] data)
        {
            try
            {
                var emptyList = Enumerable.Empty<RegisterItem>();

                if (data == null)
                {
                    _messageBoxService.Show("Invalid file");
                    return emptyList;
                }

                if (data.Length < 2)
                {
                    _messageBoxService.Show("File has no data");
                    return emptyList;
                }
            
                var items = new List<IRegisterItem>();
                for (int i = 1; i < data.Length; i++)
                {
                    // Messages use i + 1 so the number reported is the 1-based line in the file;
                    // fields after the second are ignored.
                    if (!data[i].Contains(','))
                    {
                        _messageBoxService.Show($"Incorrect format in line {i + 1}");
                        return emptyList;
                    }

                    var row = data[i].Split(',');

                    var addressVal = GetAddressValue(row[0]);
                    if (addressVal == null)
                    {
                        _messageBoxService.Show($"Incorrect address in line {i + 1}");
                        return emptyList;
                    }

                    var val = GetValue(row[1]);
                    if (val == null)
                    {
                        _messageBoxService.Show($"Incorrect data in line {i + 1}");
                        return emptyList;
                    }

                    items.Add(new RegisterItem()
                    {
                        Address = addressVal.Value,
                        Data = val.Value
                    });
                }

                return items;
            }
            catch
            {
                // Any exception, such as one from a null line, ends the read with an empty result
                // and no message.
                return Enumerable.Empty<RegisterItem>();
            }
        }

        private static byte? GetValue(string data)
        {
            try
            {
                // At most four characters are accepted, e.g. "0xFF" gives 255 and "200" gives 200;
                // out-of-range text such as "256" makes Convert throw, which yields null.
                if (data.Length > 4) return null;
                return data.Length > 2 && data.Substring(0, 2).ToLower() == "0x"
                    ? Convert.ToByte(data.Substring(2), 16)
                    : Convert.ToByte(data);
            }
            catch
            {
                return null;
            }
        }

        private static uint? GetAddressValue(string data)
        {
            try
            {
                // Hex addresses may have up to four digits after 0x, e.g. "0x1A2B" gives 6699;
                // without the prefix the text is parsed as a byte, so decimal addresses stop at
                // 255.
                if (data.Length > 6) return null;
                return data.Length > 2 && data.Substring(0, 2).ToLower() == "0x"
                    ? Convert.ToUInt32(data.Substring(2), 16)
                    : Convert.ToByte(data);
            }
            catch
            {
                return null;
            }
        }
    }
}
