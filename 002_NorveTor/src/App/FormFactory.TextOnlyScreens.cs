/*
 * Builds the Question objects for a set of screens: each static method creates a new Question,
 * sets its State and Text, and returns it. Fixed choice screens also set Kind, Note and usually
 * Layout and Hint, and they attach a Choix array whose slots are written at positions given by
 * ConstantProvider.c calls. Status screens set only State and Text, through an object initializer.
 * Several methods feed runtime values into string.Format templates: a ProjectReport, a Session,
 * StringTable config texts, or users read through DatabaseSetup. The methods do not call one
 * another and share no fields.
 */
using System.Collections.Generic;
using System.Linq;
using NorveTor.Internal;
using NorveTor.Public;

namespace App
{
    public partial class FormFactory
    {
        /// <summary>
        /// Checkout screen with three Choix entries, each carrying ChoiceId, title, answerText and
        /// labelPDF. Layout is cast from ConstantProvider.c(0), like the confirmation and report
        /// screens, while most other choice screens use c(3).
        /// </summary>
        public static Question CreateCheckoutChoices()
        {
            Question question = new Question();
            question.State = (EState)ConstantProvider.c(633);
            question.Kind = (RecordState)ConstantProvider.c(629);
            question.Layout = (ItemKind)ConstantProvider.c(0);
            question.Text = StringResources.a(117623);
            question.Note = StringResources.a(117587);
            // The array length comes from ConstantProvider.c(4), but only the slots at c(1), c(2)
            // and c(3) are assigned, so any index outside those three holds null in Choices.
            Choix[] choices = new Choix[ConstantProvider.c(4)];
            choices[ConstantProvider.c(1)] = new Choix { ChoiceId = (FieldFlags)ConstantProvider.c(2), title = StringResources.a(116916), answerText = StringResources.a(13081), labelPDF = StringResources.a(116823) };
            choices[ConstantProvider.c(2)] = new Choix { ChoiceId = (FieldFlags)ConstantProvider.c(3), title = StringResources.a(117211), answerText = StringResources.a(87193), labelPDF = StringResources.a(117141) };
            choices[ConstantProvider.c(3)] = new Choix { ChoiceId = (FieldFlags)ConstantProvider.c(5), title = StringResources.a(87089), answerText = StringResources.a(8150), labelPDF = StringResources.a(116446) };
            question.Choices = choices;
            return question;
        }

        /// <summary>
        /// Has the same shape as CreateCheckoutChoices, with the same Layout, choice ids, titles
        /// and answerText resources. State, Kind, Text, Note and every labelPDF come from different
        /// arguments, so editing a shared title or answer resource changes both screens at once.
        /// </summary>
        public static Question CreateConfirmationChoices()
        {
            Question question = new Question();
            question.State = (EState)ConstantProvider.c(632);
            question.Kind = (RecordState)ConstantProvider.c(630);
            question.Layout = (ItemKind)ConstantProvider.c(0);
            question.Text = StringResources.a(116269);
            question.Note = StringResources.a(116239);
            Choix[] choices = new Choix[ConstantProvider.c(4)];
            // Only labelPDF differs from the matching entry in CreateCheckoutChoices; the title
            // 116916 and answerText 13081 are reused verbatim.
            choices[ConstantProvider.c(1)] = new Choix { ChoiceId = (FieldFlags)ConstantProvider.c(2), title = StringResources.a(116916), answerText = StringResources.a(13081), labelPDF = StringResources.a(116523) };
            choices[ConstantProvider.c(2)] = new Choix { ChoiceId = (FieldFlags)ConstantProvider.c(3), title = StringResources.a(117211), answerText = StringResources.a(87193), labelPDF = StringResources.a(115778) };
            choices[ConstantProvider.c(3)] = new Choix { ChoiceId = (FieldFlags)ConstantProvider.c(5), title = StringResources.a(87089), answerText = StringResources.a(8150), labelPDF = StringResources.a(116147) };
            question.Choices = choices;
            return question;
        }

