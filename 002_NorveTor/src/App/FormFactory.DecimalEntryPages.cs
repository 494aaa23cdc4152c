/*
 * Builds the pages of a question flow as new FormFactory.Question objects. Each page pairs an
 * EState and a RecordState read from ConstantProvider with wording fetched from StringResources by
 * id. Most public Create methods only pick that state pair and pass it to a private Build
 * template, so pages from one template differ only in those two values, and editing a template
 * changes every page built from it. Methods taking a ProjectReport either ignore it or ask it,
 * through HasFieldKind, which of two labels to show. No state is kept between calls, so the
 * methods can run in any order and each call builds fresh objects and arrays.
 */
using System;
using NorveTor.Internal;

namespace App
{
   public partial class FormFactory
    {
        /// <summary>
        /// Template shared by CreateWelcomePage, CreateWelcomeRetryPage and CreateWelcomeFifthPage.
        /// It holds one choice whose single ChoiceField is cast from a provider value, with a
        /// screen answer text and a separate PDF label. Whether an answer is required is not fixed
        /// here: IsMandatory is true only when the provider's value is nonzero.
        /// </summary>
        private static FormFactory.Question BuildWelcomePage(EState state, RecordState next)
        {
            return new FormFactory.Question()
            {
                State = state,
                Kind = next,
                Text = StringResources.Get(156001),
                Note = StringResources.Get(155356),
                Choices = new Choix[] { new FormFactory.Choix() { fields = new FormFactory.ChoiceField[] { (FormFactory.ChoiceField)ConstantProvider.Get(2) }, answerText = StringResources.Get(11097), labelPDF = StringResources.Get(155342) } },
                IsMandatory = ConstantProvider.Get(2) != 0
            };
        }

        /// <summary>
        /// The next-state id comes from provider id 706. Every other page in this file reads its
        /// next state from the id right after its state id, for example 798 and 799 below.
        /// </summary>
        public static FormFactory.Question CreateWelcomePage()
        {
            return BuildWelcomePage((EState)ConstantProvider.Get(797), (RecordState)ConstantProvider.Get(706));
        }

        /// <summary>
        /// The template of the alternate, alternate retry and sixth welcome pages: the welcome
        /// page's one required decimal, without wording of its own (the page shows the state's
        /// message).
        /// </summary>
        private static FormFactory.Question BuildWelcomeAltPage(EState state, RecordState next)
        {
            return new FormFactory.Question()
            {
                State = state,
                Kind = next,
                Choices = new Choix[] { new FormFactory.Choix() { fields = new FormFactory.ChoiceField[] { (FormFactory.ChoiceField)ConstantProvider.Get(2) }, answerText = StringResources.Get(11097) } },
                IsMandatory = ConstantProvider.Get(2) != 0
            };
        }

        /// <summary>
        /// Built from the alt template, so this page sets no Text or Note. Each call gets its own
        /// Choices array, so changing one page's choice leaves other pages untouched.
        /// </summary>
        public static FormFactory.Question CreateWelcomeAltPage()
        {
            return BuildWelcomeAltPage((EState)ConstantProvider.Get(798), (RecordState)ConstantProvider.Get(799));
        }

        /// <summary>
        /// Template for the consent, consent alt and fifth consent pages. Unlike the welcome
        /// template, IsMandatory is the literal true and does not depend on any provider value.
        /// </summary>
        private static FormFactory.Question BuildConsentPage(EState state, RecordState next)
        {
            return new FormFactory.Question()
            {
                State = state,
                Kind = next,
                Text = StringResources.Get(155599),
                Note = StringResources.Get(155613),
                Choices = new Choix[] { new FormFactory.Choix() { fields = new FormFactory.ChoiceField[] { (FormFactory.ChoiceField)ConstantProvider.Get(2) }, answerText = StringResources.Get(11097), labelPDF = StringResources.Get(155149) } },
                IsMandatory = true,
            };
        }

        public static FormFactory.Question CreateConsentPage()
        {
            return BuildConsentPage((EState)ConstantProvider.Get(800), (RecordState)ConstantProvider.Get(801));
        }

