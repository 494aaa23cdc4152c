using App;
using Xunit;

namespace NorveTor.Tests
{
    public class MessageBuilderTests
    {
        [Fact]
        public void RenderWritesTheAddressWithLineBreaks()
        {
            string text = new MessageBuilder("Dupont", "12 rue des Lilas", "Bât. B", "75001", "Paris").Render();

            Assert.Equal("Chez Dupont<br/>12 rue des Lilas <br/>  Bât. B 75001 à Paris &nbsp;. <br><br>", text);
        }

        [Fact]
        public void RenderSkipsMissingPartsAndPutsTheCountryAfterA()
        {
            string text = new MessageBuilder("Dupont", null, null, null, "Paris").Render();

            Assert.Equal("Chez Dupont<br/> à Paris. <br><br>", text);
        }
    }
}