        /// <summary>
        /// Two-entry screen that also sets Hint. Only the second Choix sets Info, and neither entry
        /// sets labelPDF, unlike the checkout and confirmation screens.
        /// </summary>
        public static Question CreateChoiceWithInfo()
        {
            Question question = new Question();
            question.State = (EState)ConstantProvider.c(629);
            question.Kind = (RecordState)ConstantProvider.c(744);
            question.Layout = (ItemKind)ConstantProvider.c(3);
            question.Text = StringResources.a(115167);
            question.Hint = StringResources.a(115372);
            question.Note = StringResources.a(115340);
            // This array length comes from c(3) rather than c(4); entries go only into the c(1)
            // and c(2) slots.
            Choix[] choices = new Choix[ConstantProvider.c(3)];
            choices[ConstantProvider.c(1)] = new Choix { ChoiceId = (FieldFlags)ConstantProvider.c(2), title = StringResources.a(115116), answerText = StringResources.a(13081) };
            choices[ConstantProvider.c(2)] = new Choix { ChoiceId = (FieldFlags)ConstantProvider.c(5), title = StringResources.a(115030), Info = StringResources.a(114946), answerText = StringResources.a(8150) };
            question.Choices = choices;
            return question;
        }

        /// <summary>
        /// Has the same two-entry shape as CreateChoiceWithInfo, but both entries also carry
        /// labelPDF. The second entry reuses title 87089 from the checkout and confirmation screens
        /// together with its own Info text.
        /// </summary>
        public static Question CreateInfoChoicePrompt()
        {
            Question question = new Question();
            question.State = (EState)ConstantProvider.c(630);
            question.Kind = (RecordState)ConstantProvider.c(745);
            question.Layout = (ItemKind)ConstantProvider.c(3);
            question.Text = StringResources.a(147275);
            question.Hint = StringResources.a(111367);
            question.Note = StringResources.a(147377);
            Choix[] choices = new Choix[ConstantProvider.c(3)];
            choices[ConstantProvider.c(1)] = new Choix { ChoiceId = (FieldFlags)ConstantProvider.c(2), title = StringResources.a(147203), answerText = StringResources.a(13081), labelPDF = StringResources.a(147237) };
            choices[ConstantProvider.c(2)] = new Choix { ChoiceId = (FieldFlags)ConstantProvider.c(5), title = StringResources.a(87089), Info = StringResources.a(146575), answerText = StringResources.a(8150), labelPDF = StringResources.a(146722) };
            question.Choices = choices;
            return question;
        }

        /// <summary>
        /// Text-only status screen. Kind, Layout, Hint, Note and Choices keep whatever the Question
        /// constructor leaves, because the initializer assigns only State and Text. Every status
        /// factory from here through CreateSyncState has this shape, including those that format
        /// their Text.
        /// </summary>
        public static Question CreateFailureState()
        {
            return new Question
            {
                State = (EState)ConstantProvider.c(468),
                Text = StringResources.a(146047)
            };
        }

        public static Question CreateRetryState()
        {
            return new Question
            {
                State = (EState)ConstantProvider.c(469),
                Text = StringResources.a(146349)
            };
        }

        public static Question CreateTimeoutState()
        {
            return new Question
            {
                State = (EState)ConstantProvider.c(602),
                Text = StringResources.a(145656)
            };
        }

        public static Question CreateOfflineState()
        {
            return new Question
            {
                State = (EState)ConstantProvider.c(482),
                Text = StringResources.a(145466)
            };
        }

        public static Question CreateCancelledState()
        {
            return new Question
            {
                State = (EState)ConstantProvider.c(483),
                Text = StringResources.a(145710)
            };
        }

        /// <summary>
        /// Text is template 145329 formatted with report.GetStatusHint() as its only argument.
        /// string.Format renders a null argument as an empty string and throws FormatException if
        /// the template refers to an index above 0.
        /// </summary>
        public static Question CreateErrorForItem(ProjectReport report)
        {
            return new Question
            {
                State = (EState)ConstantProvider.c(494),
                Text = string.Format(StringResources.a(145329), report.GetStatusHint())
            };
        }

        /// <summary>
        /// Unlike CreateErrorForItem, this reads the detail text from report.State rather than from
        /// the report itself. The same single-argument string.Format rules apply to template
        /// 144853.
        /// </summary>
        public static Question CreateErrorForAccount(ProjectReport report)
        {
            return new Question
            {
                State = (EState)ConstantProvider.c(495),
                Text = string.Format(StringResources.a(144853), report.State.GetDetailText())
            };
        }

        public static Question CreatePermissionDenied()
        {
            return new Question
            {
                State = (EState)ConstantProvider.c(636),
                Text = StringResources.a(144028)
            };
        }

        public static Question CreateNotFoundState()
        {
            return new Question
            {
                State = (EState)ConstantProvider.c(591),
                Text = StringResources.a(143905)
            };
        }

