using App;
using NorveTor.Internal;
using NorveTor.Public;
using Xunit;

namespace NorveTor.Tests
{
    /// <summary>
    /// Runs a step as QuestionFlow.ShowNextPage does: the step names the next states, those it
    /// answered itself are stored (QuestionPageHelper.CollectStates), each question left is built
    /// by QuestionView.Create and answered in the report, and the page's states go back to the
    /// step. With no question left the summary comes; with none again, the chapter's results.
    /// </summary>
    internal static class StepWalk
    {
        public static EState S(int index) => (EState)ConstantProvider.c(index);

        public static void Answer(ProjectReport report, int record, int choice)
        {
            report.SetField((RecordState)ConstantProvider.c(record), (FieldFlags)ConstantProvider.c(choice));
        }

        /// <summary>
        /// The states asked, in order, up to the results page. choose gives the answer to a
        /// question; null takes its first choice.
        /// </summary>
        public static List<EState> Run(QuestionStep step, StateTracker state, Func<EState, FieldFlags?> choose = null)
        {
            var asked = new List<EState>();
            var answered = new List<FormFactory.Question>();
            bool summary = false;
            for (int page = 0; page < 50; page++)
            {
                StateTracker next = QuestionPageHelper.CollectStates(step.Session, step.ResolveNext(state), ref answered);
                List<EState> questions = next.GetStates(false).Where(s => (int)s >= ConstantProvider.c(43)).ToList();
                if (questions.Count == 0 && summary)
                    return asked;
                summary = questions.Count == 0;
                foreach (EState question in questions)
                {
                    FormFactory.Question data = QuestionView.Create(question, step.Session).questionData;
                    FieldFlags id = choose?.Invoke(question) ?? data.Choices?.FirstOrDefault()?.ChoiceId ?? (FieldFlags)ConstantProvider.c(2);
                    step.Session.SetField(data.Kind, id, "1");
                    asked.Add(question);
                }
                state = next;
            }
            throw new InvalidOperationException("the step does not end");
        }

        public static List<EState> Next(QuestionStep step, params EState[] states)
        {
            return step.ResolveNext(new StateTracker(states)).GetStates(false);
        }
    }

    public class QuestionStepTests
    {
        static EState S(int index) => StepWalk.S(index);

        [Fact]
        public void TheDwellingQuestionnaireAsksTheListTheWorksAndTheConceptionThenEnds()
        {
            var step = new PageRouter { Session = new ProjectReport() };

            Assert.Equal(new[] { S(171), S(172), S(175) }, StepWalk.Run(step, new StateTracker(EState.NONE)));
        }

        /// <summary>
        /// A state the step answered itself is stored read-only with its answer's text, which the
        /// summary shows.
        /// </summary>
        [Fact]
        public void AStateTheStepAnsweredIsStoredWithItsAnswerText()
        {
            var report = new ProjectReport();
            var tracker = new StateTracker();
            tracker.AddWithResult(S(147), new QuestionView.Answer { Id = (FieldFlags)ConstantProvider.c(2) });
            var answered = new List<FormFactory.Question>();

            QuestionPageHelper.CollectStates(report, tracker, ref answered);

            FormFactory.Question question = Assert.Single(answered);
            Assert.True(question.IsReadOnly);
            Assert.Equal(StringResources.Get(24343), report.GetState(question.Kind).ThirdText);
        }

        [Theory]
        [InlineData(true, new[] { 172 })]
        [InlineData(false, new[] { 432, 173 })]
        public void AChoiceInTheDwellingListLeadsToTheWorksElseToTheBuildingAndTheSource(bool chosen, int[] expected)
        {
            var step = new PageRouter { Session = new ProjectReport() };
            if (chosen)
                StepWalk.Answer(step.Session, 195, 2);

            Assert.Equal(expected.Select(S), StepWalk.Next(step, S(171)));
        }

        [Fact]
        public void Chapter4AsksTheDwellingFirstThenItsOwnQuestionsUpToItsResults()
        {
            var step = new InstallStateMachine { Session = new ProjectReport() };

            Assert.Equal(new[] { S(171), S(172), S(175), S(29), S(94) }, StepWalk.Run(step, new StateTracker(EState.NONE)));
        }

        [Theory]
        [InlineData(2, 94)]
        [InlineData(3, 54)]
        public void Chapter4FollowsTheAvailabilityAnswer(int choice, int expected)
        {
            var step = new InstallStateMachine { Session = new ProjectReport() };
            StepWalk.Answer(step.Session, 217, choice);

            Assert.Equal(new[] { S(expected) }, StepWalk.Next(step, S(29)));
        }

