/*
 * Shows a list of brands, device models or conduits for one question step, chooses which from the
 * question's state, and stores the user's pick before moving on. Init reads the state to decide
 * whether the page lists brands or items under a brand already stored in the project. LoadPage
 * fills the list, and a row selection reveals the next button. Confirming writes the chosen id and
 * title through UpdateState and moves on with the answered questions plus this one. An empty list
 * runs the not-found answer automatically the first time and pops the page on a later empty load;
 * both answers quit the application when their callback fails.
 */
using Plugin.VersionTracking;
using Plugin.VersionTracking.Abstractions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using NorveTor.Internal;
using NorveTor.Public;
using App;

namespace NorveTor.Xaml
{
    public partial class MarqueListPage : QuestionsBasePage
    {
        /// <summary>
        /// One list row: Id holds the record id as text, which is parsed to an int on confirmation,
        /// and Title is the text shown and stored.
        /// </summary>
        public struct Item
        {
            public string Id { get; set; }
            public string Title { get; set; }
        }


        /// <summary>
        /// The last selected row; the default struct has a null Id, which OnNextButtonClickAsync
        /// treats as nothing selected.
        /// </summary>
        Item _checkedItem;
        
        /// <summary>
        /// True for the brand states, where the page lists brands; otherwise it lists records under
        /// the brand held in _brandId.
        /// </summary>
        bool _isBrand;
        /// <summary>
        /// Brand id read from the project in Init; LoadMarques only queries when it is zero or
        /// more.
        /// </summary>
        int _brandId;
        /// <summary>
        /// Set on the first empty load so a later empty load pops the page instead of answering
        /// not-found again.
        /// </summary>
        bool _skipped;

        /// <summary>
        /// The single question is wrapped in a one-item list for the base page.
        /// </summary>
        public MarqueListPage
        (
            QuestionStep diagFlux,
            StateTracker state,
            QuestionView question,
            List<FormFactory.Question> answeredQuestions
        ) : base
        (
            diagFlux,
            state,
            new List<QuestionView> { question },
            answeredQuestions
        ) {}

        protected override void Init()
        {
            InitializeComponent();
            // Hands the layout and button to the base page's fields, which LoadPage and
            // Cell_OnClick then use.
            _nextLayout = NextLayout;
            _nextButton = NextButton;

            // Stays Unknown only in the brand states, where _brandId is never read.
            var brandKey = RecordState.Unknown;

            // Any state not listed here throws, so the switches in LoadMarques only meet these
            // states.
            switch (CurrentQuestion.GetState())
            {
                case var state when
                ((state == EState.ADD_BRAND) ||
                (state == EState.SYNC_BRAND_INIT) ||
                (state == EState.SYNC_BRAND_INSTALL) ||
                (state == EState.SYNC_BRAND_REFRESH) ||
                (state == EState.MODIFY_BRAND_INIT) ||
                (state == EState.MODIFY_BRAND_INSTALL) ||
                (state == EState.MODIFY_BRAND_REFRESH)):

                    _isBrand = true;
                    break;
                // Both this case and the next read the brand stored earlier in the project.
                case EState.ADD_DEVICE:

                    brandKey = RecordState.BRAND;
                    break;
                case EState.SYNC_INSTALL:
                case EState.MODIFY_INIT:
                case EState.MODIFY_INSTALL:
                case EState.MODIFY_REFRESH:

                    brandKey = RecordState.BRAND;
                    break;
                default:

                    var dbg = (int)CurrentQuestion.GetState();
                    throw new ArgumentException("DEBUG " + dbg);
            }
            
            if (!_isBrand)
            {
                NextButton.Text = GlobalVariables.LAYOUT_BUTTONS[GlobalVariables.Layout.BUTTON_VALIDATE];
                // The stored brand field kind cast to int is the brand id; for example a stored 12
                // makes the lists query with "12".
                _brandId = (int)_projet.GetFieldKind(brandKey);
            }
            else
            {
                NextButton.Text = GlobalVariables.LAYOUT_BUTTONS[GlobalVariables.Layout.BUTTON_ADD_BRAND];
            }

            Title = CurrentQuestion.questionData.GetText(_diagFlux, _state);
            
            var imgItem = CurrentQuestion.BuildHeader(this);

            if (imgItem != null)
            {
                // Index 1 puts the header after the layout's first child.
                _imgLayout.Children.Insert(1, imgItem);
            }

            BindingContext = this;
            
            // Selections reach Cell_OnClick, which records the row and shows the next button.
            list.ItemSelected += Cell_OnClick;
        }