        /// <summary>
        /// The evaluated pages take the same required decimal. The report they receive is not
        /// read.
        /// </summary>
        private static FormFactory.Question BuildEvaluatedPage(ProjectReport question, EState state, RecordState next)
        {
            // Forwarding to the alt welcome template means evaluated pages carry no Text or Note,
            // and any edit to that template also changes every evaluated page.
            return BuildWelcomeAltPage(state, next);
        }

        /// <summary>
        /// The report is only passed along and never dereferenced here, so a null report still
        /// yields a page.
        /// </summary>
        public static FormFactory.Question CreateEvaluatedPage(ProjectReport question)
        {
            return BuildEvaluatedPage(question, (EState)ConstantProvider.Get(802), (RecordState)ConstantProvider.Get(803));
        }

        /// <summary>
        /// Template for the summary, summary alt and second summary pages. It has the same shape as
        /// the review and target templates, but its answer text comes from resource 154882 instead
        /// of 157431.
        /// </summary>
        private static FormFactory.Question BuildSummaryPage(EState state, RecordState next)
        {
            return new FormFactory.Question()
            {
                State = state,
                Kind = next,
                Text = StringResources.Get(154319),
                Note = StringResources.Get(154312),
                Choices = new Choix[] { new FormFactory.Choix() { fields = new FormFactory.ChoiceField[] { (FormFactory.ChoiceField)ConstantProvider.Get(2) }, answerText = StringResources.Get(154882), labelPDF = StringResources.Get(154938) } },
                IsMandatory = true
            };
        }

        public static FormFactory.Question CreateSummaryPage()
        {
            return BuildSummaryPage((EState)ConstantProvider.Get(804), (RecordState)ConstantProvider.Get(805));
        }

        /// <summary>
        /// Template for the review, alt, third, fourth and fifth review pages. Its Text, Note and
        /// PDF label ids are the only things that set it apart from the target template.
        /// </summary>
        private static FormFactory.Question BuildReviewPage(EState state, RecordState next)
        {
            return new FormFactory.Question()
            {
                State = state,
                Kind = next,
                Text = StringResources.Get(154270),
                Note = StringResources.Get(154142),
                Choices = new Choix[] { new FormFactory.Choix() { fields = new FormFactory.ChoiceField[] { (FormFactory.ChoiceField)ConstantProvider.Get(2) }, answerText = StringResources.Get(157431), labelPDF = StringResources.Get(154206) } },
                IsMandatory = true
            };
        }

        public static FormFactory.Question CreateReviewPage()
        {
            return BuildReviewPage((EState)ConstantProvider.Get(806), (RecordState)ConstantProvider.Get(807));
        }

        /// <summary>
        /// Template for the target, alt, third, fourth and fifth target pages. It always sets
        /// IsMandatory to true, like the review template.
        /// </summary>
        private static FormFactory.Question BuildTargetPage(EState state, RecordState next)
        {
            return new FormFactory.Question()
            {
                State = state,
                Kind = next,
                Text = StringResources.Get(154151),
                Note = StringResources.Get(154131),
                Choices = new Choix[] { new FormFactory.Choix() { fields = new FormFactory.ChoiceField[] { (FormFactory.ChoiceField)ConstantProvider.Get(2) }, answerText = StringResources.Get(157431), labelPDF = StringResources.Get(154134) } },
                IsMandatory = true
            };
        }

        public static FormFactory.Question CreateTargetPage()
        {
            return BuildTargetPage((EState)ConstantProvider.Get(808), (RecordState)ConstantProvider.Get(809));
        }

        /// <summary>
        /// Template for the finish, alt, third, fourth and fifth finish pages. Unlike review and
        /// target, IsMandatory follows the provider: it is true only when the provider's value is
        /// nonzero.
        /// </summary>
        private static FormFactory.Question BuildFinishPage(EState state, RecordState next)
        {
            return new FormFactory.Question()
            {
                State = state,
                Kind = next,
                Text = StringResources.Get(154542),
                Note = StringResources.Get(154614),
                Choices = new Choix[] { new FormFactory.Choix() { fields = new FormFactory.ChoiceField[] { (FormFactory.ChoiceField)ConstantProvider.Get(2) }, answerText = StringResources.Get(157431), labelPDF = StringResources.Get(154613) } },
                IsMandatory = ConstantProvider.Get(2) != 0
            };
        }

