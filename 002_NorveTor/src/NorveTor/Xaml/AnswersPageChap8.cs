using System;
using System.Collections.Generic;
using App;
using static App.FormFactory;
using NorveTor.Internal;


using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NorveTor.Xaml
{
	public partial class AnswersPageChap8 : AnswersPageBase
	{

		public AnswersPageChap8(QuestionStep diagFlux, StateTracker state, List<Question> answeredQuestions) :base(diagFlux,answeredQuestions)
		{
			InitializeComponent ();

			// Configurer le contenu du label résumé.
			lbl_conlusion_body.HtmlText = QuestionView.GetConclusion(GetConclusionKey(state), diagFlux.Session, null).questionData.Text;	// HTML
			// Links in the conclusion text open in the system browser with their href taken as an
			// absolute URI.
			lbl_conlusion_body.ActionTagTapped += (sender, args) =>
			{
				Xamarin.Forms.Device.OpenUri(new System.Uri(args.Href)); 
			};

			if(state.IsTracked((EState)ConstantProvider.Get(695))||state.IsTracked((EState)ConstantProvider.Get(692)))
			{
				btn_details.Text = "Je vois ces sanctions complémentaires";
				btn_details.IsVisible = ConstantProvider.Get(2) != 0;
			}
			if(state.IsTracked((EState)ConstantProvider.Get(692)))
			{
				btn_pdf.IsVisible = ConstantProvider.Get(2) != 0;
				btn_pdf.Clicked += (sender, args) => Navigation.PushAsync(new SynchronisationPage(_diagFlux, state, _answeredQuestions, true, true));
			}
			// This check comes after the sanction checks, so when both state sets are tracked this
			// label overrides the earlier one.
			if(state.IsTracked((EState)ConstantProvider.Get(685)))
			{
				btn_details.Text = "Je vois les autres points d'isolation possibles";
				btn_details.IsVisible = ConstantProvider.Get(2) != 0;
			}
		}




		/// <summary>
		/// The closing texts that conclude chapter 8, the ones the constructor checks: InstallerPipeline
		/// queues each of them last, has no rule for any, and their text alone carries the site's
		/// address (StringTable.ConfigText11), whose link the page opens.
		/// </summary>
		public static readonly EState[] Conclusions = { (EState)ConstantProvider.Get(695), (EState)ConstantProvider.Get(692), (EState)ConstantProvider.Get(685) };

		/// <summary>
		/// The conclusion the chapter reached: the closing text still pending in state, else the
		/// state's current one.
		/// </summary>
		public static EState GetConclusionKey(StateTracker state)
		{
			foreach (EState conclusion in Conclusions)
			{
				if (state.IsTracked(conclusion))
					return conclusion;
			}
			return state.GetCurrentState();
		}

		private void ShowProgress()
		{
			// Progress is refreshed whenever the page appears, using the questions answered so
			// far.
			MainApp.GetCurrentDossierClient().CreateChapitreWithResults(ConstantProvider.Get(7), _answeredQuestions, ConstantProvider.Get(7));
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();
			ShowProgress();
		}



		public void OnSummary(object sender, EventArgs args)
		{
			Navigation.PushAsync(new AnsweredQuestionsPage(_diagFlux,_answeredQuestions));
		}

		public void OnBackMainMenu(object sender, EventArgs args)
		{
			// Returning to the main menu goes through the shared holder instead of popping this
			// navigation stack.
			MainApp.GetInstance().RunOnMainThread(null);
		}

		public void OnAccount(object sender, EventArgs args)
		{
			AccountHelper.NavigateToStartPage();
		}
	}
}
