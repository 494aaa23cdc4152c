/*
 * Shows the version text and a tappable terms link. The user can go on to the login page only once
 * the terms switch is on.
 */
using System;
using App;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NorveTor.Xaml
{
	public partial class WelcomePage : NoNavigationContentPage
	{
		public WelcomePage()
		{
			InitializeComponent();

			version.Text = string.Format(AppControls.TextWelcomeVersion, StringTable.ConfigText1);

			var versionName = Plugin.VersionTracking.CrossVersionTracking.Current;
			

			var tapGestureRecognizerTerms = new TapGestureRecognizer();
			tapGestureRecognizerTerms.Tapped += (s, e) => {
				// Tapping the conditions label opens the URI held in StringTable.ConfigText7.
				Device.OpenUri(new Uri(StringTable.ConfigText7));
			};
			labelGeneralConditions.GestureRecognizers.Add(tapGestureRecognizerTerms);
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();
		}


		public void OnContinuer(object sender, EventArgs args)
		{
			// With the switch off, an alert is shown and no page is pushed.
			if (!CheckBoxAcceptGeneralConditions.IsToggled)
			{
				DisplayAlert(AppControls.TextErrorTitle, AppControls.TextNeedToAcceptTerms, AppControls.TextButtonOk);
				return;
			}
			Navigation.PushAsync(new LoginPage());
		}
	}
} 
