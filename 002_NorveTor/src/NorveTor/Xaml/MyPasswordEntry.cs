/*
 * A masked MyEntry that attaches the effect resolved from StringResources.a(165723), the same id
 * MyPasswordEntryEffect passes to RoutingEffect; EntryText is stored apart from Text.
 */
using Xamarin.Forms;

using P42.Utils;
using App;

namespace NorveTor.Xaml
{
    public class MyPasswordEntry : MyEntry
    {
        string _EntryText;

        public MyPasswordEntry()
        {
            IsPassword = true;
            Effects.Add(Effect.Resolve(StringResources.a(165723)));
        }

        public string EntryText
        {
            get { return _EntryText; }
            set { _EntryText = value; }
        }
    }

    public class MyPasswordEntryEffect : RoutingEffect
    {
        public MyPasswordEntryEffect() : base(StringResources.a(165723))
        {

        }
    }

}
