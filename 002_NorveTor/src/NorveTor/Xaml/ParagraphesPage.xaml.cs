/*
 * Shows a list of questionnaire sections and opens a page of questions for the one the user picks.
 * It can also open a section given to the constructor on its own. The constructor stores the
 * current report from MainApp in a QuestionStep and wires the list's tap events. goToQuestion maps
 * a section state to an ordered list of questions from FormFactory, passing builders the stored
 * report or its State. It then pushes a ParagraphesQuestionsPage with that list. OnAppearing opens
 * the section passed in, at most once, and fills the list the first time the page appears.
 */
using System;
using System.Collections.Generic;
using App;
using NorveTor.Internal;
using NorveTor.Ressource;
using Xamarin.Forms;

namespace NorveTor.Xaml
{
    public partial class ParagraphesPage : MyContentPage
    {
        /// <summary>
        /// Row model for the section list: a label plus the section state that a tap on the row
        /// opens.
        /// </summary>
        public class Item
        {
            /// <summary>
            /// Label of the row, read once from menu_item_title when the Item is built; later
            /// changes to that resource don't reach an existing Item.
            /// </summary>
            public string Text { get; set; }
            /// <summary>
            /// Section state the tap handler passes to goToQuestion; it is also the key for the
            /// page title.
            /// </summary>
            public EState _id;

            public Item(EState id)
            {
                // The title is looked up by the same state that becomes _id, so a row's label and
                // the title of the page it opens come from the same resource entry.
                Text = menu_item_title.GetString(id);
                _id = id;
            }
        }

        /// <summary>
        /// Holds the report that every goToQuestion call reads through Session.
        /// </summary>
        QuestionStep _step;
        /// <summary>
        /// Section to open by itself when the page first appears; NONE means none is pending.
        /// OnAppearing sets it back to NONE once used.
        /// </summary>
        EState fromParent;

        /// <summary>
        /// With the default NONE the page only shows the list. Any other state makes OnAppearing
        /// push that section's questions right away.
        /// </summary>
        public ParagraphesPage(EState state = EState.NONE)
        {
            // Must run before listView is touched: it loads the XAML and assigns the named
            // controls, so listView is null until then.
            InitializeComponent();
            // The report is taken once, when the page is created. If MainApp later holds a
            // different report, this page keeps the one it captured.
            _step = new InstallStepHandler();
            _step.Session = MainApp.GetInstance().clientState;
            fromParent = state;
            // Clearing the selection leaves no row highlighted after a tap. Navigation is not done
            // here but through ItemTapped, which fires on every tap, even of the row tapped last.
            listView.ItemSelected += (sender, e) =>
            {
                ((ListView)sender).SelectedItem = null; // de-select the row
            };
            // Tapping a row is the only path from the list to a section's questions.
            listView.ItemTapped += ListView_ItemTapped;
        }

