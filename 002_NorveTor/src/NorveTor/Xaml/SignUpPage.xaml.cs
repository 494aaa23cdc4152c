using NorveTor.Model;
using Xamarin.Auth;
using Xamarin.Forms.Xaml;
using System;
using Xamarin.Forms;


namespace NorveTor.Xaml
{
    public partial class SignUpPage : MyContentPage
    {
        public SignUpPage()
        {
            InitializeComponent();
           
            var tapGestureRecognizer = new TapGestureRecognizer();
            tapGestureRecognizer.Tapped += (s, e) =>
            {
                DisplayAlert("", "Ici, va s'afficher un texte informatif sur l'utilisation de vos données personnelles et notamment nos engagements en la matière demandés par la réglementation", "OK");
            };
            infoimg.GestureRecognizers.Add(tapGestureRecognizer);

        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }

      


        /// <summary>
        /// Handler for the sign-up button. Checks run in order and each failure shows one alert and
        /// returns, so the user only ever sees the first problem found.
        /// </summary>
        async void GoValidate(object sender, EventArgs e)
        {
            var email = this.textemail.Text?.Trim();

            if (email == null || email.Length < 4)
            {
                DisplayAlert("Erreur", "Il faut saisir une adresse email valide.", "OK");
                return;
            }
            if (textpw.Text == null || textpw.Text.Length < 1)
            {
                DisplayAlert("Erreur", "Le mot de passe est vide", "OK");
                return;
            }
            // Both fields must be non-null and identical; an empty confirmation against a filled
            // password fails here.
            if ((textpw.Text == null || textpw2.Text == null) || textpw.Text != textpw2.Text)
            {
                DisplayAlert("Erreur", "Les mot de passe sont différents.", "OK");
                return;
            }
            if (!emailvalidator.IsValid)
            {
                DisplayAlert("Erreur", "L'adresse email est incorrecte.", "OK");
                return;
            }

            // The button is disabled during the server call so a second tap cannot submit the
            // registration twice; its caption is saved to restore afterwards.
            var label = OK.Text;
            OK.Text = "Patientez... Encore qq instants...";
            OK.IsEnabled = false;

            var retour = await UserHelper.SubmitUserOnServer(this, true, email, textpw.Text, textpseudo.Text);//On soumet l'inscription

            // The confirmation code is e-mailed only when the server accepted the registration.
            if (retour == true)
            {
                await UserHelper.SendCode();//On envoie l'email
            }

            // Restored whatever the result, so a failed sign-up can be retried.
            OK.Text = label;
            OK.IsEnabled = true;

        }
    }





}
