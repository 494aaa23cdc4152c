/*
 * Asks the server to send a password-reset mail to the typed address, then opens the tutorial page
 * in its forgot-password state.
 */
using System;
using App;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NorveTor.Xaml
{
	public partial class ForgotPassPage : MyContentPage
	{
		public ForgotPassPage()
		{
			InitializeComponent();
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();
		}

		async public void OnSendMail(object sender, EventArgs args)
		{
			var mail = emailEntry.Text?.Trim();
			// No text, or trimmed text under four characters, is rejected before any request is
			// made.
			if (mail == null || mail.Length < 4)
			{
				DisplayAlert(AppControls.TextErrorTitle, AppControls.TextNeedValidEmailAddress, AppControls.TextButtonOk);
				return;
			}
			// The label is kept so that the button can be restored after success or after any
			// caught failure.
			var text = BtnForgotPass.Text;
			BtnForgotPass.Text = "un mail va vous être envoyé...";
			BtnForgotPass.IsEnabled = false;
			try
			{
				await Public.WebServices.ForgotPassword(this, mail);
				await Navigation.PushAsync(new TutorialPage(Internal.EState.forgotPass));
			}
			catch (Refit.ApiException apiEx)
			{
				// A 404 reply gets a specific message; any other API error goes to the generic
				// error display.
				if (apiEx.StatusCode == System.Net.HttpStatusCode.NotFound)
					DisplayAlert(AppControls.TextErrorTitle, AppControls.TextCanNotSendEmail, AppControls.TextButtonOk);
				else
					DisplayError(apiEx);
			}
			catch (Exception ex)
			{
				DisplayError(ex);
			}
			BtnForgotPass.Text = text;
			BtnForgotPass.IsEnabled = true;
		}
	}
} 