        protected async override Task LoadPage()
        {
            // The next button stays hidden until a row is selected.
            _nextLayout.IsVisible = false;

            await LoadMarques();
        }

        private async Task LoadMarques()
        {
            var items = new List<Item>();
            // Nullable so SelectedItem gets null when no row matches the stored answer.
            Item? checkedItem = new Item?(); 

            string id = "";

            if (_isBrand)
            {
                IList<Marque> marques;
                switch (CurrentQuestion.GetState())
                {
                    case EState.ADD_BRAND:

                        marques = await DeviceRepository.SearchBrandsByTypeOne(_projet.User);
                        break;
                    case EState.SYNC_BRAND_INIT:
                    case EState.SYNC_BRAND_INSTALL:
                    case EState.SYNC_BRAND_REFRESH:

                        marques = await DeviceRepository.SearchBrandsByTypeTwo(_projet.User);
                        break;
                    case EState.MODIFY_BRAND_INIT:
                    case EState.MODIFY_BRAND_INSTALL:
                    case EState.MODIFY_BRAND_REFRESH:

                        marques = await DeviceRepository.SearchBrandsByTypeThree(_projet.User);
                        break;
                    default:

                        var dbg1 = (int)CurrentQuestion.GetState();
                        throw new ArgumentOutOfRangeException("DEBUG " + dbg1);
                }

                // The stored answer as text, used to reselect its row; a stored 7 gives "7", and
                // the row with Id "7" is checked. If several rows match, the last one wins.
                id = ((int)_projet.GetFieldKind(CurrentQuestion.questionData.Kind)).ToString();
                foreach (var i in marques)
                {
                    items.Add(new Item { Title = i.Nom, Id = i.Id });

                    if (items.Last().Id.Equals(id))
                    {
                        checkedItem = items.Last();
                    }
                }
            }
            else if (CurrentQuestion.GetState() == EState.ADD_DEVICE)
            {
                // A negative brand id skips the query, so the list stays empty and the not-found
                // path runs.
                if (_brandId >= 0)
                {
                    IList<AppareilBDD> devices = await DeviceRepository.GetDevicesByBrandAsync(_brandId.ToString());

                    id = ((int)_projet.GetFieldKind(CurrentQuestion.GetKind())).ToString();
                    foreach (var device in devices)
                    {
                        items.Add(new Item { Id = device.ID, Title = device.Modele });

                        if (items.Last().Id.Equals(id))
                        {
                            checkedItem = items.Last();
                        }
                    }
                }
            }
            else if (_brandId >= 0)
            {
                IList<Conduit> conduits = null;

                switch (CurrentQuestion.GetState())
                {
                    case EState.SYNC_INSTALL:

                        conduits = await DeviceRepository.SearchConduitsByTypeOne(_projet.User, _brandId.ToString());
                        break;
                    case EState.MODIFY_REFRESH:

                        conduits = await DeviceRepository.SearchConduitsByTypeTwo(_projet.User, _brandId.ToString());
                        break;
                    case EState.MODIFY_INIT:

                        conduits = await DeviceRepository.SearchConduitsByTypeThree(_projet.User, _brandId.ToString());
                        break;
                    case EState.MODIFY_INSTALL:

                        conduits = await DeviceRepository.SearchConduitsByTypeWithText(_projet.User, _brandId.ToString(), null);
                        break;
                    default:

                        var dbg2 = (int)CurrentQuestion.GetState();
                        throw new ArgumentOutOfRangeException("DEBUG " + dbg2);
                }

                id = ((int)_projet.GetFieldKind(CurrentQuestion.GetKind())).ToString();

                foreach (var conduit in conduits)
                {
                    items.Add(new Item { Id = conduit.Id, Title = conduit.Modele });

                    if (items.Last().Id.Equals(id))
                    {
                        checkedItem = items.Last();
                    }
                }
            }

            // An empty list means there is nothing to choose, so the step answers not-found on its
            // own.
            if (items.Count == 0)
            {
                // Skipped on its first appearance; coming back to it (the back key on the page
                // that follows) goes on back to the page before it.
                if (_skipped)
                {
                    // Navigation is dispatched to the main thread because this runs after awaited
                    // queries.
                    Device.BeginInvokeOnMainThread(() => Navigation.PopAsync());
                    return;
                }
                _skipped = true;
                // Goes through the alreadyClicked guard, so it runs at most once per page.
                OnNotFound(null, null);
                return;
            }

            list.ItemsSource = items;
            // A restored selection goes through Cell_OnClick, like a tap, so the next button
            // appears for it.
            list.SelectedItem = checkedItem;
        }

