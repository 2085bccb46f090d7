/*
 * Checks the writer's output byte for byte: a UTF-16 little-endian byte order mark, tab-separated
 * fields and quoting.
 */
using System;
using System.IO;
using System.Text;
using Xunit;

namespace HealthCheck.Tests
{
    public class CsvWriterTests
    {
        [Fact]
        public void WriteRow_writes_tab_separated_utf16_and_quotes_a_value_holding_a_quote_or_a_line_break()
        {
            MemoryStream stream = new MemoryStream();
            using (CsvWriter writer = new CsvWriter(stream))
            {
                Assert.Equal(0, writer.WriteRow(new CsvWriter.CsvRow { "Name", "say \"hi\"", "-" }));
                Assert.Equal(0, writer.WriteRow(new CsvWriter.CsvRow { "Lobby\r\nGate", "-" }));
            }

            // The bytes are read after disposal, which works because MemoryStream.ToArray still
            // works on a closed stream.
            byte[] bytes = stream.ToArray();
            Assert.Equal(new byte[] { 0xFF, 0xFE }, new[] { bytes[0], bytes[1] });
            // A value holding a quote or line break is wrapped in quotes, with inner quotes
            // doubled, while plain values stay bare.
            Assert.Equal("Name\t\"say \"\"hi\"\"\"\t-" + Environment.NewLine + "\"Lobby\r\nGate\"\t-" + Environment.NewLine,
                Encoding.Unicode.GetString(bytes, 2, bytes.Length - 2));
        }
    }
}