        public static FormFactory.Question CreateFinishPage()
        {
            return BuildFinishPage((EState)ConstantProvider.Get(810), (RecordState)ConstantProvider.Get(811));
        }

        public static FormFactory.Question CreateWelcomeRetryPage()
        {
            return BuildWelcomePage((EState)ConstantProvider.Get(812), (RecordState)ConstantProvider.Get(813));
        }

        public static FormFactory.Question CreateWelcomeAltRetryPage()
        {
            return BuildWelcomeAltPage((EState)ConstantProvider.Get(814), (RecordState)ConstantProvider.Get(815));
        }

        public static FormFactory.Question CreateConsentAltPage()
        {
            return BuildConsentPage((EState)ConstantProvider.Get(816), (RecordState)ConstantProvider.Get(817));
        }

        public static FormFactory.Question CreateEvaluatedConsentPage(ProjectReport question)
        {
            return BuildEvaluatedPage(question, (EState)ConstantProvider.Get(818), (RecordState)ConstantProvider.Get(819));
        }

        public static FormFactory.Question CreateSummaryAltPage()
        {
            return BuildSummaryPage((EState)ConstantProvider.Get(820), (RecordState)ConstantProvider.Get(821));
        }

        public static FormFactory.Question CreateReviewAltPage()
        {
            return BuildReviewPage((EState)ConstantProvider.Get(822), (RecordState)ConstantProvider.Get(823));
        }

        public static FormFactory.Question CreateTargetAltPage()
        {
            return BuildTargetPage((EState)ConstantProvider.Get(824), (RecordState)ConstantProvider.Get(825));
        }

        public static FormFactory.Question CreateFinishAltPage()
        {
            return BuildFinishPage((EState)ConstantProvider.Get(826), (RecordState)ConstantProvider.Get(827));
        }

        public static FormFactory.Question CreateReviewThirdPage()
        {
            return BuildReviewPage((EState)ConstantProvider.Get(828), (RecordState)ConstantProvider.Get(829));
        }

        public static FormFactory.Question CreateTargetThirdPage()
        {
            return BuildTargetPage((EState)ConstantProvider.Get(830), (RecordState)ConstantProvider.Get(831));
        }

        public static FormFactory.Question CreateFinishThirdPage()
        {
            return BuildFinishPage((EState)ConstantProvider.Get(832), (RecordState)ConstantProvider.Get(833));
        }

        public static FormFactory.Question CreateReviewFourthPage()
        {
            return BuildReviewPage((EState)ConstantProvider.Get(834), (RecordState)ConstantProvider.Get(835));
        }

        public static FormFactory.Question CreateTargetFourthPage()
        {
            return BuildTargetPage((EState)ConstantProvider.Get(836), (RecordState)ConstantProvider.Get(837));
        }

        public static FormFactory.Question CreateFinishFourthPage()
        {
            return BuildFinishPage((EState)ConstantProvider.Get(838), (RecordState)ConstantProvider.Get(839));
        }

        public static FormFactory.Question CreateWelcomeFifthPage()
        {
            return BuildWelcomePage((EState)ConstantProvider.Get(840), (RecordState)ConstantProvider.Get(841));
        }

        public static FormFactory.Question CreateWelcomeSixthPage()
        {
            return BuildWelcomeAltPage((EState)ConstantProvider.Get(842), (RecordState)ConstantProvider.Get(843));
        }

        public static FormFactory.Question CreateConsentFifthPage()
        {
            return BuildConsentPage((EState)ConstantProvider.Get(844), (RecordState)ConstantProvider.Get(845));
        }

        public static FormFactory.Question CreateEvaluatedSummaryPage(ProjectReport question)
        {
            return BuildEvaluatedPage(question, (EState)ConstantProvider.Get(846), (RecordState)ConstantProvider.Get(847));
        }