        public static Question CreateLoginRequired()
        {
            return new Question
            {
                State = (EState)ConstantProvider.c(672),
                Text = StringResources.a(144199)
            };
        }

        public static Question CreateSessionExpired()
        {
            return new Question
            {
                State = (EState)ConstantProvider.c(671),
                Text = StringResources.a(143717)
            };
        }

        public static Question CreateUpdateAvailable()
        {
            return new Question
            {
                State = (EState)ConstantProvider.c(746),
                Text = StringResources.a(143261)
            };
        }

        public static Question CreateMaintenanceState()
        {
            return new Question
            {
                State = (EState)ConstantProvider.c(747),
                Text = StringResources.a(142722)
            };
        }

        public static Question CreateLimitReached()
        {
            return new Question
            {
                State = (EState)ConstantProvider.c(748),
                Text = StringResources.a(141832)
            };
        }

        /// <summary>
        /// The session object itself goes to GetDetailText, while the report screens pass
        /// report.State to it.
        /// </summary>
        public static Question CreateQuotaExceeded(Session session)
        {
            // GetDetailText runs once before formatting, and its result fills the single argument
            // of template 141514.
            return new Question
            {
                State = (EState)ConstantProvider.c(749),
                Text = string.Format(StringResources.a(141514), session.GetDetailText())
            };
        }

        public static Question CreateDuplicateState(ProjectReport report)
        {
            return new Question
            {
                State = (EState)ConstantProvider.c(548),
                Text = string.Format(StringResources.a(140995), report.State.GetDetailText(), report.State.GetDetailText())
            };
        }

        public static Question CreatePaymentPending()
        {
            return new Question
            {
                State = (EState)ConstantProvider.c(557),
                Text = StringResources.a(140900)
            };
        }

        public static Question CreatePaymentFailed()
        {
            return new Question
            {
                State = (EState)ConstantProvider.c(583),
                Text = StringResources.a(141267)
            };
        }

        public static Question CreateRefundState()
        {
            return new Question
            {
                State = (EState)ConstantProvider.c(621),
                Text = StringResources.a(141284)
            };
        }

        public static Question CreateVerificationState()
        {
            return new Question
            {
                State = (EState)ConstantProvider.c(750),
                Text = StringResources.a(140477)
            };
        }

        public static Question CreateSubscriptionState()
        {
            return new Question
            {
                State = (EState)ConstantProvider.c(751),
                Text = StringResources.a(140373)
            };
        }

        public static Question CreateTrialEnded()
        {
            return new Question
            {
                State = (EState)ConstantProvider.c(497),
                Text = StringResources.a(140398)
            };
        }

        public static Question CreateInviteState()
        {
            return new Question
            {
                State = (EState)ConstantProvider.c(550),
                Text = StringResources.a(140759)
            };
        }

        public static Question CreateNetworkWarning()
        {
            return new Question
            {
                State = (EState)ConstantProvider.c(752),
                Text = StringResources.a(140199)
            };
        }

        public static Question CreateSyncState()
        {
            return new Question
            {
                State = (EState)ConstantProvider.c(753),
                Text = StringResources.a(139672)
            };
        }

        /// <summary>
        /// Builds one choice per user returned by DatabaseSetup.GetAllUsers(), in the order that source yields
        /// them. An empty source gives a question with an empty Choices array, not null.
        /// </summary>
        public static Question CreateUserChoices()
        {
            // The list grows as users are enumerated, and ToArray below copies it into Choices in
            // the same order.
            List<Choix> list = new List<Choix>();
            foreach (User user in DatabaseSetup.GetAllUsers().Where(u => true))
            {
                // title and answerText come from the same NomPrenom call. The ChoiceId is the
                // IdServer value cast to FieldFlags, so two users with the same value become
                // indistinguishable by id.
                list.Add(new Choix
                {
                    title = user.NomPrenom,
                    ChoiceId = (FieldFlags)user.IdServer,
                    answerText = user.NomPrenom
                });
            }
            // Kind is cast from the same ConstantProvider.c(539) value that CreateResultForAccount
            // passes to report.GetFieldKind, and that method looks a user up by server id from the
            // field it reads. This is the only factory here that sets Validation. The Hint embeds
            // StringTable.ConfigText5 as read at call time.
            return new Question
            {
                State = (EState)ConstantProvider.c(646),
                Kind = (RecordState)ConstantProvider.c(539),
                Text = StringResources.a(138815),
                Hint = string.Format(StringResources.a(139195), StringTable.ConfigText5),
                Note = StringResources.a(138296),
                Choices = list.ToArray(),
                Validation = (ValidationRule)ConstantProvider.c(3)
            };
        }