        /// <summary>
        /// Builds the question list for one section and pushes it; step picks the section and title
        /// is shown on the new page. The report p passes to builders in two forms: some take the
        /// whole report, some only p.State, and the rest take nothing.
        /// </summary>
        void goToQuestion(EState step, String title)
        {
            List<FormFactory.Question> pl = new List<FormFactory.Question>();
            // Read on each call, so every section built from this page uses the report captured in
            // the constructor.
            ProjectReport p = _step.Session;
            // Each case builds its section's questions in display order, so the order of the Add
            // calls is the order shown on the page. A state with no case here, for example E1,
            // NONE or FORMULAIREA, leaves the list empty, and a page is still pushed with no
            // questions. A question whose builder the code lacks only carries its state
            // (FormFactory.CreateStatePage): the state at which QuestionView.Create reaches it, or,
            // for the questions listed only here, the section's own.
            switch (step)
            {
                // Longest section; builders taking p read the whole report, those taking p.State
                // get only its state.
                case EState.DESCRIPTION:
                    pl.Add(FormFactory.CreateConfirmPage());
                    pl.Add(FormFactory.CreateClosingPage());
                    pl.Add(FormFactory.CreateInfoPage());
                    pl.Add(FormFactory.CreateChoicePage());
                    pl.Add(FormFactory.CreateClosingPage2());
                    pl.Add(FormFactory.BuildOptionListPage(p));
                    pl.Add(FormFactory.BuildLifestylePage());
                    pl.Add(FormFactory.BuildSleepPage());
                    // The state is computed by adding a fixed offset to ConstantProvider.c(43) and
                    // casting; a C# cast to an enum does not check that the sum names a defined
                    // EState member.
                    pl.Add(FormFactory.CreateStatePage((EState)(ConstantProvider.c(43) + 224)));
                    pl.Add(FormFactory.BuildConfirmSection());
                    pl.Add(FormFactory.CreateDetailsForVisit(p.State));
                    pl.Add(FormFactory.BuildSummarySection(p));
                    pl.Add(FormFactory.CreateSummaryPage(p));
                    pl.Add(FormFactory.BuildDefaultStatusPage());
                    pl.Add(FormFactory.BuildRetryPage());
                    pl.Add(FormFactory.BuildSurveyPage());
                    pl.Add(FormFactory.BuildStartForm(p));
                    pl.Add(FormFactory.CreateStatePage((EState)(ConstantProvider.c(43) + 26)));
                    pl.Add(FormFactory.BuildResumeForm(p));
                    pl.Add(FormFactory.BuildDraftForm());
                    pl.Add(FormFactory.BuildReviewForm());
                    pl.Add(FormFactory.BuildSubmitForm());
                    pl.Add(FormFactory.BuildConfirmForm());
                    pl.Add(FormFactory.CreateDefaultSection());
                    pl.Add(FormFactory.CreateAlternateSection());
                    pl.Add(FormFactory.BuildPaymentForm());
                    pl.Add(FormFactory.CreateDetailsPage2(p));
                    pl.Add(FormFactory.CreateStatePage((EState)(ConstantProvider.c(43) + 337)));
                    pl.Add(FormFactory.BuildRecordForm(p.State));
                    pl.Add(FormFactory.BuildSearchForm(p.State));
                    pl.Add(FormFactory.CreateHeaderPrompt());
                    pl.Add(FormFactory.CreateStatePage((EState)(ConstantProvider.c(43) + 17)));
                    pl.Add(FormFactory.CreateShortPrompt());
                    pl.Add(FormFactory.CreateStatePage((EState)(ConstantProvider.c(43) + 19)));
                    break;
                // Five of the seven builders here take the whole report, one takes only its state,
                // and one takes no argument.
                case EState.VERIFICATION:
                    pl.Add(FormFactory.CreateDetailsPage(p));
                    pl.Add(FormFactory.CreateSummary());
                    pl.Add(FormFactory.CreateQuestionnaireYes(p.State));
                    pl.Add(FormFactory.CreatePatientSurvey(p));
                    pl.Add(FormFactory.CreateContactSurvey(p));
                    pl.Add(FormFactory.CreateHistoryForm(p));
                    pl.Add(FormFactory.CreateMeasurementPage(p));
                    break;
                // The two state pages below use consecutive offsets (130, 131), so they carry two
                // adjacent computed states.
                case EState.C2:
                    pl.Add(FormFactory.CreateEmptyForm());
                    pl.Add(FormFactory.CreateSecondReview(p));
                    pl.Add(FormFactory.CreateOptionsPage2());
                    pl.Add(FormFactory.CreateStatePage((EState)(ConstantProvider.c(43) + 130)));
                    pl.Add(FormFactory.CreateStatePage((EState)(ConstantProvider.c(43) + 131)));
                    pl.Add(FormFactory.CreateFieldsPage(p));
                    pl.Add(FormFactory.BuildMultiChoiceSection());
                    pl.Add(FormFactory.CreateTotalsPage(p.State));
                    pl.Add(FormFactory.CreateErrorPage2(p));
                    pl.Add(FormFactory.CreateAddressPage(p));
                    pl.Add(FormFactory.CreateConfirmPage3());
                    pl.Add(FormFactory.CreateReviewPage2());
                    pl.Add(FormFactory.CreateIntroPage3());
                    break;
                // Opens with CreateErrorForm(p.State), while the E1E2 section calls
                // CreateErrorForm(p); the argument type picks which overload runs.
                case EState.C3:
                    pl.Add(FormFactory.CreateErrorForm(p.State));
                    pl.Add(FormFactory.CreateWelcome());
                    pl.Add(FormFactory.CreateAcceptance());
                    pl.Add(FormFactory.CreateDecline());
                    pl.Add(FormFactory.CreateChoiceAccept());
                    pl.Add(FormFactory.CreateChoiceDecline());
                    pl.Add(FormFactory.CreateDefaultQuestion());
                    pl.Add(FormFactory.CreateDefaultTextQuestion());
                    pl.Add(FormFactory.CreateStatePage((EState)(ConstantProvider.c(43) + 321)));
                    // Each of these five identical calls adds its own entry, so C3 gets five
                    // questions in a row tagged with C3 itself, and the same again at the end of
                    // the section.
                    pl.Add(FormFactory.CreateStatePage(step));
                    pl.Add(FormFactory.CreateStatePage(step));
                    pl.Add(FormFactory.CreateStatePage(step));
                    pl.Add(FormFactory.CreateStatePage(step));
                    pl.Add(FormFactory.CreateStatePage(step));
                    pl.Add(FormFactory.CreateStatePage((EState)(ConstantProvider.c(43) + 168)));
                    pl.Add(FormFactory.CreateStatePage((EState)(ConstantProvider.c(43) + 169)));
                    pl.Add(FormFactory.CreateStatePage((EState)(ConstantProvider.c(43) + 170)));
                    pl.Add(FormFactory.CreateStatePage((EState)(ConstantProvider.c(43) + 47)));
                    pl.Add(FormFactory.CreateCodePrompt());
                    pl.Add(FormFactory.CreateInfoQuestion());
                    pl.Add(FormFactory.BuildSignatureForm());
                    pl.Add(FormFactory.BuildContactForm());
                    pl.Add(FormFactory.BuildClosingForm());
                    pl.Add(FormFactory.BuildAddressForm());
                    pl.Add(FormFactory.BuildIdentityForm());
                    pl.Add(FormFactory.BuildEmptyForm());
                    pl.Add(FormFactory.BuildDocumentSection(p));
                    pl.Add(FormFactory.CreateStatePage((EState)(ConstantProvider.c(43) + 180)));
                    pl.Add(FormFactory.BuildAttachmentSection(p));
                    pl.Add(FormFactory.BuildIntroSection());
                    pl.Add(FormFactory.CreateBlankForm2());
                    pl.Add(FormFactory.BuildChoiceSection());
                    pl.Add(FormFactory.BuildRatingSection());
                    pl.Add(FormFactory.CreateStatePage(step));
                    pl.Add(FormFactory.CreateStatePage(step));
                    pl.Add(FormFactory.CreateStatePage(step));
                    pl.Add(FormFactory.CreateStatePage(step));
                    pl.Add(FormFactory.CreateStatePage(step));
                    break;
                // Same pattern as C3: one computed state page, then five separate entries tagged
                // with C4 itself, before the built pages.
                case EState.C4:
                    pl.Add(FormFactory.CreateStatePage((EState)(ConstantProvider.c(43) + 149)));
                    pl.Add(FormFactory.CreateStatePage(step));
                    pl.Add(FormFactory.CreateStatePage(step));
                    pl.Add(FormFactory.CreateStatePage(step));
                    pl.Add(FormFactory.CreateStatePage(step));
                    pl.Add(FormFactory.CreateStatePage(step));
                    pl.Add(FormFactory.CreateStatePage((EState)(ConstantProvider.c(43) + 143)));
                    pl.Add(FormFactory.BuildIntroPage());
                    pl.Add(FormFactory.BuildChoicePage());
                    pl.Add(FormFactory.BuildFormPage());
                    pl.Add(FormFactory.CreateStatePage((EState)(ConstantProvider.c(43) + 147)));
                    pl.Add(FormFactory.BuildSubjectPage(p));
                    pl.Add(FormFactory.BuildReviewPage(p));
                    pl.Add(FormFactory.BuildConfirmationPage(p));
                    pl.Add(FormFactory.BuildErrorPage(p));
                    pl.Add(FormFactory.BuildSummaryPage(p));
                    pl.Add(FormFactory.CreateStatePage((EState)(ConstantProvider.c(43) + 151)));
                    pl.Add(FormFactory.BuildRatingPage(p));
                    pl.Add(FormFactory.BuildNotePage());
                    pl.Add(FormFactory.BuildConfirmPage());
                    break;
                // Largest section by question count. It mixes builders taking the report, builders
                // taking its state and builders taking nothing.
                case EState.D1:
                    // The same builder call also appears in the C2 section. Each section builds its
                    // own instance from its own call.
                    pl.Add(FormFactory.CreateTotalsPage(p.State));
                    pl.Add(FormFactory.CreateStandardOptionalSection());
                    pl.Add(FormFactory.CreateNamedPrompt());
                    pl.Add(FormFactory.CreateLabeledPrompt());
                    pl.Add(FormFactory.CreateLocalizedOptionalSection(p.State));
                    pl.Add(FormFactory.CreateRecordForm2(p));
                    pl.Add(FormFactory.CreateNoticeForm(p));
                    pl.Add(FormFactory.CreateLinkedInfoForm(p));
                    pl.Add(FormFactory.CreateContactForm(p));
                    pl.Add(FormFactory.CreateLinkedContactForm(p));
                    pl.Add(FormFactory.CreateStatePage((EState)(ConstantProvider.c(43) + 357)));
                    pl.Add(FormFactory.CreateAddressForm(p));
                    pl.Add(FormFactory.CreateListForm(p));
                    pl.Add(FormFactory.CreateListPageForm(p));
                    pl.Add(FormFactory.BuildDetailChoicePage());
                    pl.Add(FormFactory.BuildProductChoicePage(p.State));
                    pl.Add(FormFactory.BuildTwoOptionPage());
                    pl.Add(FormFactory.BuildPrimaryYesNoPage());
                    pl.Add(FormFactory.BuildSecondaryYesNoPage());
                    pl.Add(FormFactory.BuildLocationPage());
                    pl.Add(FormFactory.BuildOnsetPage());
                    pl.Add(FormFactory.BuildInfoChoicePage());
                    // The only entry in D1 that carries the section's own state rather than a
                    // computed one.
                    pl.Add(FormFactory.CreateStatePage(step));
                    pl.Add(FormFactory.BuildInfoListPage());
                    pl.Add(FormFactory.BuildSummaryForProduct(p.State));
                    pl.Add(FormFactory.CreateSummaryForm2(p.State));
                    pl.Add(FormFactory.BuildSessionPage(p));
                    pl.Add(FormFactory.BuildFieldInputPage());
                    pl.Add(FormFactory.BuildLicensePage());
                    pl.Add(FormFactory.CreateBlankForm());
                    pl.Add(FormFactory.CreateScoredForm());
                    pl.Add(FormFactory.CreateAccessSection(p));
                    pl.Add(FormFactory.CreateDefaultAccessSection());
                    pl.Add(FormFactory.CreateRecordSection(p));
                    pl.Add(FormFactory.CreateDefaultRecordSection());
                    pl.Add(FormFactory.CreateSummarySection(p));
                    pl.Add(FormFactory.CreateDefaultSummarySection());
                    pl.Add(FormFactory.CreateReviewSection(p));
                    pl.Add(FormFactory.CreateStatePage((EState)(ConstantProvider.c(43) + 234)));
                    pl.Add(FormFactory.CreateDefaultReviewSection());
                    pl.Add(FormFactory.CreateStatePage((EState)(ConstantProvider.c(43) + 320)));
                    pl.Add(FormFactory.CreateFinalSection());
                    pl.Add(FormFactory.CreateFourChoiceForm());
                    pl.Add(FormFactory.CreateStatePage((EState)(ConstantProvider.c(43) + 318)));
                    pl.Add(FormFactory.BuildFeedbackPage(p));
                    pl.Add(FormFactory.CreateFiveChoiceForm());
                    pl.Add(FormFactory.CreateThreeChoiceForm());
                    pl.Add(FormFactory.CreateMultiChoiceForm());
                    pl.Add(FormFactory.CreateGreetingForm(p));
                    pl.Add(FormFactory.CreatePromptForm());
                    // CreateContactForm is also called with p earlier in this section. The
                    // argument list picks the overload, so these are two different questions.
                    pl.Add(FormFactory.CreateContactForm());
                    pl.Add(FormFactory.CreateOptionsForm());
                    pl.Add(FormFactory.CreateSignatureForm());
                    pl.Add(FormFactory.CreateScrollPanelForm());
                    pl.Add(FormFactory.CreatePaymentForm());
                    pl.Add(FormFactory.CreateDefaultForm());
                    pl.Add(FormFactory.CreateCheckoutChoices());
                    pl.Add(FormFactory.CreateConfirmationChoices());
                    pl.Add(FormFactory.CreateChoiceWithInfo());
                    pl.Add(FormFactory.CreateInfoChoicePrompt());
                    // Offsets 378 to 382 give five consecutive computed states.
                    // CreateSummaryForVisit sits between the third and fourth, and the list keeps
                    // that order.
                    pl.Add(FormFactory.CreateStatePage((EState)(ConstantProvider.c(43) + 378)));
                    pl.Add(FormFactory.CreateStatePage((EState)(ConstantProvider.c(43) + 379)));
                    pl.Add(FormFactory.CreateStatePage((EState)(ConstantProvider.c(43) + 380)));
                    pl.Add(FormFactory.CreateSummaryForVisit(p.State));
                    pl.Add(FormFactory.CreateStatePage((EState)(ConstantProvider.c(43) + 381)));
                    pl.Add(FormFactory.CreateStatePage((EState)(ConstantProvider.c(43) + 382)));
                    break;
                // Two computed state pages (offsets 34 and 36) bracket CreateSetupState at the
                // head of this section.
                case EState.D2:
                    pl.Add(FormFactory.CreateStatePage((EState)(ConstantProvider.c(43) + 34)));
                    pl.Add(FormFactory.CreateSetupState());
                    pl.Add(FormFactory.CreateStatePage((EState)(ConstantProvider.c(43) + 36)));
                    pl.Add(FormFactory.CreateSubjectPage(p.State));
                    pl.Add(FormFactory.CreateSignInForm());
                    pl.Add(FormFactory.CreateTutorialPrompt());
                    pl.Add(FormFactory.CreateSummaryForm(p.State));
                    pl.Add(FormFactory.CreateInitialForm());
                    pl.Add(FormFactory.CreateFeedbackPrompt());
                    pl.Add(FormFactory.CreateProfileForm());
                    pl.Add(FormFactory.CreateExportForm(p));
                    pl.Add(FormFactory.CreateArchiveForm());
                    pl.Add(FormFactory.CreateLinkForm(p));
                    pl.Add(FormFactory.CreateNotificationForm());
                    pl.Add(FormFactory.CreateDetailForm(p));
                    pl.Add(FormFactory.CreateRetryForm());
                    pl.Add(FormFactory.CreateGuideForm());
                    pl.Add(FormFactory.CreateReminderForm());
                    break;
                // Shortest section with builders: two pages, both built from the whole report.
                case EState.D3:
                    pl.Add(FormFactory.BuildRespondentSummaryPage(p));
                    pl.Add(FormFactory.BuildRespondentDetailPage(p));
                    break;
                // BuildStartForm is called here with no argument, while DESCRIPTION passes p, so
                // the overload differs between the two sections.
                case EState.E1E2:
                    pl.Add(FormFactory.BuildFinalPage());
                    pl.Add(FormFactory.BuildStartForm());
                    pl.Add(FormFactory.CreateInterestsPage());
                    pl.Add(FormFactory.CreateCompletionForm());
                    pl.Add(FormFactory.CreateResultForm(p));
                    pl.Add(FormFactory.CreateHelpForm());
                    pl.Add(FormFactory.CreateContactForm3());
                    pl.Add(FormFactory.CreateErrorForm(p));
                    pl.Add(FormFactory.CreateStatePage((EState)(ConstantProvider.c(43) + 266)));
                    pl.Add(FormFactory.CreateStatePage((EState)(ConstantProvider.c(43) + 267)));
                    pl.Add(FormFactory.CreateStatePage((EState)(ConstantProvider.c(43) + 268)));
                    pl.Add(FormFactory.CreateIntroForm());
                    pl.Add(FormFactory.BuildIntroPage2());
                    pl.Add(FormFactory.BuildConsentPage());
                    pl.Add(FormFactory.BuildDemographicsPage());
                    pl.Add(FormFactory.BuildTermsPage());
                    pl.Add(FormFactory.BuildContactPage());
                    // Two entries tagged with E1E2 itself, split by BuildCompletionForm; the order
                    // of the calls keeps that split on the page.
                    pl.Add(FormFactory.CreateStatePage(step));
                    pl.Add(FormFactory.BuildCompletionForm());
                    pl.Add(FormFactory.CreateStatePage(step));
                    pl.Add(FormFactory.BuildIntroForm());
                    pl.Add(FormFactory.CreateSurveyPage(p));
                    pl.Add(FormFactory.CreateStatePage((EState)(ConstantProvider.c(43) + 347)));
                    pl.Add(FormFactory.CreateStatePage((EState)(ConstantProvider.c(43) + 348)));
                    break;
                // E2 has only two questions, neither built from the report.
                case EState.E2:
                    pl.Add(FormFactory.CreateSelectionForm());
                    pl.Add(FormFactory.CreateChoiceForm());
                    break;
                // FORMULAIREB has no row in the list built in OnAppearing, so this case is reached
                // only when the section is passed to the constructor.
                case EState.FORMULAIREB:
                    pl.Add(FormFactory.BuildConfirmForm2());
                    pl.Add(FormFactory.BuildPhotoForm());
                    pl.Add(FormFactory.BuildSignatureForm2());
                    break;
            }
            // The push is started without being awaited, so goToQuestion returns before the new
            // page shows. The questions page gets the list, the title and the section state.
            Navigation.PushAsync(new ParagraphesQuestionsPage(title, pl, step));
        }
        /// <summary>
        /// Gives the label from the menu resource, looked up by its _R key, for each of the
        /// thirteen section states listed. Any other state, NONE included, gives an empty string.
        /// These labels come from menu, not from menu_item_title, which the rows and page titles
        /// use.
        /// </summary>
        static public string getLibForState(EState state)
        {
            switch (state)
            {
                case EState.DESCRIPTION: return menu.GetString(_R.menu_par_libelle_descr);
                case EState.VERIFICATION: return menu.GetString(_R.menu_par_libelle_checklist);
                case EState.C2: return menu.GetString(_R.menu_par_libelle_c2);
                case EState.C3: return menu.GetString(_R.menu_par_libelle_c3);
                case EState.C4: return menu.GetString(_R.menu_par_libelle_c4);
                case EState.D1: return menu.GetString(_R.menu_par_libelle_d1);
                case EState.D2: return menu.GetString(_R.menu_par_libelle_d2);
                case EState.D3: return menu.GetString(_R.menu_par_libelle_d3);
                case EState.E1:  return menu.GetString(_R.menu_par_libelle_e1);
                case EState.E1E2: return menu.GetString(_R.menu_par_libelle_e1e2);
                case EState.E2 : return menu.GetString(_R.menu_par_libelle_e2);
                case EState.FORMULAIREA: return menu.GetString(_R.menu_par_FormulaireA);
                case EState.FORMULAIREB: return menu.GetString(_R.menu_par_FormulaireB);
            }
            return "";
        }

