using System.IO;
using System.Linq;
using System.Text;
using PelvaFen.Code.Csv;
using Xunit;

namespace PelvaFen.Tests
{
    public class CsvTests
    {
        [Fact]
        public void ReadsHeaderAndQuotedFields()
        {
            var csv = "Name;Note\r\n\"Smith; J.\";\"say \"\"hi\"\"\"\r\nDoe;plain\r\n";
            var file = new CsvReader(';', Encoding.UTF8).Read(new StringReader(csv));

            Assert.Equal(3, file.Count);
            Assert.Equal(new[] { "Name", "Note" }, file[0].Values.ToArray());
            Assert.Equal(new[] { "Smith; J.", "say \"hi\"" }, file[1].Values.ToArray());
            Assert.Equal("plain", file[2].GetValue(1));
        }
    }
}