        /// <summary>
        /// Text embeds StringTable.ConfigText1 at call time. Both choices use ids c(2) and c(3)
        /// with their own answerText resources, whereas the upload, download and export screens
        /// reuse answerText 13081 and 8150.
        /// </summary>
        public static Question CreateSaveState()
        {
            Question question = new Question();
            question.State = (EState)ConstantProvider.c(652);
            question.Kind = (RecordState)ConstantProvider.c(117);
            question.Layout = (ItemKind)ConstantProvider.c(3);
            question.Text = string.Format(StringResources.a(138287), StringTable.ConfigText1);
            question.Note = StringResources.a(138211);
            Choix[] choices = new Choix[ConstantProvider.c(3)];
            choices[ConstantProvider.c(1)] = new Choix { ChoiceId = (FieldFlags)ConstantProvider.c(2), title = StringResources.a(137850), answerText = StringResources.a(137743) };
            choices[ConstantProvider.c(2)] = new Choix { ChoiceId = (FieldFlags)ConstantProvider.c(3), title = StringResources.a(137780), answerText = StringResources.a(138235) };
            question.Choices = choices;
            return question;
        }

        /// <summary>
        /// Upload, download and export share the first choice (title 138135, answerText 13081).
        /// Upload's second choice has its own title, 138161.
        /// </summary>
        public static Question CreateUploadState()
        {
            Question question = new Question();
            question.State = (EState)ConstantProvider.c(340);
            question.Kind = (RecordState)ConstantProvider.c(566);
            question.Layout = (ItemKind)ConstantProvider.c(3);
            question.Text = StringResources.a(138052);
            question.Note = StringResources.a(137345);
            Choix[] choices = new Choix[ConstantProvider.c(3)];
            choices[ConstantProvider.c(1)] = new Choix { ChoiceId = (FieldFlags)ConstantProvider.c(2), title = StringResources.a(138135), answerText = StringResources.a(13081) };
            choices[ConstantProvider.c(2)] = new Choix { ChoiceId = (FieldFlags)ConstantProvider.c(3), title = StringResources.a(138161), answerText = StringResources.a(8150) };
            question.Choices = choices;
            return question;
        }

        /// <summary>
        /// Unlike CreateUploadState, this sets a Hint. Its second choice, title 137389 with
        /// answerText 8150, is repeated exactly in CreateExportState.
        /// </summary>
        public static Question CreateDownloadState()
        {
            Question question = new Question();
            question.State = (EState)ConstantProvider.c(687);
            question.Kind = (RecordState)ConstantProvider.c(575);
            question.Layout = (ItemKind)ConstantProvider.c(3);
            question.Text = StringResources.a(136911);
            question.Hint = StringResources.a(137635);
            question.Note = StringResources.a(137510);
            Choix[] choices = new Choix[ConstantProvider.c(3)];
            choices[ConstantProvider.c(1)] = new Choix { ChoiceId = (FieldFlags)ConstantProvider.c(2), title = StringResources.a(138135), answerText = StringResources.a(13081) };
            choices[ConstantProvider.c(2)] = new Choix { ChoiceId = (FieldFlags)ConstantProvider.c(3), title = StringResources.a(137389), answerText = StringResources.a(8150) };
            question.Choices = choices;
            return question;
        }

        /// <summary>
        /// Has the same choices as CreateDownloadState and differs from it only in State, Kind,
        /// Text, Hint and Note. Its Note resource 137345 is the one CreateUploadState uses.
        /// </summary>
        public static Question CreateExportState()
        {
            Question question = new Question();
            question.State = (EState)ConstantProvider.c(688);
            question.Kind = (RecordState)ConstantProvider.c(576);
            question.Layout = (ItemKind)ConstantProvider.c(3);
            question.Text = StringResources.a(137001);
            question.Hint = StringResources.a(137034);
            question.Note = StringResources.a(137345);
            Choix[] choices = new Choix[ConstantProvider.c(3)];
            choices[ConstantProvider.c(1)] = new Choix { ChoiceId = (FieldFlags)ConstantProvider.c(2), title = StringResources.a(138135), answerText = StringResources.a(13081) };
            choices[ConstantProvider.c(2)] = new Choix { ChoiceId = (FieldFlags)ConstantProvider.c(3), title = StringResources.a(137389), answerText = StringResources.a(8150) };
            question.Choices = choices;
            return question;
        }

