/*
 * Runs the sign-up form. Tapping the info image shows a notice about personal data use. GoValidate
 * checks the email and both password fields in turn, then submits them with the pseudonym through
 * WebServices.SignInUp. While that call runs, the OK button is disabled and relabelled. On a true
 * result the tutorial is loaded, and the button is then restored.
 */
using NorveTor.Public;
using App;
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

      


        async void GoValidate(object sender, EventArgs e)
        {
            // Trimming first keeps surrounding spaces out of the four-character minimum and the
            // submitted address, while ?. leaves an empty field as null; for example, " a@b "
            // trims to three characters and is rejected.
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
            if ((textpw.Text == null || textpw2.Text == null) || textpw.Text != textpw2.Text)
            {
                DisplayAlert("Erreur", "Les mot de passe sont différents.", "OK");
                return;
            }
            // The format validator is checked last, so length and password messages appear before
            // it.
            if (!emailvalidator.IsValid)
            {
                DisplayAlert("Erreur", "L'adresse email est incorrecte.", "OK");
                return;
            }

            // The label is saved so it can be restored after the await, and disabling the button
            // stops a second submission meanwhile.
            var label = OK.Text;
            OK.Text = "Patientez... Encore qq instants...";
            OK.IsEnabled = false;

            var retour = await WebServices.SignInUp(true, textpseudo.Text, textpw.Text, email, this);//On soumet l'inscription

            // Once the server accepted the registration, the new account is signed in and goes on
            // as after a sign-in (LoginPage); the server sends no confirmation code.
            if (retour == true)
            {
                await AccountHelper.LoadTutorialAsync();
            }

            OK.Text = label;
            OK.IsEnabled = true;

        }
    }





}