        public static FormFactory.Question CreateSummarySecondPage()
        {
            return BuildSummaryPage((EState)ConstantProvider.Get(848), (RecordState)ConstantProvider.Get(849));
        }

        public static FormFactory.Question CreateReviewFifthPage()
        {
            return BuildReviewPage((EState)ConstantProvider.Get(850), (RecordState)ConstantProvider.Get(851));
        }

        public static FormFactory.Question CreateTargetFifthPage()
        {
            return BuildTargetPage((EState)ConstantProvider.Get(852), (RecordState)ConstantProvider.Get(853));
        }

        public static FormFactory.Question CreateFinishFifthPage()
        {
            return BuildFinishPage((EState)ConstantProvider.Get(854), (RecordState)ConstantProvider.Get(855));
        }

        /// <summary>
        /// Public and built in place, with its state pair read inside rather than passed in. Its
        /// three choices are told apart by ChoiceId flags instead of a fields array. Each choice
        /// takes title and labelPDF from the same resource, so the PDF label matches the on-screen
        /// title, and only the first choice sets Info.
        /// </summary>
        public static FormFactory.Question BuildOptionsPage()
        {
            return new FormFactory.Question()
            {
                State = (EState)ConstantProvider.Get(856),
                Kind = (RecordState)ConstantProvider.Get(857),
                Text = StringResources.Get(154477),
                Note = StringResources.Get(154383),
                Choices = new Choix[]
                    {
                        new Choix() { ChoiceId = (FieldFlags)ConstantProvider.Get(2), title = StringResources.Get(154410), Info = StringResources.Get(153837), labelPDF = StringResources.Get(154410), answerText = StringResources.Get(154082) },
                        new Choix() { ChoiceId = (FieldFlags)ConstantProvider.Get(3), title = StringResources.Get(154009), labelPDF = StringResources.Get(154009), answerText = StringResources.Get(153966) },
                        new Choix() { ChoiceId = (FieldFlags)ConstantProvider.Get(5), title = StringResources.Get(153875), labelPDF = StringResources.Get(153875), answerText = StringResources.Get(153246) }
                    },
                IsMandatory = true
            };
        }

        /// <summary>
        /// A read-only page with no Choices, and Text and Note come from the same resource. It is
        /// shown only when the provider value read with id 1 is nonzero.
        /// </summary>
        public static FormFactory.Question CreateDefaultPage()
        {
            return new FormFactory.Question()
            {
                State = (EState)ConstantProvider.Get(858),
                Kind = (RecordState)ConstantProvider.Get(859),
                Text = StringResources.Get(153272),
                Note = StringResources.Get(153272),
                IsVisible = ConstantProvider.Get(1) != 0,
                IsReadOnly = true,
                IsMandatory = true
            };
        }

        /// <summary>
        /// Shared by the four Yes/No pages. ans and nextNom fill placeholders {0} and {1} of both
        /// format resources. The note's first argument, nextLast, is chosen by whether ans equals
        /// the text of resource 61135.
        /// </summary>
        private static FormFactory.Question BuildLabelledPage(EState state, RecordState next, string ans, string nextNom)
        {
            // string.Equals(string) compares ordinally and is case-sensitive. The Yes pages pass
            // resource 61135 itself as ans, so the test is true and nextLast is resource 153258.
            // The No pages pass resource 61153, so they take resource 153271 unless both resources
            // hold identical text.
            var nextLast = ans.Equals(StringResources.Get(61135)) ? StringResources.Get(153258) : StringResources.Get(153271);

            // Text and Subtitle are formatted from the same resource with the same arguments, so
            // they always match. With two arguments, a format resource that refers to index 2 or
            // higher makes string.Format throw FormatException.
            return new FormFactory.Question()
            {
                State = state,
                Kind = next,
                Text = string.Format(StringResources.Get(153257), ans, nextNom),
                Note = string.Format(StringResources.Get(153214), nextLast, nextNom),
                Subtitle = string.Format(StringResources.Get(153257), ans, nextNom),
                IsVisible = ConstantProvider.Get(1) != 0,
                IsMandatory = true
            };
        }