        public void OnNotFound(object sender, EventArgs args)
        {
            // Guards against repeated taps and against the automatic call running twice.
            if (!alreadyClicked)
            {
                alreadyClicked = true;
                NotFoundAsync(true);
            }
        }

        async protected override Task NotFoundAsync(bool automatic)
        {
            // Both branches use the same callback; only the way it is invoked differs.
            var callback = new Func<bool>(OnDisplayAlertAsync);

            if (automatic)
            {
                // The automatic path skips the confirmation alert and calls the callback directly.
                if (!callback()) Application.Current.Quit();
            }
            else
            {
                // A false result from the alert flow quits the application.
                if (!await AlertYesNo.Construct(this, _diagFlux, CurrentQuestion, callback)) Application.Current.Quit();
            }
        }

        /// <summary>
        /// The not-found answer: the question keeps the id c(1) with the button's text, which the
        /// step reads as absent from the list (free entry follows) and SetReachedScanner sends
        /// back here.
        /// </summary>
        private bool OnDisplayAlertAsync()
        {
            try
            {
                // A copy, so _answeredQuestions itself is not changed if the update throws.
                var answers = new List<FormFactory.Question>(_answeredQuestions);
                answers.Add(CurrentQuestion.questionData);

                CurrentQuestion.selectedIndex = ConstantProvider.c(1);
                _projet.UpdateState(CurrentQuestion, (FieldFlags)ConstantProvider.c(1), "Absent de la liste", "Absent de la liste");

                goToNextScreen(answers);
                return true;
            }
            catch (ArgumentException e)
            {
                // The error is shown and false is returned, which makes the caller quit.
                DisplayAlert("Erreur dans les données", e.Message, "Continuer");
            }
            return false;
        }

        void Cell_OnClick(object sender, SelectedItemChangedEventArgs args)
        {
            var item = args.SelectedItem;

            // Null arrives when the selection is cleared; the previous _checkedItem is kept.
            if (item == null)
            {
                return;
            }

            _nextLayout.IsVisible = true;

            _checkedItem = (Item)args.SelectedItem;
        }

        protected override async Task NextAsync(bool automatic)
        {
            await OnNextButtonClickAsync(automatic);
        }

        async public Task OnNextButtonClickAsync(bool automatic)
        {
            // Nothing selected yet, so there is nothing to record.
            if (_checkedItem.Id == null) return;

            var selectedId = int.Parse(_checkedItem.Id);

            // Set before the callback runs, so it holds the chosen id even if the alert is
            // declined.
            CurrentQuestion.selectedIndex = selectedId;

            // A copy of the answered questions; this question is added only inside the callback.
            var conduits = new List<FormFactory.Question>(_answeredQuestions);

            var callback = new Func<bool>(() =>
            {
                try
                {
                    var question = CurrentQuestion;

                    conduits.Add(question.questionData);

                    // The selected id cast to FieldFlags is the stored value, and the row's title
                    // fills both text arguments.
                    _projet.UpdateState
                    (
                        question,
                        (FieldFlags)selectedId,
                        _checkedItem.Title,
                        _checkedItem.Title
                    );

                    goToNextScreen(conduits);
                    return true;
                }
                catch (ArgumentException e)
                {
                    DisplayAlert("Erreur dans les données", e.Message, "Continuer");
                }
                return false;
            });

            // As in NotFoundAsync, automatic confirmation bypasses the yes/no alert.
            if (automatic)
            {
                if (!callback()) Application.Current.Quit();
            }
            else
            {
                if (!await AlertYesNo.Construct(this, _diagFlux, CurrentQuestion, callback)) Application.Current.Quit();
            }
        }
    }
}
