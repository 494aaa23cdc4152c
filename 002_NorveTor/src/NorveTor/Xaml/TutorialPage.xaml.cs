/*
 * Builds a page whose close button does something different for each tutorial state passed in. The
 * client-file state shows a contact panel instead of a tutorial, and leaving is refused until its
 * image has been tapped. Every other known state adds the layout built by QuestionView and wires
 * the close button to its own destination.
 */
using System;
using App;
using NorveTor.Xaml;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NorveTor.Xaml
{
	public partial class TutorialPage : MyContentPage
	{
		/// <summary>
		/// Set only by tapping the client-contact image; OnClosePopupClicked reads it to choose
		/// between opening the client-file page and showing a reminder.
		/// </summary>
		private bool AcceptClientContactFlag = false;

		/// <summary>
		/// doNext is invoked only by the welcomeNow close button, so that state must receive a
		/// non-null action.
		/// </summary>
		public TutorialPage(Internal.EState state, Action doNext = null)
		{
			InitializeComponent();
			// there is no tutorial in this case
			if (state == Internal.EState.dossierClient)
			{
				MyButtonClosePopup.Clicked += OnClosePopupClicked;
				var tapGestureRecognizer = new TapGestureRecognizer();
				tapGestureRecognizer.Tapped += (object sender, EventArgs e) => {
					AcceptClientContactFlag = true;
					DisplayAlert("", "Vos renseignements n'ont pas encore été partagés avec l'installateur, vous pouvez le faire ultérieurement via le menu 'avancés' / 'demande de contact'", AppControls.TextButtonOk);
				};
				MyImageClientContact.GestureRecognizers.Add(tapGestureRecognizer);
				MyStackLayoutClientContact.IsVisible = true;
				// Returning here skips both the tutorial layout and the state switch below.
				return;
			}
			try
			{
				var TutorialContainer = QuestionView.Create(state, null, null).BuildLayout(this);
				switch (state)
				{
					case Internal.EState.createAnInstaller:
						MyButtonClosePopup.Clicked += (object sender, EventArgs e) => AccountHelper.NavigateToStartPage();
						MyButtonClosePopup.Text = AppControls.TextButtonSkipTutorial;
						break;

                    case Internal.EState.welcome:
                        MyButtonClosePopup.Clicked += (object sender, EventArgs e) =>
                        {
                            // Index of the page under this one is taken before popping, because
                            // PopAsync shrinks the stack. With four pages, count is 2 and the
                            // entry at index 2 is removed once the pop has finished.
                            var count = Navigation.NavigationStack.Count - 2;
                            Navigation.PopAsync();
                            Navigation.RemovePage(Navigation.NavigationStack[count]);
                        };
                        break;

					case Internal.EState.welcomeInstall:
						MyButtonClosePopup.Clicked += (object sender, EventArgs e) => AccountHelper.NavigateToStartPage(false);
						MyButtonSkipTutorial.Clicked += (object sender, EventArgs e) => AccountHelper.NavigateToStartPage();
						MyButtonSkipTutorial.IsVisible = true;
						break;

					case Internal.EState.forgotPass:
						// forgotPass hides the close button and attaches no close action.
						MyButtonClosePopup.IsVisible = false;
						break;

					case Internal.EState.settings:
						MyButtonClosePopup.Clicked += (object sender, EventArgs e) => MainApp.GetInstance().ShowSettings(null);
						break;

					case Internal.EState.welcomeNow:
						MyButtonClosePopup.Clicked += (object sender, EventArgs e) => doNext();
						break;

					// An unknown state throws here, and the catch below turns that into an alert,
					// so the page opens with no tutorial content added.
					default:
						throw new ArgumentException("Etat de tutoriel inconnu : " + (int)state);
				}
				MyStackLayoutTutorial.Children.Add(TutorialContainer);
			}
			catch (ArgumentException ex)
			{
				DisplayAlert(AppControls.TextErrorTitle, ex.Message, AppControls.TextButtonOk);
			}
		}

		private void OnClosePopupClicked(object sender, EventArgs e)
		{
			// Until the image has been tapped, the button only shows a reminder alert.
			if (AcceptClientContactFlag)
			{
				MainApp.GetInstance().MainPage.Navigation.PushAsync(new DossierClientCreationPage(null, false));
				return;
			}
			DisplayAlert("", "Veuillez d'abord prendre connaissance des informations ci-dessus", AppControls.TextButtonOk);
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();
		}
	}
} 