        /// <summary>
        /// This page and CreateYesSimplePage differ only in nextNom, which comes from resource
        /// 153197 here and from resource 10718 in the simple variant. The No pair splits the same
        /// way.
        /// </summary>
        public static FormFactory.Question CreateYesLabelledPage()
        {
            return BuildLabelledPage((EState)ConstantProvider.Get(860), (RecordState)ConstantProvider.Get(861), StringResources.Get(61135), StringResources.Get(153197));
        }

        public static FormFactory.Question CreateYesSimplePage()
        {
            return BuildLabelledPage((EState)ConstantProvider.Get(862), (RecordState)ConstantProvider.Get(863), StringResources.Get(61135), StringResources.Get(10718));
        }

        public static FormFactory.Question CreateNoLabelledPage()
        {
            return BuildLabelledPage((EState)ConstantProvider.Get(864), (RecordState)ConstantProvider.Get(865), StringResources.Get(61153), StringResources.Get(153197));
        }

        public static FormFactory.Question CreateNoSimplePage()
        {
            return BuildLabelledPage((EState)ConstantProvider.Get(866), (RecordState)ConstantProvider.Get(867), StringResources.Get(61153), StringResources.Get(10718));
        }

        /// <summary>
        /// Has no Choices. Text and Subtitle come from one resource, and the page is shown only
        /// when the provider value read with id 1 is nonzero.
        /// </summary>
        public static FormFactory.Question CreateDetailPage()
        {
            return new FormFactory.Question()
            {
                State = (EState)ConstantProvider.Get(868),
                Kind = (RecordState)ConstantProvider.Get(869),
                Text = StringResources.Get(153109),
                Note = StringResources.Get(153134),
                Subtitle = StringResources.Get(153109),
                IsVisible = ConstantProvider.Get(1) != 0,
                IsMandatory = true
            };
        }

        /// <summary>
        /// Has the same shape as a page from the finish template, but with its own wording and PDF
        /// label. IsMandatory likewise follows the provider value being nonzero.
        /// </summary>
        public static FormFactory.Question CreateNoticePage()
        {
            return new FormFactory.Question()
            {
                State = (EState)ConstantProvider.Get(870),
                Kind = (RecordState)ConstantProvider.Get(871),
                Text = StringResources.Get(153552),
                Note = StringResources.Get(153575),
                Choices = new Choix[] { new Choix() { fields = new ChoiceField[] { (FormFactory.ChoiceField)ConstantProvider.Get(2) }, answerText = StringResources.Get(157431), labelPDF = StringResources.Get(153499) } },
                IsMandatory = ConstantProvider.Get(2) != 0
            };
        }

        /// <summary>
        /// The only page in this file that sets Hint; otherwise it is a single-field choice that is
        /// always required.
        /// </summary>
        public static FormFactory.Question CreateOptionsListPage()
        {
            return new FormFactory.Question()
            {
                State = (EState)ConstantProvider.Get(872),
                Kind = (RecordState)ConstantProvider.Get(873),
                Text = StringResources.Get(152775),
                Note = StringResources.Get(153414),
                Choices = new Choix[] { new Choix() { fields = new ChoiceField[] { (FormFactory.ChoiceField)ConstantProvider.Get(2) }, answerText = StringResources.Get(157431), labelPDF = StringResources.Get(153519) } },
                Hint = StringResources.Get(153466),
                IsMandatory = true
            };
        }

        /// <summary>
        /// The label chosen from wantSelectPoint fills placeholder {0} both in the question text
        /// and in the PDF label. Building both from one value keeps the printed label consistent
        /// with what the screen showed.
        /// </summary>
        private static FormFactory.Question BuildConditionalPage(EState state, RecordState next, bool wantSelectPoint)
        {
            // For example, wantSelectPoint true uses resource 152602 in both strings, and false
            // uses resource 152644.
            var pointSelectLabel = wantSelectPoint ? StringResources.Get(152602) : StringResources.Get(152644);
            return new FormFactory.Question
            {
                State = state,
                Kind = next,
                Text = string.Format(StringResources.Get(152586), pointSelectLabel),
                Note = StringResources.Get(152596),
                Choices = new Choix[] { new FormFactory.Choix() { fields = new FormFactory.ChoiceField[] { (FormFactory.ChoiceField)ConstantProvider.Get(2) }, answerText = StringResources.Get(10669), labelPDF = string.Format (StringResources.Get(152614), pointSelectLabel) } },
                IsMandatory = true
            };
        }

