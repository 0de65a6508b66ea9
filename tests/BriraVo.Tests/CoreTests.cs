/*
 * Checks core helpers that need no board: CSV export of plain objects, refusal of profiles without
 * a valid XML signature, conversion between registers and the grid rows that show their bits, and
 * the byte value a row adds up to.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraVo.Common.Interfaces;
using BriraVo.Core.CSVBuilder;
using BriraVo.Core.Helpers;
using BriraVo.Core.Signature;
using Xunit;

namespace BriraVo.Tests
{
    public class CoreTests
    {
        /// <summary>
        /// Holds one property of each kind the builder formats differently; the header is expected
        /// in this declaration order.
        /// </summary>
        public class ExportRow
        {
            public string Text { get; set; }
            public byte Data { get; set; }
            public uint Address { get; set; }
            public DateTime Time { get; set; }
        }

        [Fact]
        public void CSVBuilder_quotes_text_and_writes_bytes_and_uints_as_hex()
        {
            var rows = new[]
            {
                new ExportRow { Text = "say \"hi\"", Data = 10, Address = 255, Time = new DateTime(2026, 1, 2, 3, 4, 5) },
                new ExportRow { Text = "a\nb", Time = new DateTime(2026, 1, 2) }
            };

            var csv = new CSVBuilder<ExportRow>(rows).Build(true, CSVSeparatorType.Semicolon);

            // Only the header and first row are read from this split, because the second row's
            // text holds a bare \n that Split keeps or breaks depending on the platform newline.
            var lines = csv.Split(Environment.NewLine);
            Assert.Equal("Text;Data;Address;Time", lines[0]);
            // Inner quotes are doubled inside a quoted field, byte 10 prints as two hex digits
            // (0x0A), uint 255 as four (0x00FF), and a time with a time of day is quoted.
            Assert.Equal("\"say \"\"hi\"\"\";0x0A;0x00FF;\"2026-01-02 03:04:05\"", lines[1]);
            // Unset byte and uint still print as 0x00 and 0x0000, a midnight time prints as date
            // only and unquoted, the line break stays inside its quotes, and the output ends with
            // a newline.
            Assert.EndsWith(Environment.NewLine + "\"a\nb\";0x00;0x0000;2026-01-02" + Environment.NewLine, csv);
        }

        [Fact]
        public void SignatureService_rejects_unsigned_and_tampered_profiles()
        {
            var service = new SignatureService();
            const string xml = "<SubplatformConfigurationData><SubplatformId>A</SubplatformId></SubplatformConfigurationData>";
            const string signature = "<Signature xmlns=\"http://www.w3.org/2000/09/xmldsig#\"><SignedInfo>" +
                "<CanonicalizationMethod Algorithm=\"http://www.w3.org/TR/2001/REC-xml-c14n-20010315\"/>" +
                "<SignatureMethod Algorithm=\"http://www.w3.org/2001/04/xmldsig-more#rsa-sha256\"/><Reference URI=\"\"><Transforms>" +
                "<Transform Algorithm=\"http://www.w3.org/2000/09/xmldsig#enveloped-signature\"/></Transforms>" +
                "<DigestMethod Algorithm=\"http://www.w3.org/2001/04/xmlenc#sha256\"/><DigestValue>AAAA</DigestValue></Reference>" +
                "</SignedInfo><SignatureValue>AAAA</SignatureValue></Signature>";

            Assert.False(service.CheckSignature(xml));
            // A signature element whose digest and value match nothing still fails, so the check
            // verifies the signature rather than just finding it.
            Assert.False(service.CheckSignature(xml.Replace("</SubplatformConfigurationData>", signature + "</SubplatformConfigurationData>")));
        }

        [Fact]
        public void RegistersConverter_turns_registers_into_rows_and_back()
        {
            var register = new Register
            {
                Address = 0x30, Name = "PWMCFG", IsVisible = true, IsGSDATType = true,
                Ranges = new List<INamedRange>
                {
                    new NamedRange { Name = "PWMON", StartIndex = 7, EndIndex = 7, Value = 1 },
                    new NamedRange { Name = "PWMF", StartIndex = 2, EndIndex = 4, Value = 5 },
                }
            };

            var row = RegistersConverter.ConvertRegistersToRowItems(new[] { register }).Single();

            Assert.Equal(0x30u, row.Address);
            var pwmf = row.Cells.Single(c => c.Name == "PWMF" && c.IsVisible);
            // PWMF covers bits 2 to 4, so its visible cell spans 4 - 2 + 1 = 3 columns.
            Assert.Equal(3, pwmf.Column);
            Assert.Equal(3, pwmf.ColumnSpan);
            // Every further bit of the range gets its own hidden cell with the range's name: 3
            // bits give 2.
            Assert.Equal(2, row.Cells.Count(c => c.Name == "PWMF" && !c.IsVisible));

            var back = RegistersConverter.GetRegisterFromRow(row);
            Assert.True(back.IsGSDATType);
            Assert.Equal(new[] { "PWMON=1", "PWMF=5" }, back.Ranges.Select(r => $"{r.Name}={r.Value}"));
        }

        [Fact]
        public void GetRegisterValue_puts_each_cell_bits_at_their_place()
        {
            var register = new Register
            {
                Address = 1,
                Ranges = new List<INamedRange>
                {
                    new NamedRange { Name = "A", StartIndex = 0, EndIndex = 0 },
                    new NamedRange { Name = "B", StartIndex = 3, EndIndex = 5 },
                }
            };
            var row = RegistersConverter.GetRowItemFromRegister(register);

            row.Cells.Single(c => c.Name == "A").Bits.Single().IsHigh = true;
            var bits = row.Cells.Single(c => c.Name == "B" && c.IsVisible).Bits;
            // Position counts from the range's start bit, so positions 0 and 2 of B are register
            // bits 3 and 5.
            bits.Single(b => b.Position == 0).IsHigh = true;
            bits.Single(b => b.Position == 2).IsHigh = true;

            // A at bit 0 plus B at bits 3 and 5: 1 + 8 + 32 = 0b101001 (41).
            Assert.Equal(0b101001, RegistersConverter.GetRegisterValue(row));
        }
    }
}