        /// <summary>
        /// Hint is template 136453 formatted with ConfigText1 as the first argument and
        /// ConfigText12 as the second. The choice titles 5335 and 74784 are also used by
        /// CreateResultForAccount.
        /// </summary>
        public static Question CreateShareState()
        {
            Question question = new Question();
            question.State = (EState)ConstantProvider.c(703);
            question.Kind = (RecordState)ConstantProvider.c(568);
            question.Layout = (ItemKind)ConstantProvider.c(3);
            question.Text = StringResources.a(136612);
            question.Hint = string.Format(StringResources.a(136453), StringTable.ConfigText1, StringTable.ConfigText12);
            question.Note = StringResources.a(135682);
            Choix[] choices = new Choix[ConstantProvider.c(3)];
            choices[ConstantProvider.c(1)] = new Choix { ChoiceId = (FieldFlags)ConstantProvider.c(2), title = StringResources.a(5335), answerText = StringResources.a(13081) };
            choices[ConstantProvider.c(2)] = new Choix { ChoiceId = (FieldFlags)ConstantProvider.c(3), title = StringResources.a(74784), answerText = StringResources.a(8150) };
            question.Choices = choices;
            return question;
        }

        /// <summary>
        /// Reads the report field for the Kind value c(539), casts it to int, and turns it into a
        /// decimal string to use as the server id for DatabaseSetup.GetUserByServerId. For example,
        /// a field value of 42 becomes the lookup key "42". That user's PrenomNOM then fills the
        /// Text, and nom fills the Hint.
        /// </summary>
        public static Question CreateResultForAccount(ProjectReport report)
        {
            int kind = (int)report.GetFieldKind((RecordState)ConstantProvider.c(539));
            Question question = new Question();
            User user = DatabaseSetup.GetUserByServerId(kind.ToString());
            question.State = (EState)ConstantProvider.c(701);
            question.Kind = (RecordState)ConstantProvider.c(653);
            question.Layout = (ItemKind)ConstantProvider.c(3);
            // PrenomNOM and nom are two different User properties, so the Text and the Hint can
            // show the name in different forms.
            question.Text = string.Format(StringResources.a(135735), user.PrenomNOM);
            question.Hint = string.Format(StringResources.a(136074), user.nom);
            question.Note = StringResources.a(135210);
            Choix[] choices = new Choix[ConstantProvider.c(3)];
            // These two choices match CreateShareState entry for entry: ids c(2) and c(3), titles
            // 5335 and 74784, and answerText 13081 and 8150.
            choices[ConstantProvider.c(1)] = new Choix { ChoiceId = (FieldFlags)ConstantProvider.c(2), title = StringResources.a(5335), answerText = StringResources.a(13081) };
            choices[ConstantProvider.c(2)] = new Choix { ChoiceId = (FieldFlags)ConstantProvider.c(3), title = StringResources.a(74784), answerText = StringResources.a(8150) };
            question.Choices = choices;
            return question;
        }

        /// <summary>
        /// Text combines two values taken from the session, in the order GetSummaryText then Hint.
        /// Template 135204 must place them accordingly.
        /// </summary>
        public static Question CreateReportState(Session session)
        {
            Question question = new Question();
            question.State = (EState)ConstantProvider.c(690);
            question.Kind = (RecordState)ConstantProvider.c(697);
            question.Layout = (ItemKind)ConstantProvider.c(0);
            question.Text = string.Format(StringResources.a(135204), session.GetSummaryText(), session.Hint);
            // ConfigText1 is the same StringTable value embedded in CreateSaveState's Text and
            // CreateShareState's Hint, so changing it affects all three screens.
            question.Hint = string.Format(StringResources.a(135425), StringTable.ConfigText1);
            question.Note = StringResources.a(118372);
            Choix[] choices = new Choix[ConstantProvider.c(3)];
            choices[ConstantProvider.c(1)] = new Choix { ChoiceId = (FieldFlags)ConstantProvider.c(2), title = StringResources.a(135079), answerText = StringResources.a(13081) };
            // The second choice uses ChoiceId c(5), as the last choice does in the checkout,
            // confirmation and both Info screens. The save, upload, download, export, share and
            // account-result screens use c(3) for their second choice instead.
            choices[ConstantProvider.c(2)] = new Choix { ChoiceId = (FieldFlags)ConstantProvider.c(5), title = StringResources.a(117476), answerText = StringResources.a(8150) };
            question.Choices = choices;
            return question;
        }
    }
}
