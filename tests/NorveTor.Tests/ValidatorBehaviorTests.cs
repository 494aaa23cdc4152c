using NorveTor.Xaml;
using Xamarin.Forms;
using Xunit;

namespace NorveTor.Tests
{
    public class ValidatorBehaviorTests
    {
        private static Entry EntryWith(Behavior<Entry> behavior)
        {
            var entry = new Entry();
            entry.Behaviors.Add(behavior);
            return entry;
        }

        [Fact]
        public void EmailValidatorTurnsAnAddressWithoutDomainRed()
        {
            var behavior = new EmailValidatorBehavior();
            Entry entry = EntryWith(behavior);

            entry.Text = "jean.dupont@exemple.fr";
            Assert.True(behavior.IsValid);
            entry.Text = "jean.dupont@exemple";
            Assert.False(behavior.IsValid);
            Assert.Equal(Color.Red, entry.TextColor);
        }

        [Fact]
        public void AnOptionalEmailFieldIsValidEmpty()
        {
            var behavior = new EmailValidatorBehavior { IsOptional = true };
            Entry entry = EntryWith(behavior);
            Assert.True(behavior.IsValid);

            entry.Text = "jean";
            entry.Text = "";
            Assert.True(behavior.IsValid);
        }

        [Fact]
        public void NumberValidatorCutsTextToMaxLength()
        {
            var behavior = new NumberValidatorBehavior { MaxLength = 5 };
            Entry entry = EntryWith(behavior);

            entry.Text = "123456";
            Assert.Equal("12345", entry.Text);
            Assert.True(behavior.IsValid);
        }

        [Fact]
        public void NumberValidatorRejectsShortOrNonNumericText()
        {
            var behavior = new NumberValidatorBehavior { MinLength = 3 };
            Entry entry = EntryWith(behavior);

            entry.Text = "12";
            Assert.False(behavior.IsValid);
            entry.Text = "12a";
            Assert.False(behavior.IsValid);
        }

        [Fact]
        public void TelephoneValidatorChecksTheNumber()
        {
            var behavior = new TelephoneValidatorBehavior();
            Entry entry = EntryWith(behavior);

            entry.Text = "+33 612 345 6789";
            Assert.True(behavior.IsValid);
            entry.Text = "612-34";
            Assert.False(behavior.IsValid);
        }
    }
}