        /// <summary>
        /// Unlike the evaluated pages, this one reads the report, checking the record state read
        /// with id 218 together with the flag read with id 3. The other conditional pages check
        /// their own record state with the flag read with id 2.
        /// </summary>
        public static FormFactory.Question CreateConditionalPage(ProjectReport question)
        {
            var wantSelectPoint = question.HasFieldKind((RecordState)ConstantProvider.Get(218), (FieldFlags)ConstantProvider.Get(3));

            return BuildConditionalPage((EState)ConstantProvider.Get(876), (RecordState)ConstantProvider.Get(877), wantSelectPoint);
        }

        /// <summary>
        /// Each conditional page checks a different record state in the report, so two pages built
        /// from the same report can show different labels.
        /// </summary>
        public static FormFactory.Question CreateConditionalYesPage(ProjectReport question)
        {
            var wantSelectPoint = question.HasFieldKind((RecordState)ConstantProvider.Get(295), (FieldFlags)ConstantProvider.Get(2));

            return BuildConditionalPage((EState)ConstantProvider.Get(878), (RecordState)ConstantProvider.Get(879), wantSelectPoint);
        }

        /// <summary>
        /// Despite its name, this page comes from the alt welcome template through
        /// BuildEvaluatedPage, not from BuildWelcomePage, so it has no wording of its own.
        /// </summary>
        public static FormFactory.Question CreateEvaluatedWelcomePage(ProjectReport question)
        {
            return BuildEvaluatedPage(question, (EState)ConstantProvider.Get(880), (RecordState)ConstantProvider.Get(881));
        }

        /// <summary>
        /// Checks the record state read with id 71 with the flag read with id 2. The result only
        /// picks the label; the state pair stays fixed.
        /// </summary>
        public static FormFactory.Question CreateConditionalConsentPage(ProjectReport question)
        {
            var wantSelectPoint = question.HasFieldKind((RecordState)ConstantProvider.Get(71), (FieldFlags)ConstantProvider.Get(2));

            return BuildConditionalPage((EState)ConstantProvider.Get(882), (RecordState)ConstantProvider.Get(883), wantSelectPoint);
        }

        /// <summary>
        /// Checks the record state read with id 442. As on every conditional page, IsMandatory is
        /// true whichever label is chosen.
        /// </summary>
        public static FormFactory.Question CreateConditionalReviewPage(ProjectReport question)
        {
            var wantSelectPoint = question.HasFieldKind((RecordState)ConstantProvider.Get(442), (FieldFlags)ConstantProvider.Get(2));

            return BuildConditionalPage((EState)ConstantProvider.Get(884), (RecordState)ConstantProvider.Get(885), wantSelectPoint);
        }

        /// <summary>
        /// Builds the same page as the other evaluated pages apart from its state pair; the report
        /// plays no part in the result.
        /// </summary>
        public static FormFactory.Question CreateEvaluatedTargetPage(ProjectReport question)
        {
            return BuildEvaluatedPage(question, (EState)ConstantProvider.Get(886), (RecordState)ConstantProvider.Get(887));
        }
        
        /// <summary>
        /// Checks the record state read with id 222 with the flag read with id 2 before building
        /// the last conditional page.
        /// </summary>
        public static FormFactory.Question CreateConditionalFinishPage(ProjectReport question)
        {
            var wantSelectPoint = question.HasFieldKind((RecordState)ConstantProvider.Get(222), (FieldFlags)ConstantProvider.Get(2));
            return BuildConditionalPage((EState)ConstantProvider.Get(888), (RecordState)ConstantProvider.Get(889), wantSelectPoint);
        }
    }
}
