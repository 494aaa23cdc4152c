/*
 * Shows a chapter's result page: it lays out QuestionView elements in stkLayout, records their
 * answers in the shared project, the answered-question list and the current client dossier, and
 * handles the page buttons. The first constructor creates a CommissioningPresenter and loads it in
 * the background. Once loaded, it shows the readings, records the alarms, and then shows either
 * the no-module layout or one open module with a continue button. The second constructor reuses an
 * existing presenter, so pages pushed from here skip the reload. All paths share _projet,
 * _answeredQuestions and _diagFlux from AnswersPageBase.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using App;
using NorveTor.Internal;
using Xamarin.Forms;
using NorveTor.Public;

namespace NorveTor.Xaml
{
    public partial class AnswersPageChap4 : AnswersPageBase
    {
        /// <summary>
        /// Created only when the project lacks the checked field kind after loading; OnContinuer
        /// reads its selected choice.
        /// </summary>
        private QuestionView builtModule;
        /// <summary>
        /// Set only by InitializeSansModules; when it is null, ResetDisplays commits nothing
        /// because AfficherInformationsChoix returns early on null.
        /// </summary>
        private QuestionView defaultConstructionModuleSM;
        /// <summary>
        /// Passed on to every AnswersPageChap4 pushed from this page, so they reuse its readings
        /// and alarms without refreshing again.
        /// </summary>
        private CommissioningPresenter moteur_pour_simu_sans_modifier;

        public AnswersPageChap4(QuestionStep diagFlux,
        List<FormFactory.Question> answeredQuestions) : base(diagFlux, answeredQuestions)
        {
            InitializeComponent();

            // Uses _projet from the base constructor, which has already run by this point.
            moteur_pour_simu_sans_modifier = new CommissioningPresenter(_projet, answeredQuestions, this);
            
            // LoadModuleJson is async void, so the constructor returns before loading ends; its
            // failures are handled inside it, not here.
            LoadModuleJson();
        }

        private async void LoadModuleJson()
        {
            try
            {
                // Refresh runs on a pool thread; the await resumes on the captured UI context, so
                // the view updates that follow run on the main thread.
                await Task.Run(() => TrierColumns());
                lblError.IsVisible = false;
                UpdateProjectDisplayAndAnsweredQuestionsAccordingToModuleDisplayed();
            }
            catch (Exception ex)
            {
                lblError.IsVisible = false;
                StackLayout errorLayout = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Padding = Constants.PADDING,
                    BackgroundColor = Constants.COLOR_ACCENT_LIGHT
                };
                // The label's action tag opens a support-mail URI built from the exception
                // message, so the user can report the failure.
                Forms9Patch.Label errorLabel = new Forms9Patch.Label
                {
                    HtmlText = string.Format(StringResources.a(168542), StringTable.ConfigText14),
                    FontSize = Constants.FONTSIZE_NORMAL,
                    VerticalOptions = LayoutOptions.Center,
                    LineBreakMode = LineBreakMode.WordWrap
                };
                errorLabel.ActionTagTapped += (s, e) => Device.OpenUri(new Uri(AccountHelper.BuildSupportMailBody(ex.Message)));
                errorLayout.Children.Add(errorLabel);
                stkLayout.Children.Add(errorLayout);
                // Even after a failure, the more-products and PDF buttons are offered so the user
                // can still go on.
                btnMoreProducts.IsVisible = true;
                btnPdfDoc.IsVisible = true;
            }
        }

        /// <summary>
        /// When P186 is false, only the presenter's alarms and two buttons are shown; when true,
        /// the no-module layout with every button is built.
        /// </summary>
        public AnswersPageChap4(QuestionStep diagFlux,
        List<FormFactory.Question> answeredQuestions, CommissioningPresenter moteur, bool P186 = false) : base(diagFlux, answeredQuestions)
        {
            InitializeComponent();
            moteur_pour_simu_sans_modifier = moteur;
            lblError.IsVisible = false;
            if (!P186)
            {
                InitializeAvecModules();
                btnMoreProducts.IsVisible = true;
                btnPdfDoc.IsVisible = true;
            }
            else
                InitializeSansModules();
        }

        /// <summary>
        /// The open view is refreshed from the project before its layout is built, then a
        /// Shot-state header is appended and the chapter results are regenerated.
        /// </summary>
        private void InitializeSansModules()
        {
            defaultConstructionModuleSM = QuestionView.Create(EState.Open, _projet, null);
            _projet.RefreshState(defaultConstructionModuleSM);
            defaultConstructionModuleSM.BuildLayout(this);
            AddElementToBeDisplayed(defaultConstructionModuleSM);
            AddElementToBeDisplayed(QuestionView.Create(EState.Shot, _projet, null));
            btnSummary.IsVisible = true;
            btnMoreProducts.IsVisible = true;
            btnBackMainMenu.IsVisible = true;
            btnPdfDoc.IsVisible = true;
            AnalyseReponses();
        }

        /// <summary>
        /// Commits with ignoreErrors false, so an ArgumentException reaches the calling button
        /// handler.
        /// </summary>
        private void ResetDisplays()
        {
            AfficherInformationsChoix(defaultConstructionModuleSM, false);
            AnalyseReponses();
        }

        private void UpdateProjectDisplayAndAnsweredQuestionsAccordingToModuleDisplayed()
        {
            // Readings are shown and committed; alarms are only committed here and are shown by
            // InitializeAvecModules on pages pushed later.
            foreach (QuestionView m in moteur_pour_simu_sans_modifier.GetReadings())
            {
                AddElementToBeDisplayed(m);
                AfficherInformationsChoix(m, true);
            }
            foreach (QuestionView m in moteur_pour_simu_sans_modifier.GetAlarms())
            {
                AfficherInformationsChoix(m, true);
            }
            // If the project already has this field kind, the no-module layout replaces the
            // continue flow, and builtModule stays null.
            if (_projet.HasFieldKind((RecordState)ConstantProvider.c(60), (FieldFlags)ConstantProvider.c(7)))
            {
                InitializeSansModules();
                return;
            }
            builtModule = QuestionView.Create(EState.Open, _projet, null);
            builtModule.BuildLayout(this);
            AddElementToBeDisplayed(builtModule);
            btnContinuer.IsVisible = true;
        }

        private void InitializeAvecModules()
        {
            foreach (var assemblageDisplayed in moteur_pour_simu_sans_modifier.GetAlarms())
            {
                AddElementToBeDisplayed(assemblageDisplayed);
            }
        }

        /// <summary>
        /// A view whose mainStack is already built is reused; otherwise only its header is built,
        /// and none at all for the state excluded below.
        /// </summary>
        private void AddElementToBeDisplayed(QuestionView pap)
        {
            Xamarin.Forms.StackLayout b = pap.mainStack;
            if (b != null)
                stkLayout.Children.Add(pap.mainStack);
            else
            {
                if (pap.GetState() != (EState)ConstantProvider.c(858))
                    stkLayout.Children.Add(pap.BuildHeader(this));
            }
        }

        /// <summary>
        /// Commits one view's answer. A Quitte view stores its selected choice id and subtitle; any
        /// other state goes to ProcessState. The question is added to _answeredQuestions at most
        /// once, then sent to the current dossier.
        /// </summary>
        private void AfficherInformationsChoix(QuestionView produit, bool ignoreErrors = true)
        {
            QuestionView r = produit;
            if (r == null)
                return;
            if (r.GetKind() == RecordState.Unknown)
                return;
            try
            {
                EState t = r.GetState();
                if (t == EState.Quitte)
                {
                    _projet.SetState(r.GetKind(), new QuestionView.Answer
                    {
                        Id = r.questionData.Choices[r.selectedIndex].ChoiceId,
                        ThirdText = r.questionData.Subtitle
                    });
                }
                else
                {
                    _projet.ProcessState(r);
                }
                if (!_answeredQuestions.Contains(r.questionData))
                {
                    _answeredQuestions.Add(r.questionData);
                }
                MainApp.GetCurrentDossierClient().setReponses(_diagFlux, new List<FormFactory.Question> { r.questionData }, -1);
            }
            catch (ArgumentException ex)
            {
                if (!ignoreErrors)
                    throw ex;
            }
        }

        private void AnalyseReponses()
        {
            MainApp.GetCurrentDossierClient().CreateChapitreWithResults(ConstantProvider.c(5), _answeredQuestions, ConstantProvider.c(5));
        }
        // When the summary button is clicked
        public void OnSummary(object sender, EventArgs args)
        {
            Navigation.PushAsync(new AnsweredQuestionsPage(_diagFlux, _answeredQuestions));
        }

        // When the backmainmenu button is clicked
        public void OnBackMainMenu(object sender, EventArgs args)
        {
            ResetDisplays();
            MainApp.GetInstance().RunOnMainThread(null);
        }

        // When the term button is clicked
        public void OnContinuer(object sender, EventArgs args)
        {
            try
            {
                // Commits strictly, so an invalid choice ends in the alert below before any
                // navigation.
                AfficherInformationsChoix(builtModule, false);
                // The Index of the first Quitte answer is used as a position in the navigation
                // stack.
                int ikp = nth_element_sequence_that_include_not_stop();
                if (ikp != -1)
                {
                    // Only the first Quitte module on that ChoicePage gets the new answer.
                    foreach (var module in ((ChoicePage)Navigation.NavigationStack[ikp]).getListQUI())
                    {
                        if (module.GetState() != EState.Quitte)
                            continue;
                        module.SetAnswer(new QuestionView.Answer { Id = (FieldFlags)ConstantProvider.c(7) });
                        break;
                    }
                    // Removes the pages above ikp except the current one, then pops the current
                    // one. With 6 pages and ikp 2, pages 4 and 3 are removed, the pop drops page
                    // 5, and page 2 is left on top.
                    for (int i = Navigation.NavigationStack.Count - 2; i > ikp; i -= 1)
                    {
                        Navigation.RemovePage(Navigation.NavigationStack[i]);
                    }

                    Navigation.PopAsync();
                }
                else if ((int)builtModule.questionData.Choices[builtModule.selectedIndex].ChoiceId != 1)
                    Navigation.PushAsync(new AnswersPageChap4(_diagFlux, _answeredQuestions, moteur_pour_simu_sans_modifier, true));
            }
            catch (Exception e)
            {
                DisplayAlert(NorveTor.Chap4_V07.Resources.Values["TITLE_STANDARD_001b"], e.Message, NorveTor.Chap4_V07.Resources.Values["BUTTON_CANCEL"]);
            }
        }

        /// <summary>
        /// The foreach returns on its first element, so this gives the Index of the earliest Quitte
        /// answer in list order, or -1 when there is none.
        /// </summary>
        private int nth_element_sequence_that_include_not_stop()
        {
            foreach (var m in from FormFactory.Question ai in _answeredQuestions
                              where ai.State == EState.Quitte
                              select ai.Index)
                return m;
            return -1;
        }

        public void OnMoreResults(object sender, EventArgs args)
        {
            ResetDisplays();
            // P186 defaults to false, so the pushed page shows the alarms with the more-products
            // and PDF buttons.
            Navigation.PushAsync(new AnswersPageChap4(_diagFlux, _answeredQuestions, moteur_pour_simu_sans_modifier));
        }

        // When the PDF button is clicked
        public void OnPDF(object sender, EventArgs args)
        {
            ResetDisplays();
            User u = DatabaseSetup.GetUserByServerId(MainApp.GetInstance().userEmail);
            // A missing user or an incomplete profile shows the Partial popup instead of
            // synchronising.
            if (u != null && u.isProfileComplete())
            {
                // The user is recorded as an answered question, so the chapter results regenerated
                // next include the server id and name.
                QuestionView d = new QuestionView(FormFactory.CreateUserChoices());
                d.BuildLayout(this);
                d.SetAnswer(new QuestionView.Answer
                {
                    Id = (FieldFlags)u.IdServer,
                    FirstText = u.NomPrenom
                });
                AfficherInformationsChoix(d, false);
                AnalyseReponses();
                Navigation.PushAsync(new SynchronisationPage(_diagFlux, new StateTracker(EState.Shot), _answeredQuestions, true, true));
                return;
            }
            showPopup(EState.Partial, _projet);
        }

        private void TrierColumns()
        {
            // Called on a pool thread from LoadModuleJson, so it must not touch the view.
            moteur_pour_simu_sans_modifier.Refresh();
        }
    }
}