        /// <summary>
        /// Treats the tapped object as an Item and opens its section. The title is looked up again
        /// by _id, not read from Item.Text, but both come from the same resource entry.
        /// </summary>
        void ListView_ItemTapped(System.Object sender, ItemTappedEventArgs e)
        {
            var item = e.Item as Item;
            goToQuestion(item._id, menu_item_title.GetString(item._id));
        }

        /// <summary>
        /// Runs each time the page becomes visible, including when the user comes back from a
        /// pushed questions page.
        /// </summary>
        protected async override void OnAppearing()
        {
            base.OnAppearing();
            if (fromParent != EState.NONE)
            {
                EState state = fromParent;
                // Cleared before navigating because OnAppearing runs again on the way back; if the
                // field kept the state, returning would push the same section a second time.
                fromParent = EState.NONE; // pour ne pas boucler
                // Navigation is only started here, so the rest of the method still runs and fills
                // the list under the page being pushed.
                goToQuestion(state, menu_item_title.GetString(state));
            }
            // Eleven rows in this order. E1 has a row but no case in goToQuestion, so it opens an
            // empty page. FORMULAIREA and FORMULAIREB have no row.
            var items = new List<Item>
            {
                new Item(EState.DESCRIPTION),
                new Item(EState.VERIFICATION),
                new Item(EState.C2),
                new Item(EState.C3),
                new Item(EState.C4),
                new Item(EState.D1),
                new Item(EState.D2),
                new Item(EState.D3),
                new Item(EState.E1),
                new Item(EState.E1E2),
                new Item(EState.E2)
            };
            // Only the first appearance sets the rows. Later calls build a fresh list and drop it,
            // so the rows keep the labels read the first time.
            if (listView.ItemsSource == null)
            {
                listView.ItemsSource = items;
            }
        }
    }
}