        [Theory]
        [InlineData(2, 64)]
        [InlineData(3, 62)]
        public void Chapter4GoesToItsEndWhenTheSummaryQuestionIsAnswered(int choice, int expected)
        {
            var step = new InstallStateMachine { Session = new ProjectReport() };
            StepWalk.Answer(step.Session, 12, choice);

            Assert.Equal(new[] { S(expected) }, StepWalk.Next(step, S(100)));
        }

        [Fact]
        public void Chapter5StoresItsPresetStepsAndAsksTheRestUpToItsResults()
        {
            var step = new FlowStateMachine { Session = new ProjectReport() };

            List<EState> asked = StepWalk.Run(step, new StateTracker(EState.petitbois_menuiseries_pose), s => s == S(551) ? (FieldFlags)ConstantProvider.c(3) : null);

            Assert.Equal(new[] { S(551), S(553) }, asked);
        }

        [Theory]
        [InlineData(551, 376, 2, EState.petitbois_menuiseries_pose_pose)]
        [InlineData(553, 28, 2, EState.petitbois_menuiseries_pose_pose2)]
        [InlineData(553, 28, 3, EState.petitbois_menuiseries_pose_pose3)]
        [InlineData(554, 28, 3, EState.petitpan_menuiseries_pose_pose2)]
        public void Chapter5ClosesEachAnswerPathOnAResultsStateOfItsOwn(int question, int record, int choice, EState closing)
        {
            var step = new FlowStateMachine { Session = new ProjectReport() };
            StepWalk.Answer(step.Session, record, choice);

            Assert.Equal(new[] { closing }, step.ResolveNext(new StateTracker(S(question))).GetStates(true));
        }

        [Fact]
        public void Chapter5AsksTheSectionOnTheOtherAccessAnswer()
        {
            var step = new FlowStateMachine { Session = new ProjectReport() };
            StepWalk.Answer(step.Session, 376, 3);

            Assert.Equal(new[] { S(553) }, StepWalk.Next(step, S(551)));
        }

        [Theory]
        [InlineData(202, 5, 120)]
        [InlineData(559, 3, 119)]
        public void Chapter5FollowsTheYesNoQuestions(int question, int choice, int expected)
        {
            var step = new FlowStateMachine { Session = new ProjectReport() };
            StepWalk.Answer(step.Session, 282, choice);

            Assert.Equal(new[] { S(expected) }, StepWalk.Next(step, S(question)));
        }

        [Fact]
        public void AParagraphOpensItsStageAndEndsAfterIt()
        {
            var step = new InstallStepHandler { Session = new ProjectReport() };

            Assert.Equal(new[] { S(316), S(103) }, StepWalk.Run(step, new StateTracker(S(101))));
        }

        [Theory]
        [InlineData(true, new[] { 102 })]
        [InlineData(false, new[] { 316, 103 })]
        public void AnAnsweredStageGoesToItsGateElseToItsTwoClosingQuestions(bool answered, int[] expected)
        {
            var step = new InstallStepHandler { Session = new ProjectReport() };
            if (answered)
                StepWalk.Answer(step.Session, 229, 2);

            Assert.Equal(expected.Select(S), StepWalk.Next(step, S(101)));
        }

        [Theory]
        [InlineData(true, new int[0])]
        [InlineData(false, new[] { 698 })]
        public void TheSettingsEndOnTheFirstAnswerElseAskTheNextQuestion(bool ends, int[] expected)
        {
            var step = new InstallerPipeline { Session = new ProjectReport() };
            if (ends)
                StepWalk.Answer(step.Session, 566, 2);

            Assert.Equal(expected.Select(S), StepWalk.Next(step, S(340)).Where(s => (int)s >= ConstantProvider.c(43)));
        }
    }

    /// <summary>
    /// The settings step starts from the signed-in account and the navigator pushes pages, so
    /// these need the app.
    /// </summary>
    [Collection("app")]
    public class StepsInTheAppTests
    {
        public StepsInTheAppTests(LocalDatabase database) { }

        [Fact]
        public void TheNavigatorShowsTheFirstQuestionOfTheDwellingOnTheListPage()
        {
            var root = new NorveTor.Xaml.MyContentPage();
            var navigation = new Xamarin.Forms.NavigationPage(root);
            var step = new PageRouter { Session = new ProjectReport() };

            QuestionFlow.ShowNextPage(root, step, new StateTracker(EState.NONE), null, null, true);

            // c(171) is answered by an id picked in a catalogue list (record BRAND).
            Assert.IsType<NorveTor.Xaml.MarqueListPage>(navigation.CurrentPage);
        }

