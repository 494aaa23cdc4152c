/*
 * Turns a page code into a question built by FormFactory, lays that question out as Xamarin.Forms
 * controls, and moves answers between those controls and an Answer value. Create and GetConclusion
 * choose the factory method from the code. BuildLayout then puts a header above one of three
 * choice layouts: switches, a tappable list, or a picker whose picked choice gets its own input
 * fields. ReadAnswer validates the controls into an Answer and throws when input is refused, while
 * SetAnswer writes an answer back. Both, like GetItemCount, rely on fields that BuildLayout and
 * its helpers set, so BuildLayout must run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using NorveTor.Xaml;
using NorveTor.Public;
using NorveTor.Internal;

namespace App
{
    /// <summary>
    /// Classe permettant de gérer l'affichage d'une question
    /// </summary>
    public partial class QuestionView
    {
        /// <summary>
        /// The conclusion of chapter 8 on the state it ended on (AnswersPageChap8): a closing text
        /// concludes on its own page. The exit codes c(2), c(3) and c(4), which InstallerPipeline
        /// ends on with SetState, have none, and conclude on the closing text of their rank.
        /// </summary>
        public static QuestionView GetConclusion(EState state, ProjectReport report, string label)
        {
            // Turns the state into an offset from ConstantProvider.c(2). For example, a state
            // whose int value is c(2) + 1 gives exit 1 and picks Conclusions[1]. A state below
            // c(2) gives a negative exit and is left alone.
            int exit = (int)state - ConstantProvider.c(2);
            // Only offsets that fall inside the Conclusions array replace the state. Any other
            // state, including every ordinary page code, passes through unchanged, so for those
            // states GetConclusion acts as a plain Create.
            if (exit >= 0 && exit < AnswersPageChap8.Conclusions.Length)
                state = AnswersPageChap8.Conclusions[exit];
            // The chosen state still goes through Create's switch, so each state stored in
            // Conclusions needs a case there, or this call throws ArgumentException. The label
            // reaches Create as ma_celule, which only the prefixed prompt cases read.
            return Create(state, report, label);
        }

        /// <summary>
        /// Instancie une page concernant UNE question (depuis un formulaire)
        /// </summary>
        public static QuestionView Create(EState l_code_page, ProjectReport l_bdd_prov, string ma_celule = null)
        {
            // Both lookups use ?., so a null report gives a null Session and a null appliance, and
            // these are handed to the factory methods as they are. Only the cases for offsets 701
            // to 704 call into the report directly.
            Session l_prov_station = l_bdd_prov?.State;
            // The appliance is read only by the BuildApplianceForm case at offset 340. Every other
            // case ignores it.
            AppareilBDD l_appareilBDD = l_bdd_prov?.Appliance;
            // Page codes are matched as offsets from ConstantProvider.c(43). For example, a state
            // whose int value is c(43) + 5 gives offset 5 and the summary page built from the
            // report. Each case wraps the factory's question in a new QuestionView, and no
            // controls exist until BuildLayout runs. In some places the case labels are not in
            // numeric order, which makes no difference in a C# switch.
            switch ((int)l_code_page - ConstantProvider.c(43))
            {
                case 0:
                    return new QuestionView(FormFactory.CreateDetailsPage(l_bdd_prov));
                case 1:
                    return new QuestionView(FormFactory.CreateDefaultDetailPage(l_bdd_prov));
                case 2:
                    // Every call builds a fresh question and a fresh view, so two calls with the
                    // same state give two independent QuestionView objects with separate control
                    // fields.
                    return new QuestionView(FormFactory.CreateBlankPage(l_bdd_prov));
                case 3:
                    return new QuestionView(FormFactory.CreateStandardPage2());
                // Offset 8 sits before 4 to 7 in the text. Cases match by value, so moving them
                // changes nothing, and a value listed twice would not compile.
                case 8:
                    return new QuestionView(FormFactory.CreateChecklistPage());
                // Offsets 4 and 6 share one intro page: the empty case 4 label falls through to
                // the case 6 code.
                case 4:
                case 6:
                    return new QuestionView(FormFactory.CreateIntroPage2());
                case 7:
                    return new QuestionView(FormFactory.CreateNotePage(l_bdd_prov));
                case 5:
                    return new QuestionView(FormFactory.CreateSummaryPage(l_bdd_prov));
                case 10:
                    return new QuestionView(FormFactory.CreateFinishPage2());
                case 11:
                    return new QuestionView(FormFactory.CreateSuccessPage());
                case 12:
                    // From offset 12 to 36, each case hands the state itself to CreateStatePage,
                    // not the offset, so that factory method sees the full EState value. The same
                    // call recurs at many scattered offsets further down.
                    return new QuestionView(FormFactory.CreateStatePage(l_code_page));
                case 13:
                    return new QuestionView(FormFactory.CreateStatePage(l_code_page));
                case 14:
                    return new QuestionView(FormFactory.CreateStatePage(l_code_page));
                case 15:
                    return new QuestionView(FormFactory.CreateStatePage(l_code_page));
                case 16:
                    return new QuestionView(FormFactory.CreateStatePage(l_code_page));
                case 17:
                    return new QuestionView(FormFactory.CreateStatePage(l_code_page));
                case 18:
                    return new QuestionView(FormFactory.CreateStatePage(l_code_page));
                case 19:
                    return new QuestionView(FormFactory.CreateStatePage(l_code_page));
                case 20:
                    return new QuestionView(FormFactory.CreateStatePage(l_code_page));
                case 21:
                    return new QuestionView(FormFactory.CreateStatePage(l_code_page));
                case 22:
                    return new QuestionView(FormFactory.CreateStatePage(l_code_page));
                case 23:
                    return new QuestionView(FormFactory.CreateStatePage(l_code_page));
                case 24:
                    return new QuestionView(FormFactory.CreateStatePage(l_code_page));
                case 25:
                    return new QuestionView(FormFactory.CreateStatePage(l_code_page));
                case 26:
                    return new QuestionView(FormFactory.CreateStatePage(l_code_page));
                case 27:
                    return new QuestionView(FormFactory.CreateStatePage(l_code_page));
                case 28:
                    return new QuestionView(FormFactory.CreateStatePage(l_code_page));
                case 29:
                    return new QuestionView(FormFactory.CreateStatePage(l_code_page));
                case 30:
                    return new QuestionView(FormFactory.CreateStatePage(l_code_page));
                case 31:
                    return new QuestionView(FormFactory.CreateStatePage(l_code_page));
                case 32:
                    return new QuestionView(FormFactory.CreateStatePage(l_code_page));
                case 33:
                    return new QuestionView(FormFactory.CreateStatePage(l_code_page));
                case 34:
                    return new QuestionView(FormFactory.CreateStatePage(l_code_page));
                case 35:
                    return new QuestionView(FormFactory.CreateStatePage(l_code_page));
                case 36:
                    return new QuestionView(FormFactory.CreateStatePage(l_code_page));
                case 37:
                    // Cases that take l_bdd_prov get the whole ProjectReport. Those that take
                    // l_prov_station get only its Session. With a null report, both are null.
                    return new QuestionView(FormFactory.CreateResultForAccount(l_bdd_prov));
                case 38:
                    return new QuestionView(FormFactory.CreateReportForm(l_prov_station));
                case 39:
                    return new QuestionView(FormFactory.CreateContactForm2());
                case 40:
                    return new QuestionView(FormFactory.CreateAddressForm());
                case 41:
                    // CreateErrorForm is overloaded. This case passes the Session, while offset
                    // 265 passes the ProjectReport, so the argument type decides which overload
                    // builds the form.
                    return new QuestionView(FormFactory.CreateErrorForm(l_prov_station));
                case 42:
                    return new QuestionView(FormFactory.CreateSummaryForm());
                case 43:
                    // Offset 402 calls the ProjectReport overload of CreateRecordForm. This case
                    // passes the Session.
                    return new QuestionView(FormFactory.CreateRecordForm(l_prov_station));
                case 44:
                    return new QuestionView(FormFactory.CreateTwoChoiceQuestion(l_prov_station));
                case 45:
                    return new QuestionView(FormFactory.CreateFourChoiceQuestion(l_prov_station));
                case 46:
                    return new QuestionView(FormFactory.CreateStatePage(l_code_page));
                case 47:
                    return new QuestionView(FormFactory.CreateStatePage(l_code_page));
                case 48:
                // Offset 601 is listed here, out of order, and falls through to the same welcome
                // question as offset 48.
                case 601:
                    return new QuestionView(FormFactory.CreateWelcome());
                case 49:
                    return new QuestionView(FormFactory.CreateAcceptance());
                case 50:
                    return new QuestionView(FormFactory.CreateDecline());
                case 51:
                    return new QuestionView(FormFactory.CreateChoiceAccept());
                case 52:
                    return new QuestionView(FormFactory.CreateChoiceDecline());
                case 53:
                    return new QuestionView(FormFactory.CreateThreeChoiceQuestion());
                case 54:
                    return new QuestionView(FormFactory.CreateDefaultQuestion());
                case 55:
                    return new QuestionView(FormFactory.CreateFieldQuestion());
                case 56:
                    return new QuestionView(FormFactory.CreateRangeQuestion());
                case 57:
                    return new QuestionView(FormFactory.CreateInfoQuestion());
                case 58:
                    return new QuestionView(FormFactory.CreateMinMaxQuestion());
                case 59:
                    return new QuestionView(FormFactory.CreateLabelledQuestion());
                case 60:
                    return new QuestionView(FormFactory.CreateSimpleQuestion());
                case 61:
                    return new QuestionView(FormFactory.CreateDefaultTextQuestion());
                case 62:
                    return new QuestionView(FormFactory.CreateContextualQuestion(l_bdd_prov));
                case 63:
                    return new QuestionView(FormFactory.CreateDefaultTitledQuestion());
                case 64:
                    return new QuestionView(FormFactory.CreateDefaultMultiChoiceQuestion());
                case 65:
                    return new QuestionView(FormFactory.CreateDefaultListQuestion());
                case 66:
                    return new QuestionView(FormFactory.BuildFromContext(l_bdd_prov));
                case 67:
                    return new QuestionView(FormFactory.CreateBinaryPrompt());
                case 68:
                    return new QuestionView(FormFactory.CreateDefaultForm2());
                case 69:
                    return new QuestionView(FormFactory.CreateDefaultListPrompt());
                case 70:
                    return new QuestionView(FormFactory.CreateSizedPrompt());
                case 71:
                    return new QuestionView(FormFactory.CreateTwoChoiceDefault());
                case 72:
                    return new QuestionView(FormFactory.CreateValuePrompt());
                case 73:
                    return new QuestionView(FormFactory.CreateCodePrompt());
                case 74:
                    return new QuestionView(FormFactory.CreateNullCodePrompt());
                case 75:
                    return new QuestionView(FormFactory.CreateUnlabeledPrompt());
                case 76:
                    return new QuestionView(FormFactory.CreateHeaderPrompt());
                case 77:
                    return new QuestionView(FormFactory.CreateBlankPrompt());
                case 78:
                    return new QuestionView(FormFactory.CreateShortPrompt());
                case 79:
                    return new QuestionView(FormFactory.CreateContextPrompt(l_bdd_prov));
                case 80:
                    return new QuestionView(FormFactory.CreateReportPrompt(l_bdd_prov));
                case 81:
                    return new QuestionView(FormFactory.CreateSummaryPrompt());
                case 82:
                    return new QuestionView(FormFactory.CreateDetailPrompt(l_bdd_prov));
                case 83:
                    return new QuestionView(FormFactory.CreateWidePrompt(l_bdd_prov));
                case 84:
                    return new QuestionView(FormFactory.CreateRequestPrompt(l_prov_station));
                case 85:
                    return new QuestionView(FormFactory.CreateCompactPrompt());
                case 86:
                    return new QuestionView(FormFactory.CreateTitledPrompt());
                case 87:
                    return new QuestionView(FormFactory.CreateFieldPrompt());
                case 88:
                    return new QuestionView(FormFactory.CreateGroupPrompt());
                case 89:
                    return new QuestionView(FormFactory.CreateLinkedPrompt(l_bdd_prov));
                case 90:
                    return new QuestionView(FormFactory.CreateNotePrompt());
                case 91:
                    return new QuestionView(FormFactory.CreateNamedPrompt());
                case 92:
                    return new QuestionView(FormFactory.CreateNamedChoicePrompt());
                case 93:
                    return new QuestionView(FormFactory.CreateLabeledPrompt());
                case 94:
                    return new QuestionView(FormFactory.CreateLabeledListPrompt());
                case 95:
                    return new QuestionView(FormFactory.CreateResultPrompt(l_bdd_prov));
                case 96:
                    return new QuestionView(FormFactory.CreateRequestNotice(l_prov_station));
                case 97:
                    return new QuestionView(FormFactory.CreateContextResult(l_bdd_prov));
                case 98:
                    return new QuestionView(FormFactory.CreateLookupPrompt());
                case 99:
                    return new QuestionView(FormFactory.CreateTextPrompt());
                case 100:
                    return new QuestionView(FormFactory.CreateIntroPage());
                case 101:
                    return new QuestionView(FormFactory.CreateDefaultStatusPage());
                case 102:
                    return new QuestionView(FormFactory.CreateDefaultDetailPage());
                case 103:
                    return new QuestionView(FormFactory.CreateDefaultSummaryPage());
                case 104:
                    return new QuestionView(FormFactory.CreateDefaultReviewPage());
                case 105:
                    return new QuestionView(FormFactory.CreateSubjectPage(l_prov_station));
                case 106:
                    return new QuestionView(FormFactory.CreateWelcomePage2());
                case 107:
                    return new QuestionView(FormFactory.CreateRetryPage(l_prov_station));
                case 108:
                    return new QuestionView(FormFactory.CreateMeasurementPage(l_bdd_prov));
                case 109:
                    return new QuestionView(FormFactory.CreateConfirmPage());
                case 110:
                    return new QuestionView(FormFactory.CreateFinalPage());
                case 111:
                    return new QuestionView(FormFactory.CreateClosingPage());
                case 112:
                    return new QuestionView(FormFactory.CreateFeedbackPage());
                case 113:
                    return new QuestionView(FormFactory.CreateChoicePage());
                case 114:
                    return new QuestionView(FormFactory.CreateInfoPage());
                case 115:
                    return new QuestionView(FormFactory.CreateSummary());
                case 116:
                    return new QuestionView(FormFactory.CreateQuestionnaireYes(l_prov_station));
                case 117:
                    return new QuestionView(FormFactory.CreateQuestionnaireNo(l_prov_station));
                case 118:
                    return new QuestionView(FormFactory.CreatePatientSurvey(l_bdd_prov));
                case 119:
                    return new QuestionView(FormFactory.CreateContactSurvey(l_bdd_prov));
                case 120:
                    return new QuestionView(FormFactory.CreateStatusReport(l_bdd_prov));
                case 121:
                    return new QuestionView(FormFactory.CreateSummaryReport(l_bdd_prov));
                case 122:
                    return new QuestionView(FormFactory.CreateHistoryForm(l_bdd_prov));
                case 123:
                    return new QuestionView(FormFactory.CreateExamForm(l_bdd_prov));
                case 124:
                    return new QuestionView(FormFactory.CreateEmptyForm());
                case 125:
                    return new QuestionView(FormFactory.CreateReviewPage(l_bdd_prov));
                case 126:
                    return new QuestionView(FormFactory.CreateFirstReview(l_bdd_prov));
                case 127:
                    return new QuestionView(FormFactory.CreateSecondReview(l_bdd_prov));
                case 128:
                    return new QuestionView(FormFactory.CreateDefaultTask());
                case 129:
                    return new QuestionView(FormFactory.CreateOptionsPage2());
                case 130:
                    return new QuestionView(FormFactory.CreateStatePage(l_code_page));
                case 131:
                    return new QuestionView(FormFactory.CreateStatePage(l_code_page));
                case 132:
                    return new QuestionView(FormFactory.CreateSummaryPage2(l_bdd_prov));
                case 133:
                    return new QuestionView(FormFactory.CreateFieldsPage(l_bdd_prov));
                case 134:
                    return new QuestionView(FormFactory.CreateTotalsPage(l_prov_station));
                case 135:
                    return new QuestionView(FormFactory.CreateErrorPage2(l_bdd_prov));
                case 136:
                    return new QuestionView(FormFactory.CreateAddressPage(l_bdd_prov));
                case 137:
                    return new QuestionView(FormFactory.CreateConfirmPage3());
                case 138:
                    return new QuestionView(FormFactory.CreateReviewPage2());
                case 139:
                    return new QuestionView(FormFactory.CreateIntroPage3());
                case 140:
                    return new QuestionView(FormFactory.CreateInterestsPage());
                case 141:
                    return new QuestionView(FormFactory.CreateDetailsPage2(l_bdd_prov));
                case 142:
                    return new QuestionView(FormFactory.CreateClosingPage2());
                case 143:
                    return new QuestionView(FormFactory.CreateStatePage(l_code_page));
                case 144:
                    return new QuestionView(FormFactory.BuildIntroPage());
                case 145:
                    return new QuestionView(FormFactory.BuildChoicePage());
                case 146:
                    return new QuestionView(FormFactory.BuildFormPage());
                case 147:
                    return new QuestionView(FormFactory.CreateStatePage(l_code_page));
                case 148:
                    return new QuestionView(FormFactory.BuildSubjectPage(l_bdd_prov));
                case 149:
                    return new QuestionView(FormFactory.CreateStatePage(l_code_page));
                case 150:
                    return new QuestionView(FormFactory.BuildSummaryPage(l_bdd_prov));
                case 151:
                    return new QuestionView(FormFactory.CreateStatePage(l_code_page));
                case 152:
                    return new QuestionView(FormFactory.BuildRatingPage(l_bdd_prov));
                case 153:
                    return new QuestionView(FormFactory.BuildNotePage());
                case 154:
                    return new QuestionView(FormFactory.BuildOptionListPage(l_bdd_prov));
                case 155:
                    return new QuestionView(FormFactory.BuildConfirmPage());
                case 156:
                    return new QuestionView(FormFactory.BuildDefaultStatusPage());
                case 157:
                    return new QuestionView(FormFactory.BuildRetryPage());
                case 158:
                    return new QuestionView(FormFactory.BuildSurveyPage());
                case 159:
                    return new QuestionView(FormFactory.BuildStartForm(l_bdd_prov));
                case 160:
                    return new QuestionView(FormFactory.BuildResumeForm(l_bdd_prov));
                case 161:
                    return new QuestionView(FormFactory.BuildDraftForm());
                case 162:
                    return new QuestionView(FormFactory.BuildReviewForm());
                case 163:
                    return new QuestionView(FormFactory.BuildSubmitForm());
                case 164:
                    return new QuestionView(FormFactory.BuildConfirmForm());
                case 165:
                    return new QuestionView(FormFactory.BuildPaymentForm());
                case 166:
                    return new QuestionView(FormFactory.BuildSummaryForm(l_bdd_prov));
                case 167:
                    return new QuestionView(FormFactory.BuildErrorForm(l_bdd_prov));
                case 168:
                    return new QuestionView(FormFactory.CreateStatePage(l_code_page));
                case 169:
                    return new QuestionView(FormFactory.CreateStatePage(l_code_page));
                case 170:
                    return new QuestionView(FormFactory.CreateStatePage(l_code_page));
                case 171:
                // Offsets 599 and 600 are listed here rather than in sequence, and they share the
                // attachment form with offset 171.
                case 599:
                case 600:
                    return new QuestionView(FormFactory.BuildAttachmentForm());
                case 172:
                    return new QuestionView(FormFactory.BuildSignatureForm());
                case 173:
                    return new QuestionView(FormFactory.BuildContactForm());
                case 174:
                    return new QuestionView(FormFactory.BuildClosingForm());
                case 175:
                    return new QuestionView(FormFactory.BuildAddressForm());
                case 176:
                    return new QuestionView(FormFactory.BuildIdentityForm());
                case 177:
                    return new QuestionView(FormFactory.BuildRefundForm());
                case 178:
                    return new QuestionView(FormFactory.BuildEmptyForm());
                case 179:
                    return new QuestionView(FormFactory.BuildDocumentSection(l_bdd_prov));
                case 180:
                    return new QuestionView(FormFactory.CreateStatePage(l_code_page));
                case 181:
                    return new QuestionView(FormFactory.BuildAttachmentSection(l_bdd_prov));
                case 182:
                    return new QuestionView(FormFactory.BuildIntroSection());
                case 183:
                    return new QuestionView(FormFactory.BuildChoiceSection());
                case 184:
                    return new QuestionView(FormFactory.BuildRatingSection());
                case 185:
                    return new QuestionView(FormFactory.BuildSummarySection(l_bdd_prov));
                case 186:
                    return new QuestionView(FormFactory.CreateDefaultSection());
                case 187:
                    return new QuestionView(FormFactory.CreateAlternateSection());
                case 188:
                    return new QuestionView(FormFactory.BuildConfirmSection());
                case 189:
                    return new QuestionView(FormFactory.BuildMultiChoiceSection());
                case 190:
                    return new QuestionView(FormFactory.BuildShortChoiceSection());
                case 191:
                    return new QuestionView(FormFactory.CreateStandardOptionalSection());
                case 192:
                    return new QuestionView(FormFactory.CreateLocalizedOptionalSection(l_prov_station));
                case 193:
                    return new QuestionView(FormFactory.BuildDetailChoicePage());
                case 194:
                    return new QuestionView(FormFactory.BuildProductChoicePage(l_prov_station));
                case 195:
                    return new QuestionView(FormFactory.BuildTwoOptionPage());
                case 196:
                    return new QuestionView(FormFactory.BuildPrimaryYesNoPage());
                case 197:
                    return new QuestionView(FormFactory.BuildSecondaryYesNoPage());
                case 198:
                    return new QuestionView(FormFactory.BuildInfoChoicePage());
                case 199:
                    return new QuestionView(FormFactory.BuildInfoListPage());
                case 200:
                    return new QuestionView(FormFactory.BuildReadyStatusPage());
                case 201:
                    return new QuestionView(FormFactory.BuildRunningStatusPage());
                case 202:
                    return new QuestionView(FormFactory.BuildPausedStatusPage());
                case 203:
                    return new QuestionView(FormFactory.BuildFailedStatusPage());
                case 204:
                    return new QuestionView(FormFactory.BuildCancelledStatusPage());
                case 205:
                    return new QuestionView(FormFactory.BuildNamedFailurePage());
                case 206:
                    return new QuestionView(FormFactory.BuildNamedWarningPage());
                case 207:
                    return new QuestionView(FormFactory.BuildSkippedStatusPage());
                case 208:
                    return new QuestionView(FormFactory.BuildUpdateStatusPage());
                case 209:
                    return new QuestionView(FormFactory.BuildWaitingStatusPage());
                case 210:
                    return new QuestionView(FormFactory.BuildRetryStatusPage());
                case 211:
                    return new QuestionView(FormFactory.BuildRollbackStatusPage());
                case 212:
                    return new QuestionView(FormFactory.BuildRestartStatusPage());
                case 213:
                    return new QuestionView(FormFactory.BuildVerifyStatusPage());
                case 214:
                    return new QuestionView(FormFactory.BuildCompleteStatusPage());
                case 215:
                    return new QuestionView(FormFactory.BuildMessageReadyPage());
                case 216:
                    return new QuestionView(FormFactory.BuildMessageRunningPage());
                case 217:
                    return new QuestionView(FormFactory.BuildMessagePausedPage());
                case 218:
                    return new QuestionView(FormFactory.BuildMessageFailedPage());
                case 219:
                    return new QuestionView(FormFactory.BuildMessageCancelledPage());
                case 220:
                    return new QuestionView(FormFactory.BuildSummaryForProduct(l_prov_station));
                case 221:
                    return new QuestionView(FormFactory.BuildSessionPage(l_bdd_prov));
                case 222:
                    return new QuestionView(FormFactory.BuildFieldInputPage());
                case 223:
                    return new QuestionView(FormFactory.BuildLicensePage());
                case 224:
                    return new QuestionView(FormFactory.CreateStatePage(l_code_page));
                case 225:
                    return new QuestionView(FormFactory.CreateBlankForm());
                case 226:
                    return new QuestionView(FormFactory.CreateScoredForm());
                case 227:
                    return new QuestionView(FormFactory.CreateAccessSection(l_bdd_prov));
                case 228:
                    return new QuestionView(FormFactory.CreateDefaultAccessSection());
                case 229:
                    return new QuestionView(FormFactory.CreateRecordSection(l_bdd_prov));
                case 230:
                    return new QuestionView(FormFactory.CreateDefaultRecordSection());
                case 231:
                    return new QuestionView(FormFactory.CreateSummarySection(l_bdd_prov));
                case 232:
                    return new QuestionView(FormFactory.CreateDefaultSummarySection());
                case 233:
                    return new QuestionView(FormFactory.CreateReviewSection(l_bdd_prov));
                case 234:
                    return new QuestionView(FormFactory.CreateStatePage(l_code_page));
                case 235:
                    return new QuestionView(FormFactory.CreateDefaultReviewSection());
                case 236:
                    return new QuestionView(FormFactory.CreateFinalSection());
                case 237:
                    return new QuestionView(FormFactory.CreateFourChoiceForm());
                case 238:
                    return new QuestionView(FormFactory.CreateFiveChoiceForm());
                case 239:
                    return new QuestionView(FormFactory.CreateThreeChoiceForm());
                case 240:
                    return new QuestionView(FormFactory.CreateDefaultForm3());
                case 241:
                    return new QuestionView(FormFactory.CreateEmptyNamedForm());
                case 242:
                    return new QuestionView(FormFactory.CreateConduitForm(l_bdd_prov));
                case 243:
                    return new QuestionView(FormFactory.CreateStandardForm());
                case 244:
                    return new QuestionView(FormFactory.CreateSummaryForm(l_prov_station));
                case 245:
                    return new QuestionView(FormFactory.CreateInitialForm());
                case 246:
                    return new QuestionView(FormFactory.CreateWelcomeForm());
                case 247:
                    return new QuestionView(FormFactory.CreateFeedbackPrompt());
                case 248:
                    return new QuestionView(FormFactory.CreateAccountForm());
                case 249:
                    return new QuestionView(FormFactory.CreateProfileForm());
                case 250:
                    return new QuestionView(FormFactory.CreateSignInForm());
                case 251:
                    return new QuestionView(FormFactory.CreateExportForm(l_bdd_prov));
                case 252:
                    return new QuestionView(FormFactory.CreateArchiveForm());
                case 253:
                    return new QuestionView(FormFactory.CreateReminderForm());
                case 254:
                    return new QuestionView(FormFactory.CreateLinkForm(l_bdd_prov));
                case 255:
                    return new QuestionView(FormFactory.CreateOptOutForm());
                case 256:
                    return new QuestionView(FormFactory.CreateNotificationForm());
                case 257:
                    return new QuestionView(FormFactory.CreateDetailForm(l_bdd_prov));
                case 258:
                    return new QuestionView(FormFactory.CreateRetryForm());
                case 259:
                    return new QuestionView(FormFactory.CreateGuideForm());
                case 260:
                    return new QuestionView(FormFactory.CreateRatingForm());
                case 261:
                    return new QuestionView(FormFactory.CreateCompletionForm());
                case 262:
                    return new QuestionView(FormFactory.CreateResultForm(l_bdd_prov));
                case 263:
                    return new QuestionView(FormFactory.CreateHelpForm());
                case 264:
                    return new QuestionView(FormFactory.CreateContactForm3());
                case 265:
                    return new QuestionView(FormFactory.CreateErrorForm(l_bdd_prov));
                case 266:
                    return new QuestionView(FormFactory.CreateStatePage(l_code_page));
                case 267:
                    return new QuestionView(FormFactory.CreateStatePage(l_code_page));
                case 268:
                    return new QuestionView(FormFactory.CreateStatePage(l_code_page));
                case 269:
                    return new QuestionView(FormFactory.CreateIntroForm());
                case 270:
                    return new QuestionView(FormFactory.BuildIntroPage2());
                case 271:
                    return new QuestionView(FormFactory.BuildConsentPage());
                case 272:
                    return new QuestionView(FormFactory.BuildDemographicsPage());
                case 273:
                    return new QuestionView(FormFactory.BuildTermsPage());
                case 274:
                    return new QuestionView(FormFactory.BuildContactPage());
                case 275:
                    return new QuestionView(FormFactory.BuildRespondentSummaryPage(l_bdd_prov));
                case 276:
                    return new QuestionView(FormFactory.BuildRespondentDetailPage(l_bdd_prov));
                case 277:
                    return new QuestionView(FormFactory.BuildReviewPage(l_bdd_prov));
                case 278:
                    return new QuestionView(FormFactory.BuildConfirmationPage(l_bdd_prov));
                case 279:
                    return new QuestionView(FormFactory.BuildErrorPage(l_bdd_prov));
                case 280:
                    return new QuestionView(FormFactory.BuildDurationPage());
                case 281:
                    return new QuestionView(FormFactory.BuildDurationExtendedPage());
                case 282:
                    return new QuestionView(FormFactory.BuildDosagePage());
                case 283:
                    return new QuestionView(FormFactory.BuildDosageExtendedPage());
                case 284:
                    return new QuestionView(FormFactory.BuildFrequencyPage());
                case 285:
                    return new QuestionView(FormFactory.BuildFrequencyExtendedPage());
                case 286:
                    return new QuestionView(FormFactory.BuildSeverityPage());
                case 287:
                    return new QuestionView(FormFactory.BuildSeverityExtendedPage());
                case 288:
                    return new QuestionView(FormFactory.BuildLocationPage());
                case 289:
                    return new QuestionView(FormFactory.BuildLocationExtendedPage());
                case 290:
                    return new QuestionView(FormFactory.BuildOnsetPage());
                case 291:
                    return new QuestionView(FormFactory.BuildOnsetExtendedPage());
                case 292:
                    return new QuestionView(FormFactory.BuildTriggerPage());
                case 293:
                    return new QuestionView(FormFactory.BuildTriggerExtendedPage());
                case 294:
                    return new QuestionView(FormFactory.BuildReliefPage());
                case 295:
                    return new QuestionView(FormFactory.BuildReliefExtendedPage());
                case 296:
                    return new QuestionView(FormFactory.BuildHistoryPage());
                case 297:
                    return new QuestionView(FormFactory.BuildHistoryExtendedPage());
                case 298:
                    return new QuestionView(FormFactory.BuildAllergyPage());
                case 299:
                    return new QuestionView(FormFactory.BuildAllergyExtendedPage());
                case 300:
                    return new QuestionView(FormFactory.BuildMedicationStartPage());
                // Offsets 300 to 310 appear in the order 300, 304, 302, 306, 308, 309, 301, 305,
                // 303, 307, 310. Each value still maps to exactly one factory method, so reading
                // the cases by position would mislead.
                case 304:
                    return new QuestionView(FormFactory.BuildMedicationAltStartPage());
                case 302:
                    return new QuestionView(FormFactory.BuildMedicationDosePage());
                case 306:
                    return new QuestionView(FormFactory.BuildMedicationAltDosePage());
                case 308:
                    return new QuestionView(FormFactory.BuildLifestylePage());
                case 309:
                    return new QuestionView(FormFactory.BuildSleepPage());
                case 301:
                    return new QuestionView(FormFactory.BuildMedicationStopPage());
                case 305:
                    return new QuestionView(FormFactory.BuildMedicationAltStopPage());
                case 303:
                    return new QuestionView(FormFactory.BuildMedicationNotesPage());
                case 307:
                    return new QuestionView(FormFactory.BuildMedicationAltNotesPage());
                case 310:
                    return new QuestionView(FormFactory.BuildSleepExtendedPage());
                case 311:
                    return new QuestionView(FormFactory.BuildDietPage());
                case 312:
                    return new QuestionView(FormFactory.BuildDietExtendedPage());
                case 313:
                    return new QuestionView(FormFactory.BuildExercisePage());
                case 314:
                    return new QuestionView(FormFactory.BuildExerciseExtendedPage());
                case 315:
                    return new QuestionView(FormFactory.BuildSmokingPage());
                case 316:
                    return new QuestionView(FormFactory.BuildSmokingExtendedPage());
                case 317:
                    return new QuestionView(FormFactory.BuildAlcoholPage());
                case 318:
                    return new QuestionView(FormFactory.CreateStatePage(l_code_page));
                case 319:
                    return new QuestionView(FormFactory.BuildFeedbackPage(l_bdd_prov));
                case 320:
                    return new QuestionView(FormFactory.CreateStatePage(l_code_page));
                case 321:
                    return new QuestionView(FormFactory.CreateStatePage(l_code_page));
                case 323:
                    return new QuestionView(FormFactory.CreateStatePage(l_code_page));
                case 324:
                    return new QuestionView(FormFactory.BuildFinalPage());
                case 325:
                    return new QuestionView(FormFactory.BuildStartForm());
                case 326:
                    return new QuestionView(FormFactory.BuildSyncForm());
                case 327:
                    return new QuestionView(FormFactory.BuildErrorReport(l_bdd_prov));
                case 328:
                    return new QuestionView(FormFactory.BuildWarningForm());
                case 329:
                    return new QuestionView(FormFactory.BuildNoticeReport(l_bdd_prov));
                case 330:
                    return new QuestionView(FormFactory.BuildInfoForm());
                case 331:
                    return new QuestionView(FormFactory.BuildDeviceReport(l_bdd_prov));
                case 332:
                    return new QuestionView(FormFactory.BuildDeviceSummary(l_bdd_prov));
                case 333:
                    return new QuestionView(FormFactory.BuildDetailReport(l_bdd_prov));
                case 334:
                    return new QuestionView(FormFactory.CreateStatePage(l_code_page));
                case 335:
                    return new QuestionView(FormFactory.BuildServiceReport(l_bdd_prov));
                case 336:
                    return new QuestionView(FormFactory.BuildServiceSummary(l_bdd_prov));
                case 337:
                    return new QuestionView(FormFactory.CreateStatePage(l_code_page));
                case 338:
                    return new QuestionView(FormFactory.BuildRecordForm(l_prov_station));
                case 339:
                    return new QuestionView(FormFactory.BuildSearchForm(l_prov_station));
                case 340:
                    // This is the only case that passes two arguments: the Session and the
                    // appliance, both read from the report at the top.
                    return new QuestionView(FormFactory.BuildApplianceForm(l_prov_station, l_appareilBDD));
                case 341:
                    return new QuestionView(FormFactory.BuildConfirmForm2());
                case 342:
                    return new QuestionView(FormFactory.BuildPhotoForm());
                case 343:
                    return new QuestionView(FormFactory.BuildSignatureForm2());
                case 344:
                    return new QuestionView(FormFactory.BuildCompletionForm());
                case 345:
                    return new QuestionView(FormFactory.BuildIntroForm());
                case 346:
                    return new QuestionView(FormFactory.CreateSurveyPage(l_bdd_prov));
                case 347:
                    return new QuestionView(FormFactory.CreateStatePage(l_code_page));
                case 348:
                    return new QuestionView(FormFactory.CreateStatePage(l_code_page));
                case 349:
                    return new QuestionView(FormFactory.CreateBlankForm2());
                case 350:
                    return new QuestionView(FormFactory.CreateSummaryForm2(l_prov_station));
                case 351:
                    return new QuestionView(FormFactory.CreateStatePage(l_code_page));
                case 352:
                    return new QuestionView(FormFactory.CreateRecordForm2(l_bdd_prov));
                case 353:
                    return new QuestionView(FormFactory.CreateNoticeForm(l_bdd_prov));
                case 354:
                    return new QuestionView(FormFactory.CreateLinkedInfoForm(l_bdd_prov));
                case 355:
                    return new QuestionView(FormFactory.CreateContactForm(l_bdd_prov));
                case 356:
                    return new QuestionView(FormFactory.CreateLinkedContactForm(l_bdd_prov));
                case 357:
                    return new QuestionView(FormFactory.CreateStatePage(l_code_page));
                case 358:
                    return new QuestionView(FormFactory.CreateDefaultRangeForm());
                case 359:
                    return new QuestionView(FormFactory.CreateAddressForm(l_bdd_prov));
                case 360:
                    return new QuestionView(FormFactory.CreateListForm(l_bdd_prov));
                case 361:
                    return new QuestionView(FormFactory.CreateListPageForm(l_bdd_prov));
                case 362:
                    return new QuestionView(FormFactory.CreateMultiChoiceForm());
                case 363:
                    return new QuestionView(FormFactory.CreateGreetingForm(l_bdd_prov));
                case 364:
                    return new QuestionView(FormFactory.CreatePromptForm());
                case 365:
                    return new QuestionView(FormFactory.CreateContactForm());
                case 366:
                    return new QuestionView(FormFactory.CreateOptionsForm());
                case 367:
                    return new QuestionView(FormFactory.CreateSignatureForm());
                case 368:
                    return new QuestionView(FormFactory.CreateScrollPanelForm());
                case 369:
                    return new QuestionView(FormFactory.CreatePaymentForm());
                case 370:
                    return new QuestionView(FormFactory.CreateDefaultForm());
                case 371:
                    return new QuestionView(FormFactory.CreateCheckoutChoices());
                case 372:
                    return new QuestionView(FormFactory.CreateConfirmationChoices());
                case 373:
                    return new QuestionView(FormFactory.CreateChoiceWithInfo());
                case 374:
                    return new QuestionView(FormFactory.CreateInfoChoicePrompt());
                case 375:
                    return new QuestionView(FormFactory.CreateStatePage(l_code_page));
                case 376:
                    return new QuestionView(FormFactory.CreateStatePage(l_code_page));
                case 377:
                    return new QuestionView(FormFactory.CreateStatePage(l_code_page));
                case 378:
                    return new QuestionView(FormFactory.CreateStatePage(l_code_page));
                case 379:
                    return new QuestionView(FormFactory.CreateStatePage(l_code_page));
                case 380:
                    return new QuestionView(FormFactory.CreateStatePage(l_code_page));
                case 381:
                    return new QuestionView(FormFactory.CreateStatePage(l_code_page));
                case 382:
                    return new QuestionView(FormFactory.CreateStatePage(l_code_page));
                case 383:
                    return new QuestionView(FormFactory.CreateWarningForVisit(l_prov_station));
                case 384:
                    return new QuestionView(FormFactory.CreateAlertForVisit(l_prov_station));
                case 385:
                    return new QuestionView(FormFactory.CreateInfoForVisit(l_prov_station));
                case 386:
                    return new QuestionView(FormFactory.CreateNoticeForVisit(l_prov_station));
                case 387:
                    return new QuestionView(FormFactory.CreateCautionForVisit(l_prov_station));
                case 388:
                    return new QuestionView(FormFactory.CreateStatusForVisit(l_prov_station));
                case 389:
                    return new QuestionView(FormFactory.CreateReminderForVisit(l_prov_station));
                case 390:
                    return new QuestionView(FormFactory.CreateFollowUpForRecord(l_bdd_prov));
                case 391:
                    return new QuestionView(FormFactory.CreateFailureState());
                case 392:
                    return new QuestionView(FormFactory.CreateRetryState());
                case 393:
                    return new QuestionView(FormFactory.CreateTimeoutState());
                case 394:
                    return new QuestionView(FormFactory.CreateOfflineState());
                case 395:
                    return new QuestionView(FormFactory.CreateCancelledState());
                case 396:
                    return new QuestionView(FormFactory.CreateShareState());
                case 397:
                    return new QuestionView(FormFactory.CreateReadingReportPage(l_bdd_prov));
                case 398:
                    return new QuestionView(FormFactory.CreateDetailsForVisit(l_prov_station));
                case 399:
                    return new QuestionView(FormFactory.CreateSummaryForVisit(l_prov_station));
                case 400:
                    return new QuestionView(FormFactory.CreateSelectionForm());
                case 401:
                    return new QuestionView(FormFactory.CreateChoiceForm());
                case 402:
                    return new QuestionView(FormFactory.CreateRecordForm(l_bdd_prov));
                case 403:
                    return new QuestionView(FormFactory.CreateSetupState());
                case 404:
                    return new QuestionView(FormFactory.CreateDefaultLabeledState());
                case 405:
                    return new QuestionView(FormFactory.CreateScoreState(l_bdd_prov));
                case 406:
                    return new QuestionView(FormFactory.CreateRangeState(l_bdd_prov));
                case 407:
                    return new QuestionView(FormFactory.CreateDetailedDefaultState(l_bdd_prov));
                case 408:
                    return new QuestionView(FormFactory.CreateDiagnosisState(l_prov_station));
                case 409:
                    return new QuestionView(FormFactory.CreateDialogState());
                case 410:
                    return new QuestionView(FormFactory.CreateNotedDialogState());
                case 411:
                    return new QuestionView(FormFactory.CreateNotedDetailedState(l_bdd_prov));
                case 412:
                    return new QuestionView(FormFactory.CreateDefaultFieldState());
                case 413:
                    return new QuestionView(FormFactory.CreateAlternateFieldState());
                case 414:
                    return new QuestionView(FormFactory.CreatePrimaryWarningState(l_bdd_prov));
                case 415:
                    return new QuestionView(FormFactory.CreateSecondaryWarningState(l_bdd_prov));
                case 416:
                    return new QuestionView(FormFactory.CreateTertiaryWarningState(l_bdd_prov));
                case 417:
                    return new QuestionView(FormFactory.CreateConfirmState());
                case 418:
                    return new QuestionView(FormFactory.CreateInfoState());
                case 419:
                    return new QuestionView(FormFactory.CreateLinkedState(l_bdd_prov));
                case 420:
                    return new QuestionView(FormFactory.CreateNoticeState());
                case 421:
                    return new QuestionView(FormFactory.CreateChoiceDetailState(l_bdd_prov));
                case 422:
                    return new QuestionView(FormFactory.CreateChoiceAltState(l_bdd_prov));
                case 423:
                    return new QuestionView(FormFactory.CreatePromptState(l_bdd_prov));
                case 424:
                    return new QuestionView(FormFactory.CreateToggleState(l_bdd_prov));
                case 425:
                    return new QuestionView(FormFactory.CreateSkipState(l_bdd_prov));
                case 426:
                    return new QuestionView(FormFactory.CreateLinkedSkipState(l_bdd_prov));
                case 427:
                    return new QuestionView(FormFactory.CreateDeferState(l_bdd_prov));
                case 428:
                    return new QuestionView(FormFactory.CreateOptInState(l_bdd_prov));
                case 429:
                    return new QuestionView(FormFactory.CreateReminderState(l_bdd_prov));
                case 430:
                    return new QuestionView(FormFactory.CreateLinkedReminderState(l_bdd_prov));
                case 431:
                    return new QuestionView(FormFactory.CreateDismissState(l_bdd_prov));
                case 432:
                    return new QuestionView(FormFactory.CreateReviewState(l_bdd_prov));
                case 433:
                    return new QuestionView(FormFactory.CreateReviewToggleState(l_bdd_prov));
                case 434:
                    return new QuestionView(FormFactory.CreateCompleteState(l_bdd_prov));
                case 435:
                    return new QuestionView(FormFactory.CreateLinkedCompleteState(l_bdd_prov));
                case 436:
                    return new QuestionView(FormFactory.CreateCloseState(l_bdd_prov));
                case 437:
                    return new QuestionView(FormFactory.CreateCloseToggleState(l_bdd_prov));
                case 438:
                    return new QuestionView(FormFactory.CreateArchiveState(l_bdd_prov));
                case 439:
                    return new QuestionView(FormFactory.CreateLinkedArchiveState(l_bdd_prov));
                case 440:
                    return new QuestionView(FormFactory.CreateRestoreState(l_bdd_prov));
                case 441:
                    return new QuestionView(FormFactory.CreateScoreLimitState(l_bdd_prov));
                case 442:
                    return new QuestionView(FormFactory.CreateFallbackState(l_bdd_prov));
                case 443:
                    return new QuestionView(FormFactory.CreateSurveyPrompt(l_bdd_prov));
                case 444:
                    return new QuestionView(FormFactory.CreateReviewPrompt(l_bdd_prov));
                case 445:
                    return new QuestionView(FormFactory.CreateErrorPrompt(l_bdd_prov));
                case 446:
                    return new QuestionView(FormFactory.CreateRetryPrompt(l_bdd_prov));
                case 447:
                    return new QuestionView(FormFactory.CreateWelcomePrompt());
                case 448:
                    return new QuestionView(FormFactory.CreateExitPrompt());
                case 449:
                    return new QuestionView(FormFactory.CreateResumePrompt());
                case 450:
                    return new QuestionView(FormFactory.CreateHelpPrompt());
                case 451:
                    return new QuestionView(FormFactory.CreateAccountPrompt(l_bdd_prov));
                case 452:
                    return new QuestionView(FormFactory.CreateConfirmDeletePrompt(l_bdd_prov));
                case 453:
                    return new QuestionView(FormFactory.CreateErrorMessagePrompt(l_bdd_prov));
                case 454:
                    return new QuestionView(FormFactory.CreateChoicePrompt(l_bdd_prov));
                case 455:
                    return new QuestionView(FormFactory.CreateTutorialPrompt());
                case 456:
                    return new QuestionView(FormFactory.CreateOptionsPrompt());
                case 457:
                    return new QuestionView(FormFactory.CreateConfirmationPrompt());
                case 458:
                    return new QuestionView(FormFactory.CreateDetailPrompt2(l_bdd_prov));
                case 459:
                    return new QuestionView(FormFactory.CreateNotePrompt2());
                case 460:
                    return new QuestionView(FormFactory.CreateSharePrompt());
                case 461:
                    return new QuestionView(FormFactory.CreateDismissPrompt());
                case 462:
                    return new QuestionView(FormFactory.CreateRatingPrompt(l_bdd_prov));
                case 463:
                    return new QuestionView(FormFactory.CreateCancelPrompt());
                case 464:
                    return new QuestionView(FormFactory.CreateFeedbackPrompt(l_bdd_prov));
                case 465:
                    return new QuestionView(FormFactory.CreateReviewStep(l_bdd_prov));
                case 466:
                    return new QuestionView(FormFactory.CreateConfirmStep(l_bdd_prov));
                case 467:
                    return new QuestionView(FormFactory.CreateDefaultFieldStep());
                case 468:
                    return new QuestionView(FormFactory.CreateDefaultInfoStep());
                case 469:
                    return new QuestionView(FormFactory.CreateDefaultRangeStep());
                case 470:
                    return new QuestionView(FormFactory.CreateNamedFieldStep(l_bdd_prov));
                case 471:
                    return new QuestionView(FormFactory.CreateNamedInfoStep());
                case 472:
                    return new QuestionView(FormFactory.CreateNamedRangeStep());
                case 473:
                    return new QuestionView(FormFactory.CreateAddressFieldStep(l_bdd_prov));
                case 474:
                    return new QuestionView(FormFactory.CreateAddressInfoStep());
                case 475:
                    return new QuestionView(FormFactory.CreateAddressRangeStep());
                case 476:
                    return new QuestionView(FormFactory.CreateLabeledStep());
                case 477:
                    return new QuestionView(FormFactory.CreateLabeledStepB());
                case 478:
                    return new QuestionView(FormFactory.CreateToggleStep());
                case 479:
                    return new QuestionView(FormFactory.CreateToggleStepB());
                case 480:
                    return new QuestionView(FormFactory.CreateToggleStepC());
                case 481:
                    return new QuestionView(FormFactory.CreateLinkedStep(l_bdd_prov));
                case 482:
                    return new QuestionView(FormFactory.CreateSimpleStep());
                case 483:
                    return new QuestionView(FormFactory.CreateSimpleStepB());
                case 484:
                    return new QuestionView(FormFactory.CreateCountStep(l_bdd_prov));
                case 485:
                    return new QuestionView(FormFactory.CreateCountStepB(l_bdd_prov));
                case 486:
                    return new QuestionView(FormFactory.CreateCountStepC());
                case 487:
                    return new QuestionView(FormFactory.CreateNamedLinkStep(l_bdd_prov));
                case 488:
                    return new QuestionView(FormFactory.CreateSimpleStepC());
                case 489:
                    return new QuestionView(FormFactory.CreateSimpleStepD());
                case 490:
                    return new QuestionView(FormFactory.CreateProfileStep(l_prov_station));
                case 491:
                    return new QuestionView(FormFactory.CreateProfileStepB());
                case 492:
                    return new QuestionView(FormFactory.CreatePlainChoiceStep(l_bdd_prov));
                case 493:
                    return new QuestionView(FormFactory.CreateLabeledChoiceStep(l_bdd_prov));
                case 494:
                    return new QuestionView(FormFactory.CreateOptionalChoiceStep(l_bdd_prov));
                case 495:
                    return new QuestionView(FormFactory.CreatePassStep(l_bdd_prov));
                case 496:
                    return new QuestionView(FormFactory.CreateFailStep(l_bdd_prov));
                case 497:
                    return new QuestionView(FormFactory.CreateWarnStep(l_bdd_prov));
                case 498:
                    return new QuestionView(FormFactory.CreateNoticeStep(l_bdd_prov));
                case 499:
                    return new QuestionView(FormFactory.CreateStatePage(l_code_page));
                case 500:
                    return new QuestionView(FormFactory.CreateStatePage(l_code_page));
                case 501:
                    return new QuestionView(FormFactory.CreateEmptyStep());
                case 502:
                    return new QuestionView(FormFactory.CreateWarningStep());
                case 503:
                    return new QuestionView(FormFactory.CreateWarningStepB());
                case 504:
                    return new QuestionView(FormFactory.CreateProfileSummaryStep(l_prov_station));
                case 505:
                    return new QuestionView(FormFactory.CreateProfileSummaryStepB(l_prov_station));
                case 506:
                    return new QuestionView(FormFactory.CreateStandardQuestion());
                case 507:
                    return new QuestionView(FormFactory.CreateDefaultStatusQuestion());
                case 508:
                    return new QuestionView(FormFactory.CreateSimpleQuestion2());
                case 509:
                    return new QuestionView(FormFactory.CreateAnswerQuestion(l_bdd_prov));
                case 510:
                    return new QuestionView(FormFactory.CreateAlternateAnswerQuestion(l_bdd_prov));
                case 511:
                    return new QuestionView(FormFactory.CreateYesNoQuestion2());
                case 512:
                    return new QuestionView(FormFactory.CreateTextQuestion());
                case 513:
                    return new QuestionView(FormFactory.CreateContactQuestion2());
                case 514:
                    return new QuestionView(FormFactory.CreateAddressQuestion());
                case 515:
                    return new QuestionView(FormFactory.CreatePhoneQuestion());
                case 516:
                    return new QuestionView(FormFactory.CreateReplyQuestion(l_bdd_prov));
                case 517:
                    return new QuestionView(FormFactory.CreateFollowUpQuestion(l_bdd_prov));
                case 518:
                    return new QuestionView(FormFactory.CreateStatePage(l_code_page));
                case 519:
                    return new QuestionView(FormFactory.CreateSummaryQuestion2());
                case 520:
                    return new QuestionView(FormFactory.CreateFooterQuestion());
                case 521:
                    return new QuestionView(FormFactory.CreateRatingQuestion2());
                case 522:
                    return new QuestionView(FormFactory.CreateCommentQuestion());
                case 523:
                    return new QuestionView(FormFactory.CreateValidatedQuestion(l_bdd_prov));
                case 524:
                    return new QuestionView(FormFactory.CreateDefaultNoteQuestion());
                case 525:
                    return new QuestionView(FormFactory.CreateOptionalQuestion());
                case 526:
                    return new QuestionView(FormFactory.CreateNamedStatusQuestion());
                case 527:
                    return new QuestionView(FormFactory.CreateLinkedQuestion(l_bdd_prov));
                case 528:
                    return new QuestionView(FormFactory.CreateCheckQuestion());
                case 529:
                    return new QuestionView(FormFactory.CreateSignatureQuestion());
                case 530:
                    return new QuestionView(FormFactory.CreateDateQuestion());
                case 531:
                    return new QuestionView(FormFactory.CreateChoicePage(l_bdd_prov));
                case 532:
                    return new QuestionView(FormFactory.CreateDefaultPage2());
                case 533:
                    return new QuestionView(FormFactory.CreateAlternatePage());
                case 534:
                    return new QuestionView(FormFactory.CreateWelcomePage(l_bdd_prov));
                case 535:
                    return new QuestionView(FormFactory.CreateConfirmPage(l_bdd_prov));
                case 536:
                    return new QuestionView(FormFactory.CreateSummaryPage2());
                case 537:
                    return new QuestionView(FormFactory.CreateOptionalPage());
                case 538:
                    return new QuestionView(FormFactory.CreateRequiredPage());
                case 539:
                    return new QuestionView(FormFactory.CreateCompletionPage());
                case 540:
                    return new QuestionView(FormFactory.CreateAccessoryPage(l_bdd_prov));
                case 541:
                    return new QuestionView(FormFactory.CreateAccessoryReviewPage(l_bdd_prov));
                case 542:
                    return new QuestionView(FormFactory.CreateOptionPage());
                case 543:
                    return new QuestionView(FormFactory.CreateOptionReviewPage());
                case 544:
                    return new QuestionView(FormFactory.CreateFolderPage());
                case 545:
                    return new QuestionView(FormFactory.CreateFolderDetailsPage(l_bdd_prov));
                case 546:
                    return new QuestionView(FormFactory.CreateSizePage(l_bdd_prov));
                case 547:
                    return new QuestionView(FormFactory.CreateProgressPage());
                case 548:
                    return new QuestionView(FormFactory.CreateRetryPage());
                case 549:
                    return new QuestionView(FormFactory.CreateSizeRequirementPage());
                case 550:
                    return new QuestionView(FormFactory.CreateSpacePage(l_bdd_prov));
                case 551:
                    return new QuestionView(FormFactory.CreateSpaceWarningPage(l_bdd_prov));
                case 552:
                    return new QuestionView(FormFactory.CreateStatePage(l_code_page));
                case 553:
                    return new QuestionView(FormFactory.CreateStandardPage());
                case 554:
                    return new QuestionView(FormFactory.CreateConfirmationPage());
                case 555:
                    return new QuestionView(FormFactory.CreateErrorPage());
                case 556:
                    return new QuestionView(FormFactory.CreateWarningPage());
                case 557:
                    return new QuestionView(FormFactory.CreateReportPage(l_bdd_prov));
                case 558:
                    return new QuestionView(FormFactory.CreateDetailedReportPage(l_bdd_prov));
                case 559:
                    return new QuestionView(FormFactory.CreateFailurePage(l_bdd_prov));
                case 560:
                    return new QuestionView(FormFactory.CreateSuccessPage(l_bdd_prov));
                case 561:
                    return new QuestionView(FormFactory.CreateSkipPage(l_bdd_prov));
                case 562:
                    return new QuestionView(FormFactory.CreateInstallingPage(l_bdd_prov));
                case 563:
                    return new QuestionView(FormFactory.CreateFinishingPage(l_bdd_prov));
                case 564:
                    return new QuestionView(FormFactory.CreateCancelPage());
                case 565:
                    return new QuestionView(FormFactory.CreateAbortPage(l_bdd_prov));
                case 566:
                    return new QuestionView(FormFactory.CreateStatePage(l_code_page));
                case 567:
                    return new QuestionView(FormFactory.CreateFirstStepQuestion(l_bdd_prov));
                case 568:
                    return new QuestionView(FormFactory.CreateSecondStepQuestion(l_bdd_prov));
                case 569:
                    return new QuestionView(FormFactory.CreateIntroductionQuestion());
                case 570:
                    return new QuestionView(FormFactory.CreateFollowUpQuestion());
                case 571:
                    return new QuestionView(FormFactory.CreateOptionalQuestion(l_bdd_prov));
                case 572:
                    return new QuestionView(FormFactory.CreateFormattedQuestion(l_bdd_prov));
                case 573:
                    return new QuestionView(FormFactory.CreateLinkedQuestion2(l_bdd_prov));
                case 574:
                    return new QuestionView(FormFactory.CreateMultiChoiceQuestion());
                case 575:
                    return new QuestionView(FormFactory.CreateCheckboxQuestion());
                case 576:
                    return new QuestionView(FormFactory.CreateDurationQuestion());
                case 577:
                    return new QuestionView(FormFactory.CreatePdfQuestion(l_prov_station));
                case 578:
                    return new QuestionView(FormFactory.CreateSummaryQuestion3());
                case 579:
                    return new QuestionView(FormFactory.BuildDefaultPage(l_prov_station));
                case 580:
                    return new QuestionView(FormFactory.BuildAlternatePage(l_prov_station));
                case 581:
                    return new QuestionView(FormFactory.BuildSelectionPage(l_bdd_prov));
                case 582:
                    return new QuestionView(FormFactory.CreateNoticePage2());
                case 583:
                    return new QuestionView(FormFactory.CreateWarningPage2());
                case 584:
                    return new QuestionView(FormFactory.CreateInfoPage2());
                case 585:
                    return new QuestionView(FormFactory.CreateOptionsPage());
                case 586:
                    return new QuestionView(FormFactory.CreateFormattedPrompt());
                case 587:
                    return new QuestionView(FormFactory.CreateSimpleTextPrompt());
                case 588:
                    return new QuestionView(FormFactory.CreateDefaultStatePrompt());
                case 589:
                    return new QuestionView(FormFactory.CreateFormattedStatePrompt());
                case 590:
                    return new QuestionView(FormFactory.CreateNamedStatePrompt());
                case 591:
                    return new QuestionView(FormFactory.CreateStateWithDetailsPrompt());
                case 592:
                    return new QuestionView(FormFactory.CreateTextStatePrompt());
                case 593:
                    return new QuestionView(FormFactory.CreateLinkedPrompt());
                case 594:
                    return new QuestionView(FormFactory.CreateGreetingPrompt());
                case 595:
                    return new QuestionView(FormFactory.BuildOptionsPrompt());
                case 596:
                    return new QuestionView(FormFactory.CreateReportState(l_prov_station));
                case 597:
                    return new QuestionView(FormFactory.CreateHeadlinePrompt());
                case 598:
                    return new QuestionView(FormFactory.CreateDualFormatPrompt());
                case 602:
                    return new QuestionView(FormFactory.CreateGroupFormattedPrompt());
                case 603:
                    return new QuestionView(FormFactory.CreateCountPage(l_prov_station));
                case 604:
                    return new QuestionView(FormFactory.CreateReadyPage(l_prov_station));
                case 605:
                    return new QuestionView(FormFactory.CreatePlainPrompt());
                case 606:
                    return new QuestionView(FormFactory.CreateStatusPrompt());
                case 607:
                    return new QuestionView(FormFactory.CreateLocalFormattedPrompt());
                case 608:
                    return new QuestionView(FormFactory.CreateFormattedNotice());
                case 609:
                    return new QuestionView(FormFactory.CreateStatePage(l_code_page));
                case 610:
                    return new QuestionView(FormFactory.CreateNoticePrompt());
                case 611:
                    return new QuestionView(FormFactory.CreateAlertPrompt());
                case 612:
                    return new QuestionView(FormFactory.CreateHeadedFormatPrompt());
                case 613:
                    return new QuestionView(FormFactory.BuildFullChoicePrompt());
                case 614:
                    return new QuestionView(FormFactory.CreateDetailedMessageDefault());
                case 615:
                    return new QuestionView(FormFactory.CreateActionPromptDefault());
                case 616:
                    return new QuestionView(FormFactory.CreateChoicePromptDefault());
                case 617:
                    return new QuestionView(FormFactory.CreateSelectionPromptDefault());
                case 618:
                    // ma_celule reaches only the five prefixed prompt cases, at offsets 618, 623,
                    // 627, 631 and 635. It is null when Create is called without a label, as
                    // BuildOptions does.
                    return new QuestionView(FormFactory.CreatePrefixedPrompt(ma_celule));
                case 619:
                    return new QuestionView(FormFactory.CreateDetailedMessageB());
                case 620:
                    return new QuestionView(FormFactory.CreateActionPromptB());
                case 621:
                    return new QuestionView(FormFactory.CreateChoicePromptB());
                case 622:
                    return new QuestionView(FormFactory.CreateSelectionPromptB());
                case 623:
                    return new QuestionView(FormFactory.CreatePrefixedPromptB(ma_celule));
                case 624:
                    return new QuestionView(FormFactory.CreateDetailedMessageC());
                case 625:
                    return new QuestionView(FormFactory.CreateActionPromptC());
                case 626:
                    return new QuestionView(FormFactory.CreateSelectionPromptC());
                case 627:
                    return new QuestionView(FormFactory.CreatePrefixedPromptC(ma_celule));
                case 628:
                    return new QuestionView(FormFactory.CreateDetailedMessageD());
                case 629:
                    return new QuestionView(FormFactory.CreateActionPromptD());
                case 630:
                    return new QuestionView(FormFactory.CreateSelectionPromptD());
                case 631:
                    return new QuestionView(FormFactory.CreatePrefixedPromptD(ma_celule));
                case 632:
                    return new QuestionView(FormFactory.CreateDetailedMessageE());
                case 633:
                    return new QuestionView(FormFactory.CreateActionPromptE());
                case 634:
                    return new QuestionView(FormFactory.CreateSelectionPromptE());
                case 635:
                    return new QuestionView(FormFactory.CreatePrefixedPromptE(ma_celule));
                case 636:
                    return new QuestionView(FormFactory.CreateWelcomePage());
                case 637:
                    return new QuestionView(FormFactory.CreateWelcomeAltPage());
                case 638:
                    return new QuestionView(FormFactory.CreateConsentPage());
                case 639:
                    return new QuestionView(FormFactory.CreateEvaluatedPage(l_bdd_prov));
                case 640:
                    return new QuestionView(FormFactory.CreateSummaryPage());
                case 641:
                    return new QuestionView(FormFactory.CreateReviewPage());
                case 642:
                    return new QuestionView(FormFactory.CreateTargetPage());
                case 643:
                    return new QuestionView(FormFactory.CreateFinishPage());
                case 644:
                    return new QuestionView(FormFactory.CreateWelcomeRetryPage());
                case 645:
                    return new QuestionView(FormFactory.CreateWelcomeAltRetryPage());
                case 646:
                    return new QuestionView(FormFactory.CreateConsentAltPage());
                case 647:
                    return new QuestionView(FormFactory.CreateEvaluatedConsentPage(l_bdd_prov));
                case 648:
                    return new QuestionView(FormFactory.CreateSummaryAltPage());
                case 649:
                    return new QuestionView(FormFactory.CreateReviewAltPage());
                case 650:
                    return new QuestionView(FormFactory.CreateTargetAltPage());
                case 651:
                    return new QuestionView(FormFactory.CreateFinishAltPage());
                case 652:
                    return new QuestionView(FormFactory.CreateReviewThirdPage());
                case 653:
                    return new QuestionView(FormFactory.CreateTargetThirdPage());
                case 654:
                    return new QuestionView(FormFactory.CreateFinishThirdPage());
                case 655:
                    return new QuestionView(FormFactory.CreateReviewFourthPage());
                case 656:
                    return new QuestionView(FormFactory.CreateTargetFourthPage());
                case 657:
                    return new QuestionView(FormFactory.CreateFinishFourthPage());
                case 658:
                    return new QuestionView(FormFactory.CreateWelcomeFifthPage());
                case 659:
                    return new QuestionView(FormFactory.CreateWelcomeSixthPage());
                case 660:
                    return new QuestionView(FormFactory.CreateConsentFifthPage());
                case 661:
                    return new QuestionView(FormFactory.CreateEvaluatedSummaryPage(l_bdd_prov));
                case 662:
                    return new QuestionView(FormFactory.CreateSummarySecondPage());
                case 663:
                    return new QuestionView(FormFactory.CreateReviewFifthPage());
                case 664:
                    return new QuestionView(FormFactory.CreateTargetFifthPage());
                case 665:
                    return new QuestionView(FormFactory.CreateFinishFifthPage());
                case 666:
                    return new QuestionView(FormFactory.BuildOptionsPage());
                case 667:
                    return new QuestionView(FormFactory.CreateDefaultPage());
                case 668:
                    return new QuestionView(FormFactory.CreateYesLabelledPage());
                case 669:
                    return new QuestionView(FormFactory.CreateYesSimplePage());
                case 670:
                    return new QuestionView(FormFactory.CreateNoLabelledPage());
                case 671:
                    return new QuestionView(FormFactory.CreateNoSimplePage());
                case 672:
                    return new QuestionView(FormFactory.CreateDetailPage());
                case 673:
                    return new QuestionView(FormFactory.CreateNoticePage());
                case 674:
                    return new QuestionView(FormFactory.CreateOptionsListPage());
                case 675:
                    return new QuestionView(FormFactory.CreateStatePage(l_code_page));
                case 676:
                    return new QuestionView(FormFactory.CreateConditionalPage(l_bdd_prov));
                case 677:
                    return new QuestionView(FormFactory.CreateConditionalYesPage(l_bdd_prov));
                case 678:
                    return new QuestionView(FormFactory.CreateEvaluatedWelcomePage(l_bdd_prov));
                case 679:
                    return new QuestionView(FormFactory.CreateConditionalConsentPage(l_bdd_prov));
                case 680:
                    return new QuestionView(FormFactory.CreateConditionalReviewPage(l_bdd_prov));
                case 681:
                    return new QuestionView(FormFactory.CreateEvaluatedTargetPage(l_bdd_prov));
                case 682:
                    return new QuestionView(FormFactory.CreateConditionalFinishPage(l_bdd_prov));
                case 683:
                    return new QuestionView(FormFactory.CreateBlankQuestion());
                case 685:
                    return new QuestionView(FormFactory.CreateIntroQuestion());
                case 686:
                    return new QuestionView(FormFactory.CreateConsentQuestion());
                case 687:
                    return new QuestionView(FormFactory.CreateContactQuestion());
                case 688:
                    return new QuestionView(FormFactory.CreatePaymentQuestion());
                case 689:
                    return new QuestionView(FormFactory.CreateReviewQuestion());
                case 690:
                    return new QuestionView(FormFactory.CreateSummaryQuestion());
                case 691:
                    return new QuestionView(FormFactory.CreateFeedbackQuestion());
                case 692:
                    return new QuestionView(FormFactory.CreateExitQuestion());
                case 693:
                    return new QuestionView(FormFactory.CreateErrorForItem(l_bdd_prov));
                case 694:
                    return new QuestionView(FormFactory.CreateThanksQuestion());
                case 695:
                    return new QuestionView(FormFactory.CreateStatePage(l_code_page));
                case 696:
                    return new QuestionView(FormFactory.CreateStatePage(l_code_page));
                case 697:
                    return new QuestionView(FormFactory.CreateStatePage(l_code_page));
                case 698:
                    return new QuestionView(FormFactory.CreateStatePage(l_code_page));
                case 699:
                    return new QuestionView(FormFactory.CreateErrorForAccount(l_bdd_prov));
                case 700:
                    return new QuestionView(FormFactory.CreateErrorPage(l_bdd_prov));
                case 701:
                    // Offsets 701 to 704 read a float field from the report and pass the number to
                    // the page. Each field is chosen by casting a ConstantProvider value to
                    // RecordState. These cases dereference l_bdd_prov directly, so a null report
                    // raises NullReferenceException here instead of reaching the factory.
                    return new QuestionView(FormFactory.CreateWidthPage(l_bdd_prov.GetFieldFloat((RecordState)ConstantProvider.c(100))));
                case 702:
                    return new QuestionView(FormFactory.CreateHeightPage(l_bdd_prov.GetFieldFloat((RecordState)ConstantProvider.c(18))));
                case 703:
                    return new QuestionView(FormFactory.CreateDepthPage(l_bdd_prov.GetFieldFloat((RecordState)ConstantProvider.c(221))));
                case 704:
                    return new QuestionView(FormFactory.CreateLimitPage(l_bdd_prov.GetFieldFloat((RecordState)ConstantProvider.c(607))));
                case 705:
                    return new QuestionView(FormFactory.CreatePermissionDenied());
                case 706:
                    return new QuestionView(FormFactory.CreateNotFoundState());
                case 707:
                    return new QuestionView(FormFactory.CreateLoginRequired());
                case 708:
                    return new QuestionView(FormFactory.CreateSessionExpired());
                case 709:
                    return new QuestionView(FormFactory.CreateUpdateAvailable());
                case 710:
                    return new QuestionView(FormFactory.CreateMaintenanceState());
                case 711:
                    return new QuestionView(FormFactory.CreateLimitReached());
                case 712:
                    return new QuestionView(FormFactory.CreateQuotaExceeded(l_prov_station));
                case 713:
                    return new QuestionView(FormFactory.CreateDuplicateState(l_bdd_prov));
                case 714:
                    return new QuestionView(FormFactory.CreatePaymentPending());
                case 715:
                    return new QuestionView(FormFactory.CreatePaymentFailed());
                case 716:
                    return new QuestionView(FormFactory.CreateRefundState());
                case 717:
                    return new QuestionView(FormFactory.CreateVerificationState());
                case 719:
                    return new QuestionView(FormFactory.CreateSubscriptionState());
                case 720:
                    return new QuestionView(FormFactory.CreateTrialEnded());
                case 721:
                    return new QuestionView(FormFactory.CreateInviteState());
                case 722:
                    return new QuestionView(FormFactory.CreateNetworkWarning());
                case 723:
                    return new QuestionView(FormFactory.CreateSyncState());
                // Offset 322 is listed out of order and shares CreateUserChoices with offset 724.
                case 322:
                case 724:
                    return new QuestionView(FormFactory.CreateUserChoices());
                case 725:
                    return new QuestionView(FormFactory.CreateSaveState());
                case 726:
                    return new QuestionView(FormFactory.CreateUploadState());
                case 727:
                    return new QuestionView(FormFactory.CreateDownloadState());
                case 728:
                    return new QuestionView(FormFactory.CreateExportState());
                case 729:
                    return new QuestionView(FormFactory.CreateStatePage(l_code_page));
                case 730:
                    return new QuestionView(FormFactory.BuildDetailedChoicePrompt());
                case 731:
                    return new QuestionView(FormFactory.CreateStatePage(l_code_page));
                case 732:
                    return new QuestionView(FormFactory.BuildAltChoicePrompt());
                case 733:
                    return new QuestionView(FormFactory.CreateStateOnlyPrompt());
                case 734:
                    return new QuestionView(FormFactory.CreateStatePage(l_code_page));
                case 735:
                    return new QuestionView(FormFactory.CreateStatePage(l_code_page));
                case 736:
                    return new QuestionView(FormFactory.CreatePathPage(l_bdd_prov));
                case 737:
                    return new QuestionView(FormFactory.CreatePairPage(l_bdd_prov));
                case 738:
                    return new QuestionView(FormFactory.CreateSinglePage(l_bdd_prov));
                case 739:
                    return new QuestionView(FormFactory.CreateStatePage(l_code_page));
                case 740:
                    return new QuestionView(FormFactory.CreateStatePage(l_code_page));
                case 741:
                    return new QuestionView(FormFactory.CreateStatePage(l_code_page));
                case 742:
                    return new QuestionView(FormFactory.CreateAbortPage());
                case 743:
                    return new QuestionView(FormFactory.CreateCompletePage());
                case 744:
                    return new QuestionView(FormFactory.CreateRestartPage());
                case 745:
                    return new QuestionView(FormFactory.CreateFailurePage(l_prov_station));
                case 746:
                    return new QuestionView(FormFactory.CreateRetryPage2());
                case 747:
                    return new QuestionView(FormFactory.CreateSkipPage(l_prov_station));
                case 748:
                    return new QuestionView(FormFactory.CreateConfirmPage2());
                case 749:
                    return new QuestionView(FormFactory.CreateTimeoutPage());
                case 750:
                    return new QuestionView(FormFactory.CreateOfflinePage());
                case 751:
                    return new QuestionView(FormFactory.CreateHelpPage());
                case 752:
                    return new QuestionView(FormFactory.CreateAboutPage());
                case 753:
                    return new QuestionView(FormFactory.CreateStatePage(l_code_page));
                case 754:
                    return new QuestionView(FormFactory.CreateStatePage(l_code_page));
                case 755:
                    return new QuestionView(FormFactory.CreateConfirmationForm(l_prov_station));
                case 756:
                    return new QuestionView(FormFactory.CreateErrorForVisit(l_prov_station));
                case 757:
                    return new QuestionView(FormFactory.CreateMenuForm());
                case 758:
                    return new QuestionView(FormFactory.CreateAgreementForm());
                case 759:
                    return new QuestionView(FormFactory.CreateDeclineForm());
                case 760:
                    return new QuestionView(FormFactory.CreateMainForm());
                case 761:
                    return new QuestionView(FormFactory.CreateNoticeForm());
                // Every offset without a case ends here, including negative offsets and gaps such
                // as 9, 684 and 718. The message carries the raw int value of the state, not the
                // offset, so subtract c(43) from it to find the case a new page would need.
                default:
                    throw new System.ArgumentException("Le code de la page n'est pas pris en charge" + (int)l_code_page);
            }
        }

        /// <summary>
        /// Image cliquable affichant une aide
        /// </summary>
        public static Image CreateTappableImage(Action action)
        {
            // Starts from a new icon made by CreateIcon and attaches a tap recognizer, so each
            // call returns a new Image with its own handler. The action runs once per tap and
            // takes no arguments.
            Image image = CreateIcon();
            TapGestureRecognizer tapGesture = new TapGestureRecognizer();
            // The lambda ignores its sender and event arguments and keeps a reference to action,
            // so whatever the action captures stays reachable for as long as the image does.
            tapGesture.Tapped += (sender, e) => action();
            image.GestureRecognizers.Add(tapGesture);
            return image;
        }

        /// <summary>
        /// Builds an Image whose source is a resource string and whose width is
        /// ConstantProvider.f(11). CreateTappableImage uses it for every help and action button,
        /// and BuildChoiceFields may replace the source afterwards.
        /// </summary>
        protected static Image CreateIcon()
        {
            Image image = new Image() { Source = StringResources.a(150595) };
            image.WidthRequest = ConstantProvider.f(11);
            image.IsVisible = true;
            return image;
        }

        /// <summary>
        /// Validation highlight. ReadChoiceFields, ApplySelection and GetSelectedPickerIndex paint
        /// a control with this colour before checking it, and the colour remains if the check
        /// throws. Both colours are public, static and writable, so a change affects every
        /// QuestionView at once.
        /// </summary>
        public static Xamarin.Forms.Color COLOR_LITE_BLUE = Xamarin.Forms.Color.FromHex("#E8E9F3");
        /// <summary>
        /// Set to Color.Default, so a control that passes validation gets back its platform default
        /// background rather than a fixed colour.
        /// </summary>
        public static Xamarin.Forms.Color COLOR_DARK_BLUE = Color.Default;

        /// <summary>
        /// Set by BuildHeader only when the question has a Hint. Otherwise it stays null.
        /// </summary>
        public Image infoImage;
        /// <summary>
        /// Created hidden by BuildPickerSection. BuildChoiceFields shows it when the picked choice
        /// has Info. Its alert reads selectedIndex at the moment of the tap.
        /// </summary>
        public Image hintImage;
        /// <summary>
        /// Set by BuildPickerSection when that method shows a picker, and then it holds one title
        /// per choice, in Choices order. It stays null for a lone choice that has fields, and
        /// BuildOptions then fails on it.
        /// </summary>
        public Picker optionPicker;
        private Grid choiceGrid;
        /// <summary>
        /// Input 1 is valueEntry, or textEditor when usesEditor is set. Input 2 is secondEntry.
        /// BuildChoiceFields fills these for one choice at a time, after nulling them, and the
        /// index-based helpers below route through them.
        /// </summary>
        private MyEntry valueEntry;
        private MyEntry secondEntry;
        private Editor textEditor;

        /// <summary>
        /// Titres des items et des QCM
        /// </summary>
        public Label titleLabel;
        public Label subtitleLabel;

        //SWITCH
        public List<MySwitch> switches;

        //LISTVIEW
        public MyListView choiceList;
        /// <summary>
        /// True while SetSwitchToggled changes a switch. OnSwitchToggled runs from that change
        /// through the Toggled event and, seeing the flag, leaves the other switches alone. This
        /// lets SetAnswer turn on several listetext switches without each one switching the others
        /// off.
        /// </summary>
        private bool isUpdatingSwitches;
        /// <summary>
        /// True while SetEntryText writes an input, so the TextChanged handler from
        /// BuildChoiceFields does not turn on the choice's switch for text that the code wrote.
        /// </summary>
        private bool isSettingText;
        /// <summary>
        /// Decides whether index 1 means the Editor or valueEntry in every index-based helper.
        /// CreateInput sets it for a Maps field, and BuildChoiceFields clears it before building.
        /// </summary>
        public bool usesEditor;
        /// <summary>
        /// The action button of the current choice. BuildChoiceFields adds it after the inputs and
        /// removes it with them on the next rebuild.
        /// </summary>
        public Image iconImage;
        /// <summary>
        /// Assigned in BuildLayout before the layout builders run, because each builder adds its
        /// section to this stack.
        /// </summary>
        public StackLayout mainStack;
        /// <summary>
        /// -1 means nothing is selected. Written by OnSwitchToggled, the list's ItemSelected
        /// handler, the picker handler and SetAnswer, and set to 0 for a lone choice with fields.
        /// ReadAnswer reads it for listElementTravaux, and the hint alert reads it when tapped.
        /// </summary>
        public int selectedIndex = -1;
        /// <summary>
        /// Index of the choice whose inputs the picker section currently shows. It is -1 before the
        /// first pick and after the pick is cleared. The picker handler uses it to rebuild the
        /// answer of the choice being left.
        /// </summary>
        public int appliedIndex = -1;
        /// <summary>
        /// The question from FormFactory. Every layout, read and write decision depends on it, and
        /// BuildOptions swaps it for a freshly created one.
        /// </summary>
        public FormFactory.Question questionData;

        /// <summary>
        /// Only stores the question. Every control field starts null, so BuildLayout must run
        /// before the view can read or show answers.
        /// </summary>
        public QuestionView(FormFactory.Question question)
        {
            this.questionData = question;
        }

        /// <summary>
        /// Retourne le code de la question (page)
        /// </summary>
        public EState GetState()
        {
            // This state is what BuildOptions passes back to Create to rebuild the same question.
            return this.questionData.State;
        }

        /// <summary>
        /// OnSwitchToggled compares this Kind with ConstantProvider.c(26) to choose how
        /// multi-choice switches exclude each other.
        /// </summary>
        public RecordState GetKind()
        {
            return questionData.Kind;
        }

        /// <summary>
        /// Recharge la question et les éléments du sélecteur
        /// </summary>
        public void BuildOptions(Xamarin.Forms.ContentPage page, ProjectReport report)
        {
            // Runs the factory again for the same state with the given report, so choices the
            // factory derives from the report are recomputed. No label is passed, so the prefixed
            // prompt states get null here.
            QuestionView refreshed = Create(this.GetState(), report, null);
            // Only the question data is replaced. Switches, list rows and inputs built from the
            // old data stay as they were, and only the picker items are refilled below.
            this.questionData = refreshed.questionData;
            FormFactory.Choix[] choices = this.questionData.Choices;
            // optionPicker must exist, which requires BuildPickerSection to have shown a picker.
            // Otherwise this line throws NullReferenceException.
            optionPicker.Items.Clear();
            // Items are added in Choices order, so a picker index is also an index into
            // questionData.Choices. ReadAnswer and the picker handler rely on this.
            for (int index = 0; index < choices.Length; ++index)
            {
                FormFactory.Choix choice = choices[index];
                optionPicker.Items.Add(choice.title);
            }
        }

        /// <summary>
        /// Retourne la première case du haut avec le message
        /// </summary>
        public StackLayout BuildLayout(Xamarin.Forms.ContentPage page)
        {
            // The header is added first, so it stays above any choice layout added below.
            StackLayout header = this.BuildHeader(page);
            StackLayout stackLayout = new StackLayout();
            stackLayout.VerticalOptions = Xamarin.Forms.LayoutOptions.Start;
            stackLayout.Children.Add(header);
            stackLayout.Spacing = ConstantProvider.f(0);
            // mainStack must be set before the builders below run, because they add to
            // this.mainStack rather than to the local variable.
            this.mainStack = stackLayout;
            // Without choices, only the header is built. ReadAnswer and SetAnswer also return at
            // once for such a question.
            if (this.questionData.Choices != null)
            {
                // Any other layout value adds nothing here. ReadAnswer's default branch still
                // reads such a question as a picker, and with no picker GetSelectedPickerIndex
                // reports the first choice.
                switch (this.questionData.Layout)
                {
                    case FormFactory.ItemKind.listetext:
                    case FormFactory.ItemKind.listenumerique:
                    case FormFactory.ItemKind.listeimg:
                        this.BuildSwitches(page);
                        break;
                    // This layout builds through BuildChoiceList. GetItemCount and ReadAnswer then expect
                    // choiceList and selectedIndex to be set by it.
                    case FormFactory.ItemKind.listElementTravaux:
                        this.BuildChoiceList(page);
                        break;
                    case FormFactory.ItemKind.multipleChoix:
                        this.BuildPickerSection(page);
                        break;
                }
            }
            // This is the same object as stackLayout. It is returned so the page can place it.
            return mainStack;
        }

        /// <summary>
        /// Composant texte seul sans saisie et sans réponse
        /// </summary>
        public StackLayout BuildHeader(Xamarin.Forms.ContentPage page)
        {
            // A horizontal row: an optional help icon on the left, then the question text.
            StackLayout header = new StackLayout() { Orientation = StackOrientation.Horizontal };
            header.Padding = Constants.PADDING;
            header.BackgroundColor = Constants.COLOR_BACKGROUND_QUESTION;
            if (this.questionData.Hint != null)
            {
                // The alert has an empty title, the hint as its message and a resource string as
                // its button. The task returned by DisplayAlert is not awaited.
                infoImage = CreateTappableImage(() => page.DisplayAlert("", this.questionData.Hint, StringResources.a(16137)));
                header.Children.Add(infoImage);
            }
            // When StringTable.DefaultFlags, as an int, is 2 or more, the text goes through a
            // resource format string, with the state as argument 0 and the text as argument 1.
            // Otherwise the text is shown as it is. Setting HtmlText means the question text is
            // read as markup.
            Forms9Patch.Label questionLabel = new Forms9Patch.Label
            {
                HtmlText = (int)StringTable.DefaultFlags >= 2 ? string.Format(StringResources.a(150655), this.questionData.State, this.questionData.Text) : this.questionData.Text,
                FontSize = Constants.FONTSIZE_NORMAL,
                VerticalOptions = Xamarin.Forms.LayoutOptions.Center,
                LineBreakMode = Xamarin.Forms.LineBreakMode.WordWrap
            };
            // Tapping a link in the markup opens its href. A href that is not an absolute URI
            // makes the Uri constructor throw UriFormatException.
            questionLabel.ActionTagTapped += (sender, e) => Xamarin.Forms.Device.OpenUri(new Uri(e.Href));
            header.Children.Add(questionLabel);
            return header;
        }

        /// <summary>
        /// Index 1 reads the Editor or valueEntry, depending on usesEditor. Any other index, not
        /// only 2, reads secondEntry. A missing control gives null rather than an exception, so
        /// callers can read before inputs exist.
        /// </summary>
        public string GetEntryText(int index)
        {
            if (index == 1)
            {
                if (usesEditor)
                {
                    if (textEditor == null)
                        return (string)null;
                    else
                        return textEditor.Text;
                }
                else
                {
                    if (valueEntry == null)
                        return (string)null;
                    else
                        return valueEntry.Text;
                }
            }
            else
            {
                if (secondEntry == null)
                    return (string)null;
                else
                    return secondEntry.Text;
            }
        }

        /// <summary>
        /// Permet de changer la valeur du texte selon le numéro étape
        /// </summary>
        public void SetEntryText(int index, string text)
        {
            // The flag is set around the write so the switch handler from BuildChoiceFields
            // ignores it. There is no null check, so callers test IsEntryMissing first, as
            // SetAnswer does.
            this.isSettingText = true;
            if (index != 1)
                secondEntry.Text = text;
            else if (usesEditor)
                textEditor.Text = text;
            else
                valueEntry.Text = text;
            isSettingText = false;
        }

        /// <summary>
        /// Méthode qui affiche ou non selon l'étape 
        /// </summary>
        private void SetEntryVisible(int index, bool visible)
        {
            // Uses the same routing as GetEntryText, but the control must exist or this throws
            // NullReferenceException.
            if (index != 1)
                secondEntry.IsVisible = visible;
            else if (usesEditor)
                textEditor.IsVisible = visible;
            else
                valueEntry.IsVisible = visible;
        }

        /// <summary>
        /// Permet de savoir si étape est visible ou non
        /// </summary>
        private bool IsEntryVisible(int index)
        {
            // Same routing as GetEntryText. It throws if the chosen control is missing.
            if (index != 1)
                return this.secondEntry.IsVisible;
            else if (usesEditor)
                return this.textEditor.IsVisible;
            else
                return this.valueEntry.IsVisible;
        }

        /// <summary>
        /// Retourne le cadre de saisie de l'étape
        /// </summary>
        private BindableObject GetEntryElement(int index)
        {
            // Returns the control itself so BuildChoiceFields can add it to a layout and hook
            // TextChanged on it. Returns null when that control is missing.
            if (index != 1)
                return this.secondEntry;
            else if (usesEditor)
                return (BindableObject)this.textEditor;
            else
                return (BindableObject)this.valueEntry;
        }

        /// <summary>
        /// Change le texte indicatif du cadre de saisie
        /// </summary>
        private void SetEntryPlaceholder(int index, string placeholder)
        {
            // For index 1 with the Editor in use, nothing is set, so a placeholder only ever
            // reaches Entry controls.
            if (index != 1)
            {
                secondEntry.Placeholder = placeholder;
                return;
            }
            if (usesEditor)
                return;
            valueEntry.Placeholder = placeholder;
        }

        /// <summary>
        /// Indique si le cadre de saisie n'existe pas
        /// </summary>
        public bool IsEntryMissing(int index)
        {
            // The object casts make these plain reference checks. SetAnswer and ReadChoiceFields
            // call this before every index-based access.
            if (index != 1)
                return (object)this.secondEntry == null;
            else if (usesEditor)
                return (object)this.textEditor == null;
            else
                return (object)this.valueEntry == null;
        }

        /// <summary>
        /// Change la couleur de fond du cadre de saisie
        /// </summary>
        private void SetEntryColor(int index, Color color)
        {
            // ReadChoiceFields uses this to highlight an input before checking it and to clear the
            // highlight afterwards. The control must exist.
            if (index != 1)
                this.secondEntry.BackgroundColor = color;
            else if (usesEditor)
                this.textEditor.BackgroundColor = color;
            else
                this.valueEntry.BackgroundColor = color;
        }

        /// <summary>
        /// Creates one control in the input 1 slot; BuildChoiceFields decides which slot it ends
        /// in. Maps gives a multi-line Editor and sets usesEditor. Volt gives an Entry with the
        /// choice's placeholder, or a resource default when that is null. Puissance gives an Entry
        /// with a fixed resource placeholder.
        /// </summary>
        private void CreateInput(FormFactory.ChoiceField fieldType, string placeholder)
        {
            switch (fieldType)
            {
                case FormFactory.ChoiceField.Maps:
                    this.usesEditor = true;
                    // usesEditor stays set until BuildChoiceFields builds the inputs of another
                    // choice, so index 1 keeps pointing at the Editor meanwhile.
                    this.textEditor = new Editor()
                    {
                        VerticalOptions = Xamarin.Forms.LayoutOptions.Center,
                        HorizontalOptions = Xamarin.Forms.LayoutOptions.FillAndExpand,
                        HeightRequest = ConstantProvider.f(12)
                    };
                    break;
                case FormFactory.ChoiceField.Volt:
                    this.valueEntry = new MyEntry() { Placeholder = placeholder ?? StringResources.a(150644), VerticalOptions = Xamarin.Forms.LayoutOptions.Center, WidthRequest = ConstantProvider.f(13) };
                    break;
                case FormFactory.ChoiceField.Puissance:
                    this.valueEntry = new MyEntry() { Placeholder = StringResources.a(150630), VerticalOptions = Xamarin.Forms.LayoutOptions.Center, WidthRequest = ConstantProvider.f(13) };
                    break;
                // Every field type not named above gets a numeric-keyboard Entry with width f(14)
                // instead of f(13). This includes the decimal and whole-number fields that
                // ReadChoiceFields parses.
                default:
                    this.valueEntry = new MyEntry() { Placeholder = StringResources.a(150550), IsNumericKeyboard = true, VerticalOptions = Xamarin.Forms.LayoutOptions.Center, WidthRequest = ConstantProvider.f(14) };
                    break;
            }
        }

        /// <summary>
        /// Builds the inputs of a choice in layout, one per field (CreateInput): the first is input
        /// 1 and the second input 2, and a slot holding c(0) gets none. The picker calls this again
        /// on every pick, so the inputs of the choice left are taken out first. A switch passed in
        /// is turned on as soon as the user types in one of the inputs.
        /// </summary>
        protected void BuildChoiceFields(StackLayout layout, FormFactory.Choix choice, MySwitch mySwitch)
        {
            // Takes the previous inputs and action button off this layout before anything else.
            // Remove only affects children of the layout passed in, which for the picker section
            // is where they were added.
            foreach (View previous in new View[] { this.valueEntry, this.secondEntry, this.textEditor, this.iconImage })
            {
                if (previous != null)
                    layout.Children.Remove(previous);
            }
            // Clearing the fields makes IsEntryMissing true for the slots the new choice does not
            // fill, so reading and SetAnswer skip those slots.
            this.valueEntry = null;
            this.secondEntry = null;
            this.textEditor = null;
            this.usesEditor = false;
            this.iconImage = null;
            // Only the picker section has the hint icon. It shows when the picked choice has help.
            if (mySwitch == null && this.hintImage != null)
                this.hintImage.IsVisible = !string.IsNullOrEmpty(choice.Info);
            // A choice without fields gets no inputs and no action button, even if its
            // selectionAction is set.
            if (choice.fields == null)
                return;
            // Counts input slots, not fields, so skipped fields do not advance it.
            int index = 1;
            foreach (FormFactory.ChoiceField field in choice.fields)
            {
                // A field equal to ConstantProvider.c(0) takes no slot, and once two slots are
                // filled every later field is skipped. For example, fields [c(0), A, B, C] make A
                // input 1 and B input 2, and give nothing for C. ReadChoiceFields skips by the
                // same rule, so slot numbers agree between building and reading.
                if ((int)field == ConstantProvider.c(0) || index > 2)
                    continue;
                // CreateInput always makes input 1. The second field's input is moved to input 2.
                MyEntry first = this.valueEntry;
                // CreateInput overwrites valueEntry (or sets textEditor), which is why input 1 was
                // saved just above.
                this.CreateInput(field, choice.placeHolder);
                if (index == 2)
                {
                    // The control just made moves to input 2, and the saved input 1 is put back.
                    this.secondEntry = this.valueEntry;
                    this.valueEntry = first;
                }
                // Fetches this slot's control as built, whether an Editor or an Entry.
                View input = (View)this.GetEntryElement(index);
                // Only switch rows pass a switch; the picker section passes null, so its inputs
                // are not tied to any switch.
                if (mySwitch != null)
                {
                    // Text written by SetEntryText leaves the switch as it is.
                    EventHandler<TextChangedEventArgs> typed = (sender, e) =>
                    {
                        // Non-empty typed text turns the switch on, which runs OnSwitchToggled and
                        // may turn other switches off. Clearing the text never turns the switch
                        // off.
                        if (!this.isSettingText && !string.IsNullOrEmpty(e.NewTextValue))
                            mySwitch.IsToggled = true;
                    };
                    // An Editor gets the handler through its own TextChanged. Any other control is
                    // cast to Entry, which MyEntry must derive from for the cast to succeed.
                    Editor editor = input as Editor;
                    if (editor != null)
                        editor.TextChanged += typed;
                    else
                        ((Entry)input).TextChanged += typed;
                }
                // Inputs are appended in slot order, after anything already in the layout.
                layout.Children.Add(input);
                index += 1;
            }
            // The choice's button hands input 1 to its action.
            if (choice.selectionAction != null && this.valueEntry != null)
            {
                // The entry is copied to a local, so the action keeps this control even after a
                // later rebuild resets valueEntry. An Editor in slot 1 gets no button, because
                // valueEntry is null then.
                MyEntry entry = this.valueEntry;
                this.iconImage = CreateTappableImage(() => choice.selectionAction(entry));
                // A choice's own buttonImage replaces the default icon source from CreateIcon.
                if (choice.buttonImage != null)
                    this.iconImage.Source = choice.buttonImage;
                // The button goes after the inputs and is removed with them on the next call.
                layout.Children.Add(this.iconImage);
            }
        }

        /// <summary>
        /// Reads the inputs of a choice into the answer, input 1 into FirstText and input 2 into
        /// SecondText. Whole numbers are checked against min and max, decimals (ChoiceField c(2))
        /// against minf and maxf, and text is kept as typed. An empty input is refused unless the
        /// choice does not require an answer. A refused input stays highlighted and its
        /// ArgumentException goes to the caller.
        /// </summary>
        protected void ReadChoiceFields(ref QuestionView.Answer answer, FormFactory.Choix choice)
        {
            // A choice without fields leaves the answer's texts as the caller passed them.
            if (choice.fields == null)
                return;
            // With answerRequired false, an empty input is let through. The flag is passed to
            // every validator call below.
            bool allowEmpty = !choice.answerRequired;
            int index = 1;
            foreach (FormFactory.ChoiceField field in choice.fields)
            {
                // Same slot rule as BuildChoiceFields, so each index here names the control that
                // was built for this field.
                if ((int)field == ConstantProvider.c(0) || index > 2)
                    continue;
                // A slot whose control does not exist is skipped, and its text in the answer is
                // left as it was. The index still advances below.
                if (!this.IsEntryMissing(index))
                {
                    // Painted before validation so that, if a validator throws, the input stays
                    // highlighted for the user to see.
                    this.SetEntryColor(index, COLOR_LITE_BLUE);
                    // The refusal of an empty input for a required choice comes from this call,
                    // which receives allowEmpty.
                    string value = InputValidator.GetTextOrEmpty(this.GetEntryText(index), allowEmpty);
                    // These three field types are kept as text. Every other field type is parsed
                    // as a number.
                    bool isText = field == FormFactory.ChoiceField.Maps || field == FormFactory.ChoiceField.Volt || field == FormFactory.ChoiceField.Puissance;
                    // Empty text skips parsing, so an allowed empty answer is stored as it is,
                    // with length zero.
                    if (value.Length > 0 && !isText)
                    {
                        // The stored text is the ToString of the parsed value, not the raw input,
                        // so FirstNumber and FirstDecimal later read the validator's output.
                        if ((int)field == ConstantProvider.c(2))
                            value = InputValidator.ParseFloatInRange(value, choice.minf, choice.maxf, allowEmpty).ToString();
                        else
                            value = InputValidator.ParseIntInRange(value, choice.min, choice.max, allowEmpty, choice.isNegativeValue).ToString();
                    }
                    // Reached only when nothing above threw, so a highlight is cleared only for
                    // accepted input.
                    this.SetEntryColor(index, COLOR_DARK_BLUE);
                    // Slot 1 fills FirstText and slot 2 fills SecondText. ThirdText is not written
                    // here.
                    if (index == 1)
                        answer.FirstText = value;
                    else
                        answer.SecondText = value;
                }
                index += 1;
            }
        }

        /// <summary>
        /// Assigns only on a real change, so Toggled fires only then. The flag is set around the
        /// assignment so OnSwitchToggled leaves the other switches as they are.
        /// </summary>
        public void SetSwitchToggled(Xamarin.Forms.Switch mySwitch, bool toggled)
        {
            this.isUpdatingSwitches = true;
            if (mySwitch.IsToggled != toggled)
                mySwitch.IsToggled = toggled;
            this.isUpdatingSwitches = false;
        }

        /// <summary>
        /// This ORs the ChoiceId of every toggled switch into answer.Id, so ids act as bit flags.
        /// For example, ids 1 and 4 toggled give Id 5. ReadChoiceFields is also called once per toggled choice, in
        /// Choices order. The answer is not reset first, so the caller must pass a fresh one.
        /// </summary>
        protected void ApplySelection(ref QuestionView.Answer answer, bool isOptional, bool allowMultiple)
        {
            // No switch layout was built, so the answer stays as the caller passed it.
            if (this.switches == null)
                return;
            // Clears any highlight left by an earlier failed read before checking again.
            foreach (MySwitch mySwitch in this.switches)
                mySwitch.BackgroundColor = COLOR_DARK_BLUE;
            int index = 0;
            int toggledCount = 0;
            bool hasExclusiveChoice = false;
            // BuildSwitches added one switch per choice in Choices order, so index pairs each
            // switch with its choice.
            foreach (MySwitch mySwitch in this.switches)
            {
                if (mySwitch.IsToggled)
                {
                    toggledCount += 1;
                    // A single toggled choice without allowMultiple makes the whole selection
                    // exclusive.
                    if (!this.questionData.Choices[index].allowMultiple)
                        hasExclusiveChoice = true;
                    answer.Id |= this.questionData.Choices[index].ChoiceId;
                    // Each toggled choice writes its slots into the same answer, so when two
                    // toggled choices both have fields, the later one's texts overwrite the
                    // earlier one's.
                    this.ReadChoiceFields(ref answer, this.questionData.Choices[index]);
                }
                index += 1;
            }
            // Refused when a required question has no switch on, when an exclusive choice is on
            // together with another, or when the layout allows one choice and two or more are on.
            // For example, after SetAnswer turned on an exclusive and a multi choice of a
            // listetext question by their flags, the second test fails.
            if ((!isOptional && toggledCount <= 0) || (hasExclusiveChoice && toggledCount >= 2) || (!allowMultiple && toggledCount >= 2))
            {
                foreach (MySwitch mySwitch in this.switches)
                    mySwitch.BackgroundColor = COLOR_LITE_BLUE;
                // All switches are highlighted. The answer keeps the ids and texts gathered above,
                // so a caller that catches this exception should discard it.
                throw new ArgumentException(InputValidator.NegativeValueMessage);
            }
        }

        /// <summary>
        /// Returns the picked choice's index, or -1 when nothing is picked and the question is
        /// optional.
        /// </summary>
        protected int GetSelectedPickerIndex(bool isOptional)
        {
            // With no picker, either a lone choice with fields or a layout built without one, the
            // first choice counts as picked.
            if (this.optionPicker == null)
                return 0;
            int selected = this.optionPicker.SelectedIndex;
            // Highlighted first, so if EnsureNotNegative throws for an empty pick, the picker
            // keeps the highlight.
            this.optionPicker.BackgroundColor = COLOR_LITE_BLUE;
            if (!isOptional)
                InputValidator.EnsureNotNegative(selected);
            this.optionPicker.BackgroundColor = COLOR_DARK_BLUE;
            return selected;
        }

        /// <summary>
        /// Fills an answer supplied by the caller from the controls, choosing the reader by layout.
        /// A question whose IsVisible is false is treated as optional.
        /// </summary>
        public void ReadAnswer(ref QuestionView.Answer answer)
        {
            if (this.questionData.Choices == null)
                return;
            // The layout cases mirror those in BuildLayout, so each branch reads the controls that
            // BuildLayout built for that layout.
            switch (this.questionData.Layout)
            {
                case FormFactory.ItemKind.listetext:
                case FormFactory.ItemKind.listenumerique:
                case FormFactory.ItemKind.listeimg:
                    // Only listetext lets several switches count at once. listenumerique and
                    // listeimg accept at most one.
                    this.ApplySelection(ref answer, !this.questionData.IsVisible, this.questionData.Layout == FormFactory.ItemKind.listetext);
                    break;
                case FormFactory.ItemKind.listElementTravaux:
                    // A visible question must have a row selected. The id is assigned, not ORed,
                    // and no input fields are read for this layout.
                    if (this.questionData.IsVisible)
                        InputValidator.EnsureNotNegative(this.selectedIndex);
                    // For an optional question with no row selected, the id stays as the caller
                    // passed it.
                    if (this.selectedIndex >= 0)
                    {
                        answer.Id = this.questionData.Choices[this.selectedIndex].ChoiceId;
                    }
                    break;
                default:
                    // Covers the picker layout and any layout not named above.
                    int pickedIndex = this.GetSelectedPickerIndex(!this.questionData.IsVisible);
                    // A -1 from an optional empty pick leaves the answer untouched.
                    if (pickedIndex >= 0)
                    {
                        FormFactory.Choix choice = this.questionData.Choices[pickedIndex];
                        answer.Id = choice.ChoiceId;
                        // Reads the inputs currently built, which belong to the last choice the
                        // picker applied.
                        this.ReadChoiceFields(ref answer, choice);
                    }
                    break;
            }
        }

        /// <summary>
        /// Shows an answer on the controls that BuildLayout built: the switches, row or picked
        /// choice that its Id names (the switches of listetext by flag), then its texts in the
        /// inputs of the choice shown. An unset answer leaves the controls as they are.
        /// </summary>
        public void SetAnswer(QuestionView.Answer answer)
        {
            // An answer with no id and no texts changes nothing, so passing a blank answer does
            // not clear the controls.
            if (answer.IsUnset() || this.questionData.Choices == null)
                return;
            FormFactory.Choix[] choices = this.questionData.Choices;
            // Finds the first non-null choice whose id equals the answer's id exactly, or -1. For
            // listetext a combined id such as 5 matches no single choice unless one has id 5,
            // which is why that layout tests flags instead.
            int answered = Array.FindIndex(choices, choice => choice != null && choice.ChoiceId == answer.Id);
            switch (this.questionData.Layout)
            {
                case FormFactory.ItemKind.listetext:
                case FormFactory.ItemKind.listenumerique:
                case FormFactory.ItemKind.listeimg:
                    // The bound is the switch count, which matches Choices when both come from the
                    // same question data.
                    for (int index = 0; this.switches != null && index < this.switches.Count; ++index)
                    {
                        // For listetext, a switch is on when every bit of its id is in the answer:
                        // with ids 1, 2 and 4 and an answer id of 5, the first and third switches
                        // are on. An id of 0 is never on. Other switch layouts turn on only the
                        // exact match.
                        FieldFlags id = choices[index].ChoiceId;
                        bool toggled = this.questionData.Layout == FormFactory.ItemKind.listetext
                            ? (int)id != 0 && (answer.Id & id) == id
                            : index == answered;
                        // Every switch is set explicitly, on or off, through SetSwitchToggled, so
                        // the exclusion in OnSwitchToggled does not undo the others.
                        this.SetSwitchToggled(this.switches[index], toggled);
                    }
                    break;
                case FormFactory.ItemKind.listElementTravaux:
                    // selectedIndex is also set directly, so ReadAnswer sees the choice without
                    // depending on the list's ItemSelected handler.
                    if (answered >= 0 && this.choiceList != null)
                    {
                        this.choiceList.SelectedItem = choices[answered];
                        this.selectedIndex = answered;
                    }
                    break;
                default:
                    // Picking builds the inputs of the picked choice, which take the texts below.
                    if (this.optionPicker != null && answered >= 0)
                        this.optionPicker.SelectedIndex = answered;
                    break;
            }
            // Texts go to whichever inputs exist after the selection above. A slot without a
            // control drops its text.
            if (!this.IsEntryMissing(1))
                this.SetEntryText(1, answer.FirstText);
            if (!this.IsEntryMissing(2))
                this.SetEntryText(2, answer.SecondText);
        }

        /// <summary>
        /// Builds one row per choice (switch, title, optional help icon) and, under it, that
        /// choice's inputs. Each container is added to mainStack in Choices order.
        /// </summary>
        protected void BuildSwitches(Xamarin.Forms.ContentPage page)
        {
            // Recreated here. ApplySelection, SetAnswer, OnSwitchToggled and GetItemCount all read
            // this list.
            this.switches = new List<MySwitch>();
            FormFactory.Choix[] choices = this.questionData.Choices;
            for (int index = 0; index < choices.Length; ++index)
            {
                FormFactory.Choix choice = choices[index];
                StackLayout container = new StackLayout() { Orientation = StackOrientation.Vertical };
                // The outer edges of the first and last rows get full padding, and every inner
                // edge gets half, so two neighbouring rows add up to one full gap. With
                // PADDING_SIZE 10, the first row has top 10 and bottom 5, the next row top 5, and
                // the last row bottom 10.
                container.Padding = new Thickness(
                    Constants.PADDING_SIZE,
                    index == 0 ? Constants.PADDING_SIZE : Constants.PADDING_SIZE / 2,
                    Constants.PADDING_SIZE,
                    index == this.questionData.Choices.Length - 1 ? Constants.PADDING_SIZE : Constants.PADDING_SIZE / 2);
                StackLayout row = new StackLayout() { Orientation = StackOrientation.Horizontal };
                Forms9Patch.Label choiceLabel = new Forms9Patch.Label
                {
                    FontSize = Constants.FONTSIZE_NORMAL,
                    VerticalOptions = Xamarin.Forms.LayoutOptions.Center,
                    LineBreakMode = Xamarin.Forms.LineBreakMode.WordWrap,
                    HtmlText = choice.title
                };
                // The switch keeps its index so OnSwitchToggled can find its choice.
                MySwitch mySwitch = new MySwitch(index) { VerticalOptions = Xamarin.Forms.LayoutOptions.Center, HorizontalOptions = Xamarin.Forms.LayoutOptions.Start };
                this.switches.Add(mySwitch);
                // Wired before any switch can change, so every later change, including those from
                // SetAnswer and from typing, goes through OnSwitchToggled.
                mySwitch.Toggled += new EventHandler<Xamarin.Forms.ToggledEventArgs>(this.OnSwitchToggled);
                row.Children.Add(mySwitch);
                row.Children.Add(choiceLabel);
                if (!string.IsNullOrEmpty(choice.Info))
                {
                    // The title is markup for the label, so its markup is stripped before it
                    // becomes the alert title.
                    Image infoIcon = CreateTappableImage(() => page.DisplayAlert(Helpers.StripMarkup(choice.title), choice.Info, StringResources.a(16137)));
                    row.Children.Add(infoIcon);
                }
                container.Children.Add(row);
                // Extra inputs are laid out under the row only for choices that have fields.
                // BuildChoiceFields receives the switch, so it can tie the fields to it.
                if (choice.fields != null)
                {
                    // The inputs get their own horizontal row under the switch row, and
                    // BuildChoiceFields removes and adds controls only within this child layout.
                    StackLayout child = new StackLayout()
                    {
                        Orientation = StackOrientation.Horizontal
                    };
                    // The switch is passed so that typing in these inputs turns it on.
                    this.BuildChoiceFields(child, choice, mySwitch);
                    container.Children.Add(child);
                }
                // Each container goes into mainStack, below the header and any earlier rows.
                this.mainStack.Children.Add(container);
            }
        }

        private void OnSwitchToggled(object sender, object e)
        {
            // Cast without a null check, since BuildSwitches attaches this handler only to
            // MySwitch instances.
            MySwitch toggledSwitch = sender as MySwitch;
            // Turning a switch off never changes the others or selectedIndex.
            if (!toggledSwitch.IsToggled)
                return;

            // The multi-select path, taken only for listetext and only when the switch just turned
            // on belongs to a choice with allowMultiple. Choices without allowMultiple are turned
            // off here. Whether other multi choices stay on depends on resetMultiple.
            if (this.questionData.Layout == FormFactory.ItemKind.listetext && this.questionData.Choices[toggledSwitch.index].allowMultiple)
            {
                bool resetMultiple = false;
                MySwitch l_swi = null;
                // When the question's Kind equals ConstantProvider.c(26), l_swi becomes the first
                // switched-on choice with ChoiceId 1. Take choices A (id 1), B (id 2) and C (id
                // 4), all with allowMultiple. With A and B on, turning on C turns B off and keeps
                // A. With B on, turning on A keeps B. So A combines with any choice, and the
                // others combine only with A.
                if ((int)this.questionData.Kind == ConstantProvider.c(26))
                {
                    int switchIndex = 0;
                    foreach (FormFactory.Choix choice in this.questionData.Choices)
                    {
                        if (l_swi == null)
                        {
                            if ((int)choice.ChoiceId == 1)
                            {
                                if (switches[switchIndex].IsToggled)
                                    l_swi = switches[switchIndex];
                            }
                        }
                        ++switchIndex;
                    }
                    // With no such switch on, l_swi is null and resetMultiple is true, so among
                    // the multi choices only the switch just turned on stays on.
                    resetMultiple = (MySwitch)(object)l_swi != toggledSwitch;
                }
                // For any other Kind, resetMultiple stays false, so every allowMultiple switch is
                // kept and only the exclusive ones are turned off.
                for (int index = 0; index < this.questionData.Choices.Length; ++index)
                {
                    FormFactory.Choix choice = questionData.Choices[index];
                    // While the flag is set, for example during SetAnswer, nothing is turned off.
                    if (this.isUpdatingSwitches)
                        continue;
                    // Kept on: multi choices when no reset is asked for, the switch just turned
                    // on, and l_swi.
                    if (choice.allowMultiple && (!resetMultiple || (object)switches[index] == (object)toggledSwitch || (object)switches[index] == (object)l_swi))
                        continue;
                    // Turning a switch off runs this handler again, which returns at once because
                    // that switch is now off.
                    this.SetSwitchToggled(switches[index], false);
                }
            }
            else
            {
                // The single-select path: every other switch is turned off.
                foreach (MySwitch otherSwitch in switches)
                {
                    if (!this.isUpdatingSwitches && (object)otherSwitch != (object)toggledSwitch)
                    {
                        this.SetSwitchToggled(otherSwitch, false);
                    }
                }
            }
            // Records the last switch turned on. ApplySelection reads the switches themselves, not
            // this index.
            this.selectedIndex = toggledSwitch.index;
        }

        /// <summary>
        /// Builds one horizontal row holding the hint icon and then one of three things. With a
        /// usable choice list, that is a picker whose selection builds the picked choice's inputs
        /// in this same row. For a lone choice with fields, it is that choice's inputs directly.
        /// With no choices, it is a placeholder picker.
        /// </summary>
        protected void BuildPickerSection(Xamarin.Forms.ContentPage page)
        {
            StackLayout section = new StackLayout() { Orientation = StackOrientation.Horizontal };
            section.Padding = Constants.PADDING;
            // The alert reads selectedIndex at tap time. The icon only becomes visible after
            // BuildChoiceFields finds Info on the picked choice, so the index is set by then.
            hintImage = CreateTappableImage(() => page.DisplayAlert(
                Helpers.StripMarkup(this.questionData.Choices[this.selectedIndex].title),
                this.questionData.Choices[this.selectedIndex].Info,
                StringResources.a(16137)));
            hintImage.IsVisible = false;
            section.Children.Add(hintImage);
            // A picker appears for two or more choices, or for one choice without fields. A single
            // choice with fields gets no picker and has its inputs built at once.
            if (this.questionData.Choices.Length > 1 || (this.questionData.Choices.Length == 1 && this.questionData.Choices[0].fields == null))
            {
                // The handler below is attached before any items are added, so every pick,
                // including one made by SetAnswer, goes through it.
                optionPicker = new AutoMeasurePicker() { Title = StringResources.a(150541), VerticalOptions = Xamarin.Forms.LayoutOptions.Center, HorizontalOptions = Xamarin.Forms.LayoutOptions.Start };
                optionPicker.SelectedIndexChanged += (sender, e) =>
                {
                    Picker picker = (Picker)sender;
                    // The picker index doubles as the choice index, since items are added in
                    // Choices order.
                    this.selectedIndex = picker.SelectedIndex;
                    // Clearing the pick forgets the applied choice but leaves its inputs on
                    // screen.
                    if (this.selectedIndex == -1)
                    {
                        this.appliedIndex = -1;
                        return;
                    }
                    // The previous answer is read before BuildChoiceFields runs for the new choice, so OnSelect
                    // sees the values of the choice being left.
                    QuestionView.Answer previousAnswer;
                    // On the first pick, the previous answer is a blank Answer, for which IsUnset
                    // is true.
                    if (this.appliedIndex == -1)
                    {
                        previousAnswer = new QuestionView.Answer();
                    }
                    else
                    {
                        // Built from the inputs still on screen and the id of the choice being
                        // left.
                        previousAnswer = new QuestionView.Answer()
                        {
                            FirstText = this.GetEntryText(1),
                            SecondText = this.GetEntryText(2),
                            Id = this.questionData.Choices[this.appliedIndex].ChoiceId
                        };
                    }
                    // Passing null as the switch makes BuildChoiceFields update the hint icon and
                    // skip the switch wiring.
                    this.BuildChoiceFields(section, this.questionData.Choices[this.selectedIndex], null);
                    // OnSelect runs after the new inputs exist, so it can fill or read them, and
                    // it receives the answer of the choice left behind.
                    if (this.questionData.OnSelect != null)
                        this.questionData.OnSelect(this, previousAnswer);
                    // Updated last, so inside OnSelect appliedIndex still names the choice being
                    // left.
                    this.appliedIndex = this.selectedIndex;
                };
                FormFactory.Choix[] choices = this.questionData.Choices;
                // Filled in Choices order after the handler is attached, so the picker lines up
                // with Choices for ReadAnswer and SetAnswer.
                for (int index = 0; index < choices.Length; ++index)
                {
                    optionPicker.Items.Add(choices[index].title);
                }
                section.Children.Add(optionPicker);
            }
            else if (this.questionData.Choices.Length != 0)
            {
                // A lone choice with fields counts as selected at once, matching the 0 that
                // GetSelectedPickerIndex returns when there is no picker.
                selectedIndex = 0;
                this.BuildChoiceFields(section, this.questionData.Choices[0], null);
            }
            else
            {
                // With no choices, a picker with a different resource title and no items stands
                // in.
                this.optionPicker = new AutoMeasurePicker() { Title = StringResources.a(150584), VerticalOptions = Xamarin.Forms.LayoutOptions.Center, HorizontalOptions = Xamarin.Forms.LayoutOptions.Start };
                // One empty Choix is added so Choices is not empty for later code, while the
                // picker still has no items. GetItemCount then returns 0 from the picker.
                this.questionData.Choices = new FormFactory.Choix[1]
                {
                    new FormFactory.Choix()
                };
                section.Children.Add(this.optionPicker);
            }
            // The row goes into mainStack under the header.
            this.mainStack.Children.Add(section);
        }

        /// <summary>
        /// The listElementTravaux layout: the choices as rows of a list, titled with their help
        /// under them. The tapped row is the selected choice.
        /// </summary>
        protected void BuildChoiceList(Xamarin.Forms.ContentPage page)
        {
            // Each row is a MyTextCell whose text and detail bind by name to the choice's title
            // and Info. These binding paths are strings, so the compiler does not check them
            // against Choix.
            DataTemplate row = new DataTemplate(typeof(MyTextCell));
            row.SetBinding(TextCell.TextProperty, "title");
            row.SetBinding(TextCell.DetailProperty, "Info");
            // The list shows the Choices array itself, so each row's item is the choice object.
            this.choiceList = new MyListView() { ItemsSource = this.questionData.Choices, ItemTemplate = row };
            // The index is found by reference in Choices. A deselection gives a null item and
            // therefore -1.
            this.choiceList.ItemSelected += (sender, e) => this.selectedIndex = Array.IndexOf(this.questionData.Choices, e.SelectedItem);
            this.mainStack.Children.Add(this.choiceList);
        }

        /// <summary>
        /// Returns the number of choices the built controls show. The switch and list layouts need
        /// BuildLayout to have run, since their fields are null before that.
        /// </summary>
        public int GetItemCount()
        {
            switch (this.questionData.Layout)
            {
                case FormFactory.ItemKind.listetext:
                case FormFactory.ItemKind.listenumerique:
                case FormFactory.ItemKind.listeimg:
                    return this.switches.Count;
                case FormFactory.ItemKind.listElementTravaux:
                    // Counts the list items that are Choix, which for this list is every choice.
                    return this.choiceList.ItemsSource.OfType<FormFactory.Choix>().Count();
                default:
                    // Uses the picker's item count when a picker exists and Choices.Length
                    // otherwise, so a lone choice with fields counts as 1.
                    return this.optionPicker?.Items.Count ?? this.questionData.Choices.Length;
            }
        }

        /// <summary>
        /// A value type. Methods that fill it take it by ref, and a default instance, with Id 0 and
        /// all texts null, is what IsUnset reports as unset.
        /// </summary>
        public struct Answer
        {
            public FieldFlags Id;
            public string FirstText;
            public string SecondText;
            public string ThirdText;

            /// <summary>
            /// The flags as a plain int. For example, ids 1 and 4 combined read as 5.
            /// </summary>
            public int IdNumber
            {
                get
                {
                    return (int)this.Id;
                }
            }

            public int FirstNumber
            {
                get
                {
                    // A record never answered has no text and reads as 0, as GetFieldIntSafe gives;
                    // int.Parse throws on empty or non-integer text.
                    return int.Parse(this.FirstText ?? "0");
                }
            }

            public int SecondNumber
            {
                get
                {
                    // Same rule as FirstNumber, applied to the text of input 2.
                    return int.Parse(this.SecondText ?? "0");
                }
            }

            public float FirstDecimal
            {
                get
                {
                    // Decimal text goes through Helpers.ParseFloatOrDefault, not float.Parse. Keep the two
                    // properties consistent when changing either.
                    return Helpers.ParseFloatOrDefault(this.FirstText);
                }
            }

            public float SecondDecimal
            {
                get
                {
                    // Same parser as FirstDecimal, applied to the text of input 2.
                    return Helpers.ParseFloatOrDefault(this.SecondText);
                }
            }

            public bool IsUnset()
            {
                // Unset only when all four parts are empty. An Id of 0 with any text, even a blank
                // one, counts as set, so SetAnswer still writes it.
                return (int)this.Id == 0 && this.FirstText == null && this.SecondText == null && this.ThirdText == null;
            }
        }
    }
}
