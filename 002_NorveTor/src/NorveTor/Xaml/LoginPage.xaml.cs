using System;
using App;
using NorveTor.Public;
using Xamarin.Forms;

namespace NorveTor.Xaml
{
	/// <summary>
	/// Sign-in page. It also leads to the sign-up and forgotten-password pages, which nothing else
	/// opens.
	/// </summary>
	public partial class LoginPage : MyContentPage
	{
		public LoginPage() : this(null)
		{
		}

		/// <summary>
		/// A message (why the automatic synchronisation did not run) is shown above the form.
		/// </summary>
		public LoginPage(string message)
		{
			InitializeComponent();
			if (!string.IsNullOrEmpty(message))
				addAlertMessage(layoutMessage, message);
		}

		/// <summary>
		/// An empty login is refused before any request. After a successful sign-in the data are
		/// loaded and the full synchronisation page replaces this one.
		/// </summary>
		async void OnLogin(object sender, EventArgs e)
		{
			var login = textlogin.Text?.Trim();
			if (string.IsNullOrEmpty(login))
			{
				DisplayAlert(AppControls.TextErrorTitle, "Il faut saisir votre identifiant.", AppControls.TextButtonOk);
				return;
			}

			// The button is disabled during the server call so a second tap cannot sign in twice.
			var label = BtnLogin.Text;
			BtnLogin.Text = "Connexion en cours...";
			BtnLogin.IsEnabled = false;
			var retour = await WebServices.SignInUp(false, login, textpw.Text, null, this);
			BtnLogin.Text = label;
			BtnLogin.IsEnabled = true;

			if (retour)
			{
				try
				{
					await AccountHelper.LoadTutorialAsync();
				}
				catch (Exception ex)
				{
					DisplayError(ex);
				}
			}
		}

		void OnSignUp(object sender, EventArgs e)
		{
			Navigation.PushAsync(new SignUpPage());
		}

		void OnForgotPass(object sender, EventArgs e)
		{
			Navigation.PushAsync(new ForgotPassPage());
		}
	}
}