        /// <summary>
        /// The first access answer, or the answer of the section question c(24) with no reading
        /// recorded, closes chapter 5: the summary, then its results page with the text of the
        /// state it closed on.
        /// </summary>
        [Theory]
        [InlineData(551, 376)]
        [InlineData(24, 471)]
        public void Chapter5GoesFromItsSummaryToItsResultsPageWithItsText(int asked, int record)
        {
            var step = new FlowStateMachine { Session = new ProjectReport() };
            StepWalk.Answer(step.Session, record, 2);
            StateTracker closed = step.ResolveNext(new StateTracker(StepWalk.S(asked)));
            var summary = new NorveTor.Xaml.RecapPage(step, closed, new List<FormFactory.Question>());
            var navigation = new Xamarin.Forms.NavigationPage(summary);

            QuestionFlow.ShowNextPage(summary, step, closed, null, null, true);

            var page = Assert.IsType<NorveTor.Xaml.AnswersPageChap5>(navigation.CurrentPage);
            var text = asked == 24 ? ForecastTextBuilder.BuildTextReport(step.Session) : ForecastTextBuilder.CreateSummary(step.Session);
            Assert.Equal(text.Title, Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(page, "LabelMain").Text);
        }

        /// <summary>
        /// A brand not in the list (MarqueListPage stores id c(1)) is typed on the page of the
        /// brand and the model: going on runs the page's answer, without a popup.
        /// </summary>
        [Fact]
        public void TheBrandTypedByHandGoesOnToTheNextQuestion()
        {
            using var shown = new Shown();
            var step = new InstallStateMachine { Session = new ProjectReport { Dossier = new DossierClient("B1", "75001", "Paris", DossierClient.EnumPays.FRANCE) } };
            step.Session.SetField((RecordState)ConstantProvider.c(195), (FieldFlags)ConstantProvider.c(1), "Absent de la liste");
            var views = new List<QuestionView> { QuestionView.Create(StepWalk.S(432), step.Session), QuestionView.Create(StepWalk.S(173), step.Session) };
            var page = new NorveTor.Xaml.ChoicePage(step, new StateTracker(StepWalk.S(432)), views, null);
            bool answered = false;

            Task<bool> run = QuestionFlow.RunStepAsync(page, step, views[0], () => answered = true);
            Shown.Settle();

            Assert.True(run.IsCompleted && run.Result && answered);
            Assert.Empty(shown.Alerts);
        }

        /// <summary>
        /// An account of type ConfigText32 whose file has chapter 5 done: the pages run on by
        /// themselves (automatic), the text c(686) presets the user and leaves the closing text
        /// c(695), which is not asked but kept for the summary and the results page.
        /// </summary>
        [Fact]
        public void Chapter8ConcludesOnItsClosingTextOnItsResultsPage()
        {
            MainApp app = MainApp.GetInstance();
            string accountType = app.accountType;
            app.accountType = StringTable.ConfigText32;
            try
            {
                using var shown = new Shown();
                var dossier = new DossierClient("C8", "75001", "Paris", DossierClient.EnumPays.FRANCE);
                dossier.save(true);
                dossier.CreateChapitreWithResults(ConstantProvider.c(0), null, ConstantProvider.c(0));
                app.clientState = new ProjectReport { Dossier = dossier };
                var root = new NorveTor.Xaml.MyContentPage();
                var navigation = new Xamarin.Forms.NavigationPage(root);
                shown.Show(navigation);

                QuestionFlow.ShowNextPage(root, new InstallerPipeline { Session = app.clientState }, new StateTracker(EState.NONE), null, null, true);
                for (int i = 0; i < 5 && !(navigation.CurrentPage is NorveTor.Xaml.AnswersPageChap8); i++)
                {
                    ((Xamarin.Forms.IPageController)navigation.CurrentPage).SendAppearing();
                    Shown.Settle();
                }

                var page = Assert.IsType<NorveTor.Xaml.AnswersPageChap8>(navigation.CurrentPage);
                Assert.Equal(QuestionView.Create(StepWalk.S(695), app.clientState).questionData.Text, Xamarin.Forms.NameScopeExtensions.FindByName<Forms9Patch.Label>(page, "lbl_conlusion_body").HtmlText);
                Assert.Equal("Je vois ces sanctions complémentaires", Xamarin.Forms.NameScopeExtensions.FindByName<NorveTor.Xaml.MyButton>(page, "btn_details").Text);
            }
            finally
            {
                app.accountType = accountType;
            }
        }

        [Fact]
        public void TheSettingsOfAFileWithoutAnswersAskTheUserAndTheFirstQuestionThenEnd()
        {
            MainApp app = MainApp.GetInstance();
            string accountType = app.accountType;
            app.accountType = StringTable.ConfigText32;
            try
            {
                var report = new ProjectReport { Dossier = new DossierClient("M1", "75001", "Paris", DossierClient.EnumPays.FRANCE) };
                var step = new InstallerPipeline { Session = report };

                Assert.Equal(new[] { StepWalk.S(686), StepWalk.S(340) }, StepWalk.Run(step, new StateTracker(EState.NONE)));
            }
            finally
            {
                app.accountType = accountType;
            }
        }
    }
}
