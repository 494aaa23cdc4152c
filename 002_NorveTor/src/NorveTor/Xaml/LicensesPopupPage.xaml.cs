/*
 * Shows license notices in a popup as one HTML block. The constructor builds a fixed list of
 * MessageBuilder entries from string resources, renders each in list order and assigns the joined
 * text to gks. Tapping a link opens its Href through the device. The hardware back button is
 * swallowed, so the popup closes through OnClose or through a background tap if the base allows
 * it.
 */
using System;
using System.Collections.Generic;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Rg.Plugins.Popup.Extensions;

using P42.Utils;

using App;
using Application = Xamarin.Forms.Application;

namespace NorveTor.Xaml
{
	public partial class LicensesPopupPage : Rg.Plugins.Popup.Pages.PopupPage
	{
		public LicensesPopupPage()
		{
			InitializeComponent();
            // This must follow InitializeComponent, which creates gks.
            gks.HtmlText = getLicensesHTMLText(getLicenses());
            gks.ActionTagTapped += (sender, args) => {
                // new Uri throws UriFormatException for an Href that isn't a valid absolute URI.
                Device.OpenUri(new Uri(args.Href));
            };
        }

        override protected void OnAppearing()
        {
            base.OnAppearing();

            Content.Opacity = ConstantProvider.f(22);
        }

        override protected void OnDisappearing()
        {
            base.OnDisappearing();
        }

        override protected bool OnBackButtonPressed()
        {
            // Returning true marks the press as handled, so the back button leaves this popup
            // open.
            return true;
        }

        override protected bool OnBackgroundClicked()
        {
            return base.OnBackgroundClicked();
        }

        public void OnClose(object sender, EventArgs args)
        {
            // The pop isn't awaited, so OnClose returns while the close animation is still
            // running.
            Navigation.PopPopupAsync(true);
        }

        public string getLicensesHTMLText(List<MessageBuilder> licences)
        {
            // An empty list yields an empty string, and a null list throws at the foreach.
            var result = "";
            foreach (var license in licences)
                result += license.Render();
            return result;
        }

        public List<MessageBuilder> getLicenses()
        {
            // There are ten entries, shown in the HTML in list order, and the null arguments go to
            // MessageBuilder as they are.
            List<MessageBuilder> licenses = new List<MessageBuilder>()
            {
                new MessageBuilder(StringResources.a(166554), StringResources.a(166542), StringResources.a(166576), StringResources.a(166464), StringResources.a(166524)),
                new MessageBuilder(StringResources.a(166446), StringResources.a(166878), StringResources.a(166910), StringResources.a(166802), StringResources.a(166806)),
                new MessageBuilder(StringResources.a(166722), StringResources.a(166776), StringResources.a(166674), StringResources.a(166713), StringResources.a(166707)),
                new MessageBuilder(StringResources.a(166122), StringResources.a(166113), null, StringResources.a(166713), StringResources.a(166078)),
                new MessageBuilder(StringResources.a(166011), StringResources.a(166003), StringResources.a(166674), StringResources.a(166802), StringResources.a(165910)),
                new MessageBuilder(StringResources.a(166351), StringResources.a(166337), StringResources.a(166373), null, StringResources.a(166327)),
                new MessageBuilder(StringResources.a(166271), StringResources.a(166252), null, null, null),
                new MessageBuilder(StringResources.a(166207), StringResources.a(166176), null, StringResources.a(166802), StringResources.a(165625)),
                new MessageBuilder(StringResources.a(165559), StringResources.a(165538), null, StringResources.a(166713), StringResources.a(165447)),
                new MessageBuilder(StringResources.a(165427), StringResources.a(165854), null, StringResources.a(166802), StringResources.a(165871))
            };
            return licenses;
        }
    }
}
