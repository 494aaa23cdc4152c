/*
 * Holds the answers of one customer dossier in a fixed array of answer slots indexed by record
 * kind, fills them from the dossier's stored responses, and turns them into display labels, report
 * texts and calculation inputs. ApplyResponses feeds each stored response to StoreState, which
 * writes the slot and then runs ApplyDependencies; that step derives texts, loads appliance and
 * conduit records from DeviceRepository, and may set or clear other slots, writing through
 * SetFieldValue and ClearField to the open dossier. Views read answers through ResolveState and
 * RefreshState, with defaults from BuildDescription, and write them through ProcessState or
 * UpdateState. FillProjectEntries and FillEntries copy the slots into a Projet_Entrees for the
 * calculation. Slots, State, Appliance, both conduits and Dossier are shared mutable state, so the
 * getters reflect a dossier only after ApplyResponses has run with aInit set.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NorveTor.Internal;
using NorveTor.Public;
using static App.ConstantProvider;
using static App.StringResources;

namespace App
{
    public partial class ProjectReport
    {
        // Variables

        public Session State;
        /// <summary>
        /// Replaced whenever the appliance answer (kind GetInt(229) + 16) is stored; that branch
        /// falls back to a new empty AppareilBDD when the id is 0 or the lookup returns null, so
        /// BuildDescription can read its figures without a null check.
        /// </summary>
        public AppareilBDD Appliance;
        /// <summary>
        /// Set by LoadPrimaryConduit from the id of the last stored answer among the kinds that
        /// call it, and reset to null when that answer's id is 0; the repository result is stored
        /// as returned, null included.
        /// </summary>
        public Conduit PrimaryConduit;
        /// <summary>
        /// Loaded in ApplyDependencies for kind GetInt(229) + 10 by blocking on the repository
        /// lookup, and reset to null when that answer's id is 0.
        /// </summary>
        public Conduit SecondaryConduit;
        /// <summary>
        /// Set by ApplyResponses and cleared by ReleaseDossier; while it is null, SetFieldValue and
        /// ClearField change only the in-memory slots.
        /// </summary>
        public DossierClient Dossier;

        /// <summary>
        /// FormatRatio walks this array in order as breakpoints of the area ratio and reads the
        /// three zeta tables below at the same indexes, so each of those tables must be at least as
        /// long as this one.
        /// </summary>
        private static double[] sAreaRatios;
        /// <summary>
        /// Zeta values that FormatRatio uses when the first size is larger than the second, unless
        /// the caller asks for the alternate table.
        /// </summary>
        private static double[] sZetaContraction;
        /// <summary>
        /// Used instead of sZetaContraction when FormatRatio is called with aAlternate set and the
        /// first size is the larger one.
        /// </summary>
        private static double[] sZetaContractionAlt;
        /// <summary>
        /// Zeta values that FormatRatio uses when the first size is not larger than the second,
        /// equal sizes included; aAlternate has no effect on this table.
        /// </summary>
        private static double[] sZetaExpansion;

        // Internes

        public QuestionView.Answer[] Slots = new QuestionView.Answer[GetInt(910)];

        // Méthodes

        public ProjectReport()
        {
            // Running Init here means a fresh report already has a non-null Appliance and State
            // before any dossier is applied.
            Init();
        }

        /// <summary>
        /// Resets only Appliance and State; Slots, both conduits and Dossier are left alone, so
        /// ApplyResponses allocates a new Slots array itself after calling this.
        /// </summary>
        private void Init()
        {
            Appliance = new AppareilBDD();
            State = new Session();
        }

        public void ApplyResponses(DossierClient aDossier, bool aInit = true)
        {
            // The application's current dossier is switched before the aInit test, so even a call
            // that only swaps the reference keeps MainApp pointing at this dossier.
            MainApp.GetInstance().SetCurrentDossier(aDossier.Id);

            Dossier = aDossier;

            // With aInit false, only the Dossier reference changes; the existing slots, appliance
            // and session stay as they were and nothing is read from the database.
            if (!aInit)
            {
                return;
            }

            Init();

            // Loading first makes Reponses reflect what is stored before the loop reads it.
            Dossier.loadFromDatabase();
            // A new array keeps answers of a previously loaded dossier out of the kinds this
            // dossier has no response for.
            Slots = new QuestionView.Answer[GetInt(910)];
            var lReponses = Dossier.Reponses;

            // A null response list is treated as empty. Responses are applied in list order, so a
            // dependency that reads other slots (GetFieldPairText, GetTotalArea, the appliance
            // session) sees only the slots loaded before it.
            foreach (var lReponse in lReponses ?? Enumerable.Empty<Reponse>())
            {
                try
                {
                    // Each response's order is used as the slot index, and its LabelPDF becomes
                    // ThirdText. aFromLoad true stops the GetInt(570) branch from clearing the
                    // area slots during loading. A response that throws, for example with an order
                    // outside Slots or through a parse or lookup in ApplyDependencies, is skipped
                    // and the loop moves on to the next one.
                    StoreState((RecordState)lReponse.order, new QuestionView.Answer() { Id = lReponse.SelectValue, FirstText = lReponse.Field1, SecondText = lReponse.Field2, ThirdText = lReponse.LabelPDF }, true);
                }
                catch { }
            }
        }

        public void ReleaseDossier(DossierClient aDossier)
        {
            // The dossier is closed whether or not it is this report's own; the reference is
            // dropped only when it is the same object, compared by reference.
            aDossier.close();

            if (aDossier == Dossier)
            {
                Dossier = null;
            }
        }

        /// <summary>
        /// Deactivates the dossier, which queues it for the server, then releases it.
        /// </summary>
        public void DeleteDossier(DossierClient aDossier)
        {
            aDossier.setInactif();
            // Nor is it the selected file any more, which the customer files would reopen.
            if (aDossier.Id == MainApp.GetInstance().selectedDossierId)
                MainApp.GetInstance().SetCurrentDossier(0);
            // Releasing last closes the now inactive dossier and drops this report's reference to
            // it when it is the current one.
            ReleaseDossier(aDossier);
        }

        /// <summary>
        /// The filter of the catalogue lists (brands, flues): the fuel flags of the installation,
        /// which DeviceRepository reads through Designation.GetCombustiblePrincipal.
        /// </summary>
        public FieldFlags User
        {
            // Two writers feed this value: State.ApplyOptions when the appliance answer is stored,
            // and a direct copy of the answer id for kind GetInt(229) + 17, so whichever of the
            // two was stored last decides the filter.
            get { return State.Options; }
        }

        public FormFactory.Choix ResolveChoice(FormFactory.Question aQuestion)
        {
            // ResolveState supplies the default when the slot is unset, so a question can show a
            // chosen item before the user answers. FindChoice may return null, which GetChoiceText
            // checks.
            var lAnswer = ResolveState(aQuestion.State, aQuestion.Kind);
            return aQuestion.FindChoice(lAnswer.Id);
        }

        private List<FormFactory.Choix> GetSelectedChoices(FormFactory.Question aQuestion, QuestionView.Answer aAnswer)
        {
            var lResult = new List<FormFactory.Choix>();

            foreach (var lChoice in aQuestion.Choices)
            {
                // Answers of multiple-choice questions carry several flag bits in one id, and each
                // choice whose bits are all present is collected. A zero choice id is skipped
                // because Enum.HasFlag with a zero value is true for any id.
                if ((int)lChoice.ChoiceId != 0 && aAnswer.Id.HasFlag(lChoice.ChoiceId))
                {
                    lResult.Add(lChoice);
                }
            }

            return lResult;
        }

        public List<FormFactory.Choix> GetAvailableChoices(FormFactory.Question aQuestion)
        {
            // Returns the choices present in the resolved answer, not every choice the question
            // offers; an unset answer with no default gives an empty list.
            var lAnswer = ResolveState(aQuestion.State, aQuestion.Kind);
            return GetSelectedChoices(aQuestion, lAnswer);
        }

        public string GetChoiceText(FormFactory.Question aQuestion)
        {
            string lText = "";

            // A Layout of GetInt(2) is handled as a multiple selection and joined into one line.
            // The separator GetString(148749) goes before a title only once the text built so far
            // is longer than GetInt(1) characters.
            if ((int)aQuestion.Layout == GetInt(2))
            {
                foreach (var lChoice in GetAvailableChoices(aQuestion))
                {
                    if (lText.Length > GetInt(1))
                    {
                        lText += GetString(148749);
                    }
                    lText += lChoice.title;
                }
            }
            else
            {
                // Any other layout shows the title of the single resolved choice, or an empty
                // string when no choice matches the id.
                var lChoice = ResolveChoice(aQuestion);
                if (lChoice != null)
                {
                    lText = lChoice.title;
                }
            }

            return lText;
        }

        /// <summary>
        /// The text of the stored answer, as ProcessState built it from the choice labels and as
        /// the PDF shows it. Null when the question has no answer.
        /// </summary>
        public string GetAnswer(FormFactory.Question aQuestion)
        {
            // Reads the raw slot rather than going through ResolveState, so defaults computed from
            // the appliance never appear in this text.
            return GetState(aQuestion.Kind).ThirdText;
        }

        public string BuildAnswerText(FormFactory.Question aQuestion, QuestionView.Answer aAnswer)
        {
            // A question without choices returns its Subtitle as it is, without the string.Format
            // step applied at the end of this method.
            if (aQuestion.Choices == null)
            {
                return aQuestion.Subtitle;
            }

            string lText = "";

            if ((int)aQuestion.Layout == GetInt(2))
            {
                foreach (var lChoice in GetSelectedChoices(aQuestion, aAnswer))
                {
                    if (lText.Length > GetInt(1))
                    {
                        // Questions whose state is GetInt(563) join their labels with
                        // GetString(148174) instead of the usual separator.
                        if ((int)aQuestion.State != GetInt(563))
                        {
                            lText += GetString(148749);
                        }
                        else
                        {
                            lText += GetString(148174);
                        }
                    }
                    // The PDF label takes precedence over the on-screen title for each selected
                    // choice.
                    lText += lChoice.labelPDF != null ? lChoice.labelPDF : lChoice.title;
                }
            }
            else
            {
                var lChoice = aQuestion.FindChoice(aAnswer.Id);
                string lLabel = null;

                if (lChoice != null)
                {
                    // Single choice: the PDF label first, then answerText, but only for choices
                    // that have input fields. A choice with neither keeps the text empty, and an
                    // empty format yields an empty result.
                    if (lChoice.labelPDF != null)
                    {
                        lLabel = lChoice.labelPDF;
                    }
                    else if (lChoice.fields != null)
                    {
                        lLabel = lChoice.answerText;
                    }

                    if (lLabel != null)
                    {
                        lText = lLabel;
                    }
                }
            }

            // The label acts as a composite format in which {0} is FirstText and {1} is
            // SecondText; for example, a label "{0} x {1}" with "150" and "200" gives "150 x 200".
            // A label with an index above 1 or with unbalanced braces makes string.Format throw
            // FormatException.
            return string.Format(lText, aAnswer.FirstText, aAnswer.SecondText);
        }

        public void RefreshState(QuestionView aView)
        {
            // The stored or default answer is resolved first. The question's OnSubmit handler may
            // then rewrite it by ref before the view shows it, but the rewrite only reaches the
            // view, not the slot.
            var lAnswer = ResolveState(aView.GetState(), aView.questionData.Kind);

            var lHandler = aView.questionData.OnSubmit;
            if (lHandler != null)
            {
                lHandler(this, ref lAnswer, aView.GetState());
            }

            aView.SetAnswer(lAnswer);
        }

        public QuestionView.Answer ResolveState(EState aState, RecordState aKind)
        {
            var lAnswer = GetState(aKind);

            // An answer that has been set is returned as stored, even if its texts are empty; only
            // an unset slot falls through to the defaults.
            if (!lAnswer.IsUnset())
            {
                return lAnswer;
            }

            return ResolveDefaultState(aState, aKind);
        }

        /// <summary>
        /// Only the appliance figures have a default: the appliance's own value, or the one worked
        /// out from the line's figures (GetDescription), put in the first choice that takes a
        /// value. Any other state, and a figure with no value, stays unset.
        /// </summary>
        private QuestionView.Answer ResolveDefaultState(EState aState, RecordState aKind)
        {
            // The default is built on a copy of the slot and returned without calling SetState, so
            // the slot stays unset and the default is worked out again on every call.
            var lAnswer = GetState(aKind);
            string lValue;

            try
            {
                // GetDescription throws ArgumentException for every state it does not handle, and
                // this is how states without an appliance figure are told apart and left unset.
                lValue = GetDescription(aState);
            }
            catch (ArgumentException)
            {
                return lAnswer;
            }

            // A throwaway view is created only to reach the question's choices; the first choice
            // that has fields receives the value. For example, a value of "9.5" and a second
            // choice that has fields give that choice's id with FirstText "9.5".
            var lChoice = lValue == null ? null : QuestionView.Create(aState, this, null).questionData.Choices?.FirstOrDefault(c => c.fields != null);

            if (lChoice != null)
            {
                lAnswer.Id = lChoice.ChoiceId;
                lAnswer.FirstText = lValue;
            }

            return lAnswer;
        }

        public bool HasInitialAnswers()
        {
            // A dossier counts as started when chapter GetInt(5) has stored answer data;
            // HasPrimaryAnswers and HasSecondaryAnswers test chapters GetInt(0) and GetInt(12) in
            // the same way.
            return Dossier.getChapAnswersData(GetInt(5)) != null;
        }

        public bool IsPaymentPending()
        {
            // The slot test is turned into 1 or 0 and compared with GetInt(1); the result is true
            // when the comparison agrees, so it depends on both the slot's id and that constant.
            return (HasFieldKind((RecordState)GetInt(857), (FieldFlags)GetInt(1)) ? 1 : 0) == GetInt(1);
        }

        public bool HasDetailsValue()
        {
            // ThirdText is filled by ProcessState through BuildAnswerText, or by ApplyResponses
            // from the stored LabelPDF, so a non-null value means the slot was answered through
            // one of those paths.
            return GetState((RecordState)GetInt(9)).ThirdText != null;
        }

        public bool HasPrimaryAnswers()
        {
            return Dossier.getChapAnswersData(GetInt(0)) != null;
        }

        public bool HasSecondaryAnswers()
        {
            return Dossier.getChapAnswersData(GetInt(12)) != null;
        }

        private static void CopyIdNumber(ref QuestionView.Answer aAnswer)
        {
            // For answers whose choice id is itself the value, the id number becomes FirstText so
            // that GetFieldText and FillEntries read the chosen number. An id of 0 leaves
            // FirstText untouched.
            if ((int)aAnswer.Id != 0)
            {
                aAnswer.FirstText = aAnswer.IdNumber.ToString();
            }
        }

        private void LoadPrimaryConduit(ref QuestionView.Answer aAnswer)
        {
            // ThirdText is overwritten with the typed text before the id is tested, so even an
            // answer with id 0 gets a PDF text.
            aAnswer.ThirdText = aAnswer.FirstText;

            if ((int)aAnswer.Id != 0)
            {
                // The calling thread blocks until the repository returns, and whatever the task
                // returns, null included, becomes PrimaryConduit.
                var lTask = DeviceRepository.GetConduitByIdAsync(aAnswer.IdNumber.ToString());
                lTask.Wait();
                PrimaryConduit = lTask.Result;
            }
            else
            {
                PrimaryConduit = null;
            }
        }

        private static void ApplyPositionLabel(ref QuestionView.Answer aAnswer)
        {
            // Writes a fixed position label into FirstText according to the id. The second and
            // third branches also require the id not to be above GetInt(7), and the last three
            // require it to be above. An id that matches no branch keeps its FirstText.
            int lId = (int)aAnswer.Id;

            if (lId == GetInt(2))
            {
                aAnswer.FirstText = GetString(15411);
            }
            else if (lId == GetInt(2) + 1 && lId <= GetInt(7))
            {
                aAnswer.FirstText = GetString(15608);
            }
            else if (lId == GetInt(2) + 3 && lId <= GetInt(7))
            {
                aAnswer.FirstText = GetString(15414);
            }
            else if (lId == GetInt(7))
            {
                aAnswer.FirstText = GetString(15413);
            }
            else if (lId > GetInt(7) && lId == GetInt(8))
            {
                aAnswer.FirstText = GetString(16359);
            }
            else if (lId > GetInt(7) && lId == GetInt(11))
            {
                aAnswer.FirstText = GetString(16211);
            }
            else if (lId > GetInt(7) && lId == GetInt(13))
            {
                aAnswer.FirstText = GetString(16374);
            }
        }

        private void ResetLinkedFields(QuestionView.Answer aAnswer)
        {
            // Uses SetField rather than ClearField, so slots GetInt(3) and GetInt(29) are emptied
            // in memory only; their stored responses in the dossier are kept.
            if ((int)aAnswer.Id == GetInt(3))
            {
                SetField((RecordState)GetInt(3), (FieldFlags)GetInt(1), null, null, null);
                SetField((RecordState)GetInt(29), (FieldFlags)GetInt(1), null, null, null);
            }
        }

        private static void SetDefaultFirstText(ref QuestionView.Answer aAnswer)
        {
            // Other ids keep whatever FirstText the user entered.
            if ((int)aAnswer.Id == GetInt(3))
            {
                aAnswer.FirstText = GetString(16381);
            }
        }

        private string GetZetaLabel(RecordState aKind)
        {
            string lLabel = null;
            // The label follows the mode chosen in another slot: one label for modes GetInt(3) and
            // GetInt(7), another for GetInt(5) and GetInt(8), and null for any other mode, which
            // leaves the caller's FirstText null.
            var lMode = GetFieldKind(aKind);

            if ((int)lMode == GetInt(3) || (int)lMode == GetInt(7))
            {
                lLabel = GetString(45086);
            }
            else if ((int)lMode == GetInt(5) || (int)lMode == GetInt(8))
            {
                lLabel = GetString(45157);
            }

            return lLabel;
        }

        private string FormatLengthRatio(QuestionView.Answer aAnswer, RecordState aReference)
        {
            // Scales the entered value by GetFloat(11), divides it by the reference slot's value,
            // rounds via FormatRounded with GetInt(3) and appends a suffix. A reference of 0 gives
            // float infinity or NaN rather than an exception.
            return string.Concat(Helpers.FormatRounded(aAnswer.FirstDecimal * GetFloat(11) / GetFieldFloat(aReference), GetInt(3)), GetString(148042));
        }

        private void ApplyDependencies(RecordState aKind, bool aFromLoad)
        {
            // Answer is a value type, so lAnswer is a copy of the slot. Edits made by the branches
            // reach Slots only through the SetState at the end, while SetField and ClearField
            // calls on other kinds take effect at once.
            var lAnswer = GetState(aKind);
            int lKind = (int)aKind;

            // The nested range tests only narrow down which exact-kind tests run. A kind that no
            // leaf matches is written back unchanged, and a new kind belongs in the leaf that
            // tests it exactly, since moving a threshold moves whole groups of kinds.
            if (lKind <= GetInt(364))
            {
                if (lKind <= GetInt(620))
                {
                    if (lKind <= GetInt(269))
                    {
                        if (lKind <= GetInt(58))
                        {
                            if (lKind == GetInt(57))
                            {
                                CopyIdNumber(ref lAnswer);
                            }
                            else if (lKind == GetInt(58))
                            {
                                // The array passed to StateExtensions.IsOneOf has only index
                                // GetInt(2) set and its other entries hold the default FieldFlags
                                // value. When the test fails, the id number is copied into
                                // FirstText.
                                var lValues = new FieldFlags[GetInt(3)];
                                lValues[GetInt(2)] = (FieldFlags)GetInt(2);
                                if (!StateExtensions.IsOneOf(lAnswer.Id, lValues))
                                {
                                    lAnswer.FirstText = lAnswer.IdNumber.ToString();
                                }
                            }
                        }
                        else if (lKind == GetInt(294))
                        {
                            string lLabel = null;
                            // Choices at offsets 0, 1 and 3 from GetInt(2) pick a label that
                            // SetFieldValue stores under kind GetInt(614). This also runs while
                            // loading, so opening a dossier can rewrite and save that response;
                            // any other id writes nothing.
                            switch ((int)lAnswer.Id - GetInt(2))
                            {
                                case 0:
                                    lLabel = GetString(16381);
                                    break;
                                case 1:
                                    lLabel = GetString(16373);
                                    break;
                                case 3:
                                    lLabel = GetString(15446);
                                    break;
                            }
                            if (lLabel != null)
                            {
                                SetFieldValue((EState)GetInt(296), (RecordState)GetInt(614), (FieldFlags)GetInt(1), lLabel, null, null);
                            }
                        }
                        else if (lKind == GetInt(269))
                        {
                            if ((int)lAnswer.Id == GetInt(2))
                            {
                                // The text is derived from the ids of slots GetInt(284) and
                                // GetInt(285) through LookupLabel, so while loading it reflects
                                // them only if their responses came earlier in the list.
                                lAnswer.FirstText = GetFieldPairText((RecordState)GetInt(284), (RecordState)GetInt(285));
                            }
                        }
                    }
                    else if (lKind <= GetInt(128))
                    {
                        if (lKind == GetInt(293))
                        {
                            if ((int)lAnswer.Id == GetInt(2))
                            {
                                lAnswer.FirstText = GetString(15367);
                            }
                        }
                        else
                        {
                            // The offsets count from GetInt(229), but only kinds that reached this
                            // branch of the ranges are compared; a case here cannot catch a kind
                            // that an earlier range test sent elsewhere.
                            switch (lKind - GetInt(229))
                            {
                                case 0:
                                case 1:
                                case 9:
                                    // Three kinds here and kind GetInt(151) below all set
                                    // PrimaryConduit, so the last of them to be stored decides
                                    // which conduit is loaded.
                                    LoadPrimaryConduit(ref lAnswer);
                                    break;
                                case 2:
                                    // Id 0 marks a value the user has not given, and it is
                                    // computed from the total area and slots GetInt(192) and
                                    // GetInt(193). On success the answer switches to id GetInt(2)
                                    // with the computed text; any exception leaves it at id 0 with
                                    // its old text.
                                    if ((int)lAnswer.Id == 0)
                                    {
                                        try
                                        {
                                            var lText = Helpers.ComputeSlopeLength(GetTotalArea(), GetFieldFloat((RecordState)GetInt(192)), GetFieldFloat((RecordState)GetInt(193)));
                                            lAnswer.Id = (FieldFlags)GetInt(2);
                                            lAnswer.FirstText = lText;
                                        }
                                        catch
                                        {
                                        }
                                    }
                                    break;
                                case 10:
                                    // Mirrors LoadPrimaryConduit for the secondary conduit:
                                    // ThirdText takes the typed text, then a blocking lookup by id
                                    // number, or null for id 0.
                                    lAnswer.ThirdText = lAnswer.FirstText;
                                    if ((int)lAnswer.Id != 0)
                                    {
                                        var lTask = DeviceRepository.GetConduitByIdAsync(lAnswer.IdNumber.ToString());
                                        lTask.Wait();
                                        SecondaryConduit = lTask.Result;
                                    }
                                    else
                                    {
                                        SecondaryConduit = null;
                                    }
                                    break;
                                case 14:
                                    if ((int)lAnswer.Id == GetInt(2))
                                    {
                                        // The number is parsed from ThirdText after removing
                                        // GetString(148106). A null or non-numeric ThirdText
                                        // throws out of this method: while loading, ApplyResponses
                                        // swallows it and the slot keeps the raw answer; from
                                        // ProcessState the exception reaches the caller.
                                        int lValue = int.Parse(lAnswer.ThirdText.Replace(GetString(148106), ""));
                                        lAnswer.FirstText = lValue.ToString();
                                    }
                                    break;
                                case 15:
                                    // A new Session replaces the old one, dropping Hint and the
                                    // appliance's mode and options, so if this answer is stored
                                    // after the appliance answer those settings are lost until the
                                    // appliance answer is stored again.
                                    State = new Session() { Label = lAnswer.FirstText };
                                    break;
                                case 16:
                                    // Hint is set on the current session before the appliance is
                                    // loaded, so it survives the reload but not a later label
                                    // answer.
                                    State.Hint = lAnswer.FirstText;
                                    if ((int)lAnswer.Id == 0)
                                    {
                                        Appliance = new AppareilBDD();
                                    }
                                    else
                                    {
                                        var lTask = DeviceRepository.GetDeviceByIdAsync(lAnswer.IdNumber.ToString());
                                        lTask.Wait();
                                        // Blocking lookup of the appliance by id number; a null
                                        // result is replaced by an empty AppareilBDD so the
                                        // session calls below and BuildDescription can read it.
                                        Appliance = lTask.Result;
                                        if (Appliance == null)
                                        {
                                            Appliance = new AppareilBDD();
                                        }
                                    }
                                    // Mode and options are copied from the appliance into the
                                    // session; later answers for kinds GetInt(229) + 19 and + 17
                                    // can override them.
                                    State.ParseMode(Appliance.Mode);
                                    State.ApplyOptions(Appliance.Options);
                                    break;
                                case 17:
                                    // Stored as is, this answer replaces the options the appliance
                                    // set, and through User it changes the catalogue filter.
                                    State.Options = lAnswer.Id;
                                    break;
                                case 19:
                                    State.Mode = lAnswer.Id;
                                    break;
                                case 20:
                                    if ((int)lAnswer.Id == GetInt(2))
                                    {
                                        // The current UTC date is formatted with a fixed culture
                                        // and format and written into both texts. This also runs
                                        // on load, so a reopened dossier shows the date it was
                                        // loaded on, not the date it was answered.
                                        var lDate = DateTime.UtcNow.Date;
                                        var lText = lDate.ToString(GetString(148099), new CultureInfo(GetString(148097)));
                                        lAnswer.FirstText = lText;
                                        lAnswer.ThirdText = lText;
                                    }
                                    break;
                            }
                        }
                    }
                    else if ((uint)(lKind - GetInt(486)) <= (uint)GetInt(2))
                    {
                        if ((int)lAnswer.Id == GetInt(3))
                        {
                            // The entered value divided by GetFloat(36) is kept unrounded in
                            // SecondText, and a rounded copy to GetInt(4) places goes into the PDF
                            // text through the GetString(11728) format.
                            float lValue = lAnswer.FirstDecimal / GetFloat(36);
                            lAnswer.SecondText = lValue.ToString();
                            lAnswer.ThirdText = string.Format(GetString(11728), Helpers.FormatRounded(lAnswer.FirstDecimal / GetFloat(36), GetInt(4)));
                        }
                    }
                    else if (lKind == GetInt(501))
                    {
                        if ((int)lAnswer.Id == GetInt(8))
                        {
                            // The PDF text is the text of slot GetInt(539) with a suffix, or
                            // GetString(148155) when that slot is empty or null; only id GetInt(8)
                            // takes this path.
                            var lText = GetFieldText((RecordState)GetInt(539));
                            if (string.IsNullOrEmpty(lText))
                            {
                                lAnswer.ThirdText = GetString(148155);
                            }
                            else
                            {
                                lAnswer.ThirdText = string.Concat(lText, GetString(148142));
                            }
                        }
                    }
                    else if (lKind == GetInt(620))
                    {
                        if ((int)lAnswer.Id == GetInt(13))
                        {
                            // For id GetInt(13) the typed text itself becomes the PDF text.
                            lAnswer.ThirdText = lAnswer.FirstText;
                        }
                    }
                }
                else
                {
                    if (lKind <= GetInt(112))
                    {
                        if (lKind <= GetInt(250))
                        {
                            if (lKind == GetInt(394))
                            {
                                if ((int)lAnswer.Id == GetInt(2))
                                {
                                    // Choosing GetInt(2) here empties slot GetInt(391) in memory
                                    // only; its stored response is kept.
                                    SetField((RecordState)GetInt(391), (FieldFlags)GetInt(1), null, null, null);
                                }
                            }
                            else if (lKind == GetInt(250))
                            {
                                CopyIdNumber(ref lAnswer);
                            }
                        }
                        else if (lKind == GetInt(395))
                        {
                            if ((int)lAnswer.Id == GetInt(2))
                            {
                                // Same as for kind GetInt(394), but for slot GetInt(392).
                                SetField((RecordState)GetInt(392), (FieldFlags)GetInt(1), null, null, null);
                            }
                        }
                        else if (lKind == GetInt(151))
                        {
                            LoadPrimaryConduit(ref lAnswer);
                        }
                        else if (lKind == GetInt(112))
                        {
                            CopyIdNumber(ref lAnswer);
                        }
                    }
                    else if (lKind <= GetInt(135))
                    {
                        if (lKind == GetInt(330) || lKind == GetInt(135))
                        {
                            CopyIdNumber(ref lAnswer);
                        }
                    }
                    else if ((uint)(lKind - GetInt(327)) <= (uint)GetInt(3))
                    {
                        CopyIdNumber(ref lAnswer);
                    }
                    else if (lKind == GetInt(570))
                    {
                        // Skipped on load so that opening a dossier does not wipe stored answers;
                        // it runs only on user edits.
                        if (!aFromLoad)
                        {
                            if ((int)lAnswer.Id == GetInt(2))
                            {
                                // Slots GetInt(97), GetInt(99) and GetInt(42) are the three parts
                                // that GetTotalArea adds up; ClearField also deletes their
                                // responses from the dossier.
                                ClearField((RecordState)GetInt(97));
                                ClearField((RecordState)GetInt(99));
                                ClearField((RecordState)GetInt(42));
                            }
                            else if ((int)lAnswer.Id == GetInt(3))
                            {
                                var lArea = GetTotalAreaText();
                                // The current total is written into kind GetInt(360) and into the
                                // dossier; when GetTotalAreaText returns an empty string, that
                                // empty string is what gets stored and formatted.
                                SetFieldValue((EState)GetInt(518), (RecordState)GetInt(360), (FieldFlags)GetInt(1), lArea, string.Format(GetString(90544), lArea, null), null);
                            }
                        }
                    }
                    else
                    {
                        switch (lKind - GetInt(711))
                        {
                            case 0:
                                switch ((int)lAnswer.Id - GetInt(2))
                                {
                                    case 0:
                                        // Amount is worked out from slot GetInt(5) when this
                                        // answer is stored, so the text does not follow later
                                        // changes to that slot until this answer is stored again.
                                        lAnswer.FirstText = Amount.ToString();
                                        break;
                                    case 1:
                                        lAnswer.FirstText = GetString(148059);
                                        break;
                                    case 3:
                                        // The typed text is wrapped in the GetString(148063)
                                        // template; the second format argument is null.
                                        lAnswer.FirstText = string.Format(GetString(148063), lAnswer.FirstText, null);
                                        break;
                                }
                                break;
                            case 1:
                                if ((int)lAnswer.Id == GetInt(3))
                                {
                                    // The difference from slot GetInt(330)'s number is divided by
                                    // GetFloat(37) and truncated by the int cast before the suffix
                                    // is added, so a quotient of 4.9 shows as 4 and -0.5 as 0.
                                    // FillEntries keeps the fraction for the same figure.
                                    lAnswer.ThirdText = string.Concat((int)((lAnswer.FirstDecimal - GetFieldInt((RecordState)GetInt(330))) / GetFloat(37)), GetString(4777));
                                }
                                break;
                            case 2:
                                if ((int)lAnswer.Id == GetInt(3))
                                {
                                    // Empties slot GetInt(97) in memory only, which also lowers
                                    // GetTotalArea.
                                    SetField((RecordState)GetInt(97), (FieldFlags)GetInt(1), null, null, null);
                                }
                                break;
                        }
                    }
                }
            }
            else if (lKind <= GetInt(154))
            {
                if (lKind <= GetInt(155))
                {
                    if (lKind <= GetInt(307))
                    {
                        if (lKind == GetInt(319))
                        {
                            if ((int)lAnswer.Id == GetInt(2))
                            {
                                // Text from the ids of slots GetInt(108) and GetInt(273) through
                                // LookupLabel; an id missing from its key map throws
                                // KeyNotFoundException when the group selects a table.
                                lAnswer.FirstText = GetFieldPairText((RecordState)GetInt(108), (RecordState)GetInt(273));
                            }
                        }
                        else
                        {
                            // Offsets from GetInt(82); offsets 10 and 11 share ResetLinkedFields,
                            // and offsets 7 to 9 empty slot GetInt(306) in memory when the answer
                            // is GetInt(3).
                            switch (lKind - GetInt(82))
                            {
                                case 0:
                                    if ((int)lAnswer.Id == GetInt(2))
                                    {
                                        lAnswer.FirstText = GetFieldPairText((RecordState)GetInt(298), (RecordState)GetInt(297));
                                    }
                                    break;
                                case 4:
                                    if ((int)lAnswer.Id == GetInt(2))
                                    {
                                        lAnswer.FirstText = GetFieldPairText((RecordState)GetInt(304), (RecordState)GetInt(83));
                                    }
                                    break;
                                case 6:
                                    if ((int)lAnswer.Id == GetInt(3))
                                    {
                                        SetField((RecordState)GetInt(68), (FieldFlags)GetInt(1), null, null, null);
                                    }
                                    break;
                                case 7:
                                case 8:
                                case 9:
                                    if ((int)lAnswer.Id == GetInt(3))
                                    {
                                        SetField((RecordState)GetInt(306), (FieldFlags)GetInt(1), null, null, null);
                                    }
                                    break;
                                case 10:
                                case 11:
                                    ResetLinkedFields(lAnswer);
                                    break;
                                case 14:
                                    if ((int)lAnswer.Id == GetInt(2))
                                    {
                                        lAnswer.FirstText = GetString(15367);
                                    }
                                    break;
                            }
                        }
                    }
                    else
                    {
                        switch (lKind - GetInt(310))
                        {
                            case 0:
                                if ((int)lAnswer.Id == GetInt(2))
                                {
                                    // The label follows the mode chosen in slot GetInt(391); for
                                    // the other modes it sets FirstText to null.
                                    lAnswer.FirstText = GetZetaLabel((RecordState)GetInt(391));
                                }
                                break;
                            case 1:
                            case 2:
                            case 5:
                            case 6:
                            case 9:
                            case 11:
                            case 13:
                                break;
                            case 3:
                            case 7:
                                // Offsets 3 and 7 get the same position labels as kinds
                                // GetInt(341), GetInt(388) and GetInt(193).
                                ApplyPositionLabel(ref lAnswer);
                                break;
                            case 4:
                                if ((int)lAnswer.Id == GetInt(2))
                                {
                                    lAnswer.FirstText = GetFieldPairText((RecordState)GetInt(182), (RecordState)GetInt(181));
                                }
                                break;
                            case 8:
                                if ((int)lAnswer.Id == GetInt(2))
                                {
                                    lAnswer.FirstText = GetFieldPairText((RecordState)GetInt(72), (RecordState)GetInt(187));
                                }
                                break;
                            case 10:
                                if ((int)lAnswer.Id == GetInt(2))
                                {
                                    lAnswer.FirstText = GetZetaLabel((RecordState)GetInt(392));
                                }
                                break;
                            case 12:
                                ResetLinkedFields(lAnswer);
                                break;
                            case 14:
                                SetDefaultFirstText(ref lAnswer);
                                break;
                            default:
                                // Kind GetInt(155) sits inside this range without matching any
                                // offset from GetInt(310), so it is caught in the default.
                                if (lKind == GetInt(155))
                                {
                                    SetDefaultFirstText(ref lAnswer);
                                }
                                break;
                        }
                    }
                }
                else if (lKind <= GetInt(338))
                {
                    if (lKind == GetInt(341))
                    {
                        ApplyPositionLabel(ref lAnswer);
                    }
                    else if (lKind == GetInt(338))
                    {
                        if ((int)lAnswer.Id == GetInt(2))
                        {
                            // The label pairs the id of slot GetInt(341), which also carries a
                            // position label, with that of slot GetInt(339).
                            lAnswer.FirstText = GetFieldPairText((RecordState)GetInt(341), (RecordState)GetInt(339));
                        }
                    }
                }
                else if (lKind == GetInt(388))
                {
                    ApplyPositionLabel(ref lAnswer);
                }
                else if (lKind == GetInt(390))
                {
                    if ((int)lAnswer.Id == GetInt(2))
                    {
                        lAnswer.FirstText = GetFieldPairText((RecordState)GetInt(388), (RecordState)GetInt(387));
                    }
                }
                else if (lKind == GetInt(154))
                {
                    if ((int)lAnswer.Id == 0)
                    {
                        try
                        {
                            // Same pattern as the offset-2 case above, with slots GetInt(102),
                            // GetInt(196) and GetInt(182) as inputs; any exception leaves the
                            // answer at id 0.
                            var lText = Helpers.ComputeSlopeLength(GetFieldFloat((RecordState)GetInt(102)), GetFieldFloat((RecordState)GetInt(196)), GetFieldFloat((RecordState)GetInt(182)));
                            lAnswer.Id = (FieldFlags)GetInt(2);
                            lAnswer.FirstText = lText;
                        }
                        catch
                        {
                        }
                    }
                }
            }
            else if (lKind <= GetInt(193))
            {
                if (lKind <= GetInt(322))
                {
                    if (lKind == GetInt(411))
                    {
                        if ((int)lAnswer.Id == 0)
                        {
                            try
                            {
                                // Same pattern again with slots GetInt(413), GetInt(106) and
                                // GetInt(341).
                                var lText = Helpers.ComputeSlopeLength(GetFieldFloat((RecordState)GetInt(413)), GetFieldFloat((RecordState)GetInt(106)), GetFieldFloat((RecordState)GetInt(341)));
                                lAnswer.Id = (FieldFlags)GetInt(2);
                                lAnswer.FirstText = lText;
                            }
                            catch
                            {
                            }
                        }
                    }
                    else if (lKind == GetInt(322))
                    {
                        if ((int)lAnswer.Id == GetInt(2))
                        {
                            // Id GetInt(2) gives the entered value as a ratio against slot
                            // GetInt(340); id GetInt(3) gives the value rounded to GetInt(3)
                            // places with the same suffix. Kinds GetInt(280) and GetInt(336)
                            // repeat this against their own reference slots.
                            lAnswer.ThirdText = FormatLengthRatio(lAnswer, (RecordState)GetInt(340));
                        }
                        else if ((int)lAnswer.Id == GetInt(3))
                        {
                            lAnswer.ThirdText = string.Concat(Helpers.FormatRounded(lAnswer.FirstDecimal, GetInt(3)), GetString(148042));
                        }
                    }
                }
                else if (lKind == GetInt(280))
                {
                    if ((int)lAnswer.Id == GetInt(2))
                    {
                        lAnswer.ThirdText = FormatLengthRatio(lAnswer, (RecordState)GetInt(371));
                    }
                    else if ((int)lAnswer.Id == GetInt(3))
                    {
                        lAnswer.ThirdText = string.Concat(Helpers.FormatRounded(lAnswer.FirstDecimal, GetInt(3)), GetString(148042));
                    }
                }
                else if (lKind == GetInt(336))
                {
                    if ((int)lAnswer.Id == GetInt(2))
                    {
                        lAnswer.ThirdText = FormatLengthRatio(lAnswer, (RecordState)GetInt(344));
                    }
                    else if ((int)lAnswer.Id == GetInt(3))
                    {
                        lAnswer.ThirdText = string.Concat(Helpers.FormatRounded(lAnswer.FirstDecimal, GetInt(3)), GetString(148042));
                    }
                }
                else if (lKind == GetInt(193))
                {
                    ApplyPositionLabel(ref lAnswer);
                }
            }
            else if (lKind <= GetInt(45))
            {
                if (lKind == GetInt(265))
                {
                    if ((int)lAnswer.Id == GetInt(2))
                    {
                        var lMode = GetFieldKind((RecordState)GetInt(193));
                        // Mode GetInt(14) has a fixed label. Other modes go through
                        // LookupPairLabel together with the id of slot GetInt(191); an id missing
                        // from its key map throws KeyNotFoundException.
                        lAnswer.FirstText = (int)lMode == GetInt(14) ? GetString(35684) : LookupPairLabel(lMode, GetFieldKind((RecordState)GetInt(191)));
                    }
                }
                else if (lKind == GetInt(45))
                {
                    if ((int)lAnswer.Id == GetInt(2))
                    {
                        // GetLabelForField produces the number stored in slot GetInt(293) as text;
                        // slot GetInt(208) is passed to it but does not change the result.
                        lAnswer.FirstText = GetLabelForField((RecordState)GetInt(293), (RecordState)GetInt(208));
                    }
                }
            }
            else if (lKind == GetInt(315))
            {
                if ((int)lAnswer.Id == GetInt(2))
                {
                    lAnswer.FirstText = GetLabelForField((RecordState)GetInt(307), (RecordState)GetInt(205));
                }
            }
            else if (lKind == GetInt(270))
            {
                // Each of the six linked slots whose id is exactly GetInt(3) is cleared through
                // ClearField, which also deletes its response. Unlike the GetInt(570) branch, this
                // runs on load as well.
                var lLinked = new List<RecordState>
                {
                    (RecordState)GetInt(84), (RecordState)GetInt(90), (RecordState)GetInt(184),
                    (RecordState)GetInt(186), (RecordState)GetInt(85), (RecordState)GetInt(81)
                };
                foreach (var lLinkedKind in lLinked)
                {
                    if (HasFieldKind(lLinkedKind, (FieldFlags)GetInt(3)))
                    {
                        ClearField(lLinkedKind);
                    }
                }
            }
            else if (lKind == GetInt(206))
            {
                CopyIdNumber(ref lAnswer);
            }

            // Must stay last: it writes back the copy that the branches changed by ref. Slots
            // changed through SetField above are separate kinds and are not overwritten here.
            SetState(aKind, lAnswer);
        }

        /// <summary>
        /// The slot is updated first in any case; the dossier is touched only when it is open and
        /// already holds a response whose order equals aKind. No response is added, so a kind that
        /// was never answered keeps the value in memory only.
        /// </summary>
        public void SetFieldValue(EState aState, RecordState aKind, FieldFlags aFlags, string aFirst = null, string aSecond = null, string aThird = null)
        {
            SetField(aKind, aFlags, aFirst, aSecond, aThird);

            if (Dossier == null)
            {
                return;
            }

            bool lFound = false;

            foreach (var lReponse in Dossier.Reponses ?? Enumerable.Empty<Reponse>())
            {
                if ((RecordState)lReponse.order == aKind)
                {
                    lFound = true;
                    lReponse.SelectValue = aFlags;
                    lReponse.Field1 = aFirst;
                    lReponse.Field2 = aSecond;
                    lReponse.LabelPDF = aThird;
                    // The short text is read back from the slot SetField just wrote, through a
                    // question built for aState, so aState has to be the state whose question
                    // records aKind.
                    lReponse.AnswerShortText = GetChoiceText(QuestionView.Create(aState, this, null).questionData);
                    lReponse.save(true);
                    Dossier.ResetChapitre(aKind);
                    // Only the first matching response is updated; the dossier itself is saved
                    // only when a match was found.
                    break;
                }
            }

            if (lFound)
            {
                Dossier.save(true);
            }
        }

        public void ClearFields(List<RecordState> aKinds)
        {
            // A null list is treated as empty.
            foreach (var lKind in aKinds ?? Enumerable.Empty<RecordState>())
            {
                ClearField(lKind);
            }
        }

        public void ClearField(RecordState aKind)
        {
            // An emptied slot keeps id GetInt(1) with null texts, which is what ResolveState tests
            // through IsUnset.
            SetField(aKind, (FieldFlags)GetInt(1), null, null, null);

            if (Dossier == null)
            {
                return;
            }

            bool lFound = false;

            foreach (var lReponse in Dossier.Reponses ?? Enumerable.Empty<Reponse>())
            {
                if ((RecordState)lReponse.order == aKind)
                {
                    lFound = true;
                    // The first response with a matching order is deleted and its chapter reset;
                    // later duplicates are kept.
                    lReponse.delete();
                    Dossier.ResetChapitre(aKind);
                    break;
                }
            }

            if (lFound)
            {
                Dossier.save(true);
            }
        }

        public void UpdateState(QuestionView aView, FieldFlags aFlags, string aFirst = null, string aThird = null)
        {
            // The answer is built from the arguments; SecondText is always null here, and
            // aFromLoad false lets the dependency step clear or set related slots.
            var lAnswer = default(QuestionView.Answer);
            lAnswer.Id = aFlags;
            lAnswer.FirstText = aFirst;
            lAnswer.SecondText = null;
            lAnswer.ThirdText = aThird;

            StoreState(aView.questionData.Kind, lAnswer, false);
        }

        public void ProcessState(QuestionView aView)
        {
            var lKind = aView.questionData.Kind;

            // Kind 0 marks a question that keeps no answer, so nothing is read or stored.
            if ((int)lKind == 0)
            {
                return;
            }

            var lAnswer = default(QuestionView.Answer);
            aView.ReadAnswer(ref lAnswer);
            // Whatever ThirdText the view supplied is replaced by the text rebuilt from the chosen
            // labels and typed values.
            lAnswer.ThirdText = BuildAnswerText(aView.questionData, lAnswer);

            StoreState(aView.questionData.Kind, lAnswer, false);
        }

        public void StoreState(RecordState aKind, QuestionView.Answer aAnswer, bool aFromLoad)
        {
            // The slot must be written before the dependency step, because ApplyDependencies reads
            // the answer back through GetState.
            SetState(aKind, aAnswer);
            ApplyDependencies(aKind, aFromLoad);
        }

        public void FillProjectEntries(Projet_Entrees aEntries, bool aSecondary, bool aWithGenerator)
        {
            // Fills generator inputs in three variants: no generator (primary only; asking for the
            // secondary throws ArgumentException), generator secondary, and generator primary.
            aEntries.GeneratorType = aSecondary ? GetString(16373) : GetString(16381);

            if (!aWithGenerator)
            {
                if (aSecondary)
                {
                    throw new ArgumentException(GetString(148034));
                }

                aEntries.GeneralEnergy = GetString(147970);
                aEntries.GeneratorQn = GetFieldText((RecordState)GetInt(100));
                aEntries.GeneratorNominalKnownMassFlow = GetFieldText((RecordState)GetInt(442));
                aEntries.GeneratorRn = GetFieldText((RecordState)GetInt(444));

                var lWoodCo2 = GetState((RecordState)GetInt(445));
                // The CO2 value is copied only when its answer is GetInt(2); otherwise
                // GeneratorCo2 keeps whatever value the entries object already had.
                if ((int)lWoodCo2.Id == GetInt(2))
                {
                    aEntries.GeneratorCo2 = GetFieldText((RecordState)GetInt(445));
                }

                aEntries.GeneratorTwn = GetFieldText((RecordState)GetInt(707));
                aEntries.GeneratorPwn = GetFieldText((RecordState)GetInt(51));

                var lWoodPwMax = GetState((RecordState)GetInt(219));
                // Maximum power comes from the typed value only for choice GetInt(3); any other
                // choice writes the default GetString(16381).
                aEntries.GeneratorPwMax = (int)lWoodPwMax.Id == GetInt(3) ? lWoodPwMax.FirstText : GetString(16381);

                aEntries.GeneratorQMin = GetFieldText((RecordState)GetInt(221));
                aEntries.GeneratorMinimalKnownMassFlow = GetFieldText((RecordState)GetInt(222));
                aEntries.GeneratorRMin = GetFieldText((RecordState)GetInt(53));

                var lWoodCo2Min = GetState((RecordState)GetInt(54));
                // When the minimum CO2 answer is not GetInt(2), the nominal CO2 text is used,
                // whichever choice that nominal answer has.
                aEntries.GeneratorCo2Min = (int)lWoodCo2Min.Id == GetInt(2) ? lWoodCo2Min.FirstText : lWoodCo2.FirstText;

                aEntries.GeneratorTwMin = GetFieldText((RecordState)GetInt(55));
                aEntries.GeneratorPwMinimum = GetFieldText((RecordState)GetInt(11));
                return;
            }

            aEntries.GeneralEnergy = GetString(16363);

            if (aSecondary)
            {
                // When slot GetInt(218) is GetInt(2), only width and height are filled, each
                // divided by GetFloat(12), and the method returns without setting the other
                // secondary fields.
                if (HasFieldKind((RecordState)GetInt(218), (FieldFlags)GetInt(2)))
                {
                    aEntries.GeneratorFoWidth = (GetFieldFloat((RecordState)GetInt(216)) / GetFloat(12)).ToString();
                    aEntries.GeneratorFoHeight = (GetFieldFloat((RecordState)GetInt(43)) / GetFloat(12)).ToString();
                    return;
                }

                aEntries.GeneratorFoKnownMassFlow = GetFieldText((RecordState)GetInt(44));

                var lFoCo2 = GetState((RecordState)GetInt(448));
                if ((int)lFoCo2.Id == GetInt(2))
                {
                    aEntries.GeneratorFoCo2 = lFoCo2.FirstText;
                }

                var lFoTwn = GetState((RecordState)GetInt(8));
                // Offsets left at their defaults in the same way as maximum power above: typed
                // value only for choice GetInt(2).
                aEntries.GeneratorFoTwn = (int)lFoTwn.Id == GetInt(2) ? lFoTwn.FirstText : GetString(16381);

                var lFoPwMin = GetState((RecordState)GetInt(440));
                aEntries.GeneratorFoPwMin = (int)lFoPwMin.Id == GetInt(2) ? lFoPwMin.FirstText : GetString(16381);
                return;
            }

            aEntries.GeneratorQn = GetFieldText((RecordState)GetInt(18));
            aEntries.GeneratorNominalKnownMassFlow = GetFieldText((RecordState)GetInt(295));
            aEntries.GeneratorRn = GetFieldText((RecordState)GetInt(75));

            var lCo2 = GetState((RecordState)GetInt(314));
            if ((int)lCo2.Id == GetInt(2))
            {
                aEntries.GeneratorCo2 = GetFieldText((RecordState)GetInt(314));
            }

            aEntries.GeneratorTwn = GetFieldText((RecordState)GetInt(93));
            aEntries.GeneratorPwn = GetFieldText((RecordState)GetInt(313));

            var lPwMax = GetState((RecordState)GetInt(708));
            // As in the no-generator variant, the typed maximum power is used only for choice
            // GetInt(3).
            aEntries.GeneratorPwMax = (int)lPwMax.Id == GetInt(3) ? lPwMax.FirstText : GetString(16381);

            aEntries.GeneratorQMin = GetFieldText((RecordState)GetInt(607));
            aEntries.GeneratorMinimalKnownMassFlow = GetFieldText((RecordState)GetInt(71));
            aEntries.GeneratorRMin = GetFieldText((RecordState)GetInt(94));

            var lCo2Min = GetState((RecordState)GetInt(95));
            // Minimum CO2 takes its own value for GetInt(2), the nominal CO2 text for GetInt(3),
            // and keeps the entries' value for any other choice.
            if ((int)lCo2Min.Id == GetInt(2))
            {
                aEntries.GeneratorCo2Min = lCo2Min.FirstText;
            }
            else if ((int)lCo2Min.Id == GetInt(3))
            {
                aEntries.GeneratorCo2Min = lCo2.FirstText;
            }

            aEntries.GeneratorTwMin = GetFieldText((RecordState)GetInt(228));
            aEntries.GeneratorPwMinimum = GetFieldText((RecordState)GetInt(16));
        }

        public Projet_Entrees BuildProjectEntries(List<FormFactory.Question> aQuestions)
        {
            var lEntries = new Projet_Entrees();
            // Only FillEntries runs here; generator figures need a separate FillProjectEntries
            // call on the result.
            FillEntries(ref lEntries, aQuestions);
            return lEntries;
        }

        public void FillEntries(ref Projet_Entrees aEntries, List<FormFactory.Question> aQuestions)
        {
            // These defaults are set before the loop so that any field without a matching answered
            // question still has a value; answers processed later overwrite them.
            aEntries.GeneratorId = GetString(16373);
            aEntries.FlueSectionConnectedChimneyId(GetInt(1), GetString(16373));
            aEntries.GeneralStandardUsed = GetString(16373);
            aEntries.GeneralOperation = GetString(16373);
            aEntries.GeneralSeCoefficient = GetString(16381);
            aEntries.GeneralSebCoefficient = GetString(16381);
            aEntries.GeneralBoilerRoomTemperature = GetString(15411);
            aEntries.GeneralHeatedVolumeTemperature = GetString(147973);
            aEntries.GeneralDraftMinimum = GetString(15411);
            aEntries.GeneralDraftMaximum = GetString(148059);
            aEntries.GeneralUnheatedVolumeTemperature = GetString(16381);
            aEntries.GeneralShMinimum = GetString(147969);
            aEntries.GeneralShMaximum = GetString(16373);
            aEntries.GeneralPl = GetString(16381);
            aEntries.FlueSectionDimension2(GetInt(1), GetString(16381));
            aEntries.FlueSectionPosition(GetInt(1), GetString(15446));
            aEntries.VerticalConduitBoilerRoomHeight = GetString(16381);
            // The parallel count defaults here and changes only when the question at offset 21
            // from GetInt(57) is processed, so questions that use it only see the answered count
            // if they come later in aQuestions.
            var lParallelCount = GetString(16373);

            foreach (var lQuestion in aQuestions)
            {
                var lKind = lQuestion.Kind;
                // Questions with kind 0 are not recorded, so they are skipped.
                if ((int)lKind == 0)
                {
                    continue;
                }

                // Fields of the entries object depend on question order, but values read straight
                // from slots (GetFieldInt, HasFieldKind, GetFieldFloat) do not.
                var lAnswer = GetState(lKind);
                int lValue = (int)lKind;
                int lId = (int)lAnswer.Id;

                if (lValue <= GetInt(518))
                {
                    if (lValue <= GetInt(251))
                    {
                        if (lValue <= GetInt(438))
                        {
                            if (lValue <= GetInt(614))
                            {
                                if (lValue == GetInt(3))
                                {
                                    if (lId == GetInt(2))
                                    {
                                        // Choice GetInt(2) turns FirstNumber into a section
                                        // through ComputeSquareArea and RoundToInt; any other
                                        // choice only sets the concentric type.
                                        double lRoot = Helpers.ComputeSquareArea(lAnswer.FirstNumber);
                                        aEntries.AirOutletSection = Helpers.RoundToInt(lRoot).ToString();
                                        aEntries.AirOutletGrilleZeta = GetString(148212);
                                    }
                                    else
                                    {
                                        aEntries.GeneralConcentricType = GetString(16373);
                                    }
                                }
                                else
                                {
                                    switch (lValue - GetInt(57))
                                    {
                                        case 0:
                                            aEntries.FlueSectionDimension1(GetInt(1), lAnswer.IdNumber.ToString());
                                            break;
                                        case 1:
                                            aEntries.GeneratorNozzleDiameter = lAnswer.FirstText;
                                            break;
                                        case 3:
                                            aEntries.FlueSectionId(GetInt(1), GetString(16373));
                                            aEntries.FlueSectionLength(GetInt(1), GetString(16373));
                                            aEntries.FlueSectionDownstreamId(GetInt(1), GetString(16381));
                                            try
                                            {
                                                // float.Parse uses the current culture. If any of
                                                // the four heights is still null or not numeric, the
                                                // exception is caught and the developed length keeps
                                                // its earlier value; the heights are only current if
                                                // their questions were processed earlier in the
                                                // list.
                                                float lLength = float.Parse(aEntries.VerticalConduitBoilerRoomHeight) + float.Parse(aEntries.VerticalConduitHeatedZoneHeight)
                                                    + float.Parse(aEntries.VerticalConduitUnheatedZoneHeight) + float.Parse(aEntries.VerticalConduitExteriorHeight);
                                                aEntries.VerticalConduitDevelopedLength = lLength.ToString();
                                            }
                                            catch
                                            {
                                            }
                                            switch (lId - GetInt(2))
                                            {
                                                case 0:
                                                    aEntries.VerticalConduitOutletElementZeta = GetString(148024);
                                                    // The inlet zeta comes from FormatRatio on the
                                                    // numbers in slots GetInt(57) and GetInt(330), using
                                                    // the contraction or expansion table depending on
                                                    // which is larger.
                                                    aEntries.VerticalConduitInletElementZeta = FormatRatio(GetFieldInt((RecordState)GetInt(57)), GetFieldInt((RecordState)GetInt(330)), false);
                                                    break;
                                                case 1:
                                                    aEntries.VerticalConduitLambda = GetString(148126);
                                                    aEntries.VerticalConduitInletElementZeta = FormatRatio(GetFieldInt((RecordState)GetInt(57)), GetFieldInt((RecordState)GetInt(327)), false);
                                                    break;
                                                case 3:
                                                    aEntries.VerticalConduitOutletElementZeta = GetString(148028);
                                                    break;
                                            }
                                            break;
                                        case 4:
                                            switch (lId - GetInt(2))
                                            {
                                                case 0:
                                                    aEntries.AirPressureBalanceValue = GetString(16381);
                                                    aEntries.AirPressureZoneType = GetString(16373);
                                                    break;
                                                case 1:
                                                    aEntries.AirPressureBalanceValue = GetString(16373);
                                                    aEntries.AirPressureZoneType = GetString(16373);
                                                    break;
                                                case 3:
                                                    aEntries.AirPressureBalanceValue = GetString(15446);
                                                    aEntries.AirPressureZoneType = GetString(16373);
                                                    break;
                                                default:
                                                    // Any other choice aborts the whole fill with
                                                    // ArgumentException; the entries object, passed by
                                                    // ref, keeps the fields already written.
                                                    throw new ArgumentException(GetString(148016));
                                            }
                                            break;
                                        case 5:
                                            aEntries.AirPressureBalanceKnown = lAnswer.FirstText;
                                            break;
                                        case 14:
                                        case 20:
                                            if (lId == GetInt(2))
                                            {
                                                // Both branches register GetInt(2) sections with the
                                                // parallel count known at this point in the loop.
                                                aEntries.setNbSectionsAAC(GetInt(2), lParallelCount);
                                                aEntries.AirSectionDiameter2(GetInt(1), GetString(16381));
                                                aEntries.AirSectionDiameter1(GetInt(1), lAnswer.FirstText);
                                            }
                                            else if (lId == GetInt(3))
                                            {
                                                aEntries.setNbSectionsAAC(GetInt(2), lParallelCount);
                                                // Rectangular sizes: both typed dimensions get the
                                                // GetString(16381) suffix; the round variant above
                                                // sets the second dimension to that string alone.
                                                aEntries.AirSectionDiameter1(GetInt(1), string.Concat(lAnswer.FirstText, GetString(16381)));
                                                aEntries.AirSectionDiameter2(GetInt(1), string.Concat(lAnswer.SecondText, GetString(16381)));
                                            }
                                            break;
                                        case 19:
                                            // FirstNumber divided by GetFloat(12) and written with
                                            // the current culture's float format.
                                            aEntries.AirSectionLength(GetInt(1), (lAnswer.FirstNumber / GetFloat(12)).ToString());
                                            break;
                                        case 21:
                                            lParallelCount = lAnswer.FirstText;
                                            aEntries.setNbConduitsParalleles(lParallelCount);
                                            break;
                                        case 23:
                                            aEntries.AirSectionRoughness(GetInt(1), (lAnswer.FirstDecimal / GetFloat(11)).ToString());
                                            break;
                                        case 24:
                                            // The section count is changed only when the answer's
                                            // id number is above GetInt(1); otherwise the count
                                            // set by the diameter questions stays.
                                            if (lAnswer.IdNumber > GetInt(1))
                                            {
                                                aEntries.setNbSectionsAAC(lAnswer.IdNumber, lParallelCount);
                                            }
                                            break;
                                        case 25:
                                            switch (lId - GetInt(2))
                                            {
                                                case 0:
                                                    aEntries.AirSectionElbowCount1(GetInt(1), GetString(16381));
                                                    break;
                                                case 1:
                                                    aEntries.AirSectionElbowCount1(GetInt(1), GetString(16373));
                                                    break;
                                                case 3:
                                                    aEntries.AirSectionElbowCount1(GetInt(1), GetString(15446));
                                                    break;
                                            }
                                            break;
                                        case 26:
                                            aEntries.AirSectionLength(GetInt(1), lAnswer.FirstText);
                                            break;
                                        case 27:
                                            // Choice GetInt(3) selects the alternate contraction
                                            // table in FormatRatio.
                                            aEntries.AirSectionVariationZeta(GetInt(1), FormatRatio(GetFieldInt((RecordState)GetInt(68)), GetFieldInt((RecordState)GetInt(518)), lId == GetInt(3)));
                                            break;
                                        case 28:
                                            aEntries.AirSectionElbowCount1(GetInt(1), lAnswer.FirstText);
                                            break;
                                    }
                                }
                            }
                            else if (lValue == GetInt(269))
                            {
                                aEntries.AirSectionElbowZeta1(GetInt(1), lAnswer.FirstText);
                            }
                            else if (lValue == GetInt(438))
                            {
                                aEntries.AirOutletSection = lAnswer.FirstText;
                            }
                        }
                        else if (lValue <= GetInt(359))
                        {
                            switch (lValue - GetInt(96))
                            {
                                case 0:
                                    aEntries.VerticalConduitDevelopedLength = lAnswer.FirstText;
                                    break;
                                case 1:
                                    aEntries.VerticalConduitHeatedZoneHeight = lAnswer.FirstText;
                                    break;
                                case 3:
                                    aEntries.VerticalConduitExteriorHeight = lAnswer.FirstText;
                                    break;
                                case 4:
                                    aEntries.VerticalConduitUnheatedZoneHeight = lAnswer.FirstText;
                                    break;
                                case 9:
                                    // The choice decides how many flue sections are declared and
                                    // how they link: two of the variants declare GetInt(2) and
                                    // fill one section, while offset 1 declares GetInt(3) and
                                    // fills indexes GetInt(1) and GetInt(2), linking the first to
                                    // the second by downstream id.
                                    switch (lId - GetInt(2))
                                    {
                                        case 3:
                                            aEntries.setNbCarneaux(GetInt(2));
                                            aEntries.FlueSectionId(GetInt(1), GetString(16373));
                                            aEntries.FlueSectionLevelDifference(GetInt(1), GetString(16381));
                                            aEntries.FlueSectionDownstreamId(GetInt(1), GetString(16381));
                                            break;
                                        case 0:
                                            aEntries.setNbCarneaux(GetInt(2));
                                            aEntries.FlueSectionId(GetInt(1), GetString(16373));
                                            aEntries.FlueSectionDownstreamId(GetInt(1), GetString(16381));
                                            break;
                                        case 1:
                                            aEntries.setNbCarneaux(GetInt(3));
                                            aEntries.FlueSectionId(GetInt(1), GetString(16373));
                                            aEntries.FlueSectionDownstreamId(GetInt(1), GetString(15446));
                                            aEntries.FlueSectionId(GetInt(2), GetString(15446));
                                            aEntries.FlueSectionDownstreamId(GetInt(2), GetString(16381));
                                            break;
                                    }
                                    break;
                                case 11:
                                    aEntries.FlueSectionLevelDifference(GetInt(1), lAnswer.FirstText);
                                    break;
                                case 12:
                                    aEntries.GeneralAltitude = lAnswer.FirstText;
                                    break;
                                case 2:
                                case 5:
                                case 6:
                                case 7:
                                case 8:
                                case 10:
                                    break;
                                default:
                                    if (lValue == GetInt(359))
                                    {
                                        // Only indexes GetInt(1) and GetInt(2) are filled; other
                                        // entries keep the default FieldFlags value.
                                        var lValues = new FieldFlags[GetInt(3)];
                                        lValues[GetInt(1)] = (FieldFlags)GetInt(8);
                                        lValues[GetInt(2)] = (FieldFlags)GetInt(11);
                                        if (StateExtensions.IsOneOf(lAnswer.Id, lValues))
                                        {
                                            aEntries.GeneratorType = GetString(16373);
                                        }
                                    }
                                    break;
                            }
                        }
                        else if (lValue == GetInt(249))
                        {
                            if (lId == GetInt(3) || lId == GetInt(5))
                            {
                                aEntries.GeneralConcentricType = GetString(80458);
                                aEntries.VerticalConduitExteriorRoughness = GetString(15446);
                                aEntries.VerticalConduitExteriorThickness = GetString(148164);
                                aEntries.VerticalConduitExteriorLambda = GetString(15367);
                            }
                        }
                        else if (lValue == GetInt(251))
                        {
                            // Unsigned range test: ids from GetInt(2) to GetInt(2) + GetInt(2)
                            // pass, and smaller ids wrap and fail.
                            if ((uint)(lId - GetInt(2)) <= (uint)GetInt(2))
                            {
                                aEntries.GeneralConcentricType = GetString(16381);
                            }
                            else if (lId == GetInt(5))
                            {
                                aEntries.GeneralConcentricType = GetString(80458);
                            }
                        }
                    }
                    else if (lValue <= GetInt(330))
                    {
                        if (lValue <= GetInt(250))
                        {
                            if (lValue == GetInt(391))
                            {
                                // Ids GetInt(3) and GetInt(5) set only the special zeta; GetInt(7)
                                // and GetInt(8) also declare the fifth elbow with the same zeta
                                // text.
                                if (lId <= GetInt(5))
                                {
                                    if (lId == GetInt(3))
                                    {
                                        aEntries.FlueSectionSpecialZeta(GetInt(1), GetString(45086));
                                    }
                                    else if (lId == GetInt(5))
                                    {
                                        aEntries.FlueSectionSpecialZeta(GetInt(1), GetString(45157));
                                    }
                                }
                                else if (lId == GetInt(7))
                                {
                                    aEntries.FlueSectionElbowCount5(GetInt(1), GetString(16373));
                                    aEntries.FlueSectionElbowZeta5(GetInt(1), GetString(45086));
                                    aEntries.FlueSectionSpecialZeta(GetInt(1), GetString(45086));
                                }
                                else if (lId == GetInt(8))
                                {
                                    aEntries.FlueSectionElbowCount5(GetInt(1), GetString(16373));
                                    aEntries.FlueSectionElbowZeta5(GetInt(1), GetString(45157));
                                    aEntries.FlueSectionSpecialZeta(GetInt(1), GetString(45157));
                                }
                            }
                            else if (lValue == GetInt(250))
                            {
                                aEntries.FlueSectionDimension1(GetInt(2), lAnswer.FirstText);
                            }
                        }
                        else if (lValue == GetInt(392))
                        {
                            if (lId == GetInt(7) || lId == GetInt(8))
                            {
                                aEntries.FlueSectionElbowCount5(GetInt(2), GetString(16373));
                                // The elbow zeta for the second section is taken from the
                                // FirstText of slot GetInt(310), which ApplyDependencies fills
                                // through GetZetaLabel.
                                aEntries.FlueSectionElbowZeta5(GetInt(2), GetFieldText((RecordState)GetInt(310)));
                            }
                        }
                        else if (lValue == GetInt(330))
                        {
                            aEntries.VerticalConduitDiameter = lAnswer.FirstText;
                            aEntries.VerticalConduitDimension2 = GetString(16381);
                        }
                    }
                    else if (lValue <= GetInt(405))
                    {
                        if (lValue == GetInt(135))
                        {
                            aEntries.VerticalConduitExteriorDiameter = lAnswer.FirstText;
                            aEntries.VerticalConduitExteriorDimension2 = GetString(16381);
                        }
                        else if (lValue == GetInt(405))
                        {
                            if (lId == GetInt(2))
                            {
                                aEntries.VerticalConduitDimension2 = GetString(16381);
                                aEntries.VerticalConduitDiameter = lAnswer.FirstText;
                            }
                            else
                            {
                                // Non-round sizes get the GetString(16381) suffix on both typed
                                // dimensions, as for the air sections.
                                aEntries.VerticalConduitDiameter = string.Concat(lAnswer.FirstText, GetString(16381));
                                aEntries.VerticalConduitDimension2 = string.Concat(lAnswer.SecondText, GetString(16381));
                            }
                        }
                    }
                    else if (lValue == GetInt(327))
                    {
                        aEntries.VerticalConduitDiameter = lAnswer.FirstText;
                    }
                    else
                    {
                        switch (lValue - GetInt(332))
                        {
                            case 0:
                                if (lId == GetInt(2))
                                {
                                    aEntries.GeneralDryWetAmbience = GetString(16381);
                                }
                                else if (lId == GetInt(3))
                                {
                                    aEntries.GeneralDryWetAmbience = GetString(16373);
                                }
                                else
                                {
                                    // Any choice other than GetInt(2) or GetInt(3) aborts the fill
                                    // with ArgumentException.
                                    throw new ArgumentException(GetString(148441));
                                }
                                break;
                            case 1:
                                switch (lId - GetInt(2))
                                {
                                    case 0:
                                        aEntries.GeneralTuo = lAnswer.FirstText;
                                        break;
                                    case 1:
                                        aEntries.GeneralTuo = GetString(148126);
                                        break;
                                    case 3:
                                        // The third choice depends on slot GetInt(332)'s own
                                        // answer, read straight from the slot, so question order
                                        // does not matter here.
                                        if (HasFieldKind((RecordState)GetInt(332), (FieldFlags)GetInt(2)))
                                        {
                                            aEntries.GeneralTuo = GetString(16381);
                                        }
                                        else
                                        {
                                            aEntries.GeneralTuo = lAnswer.FirstText;
                                        }
                                        break;
                                }
                                break;
                            case 2:
                                if (lId == GetInt(3))
                                {
                                    // Same difference and divisor as the text ApplyDependencies
                                    // builds for this answer, but the fraction is kept here.
                                    aEntries.VerticalConduitThickness = ((lAnswer.FirstDecimal - GetFieldInt((RecordState)GetInt(330))) / GetFloat(37)).ToString();
                                }
                                else
                                {
                                    aEntries.VerticalConduitThickness = lAnswer.FirstText;
                                }
                                break;
                            default:
                                if (lValue == GetInt(518))
                                {
                                    aEntries.AirSectionDiameter1(GetInt(2), lAnswer.FirstText);
                                    aEntries.AirSectionDiameter2(GetInt(2), GetString(16381));
                                }
                                break;
                        }
                    }
                }
                else if (lValue <= GetInt(415))
                {
                    if (lValue <= GetInt(88))
                    {
                        if (lValue <= GetInt(319))
                        {
                            if (lValue == GetInt(547))
                            {
                                aEntries.AirSectionLength(GetInt(2), lAnswer.FirstText);
                            }
                            else if (lValue == GetInt(319))
                            {
                                aEntries.AirSectionElbowZeta2(GetInt(1), lAnswer.FirstText);
                            }
                        }
                        else if (lValue == GetInt(372))
                        {
                            aEntries.AirSectionRoughness(GetInt(2), (lAnswer.FirstDecimal / GetFloat(11)).ToString());
                        }
                        else if (lValue == GetInt(88))
                        {
                            switch (lId - GetInt(2))
                            {
                                case 0:
                                    aEntries.AirSectionElbowCount1(GetInt(2), GetString(16381));
                                    break;
                                case 1:
                                    aEntries.AirSectionElbowCount1(GetInt(2), GetString(16373));
                                    aEntries.AirSectionElbowZeta1(GetInt(2), GetString(15426));
                                    break;
                                case 3:
                                    aEntries.AirSectionElbowCount1(GetInt(2), GetString(15446));
                                    aEntries.AirSectionElbowZeta1(GetInt(2), GetString(15426));
                                    break;
                            }
                        }
                    }
                    else if (lValue <= GetInt(89))
                    {
                        if (lValue == GetInt(82))
                        {
                            aEntries.AirSectionElbowZeta1(GetInt(2), lAnswer.FirstText);
                        }
                        else if (lValue == GetInt(89))
                        {
                            aEntries.AirSectionElbowZeta2(GetInt(2), lAnswer.FirstText);
                        }
                    }
                    else
                    {
                        switch (lValue - GetInt(308))
                        {
                            case 0:
                                aEntries.AirInletSection = lAnswer.FirstText;
                                break;
                            case 4:
                                var lModes = new FieldFlags[GetInt(3)];
                                lModes[GetInt(1)] = (FieldFlags)GetInt(7);
                                lModes[GetInt(2)] = (FieldFlags)GetInt(8);
                                // The fifth elbow zeta is set only when slot GetInt(391) is in
                                // mode GetInt(7) or GetInt(8); the special zeta is set for any
                                // mode.
                                if (StateExtensions.IsOneOf(GetFieldKind((RecordState)GetInt(391)), lModes))
                                {
                                    aEntries.FlueSectionElbowZeta5(GetInt(1), lAnswer.FirstText);
                                }
                                aEntries.FlueSectionSpecialZeta(GetInt(1), lAnswer.FirstText);
                                break;
                            case 8:
                                aEntries.FlueSectionElbowZeta1(GetInt(1), lAnswer.FirstText);
                                break;
                            case 9:
                                aEntries.FlueSectionElbowCount1(GetInt(1), lAnswer.FirstText);
                                break;
                            case 12:
                                aEntries.FlueSectionElbowZeta2(GetInt(1), lAnswer.FirstText);
                                break;
                            case 13:
                                aEntries.FlueSectionElbowCount2(GetInt(1), lAnswer.FirstText);
                                break;
                            case 14:
                                aEntries.FlueSectionSpecialZeta(GetInt(2), lAnswer.FirstText);
                                break;
                            case 15:
                                aEntries.FlueSectionVariationZeta(GetInt(1), FormatRatio(GetFieldInt((RecordState)GetInt(57)), GetFieldInt((RecordState)GetInt(250)), lId == GetInt(3)));
                                break;
                            case 17:
                                aEntries.FlueSectionThickness(GetInt(1), lAnswer.FirstText);
                                break;
                            case 18:
                                aEntries.FlueSectionLambda(GetInt(1), lAnswer.FirstText);
                                break;
                            case 19:
                                aEntries.FlueSectionRoughness(GetInt(1), (lAnswer.FirstDecimal / GetFloat(11)).ToString());
                                break;
                            case 23:
                                aEntries.FlueSectionThickness(GetInt(2), lAnswer.FirstText);
                                break;
                            case 24:
                                aEntries.FlueSectionLambda(GetInt(2), lAnswer.FirstText);
                                break;
                            case 25:
                                aEntries.FlueSectionRoughness(GetInt(2), (lAnswer.FirstDecimal / GetFloat(11)).ToString());
                                break;
                            case 1:
                            case 2:
                            case 3:
                            case 5:
                            case 6:
                            case 7:
                            case 10:
                            case 11:
                            case 16:
                            case 20:
                            case 21:
                            case 22:
                                break;
                            default:
                                // Kinds in this range that match no offset from GetInt(308) are
                                // tried again against offsets from GetInt(338).
                                switch (lValue - GetInt(338))
                                {
                                    case 0:
                                        aEntries.FlueSectionElbowZeta1(GetInt(2), lAnswer.FirstText);
                                        break;
                                    case 2:
                                        aEntries.FlueSectionElbowCount1(GetInt(2), lAnswer.FirstText);
                                        break;
                                    case 6:
                                        aEntries.FlueSectionElbowZeta2(GetInt(2), lAnswer.FirstText);
                                        break;
                                    case 8:
                                        aEntries.FlueSectionElbowCount2(GetInt(2), lAnswer.FirstText);
                                        break;
                                    case 10:
                                        aEntries.FlueSectionLevelDifference(GetInt(2), lAnswer.FirstText);
                                        break;
                                    case 11:
                                        // Calling Equals on the constant means a null FirstText is
                                        // passed through instead of throwing; a FirstText equal to
                                        // GetString(16381) is replaced by GetString(148458).
                                        aEntries.FlueSectionLength(GetInt(1), GetString(16381).Equals(lAnswer.FirstText) ? GetString(148458) : lAnswer.FirstText);
                                        break;
                                    case 13:
                                        aEntries.FlueSectionLength(GetInt(2), lAnswer.FirstText);
                                        break;
                                    case 14:
                                        // The inlet zeta is worked out from the section entering
                                        // the vertical conduit and the conduit's diameter, both
                                        // chosen from other slots, with the alternate table for
                                        // choice GetInt(3).
                                        var lUpstreamKind = GetUpstreamKind();
                                        var lDownstreamKind = GetDownstreamKind();
                                        int lUpstream = GetFieldInt(lUpstreamKind);
                                        int lDownstream = GetFieldInt(lDownstreamKind);
                                        aEntries.VerticalConduitInletElementZeta = FormatRatio(lUpstream, lDownstream, lId == GetInt(3));
                                        break;
                                }
                                break;
                        }
                    }
                }
                else if (lValue <= GetInt(324))
                {
                    if (lValue <= GetInt(248))
                    {
                        switch (lValue - GetInt(325))
                        {
                            case 0:
                                switch (lId - GetInt(2))
                                {
                                    case 0:
                                        aEntries.VerticalConduitType = GetString(16373);
                                        aEntries.GeneralConcentricType = GetString(16381);
                                        break;
                                    case 1:
                                        aEntries.VerticalConduitType = GetString(15446);
                                        aEntries.GeneralConcentricType = GetString(16381);
                                        break;
                                    case 3:
                                        aEntries.VerticalConduitType = GetString(80458);
                                        break;
                                }
                                break;
                            case 1:
                                if (lId == GetInt(3))
                                {
                                    // Choice GetInt(3) derives lambda by dividing slot
                                    // GetInt(340)'s value by the scaled entry; an entry of 0 gives
                                    // a float infinity or NaN string rather than an exception.
                                    aEntries.VerticalConduitLambda = (GetFieldFloat((RecordState)GetInt(340)) / (lAnswer.FirstDecimal * GetFloat(11))).ToString();
                                }
                                else
                                {
                                    aEntries.VerticalConduitLambda = lAnswer.FirstText;
                                }
                                break;
                            case 2:
                                aEntries.VerticalConduitRoughness = (lAnswer.FirstDecimal / GetFloat(11)).ToString();
                                break;
                            default:
                                if (lValue == GetInt(248))
                                {
                                    aEntries.VerticalConduitExteriorRoughness = (lAnswer.FirstDecimal / GetFloat(11)).ToString();
                                }
                                break;
                        }
                    }
                    else if (lValue == GetInt(104))
                    {
                        if (lId == GetInt(2))
                        {
                            aEntries.VerticalConduitExteriorDiameter = lAnswer.FirstText;
                            aEntries.VerticalConduitExteriorDimension2 = GetString(16381);
                        }
                        else
                        {
                            aEntries.VerticalConduitExteriorDiameter = string.Concat(lAnswer.FirstText, GetString(16381));
                            aEntries.VerticalConduitExteriorDimension2 = string.Concat(lAnswer.SecondText, GetString(16381));
                        }
                    }
                    else if (lValue == GetInt(324))
                    {
                        aEntries.VerticalConduitHydraulicDiameter = lAnswer.FirstText;
                    }
                }
                else if (lValue <= GetInt(336))
                {
                    switch (lValue - GetInt(346))
                    {
                        case 0:
                            aEntries.VerticalConduitThickness2 = lAnswer.FirstText;
                            break;
                        case 2:
                            aEntries.VerticalConduitLambda2 = lAnswer.FirstText;
                            break;
                        case 3:
                            aEntries.VerticalConduitThickness3 = lAnswer.FirstText;
                            break;
                        case 5:
                            if (lId == GetInt(3))
                            {
                                // Same derivation as above against slot GetInt(371).
                                aEntries.VerticalConduitLambda3 = (GetFieldFloat((RecordState)GetInt(371)) / (lAnswer.FirstDecimal * GetFloat(11))).ToString();
                            }
                            else
                            {
                                aEntries.VerticalConduitLambda3 = lAnswer.FirstText;
                            }
                            break;
                        case 7:
                            aEntries.VerticalConduitExteriorThickness = lAnswer.FirstText;
                            break;
                        case 1:
                        case 4:
                        case 6:
                            break;
                        default:
                            if (lValue == GetInt(336))
                            {
                                if (lId == GetInt(3))
                                {
                                    // Same derivation against slot GetInt(344).
                                    aEntries.VerticalConduitExteriorLambda = (GetFieldFloat((RecordState)GetInt(344)) / (lAnswer.FirstDecimal * GetFloat(11))).ToString();
                                }
                                else
                                {
                                    aEntries.VerticalConduitExteriorLambda = lAnswer.FirstText;
                                }
                            }
                            break;
                    }
                }
                else if (lValue == GetInt(256))
                {
                    // The developed length is reset to the default only for id GetInt(259).
                    if (lId == GetInt(259))
                    {
                        aEntries.VerticalConduitDevelopedLength = GetString(16381);
                    }
                }
                else
                {
                    switch (lValue - GetInt(265))
                    {
                        case 0:
                            aEntries.VerticalConduitDevElbowZeta1 = lAnswer.FirstText;
                            break;
                        case 1:
                            aEntries.VerticalConduitDevElbowCount1 = lAnswer.FirstText;
                            // An elbow count of 0 also resets the developed length to the default.
                            if (lAnswer.FirstNumber == 0)
                            {
                                aEntries.VerticalConduitDevelopedLength = GetString(16381);
                            }
                            break;
                        case 3:
                            aEntries.VerticalConduitOutletElementZeta = lAnswer.FirstText;
                            break;
                        case 2:
                            break;
                        default:
                            switch (lValue - GetInt(166))
                            {
                                case 0:
                                    // FirstNumber divided by GetFloat(44), formatted with the
                                    // current culture.
                                    aEntries.VerticalConduitHydraulicSection = (lAnswer.FirstNumber / GetFloat(44)).ToString();
                                    break;
                                case 1:
                                    aEntries.AirOutletGrilleZeta = lAnswer.FirstText;
                                    break;
                                case 2:
                                    aEntries.AirInletGrilleZeta = lAnswer.FirstText;
                                    break;
                                case 9:
                                    if (lId == GetInt(3))
                                    {
                                        aEntries.VerticalConduitInletElementZeta = GetString(148028);
                                    }
                                    else if (lId == GetInt(5))
                                    {
                                        aEntries.VerticalConduitInletElementZeta = GetString(45157);
                                    }
                                    break;
                                case 10:
                                    if (lId == GetInt(2))
                                    {
                                        aEntries.AirSectionZeta(GetInt(1), GetString(148028));
                                    }
                                    else if (lId == GetInt(3))
                                    {
                                        aEntries.AirSectionZeta(GetInt(1), GetString(45157));
                                    }
                                    break;
                                case 12:
                                    if (lId == GetInt(2))
                                    {
                                        aEntries.VerticalConduitDevElbowCount5 = GetString(16373);
                                        aEntries.VerticalConduitDevElbowZeta5 = GetString(148028);
                                    }
                                    else if (lId == GetInt(5))
                                    {
                                        aEntries.VerticalConduitDevElbowCount5 = GetString(15446);
                                        aEntries.VerticalConduitDevElbowZeta5 = GetString(45157);
                                    }
                                    break;
                                case 13:
                                    if (lId == GetInt(7))
                                    {
                                        // The local pressure drop is copied only for choice
                                        // GetInt(7); other choices leave the preset.
                                        aEntries.AirPressureLocalDrop = lAnswer.FirstText;
                                    }
                                    break;
                                case 15:
                                    aEntries.FlueSectionExteriorDimension1(GetInt(1), lAnswer.IdNumber.ToString());
                                    break;
                                case 16:
                                    aEntries.FlueSectionExteriorRoughness(GetInt(1), (lAnswer.FirstDecimal / GetFloat(11)).ToString());
                                    break;
                                case 17:
                                    aEntries.FlueSectionExteriorThickness(GetInt(1), lAnswer.FirstText);
                                    break;
                                case 18:
                                    aEntries.FlueSectionExteriorLambda(GetInt(1), lAnswer.FirstText);
                                    break;
                                case 19:
                                    if (lId == GetInt(3))
                                    {
                                        aEntries.VerticalConduitDevElbowCount4 = GetString(16373);
                                        aEntries.VerticalConduitDevElbowZeta4 = GetString(148028);
                                    }
                                    else if (lId == GetInt(5))
                                    {
                                        aEntries.VerticalConduitDevElbowCount4 = GetString(16373);
                                        aEntries.VerticalConduitDevElbowZeta4 = GetString(45157);
                                    }
                                    break;
                            }
                            break;
                    }
                }
            }
        }

        public string GetDefaultLabel()
        {
            // The default question's choice text, or GetString(148463) when it is empty or null.
            var lText = GetChoiceText(FormFactory.CreateDefaultQuestion());

            if (string.IsNullOrEmpty(lText))
            {
                lText = GetString(148463);
            }

            return lText;
        }

        public string GetStatusText()
        {
            // The four status getters switch on the same mode of slot GetInt(171) with the same
            // offsets, so a new mode must be added to all four to keep them in step.
            var lMode = GetFieldKind((RecordState)GetInt(171));
            switch ((int)lMode - GetInt(2))
            {
                case 0: return GetString(148378);
                case 1: return GetString(148375);
                case 3: return GetString(148355);
                default: return GetString(148400);
            }
        }

        public string GetStatusDescription()
        {
            var lMode = GetFieldKind((RecordState)GetInt(171));
            switch ((int)lMode - GetInt(2))
            {
                case 0: return GetString(148384);
                case 1: return GetString(148318);
                case 3: return GetString(148298);
                default: return GetString(148292);
            }
        }

        public string GetStatusHint()
        {
            var lMode = GetFieldKind((RecordState)GetInt(171));
            switch ((int)lMode - GetInt(2))
            {
                case 0: return GetString(148337);
                case 1: return GetString(148322);
                case 3: return GetString(148254);
                default: return GetString(148239);
            }
        }

        public string GetStatusCode()
        {
            var lMode = GetFieldKind((RecordState)GetInt(171));
            switch ((int)lMode - GetInt(2))
            {
                case 0: return GetString(148287);
                case 1: return GetString(148277);
                case 3: return GetString(148262);
                default: return GetString(147670);
            }
        }

        /// <summary>
        /// Choice GetInt(2) rounds ComputeSquareArea of the first number, GetInt(3) rounds
        /// ComputeBlendedArea of both, and any other id multiplies them: 20 and 30 give 600. That
        /// int product wraps silently in an unchecked context.
        /// </summary>
        public int Amount
        {
            get
            {
                var lAnswer = GetState((RecordState)GetInt(5));
                int lFirst = lAnswer.FirstNumber;

                if ((int)lAnswer.Id == GetInt(2))
                {
                    return Helpers.RoundToInt(Helpers.ComputeSquareArea(lFirst));
                }

                int lSecond = lAnswer.SecondNumber;

                if ((int)lAnswer.Id == GetInt(3))
                {
                    return Helpers.RoundToInt(Helpers.ComputeBlendedArea(lFirst, lSecond));
                }

                return lFirst * lSecond;
            }
        }

        public int Quantity
        {
            get
            {
                // Choice GetInt(2) returns the number as typed, GetInt(3) the rounded square area,
                // and any other id GetInt(1).
                var lAnswer = GetState((RecordState)GetInt(4));
                var lId = lAnswer.Id;

                if ((int)lId == GetInt(2))
                {
                    return lAnswer.FirstNumber;
                }

                if ((int)lId == GetInt(3))
                {
                    return Helpers.RoundToInt(Helpers.ComputeSquareArea(lAnswer.FirstNumber));
                }

                return GetInt(1);
            }
        }

        public float GetTotalArea()
        {
            try
            {
                // The three area parts are summed and rounded to GetInt(3) decimals; any
                // exception, from reading a slot or from Math.Round, returns GetFloat(45) instead.
                return (float)Math.Round(GetFieldFloat((RecordState)GetInt(97)) + GetFieldFloat((RecordState)GetInt(99)) + GetFieldFloat((RecordState)GetInt(42)), GetInt(3));
            }
            catch (Exception)
            {
                return GetFloat(45);
            }
        }

        public string GetTotalAreaText()
        {
            var lArea = GetTotalArea();

            // A total below GetFloat(0) becomes an empty string; any other total is formatted with
            // the current culture.
            if (lArea < GetFloat(0))
            {
                return "";
            }

            return lArea.ToString();
        }

        public QuestionView.Answer GetState(RecordState aKind)
        {
            // Returns a copy of the slot. A kind outside the GetInt(910) slots throws
            // IndexOutOfRangeException, which is one way a response gets skipped during loading.
            return Slots[(int)aKind];
        }

        public void SetState(RecordState aKind, QuestionView.Answer aAnswer)
        {
            Slots[(int)aKind] = aAnswer;
        }

        public bool HasFieldKind(RecordState aKind, FieldFlags aFlags)
        {
            // Exact equality: a slot with ids 6 (bits 2 and 4) fails the test for 2, while
            // HasFieldFlags below, which needs only the given bits, passes.
            return Slots[(int)aKind].Id == aFlags;
        }

        public bool HasFieldFlags(RecordState aKind, FieldFlags aFlags)
        {
            return (Slots[(int)aKind].Id & aFlags) == aFlags;
        }

        public FieldFlags GetFieldKind(RecordState aKind)
        {
            return Slots[(int)aKind].Id;
        }

        public int GetFieldKindValue(RecordState aKind)
        {
            return (int)GetFieldKind(aKind);
        }

        public string GetFieldKindText(RecordState aKind)
        {
            return GetFieldKindValue(aKind).ToString();
        }

        public string GetFieldText(RecordState aKind)
        {
            return Slots[(int)aKind].FirstText;
        }

        public string GetFieldSecondaryText(RecordState aKind)
        {
            return Slots[(int)aKind].SecondText;
        }

        public int GetFieldInt(RecordState aKind)
        {
            return Slots[(int)aKind].FirstNumber;
        }

        public int GetFieldIntSafe(RecordState aKind)
        {
            try
            {
                return GetFieldInt(aKind);
            }
            catch (Exception)
            {
                // Any exception while reading, an out-of-range kind included, gives GetInt(1)
                // instead.
                return GetInt(1);
            }
        }

        public int GetFieldGroupValue(RecordState aKind)
        {
            return Slots[(int)aKind].SecondNumber;
        }

        public float GetFieldFloat(RecordState aKind)
        {
            return Slots[(int)aKind].FirstDecimal;
        }

        public float GetFieldFloatSafe(RecordState aKind)
        {
            try
            {
                return GetFieldFloat(aKind);
            }
            catch (Exception)
            {
                // Any exception gives GetFloat(0) instead.
                return GetFloat(0);
            }
        }

        public float GetFieldRatio(RecordState aKind)
        {
            return Slots[(int)aKind].SecondDecimal;
        }

        public void SetField(RecordState aKind, FieldFlags aFlags, string aFirst = null, string aSecond = null, string aThird = null)
        {
            // Writes the array element in place, so unlike SetState it sets only the id and the
            // three texts and does not replace the whole answer.
            Slots[(int)aKind].Id = aFlags;
            Slots[(int)aKind].FirstText = aFirst;
            Slots[(int)aKind].SecondText = aSecond;
            Slots[(int)aKind].ThirdText = aThird;
        }

        public static string FormatRatio(int aFirst, int aSecond, bool aAlternate = false)
        {
            double lRatio;
            double[] lTable;

            // The smaller size squared over the larger size squared gives a ratio at most 1. For
            // 200 and 100 it is 10000 / 40000 = 0.25, read from the contraction table; for 100 and
            // 200 the same 0.25 is read from the expansion table. Equal sizes give 1 and use the
            // expansion table.
            if (aFirst > aSecond)
            {
                lRatio = (float)(aSecond * aSecond) / (float)(aFirst * aFirst);
                lTable = aAlternate ? sZetaContractionAlt : sZetaContraction;
            }
            else
            {
                lRatio = (float)(aFirst * aFirst) / (float)(aSecond * aSecond);
                lTable = sZetaExpansion;
            }

            int lIndex = 0;
            // The index moves past every breakpoint the ratio reaches, stopping at the last one. A
            // ratio beyond all breakpoints is therefore passed with the last two breakpoints, and
            // NaN, from two sizes of 0, stops at index 0.
            while (lIndex < sAreaRatios.Length - 1 && lRatio >= sAreaRatios[lIndex])
            {
                lIndex++;
            }

            if (lIndex == 0)
            {
                // A ratio below the first breakpoint takes the first table entry, rounded, without
                // interpolation.
                return Helpers.FormatRounded(lTable[0], GetInt(3));
            }

            // Otherwise the two breakpoints around the ratio and their table entries go to
            // Helpers.InterpolateLinear, and the result is rounded to GetInt(3) places.
            return Helpers.FormatRounded(Helpers.InterpolateLinear(sAreaRatios[lIndex - 1], sAreaRatios[lIndex], lTable[lIndex - 1], lTable[lIndex], lRatio), GetInt(3));
        }

        public string GetFieldPairText(RecordState aFirst, RecordState aSecond)
        {
            // Both arguments are slot ids; the first chooses the row and the second the table.
            return LookupLabel(GetFieldKind(aFirst), GetFieldKind(aSecond));
        }

        public static string LookupLabel(FieldFlags aValue, FieldFlags aGroup)
        {
            // The seven ids map to row indexes. The tables and map are rebuilt on every call. An
            // id outside the map throws KeyNotFoundException, but only when the group picks a
            // table.
            var lIndexes = new Dictionary<FieldFlags, int>();
            lIndexes[(FieldFlags)GetInt(2)] = GetInt(1);
            lIndexes[(FieldFlags)GetInt(3)] = GetInt(2);
            lIndexes[(FieldFlags)GetInt(5)] = GetInt(3);
            lIndexes[(FieldFlags)GetInt(7)] = GetInt(4);
            lIndexes[(FieldFlags)GetInt(8)] = GetInt(5);
            lIndexes[(FieldFlags)GetInt(11)] = GetInt(0);
            lIndexes[(FieldFlags)GetInt(13)] = GetInt(12);

            var lLabels1 = new string[GetInt(462)];
            lLabels1[GetInt(1)] = GetString(148212);
            lLabels1[GetInt(2)] = GetString(15453);
            lLabels1[GetInt(3)] = GetString(147609);
            lLabels1[GetInt(4)] = GetString(147602);
            lLabels1[GetInt(5)] = GetString(147607);
            lLabels1[GetInt(0)] = GetString(147592);
            lLabels1[GetInt(12)] = GetString(147592);

            var lLabels2 = new string[GetInt(462)];
            lLabels2[GetInt(1)] = GetString(147649);
            lLabels2[GetInt(2)] = GetString(15444);
            lLabels2[GetInt(3)] = GetString(147706);
            lLabels2[GetInt(4)] = GetString(147711);
            lLabels2[GetInt(5)] = GetString(147696);
            lLabels2[GetInt(0)] = GetString(15426);
            lLabels2[GetInt(12)] = GetString(15426);

            var lLabels3 = new string[GetInt(462)];
            lLabels3[GetInt(1)] = GetString(148197);
            lLabels3[GetInt(2)] = GetString(147597);
            lLabels3[GetInt(3)] = GetString(45157);
            lLabels3[GetInt(4)] = GetString(147590);
            lLabels3[GetInt(5)] = GetString(147643);
            lLabels3[GetInt(0)] = GetString(35684);
            lLabels3[GetInt(12)] = GetString(35684);

            var lLabels4 = new string[GetInt(462)];
            lLabels4[GetInt(1)] = GetString(15444);
            lLabels4[GetInt(2)] = GetString(15426);
            lLabels4[GetInt(3)] = GetString(15431);
            lLabels4[GetInt(4)] = GetString(147701);
            lLabels4[GetInt(5)] = GetString(147694);
            lLabels4[GetInt(0)] = GetString(147683);
            lLabels4[GetInt(12)] = GetString(147684);

            // Groups at offsets 0, 1 and 3 from GetInt(2), and group GetInt(7), pick a table;
            // offset 2 and every other group return an empty string without reading the map.
            switch ((int)aGroup - GetInt(2))
            {
                case 0:
                    return lLabels1[lIndexes[aValue]];
                case 1:
                    return lLabels2[lIndexes[aValue]];
                case 3:
                    return lLabels3[lIndexes[aValue]];
                case 2:
                    return "";
            }

            if ((int)aGroup == GetInt(7))
            {
                return lLabels4[lIndexes[aValue]];
            }

            return "";
        }

        public string GetFieldPairLabel(RecordState aFirst, RecordState aSecond)
        {
            return LookupPairLabel(GetFieldKind(aFirst), GetFieldKind(aSecond));
        }

        /// <summary>
        /// Same structure as LookupLabel, but its first table matches LookupLabel's fourth and its
        /// fourth matches LookupLabel's second, so editing a label in one method does not change
        /// the other.
        /// </summary>
        public static string LookupPairLabel(FieldFlags aValue, FieldFlags aGroup)
        {
            // Value GetInt(14) has its own label before the map is consulted, which is why
            // GetInt(14) is not among the keys.
            if ((int)aValue == GetInt(14))
            {
                return GetString(35684);
            }

            var lIndexes = new Dictionary<FieldFlags, int>();
            lIndexes[(FieldFlags)GetInt(2)] = GetInt(1);
            lIndexes[(FieldFlags)GetInt(3)] = GetInt(2);
            lIndexes[(FieldFlags)GetInt(5)] = GetInt(3);
            lIndexes[(FieldFlags)GetInt(7)] = GetInt(4);
            lIndexes[(FieldFlags)GetInt(8)] = GetInt(5);
            lIndexes[(FieldFlags)GetInt(11)] = GetInt(0);
            lIndexes[(FieldFlags)GetInt(13)] = GetInt(12);

            var lLabels1 = new string[GetInt(462)];
            lLabels1[GetInt(1)] = GetString(15444);
            lLabels1[GetInt(2)] = GetString(15426);
            lLabels1[GetInt(3)] = GetString(15431);
            lLabels1[GetInt(4)] = GetString(147701);
            lLabels1[GetInt(5)] = GetString(147694);
            lLabels1[GetInt(0)] = GetString(147683);
            lLabels1[GetInt(12)] = GetString(147684);

            var lLabels2 = new string[GetInt(462)];
            lLabels2[GetInt(1)] = GetString(15453);
            lLabels2[GetInt(2)] = GetString(147592);
            lLabels2[GetInt(3)] = GetString(147631);
            lLabels2[GetInt(4)] = GetString(45157);
            lLabels2[GetInt(5)] = GetString(147616);
            lLabels2[GetInt(0)] = GetString(15431);
            lLabels2[GetInt(12)] = GetString(15431);

            var lLabels3 = new string[GetInt(462)];
            lLabels3[GetInt(1)] = GetString(147644);
            lLabels3[GetInt(2)] = GetString(148197);
            lLabels3[GetInt(3)] = GetString(15433);
            lLabels3[GetInt(4)] = GetString(147633);
            lLabels3[GetInt(5)] = GetString(147626);
            lLabels3[GetInt(0)] = GetString(147597);
            lLabels3[GetInt(12)] = GetString(147597);

            var lLabels4 = new string[GetInt(462)];
            lLabels4[GetInt(1)] = GetString(147649);
            lLabels4[GetInt(2)] = GetString(15444);
            lLabels4[GetInt(3)] = GetString(147706);
            lLabels4[GetInt(4)] = GetString(147711);
            lLabels4[GetInt(5)] = GetString(147696);
            lLabels4[GetInt(0)] = GetString(15426);
            lLabels4[GetInt(12)] = GetString(15426);

            switch ((int)aGroup - GetInt(2))
            {
                case 0:
                    return lLabels1[lIndexes[aValue]];
                case 1:
                    return lLabels2[lIndexes[aValue]];
                case 2:
                    return "";
                case 3:
                    return lLabels3[lIndexes[aValue]];
            }

            if ((int)aGroup == GetInt(7))
            {
                return lLabels4[lIndexes[aValue]];
            }

            return "";
        }

        public string GetLabelForField(RecordState aSize, RecordState aGroup)
        {
            // The group slot is read but the result is only the size slot's number as text.
            return LookupSizeLabel(GetFieldInt(aSize), GetFieldKind(aGroup));
        }

        /// <summary>
        /// Nothing in the code words a size by its group (LookupLabel and LookupPairLabel read
        /// choice ids, not sizes), so the label is the size's number.
        /// </summary>
        private static string LookupSizeLabel(int aSize, FieldFlags aGroup)
        {
            return aSize.ToString();
        }

        /// <summary>
        /// The section that enters the vertical conduit: the second flue section when the flue has
        /// two (record GetInt(96) + 9 at GetInt(3), which sizes the sections in FillEntries), else
        /// the first.
        /// </summary>
        private RecordState GetUpstreamKind()
        {
            return HasFieldKind((RecordState)(GetInt(96) + 9), (FieldFlags)GetInt(3)) ? (RecordState)GetInt(250) : (RecordState)GetInt(57);
        }

        /// <summary>
        /// The vertical conduit's diameter as FillEntries pairs it with the conduit type (record
        /// GetInt(57) + 3): GetInt(330) for the first type, GetInt(327) otherwise.
        /// </summary>
        private RecordState GetDownstreamKind()
        {
            return HasFieldKind((RecordState)(GetInt(57) + 3), (FieldFlags)GetInt(2)) ? (RecordState)GetInt(330) : (RecordState)GetInt(327);
        }

        public string GetSurfaceLabel(bool aSecondary)
        {
            float lFirst;
            float lFactor;
            QuestionView.Answer lMain, lHeight, lSection;

            if (aSecondary)
            {
                // ResolveState lets unset answers fall back to the appliance defaults, so the
                // surface can be computed before the user types these values.
                lMain = ResolveState((EState)GetInt(597), (RecordState)GetInt(487));
                lHeight = ResolveState((EState)GetInt(458), (RecordState)GetInt(21));
                lSection = ResolveState((EState)GetInt(228), (RecordState)GetInt(75));
                lFactor = GetFloat(46);
            }
            else
            {
                lMain = ResolveState((EState)GetInt(595), (RecordState)GetInt(486));
                lHeight = ResolveState((EState)GetInt(455), (RecordState)GetInt(488));
                lSection = ResolveState((EState)GetInt(11), (RecordState)GetInt(444));
                lFactor = GetFloat(47);
            }

            var lMainId = lMain.Id;
            // The main value is FirstDecimal for choice GetInt(2) and SecondDecimal for GetInt(3);
            // any other choice, unset included, returns null.
            if ((int)lMainId == GetInt(2))
            {
                lFirst = lMain.FirstDecimal;
            }
            else if ((int)lMainId == GetInt(3))
            {
                lFirst = lMain.SecondDecimal;
            }
            else
            {
                return null;
            }

            if ((int)lHeight.Id != GetInt(2))
            {
                return null;
            }

            float lHeightValue = lHeight.FirstDecimal;

            // A section without text returns null before FirstDecimal is read.
            if (lSection.FirstText == null)
            {
                return null;
            }

            float lSectionValue = lSection.FirstDecimal;

            // The main value and GetDouble(21) times the height are averaged over GetDouble(20).
            // The log of GetDouble(22) plus that mean, scaled by the factor, is divided by the
            // section squared. A section of 0 gives infinity or NaN, and a negative log argument
            // gives NaN, both returned as text.
            double lMean = (lFirst + GetDouble(21) * lHeightValue) / GetDouble(20);
            double lResult = lFactor * Math.Log10(GetDouble(22) + lMean) / (lSectionValue * lSectionValue);

            return lResult.ToString();
        }

        public string GetDescription(EState aState)
        {
            // Returns only the value (null when none applies); GetDescriptionAlt returns the
            // formatted text with unit instead.
            return BuildDescription(aState, false);
        }

        public string GetDescriptionAlt(EState aState)
        {
            return BuildDescription(aState, true);
        }

        private string BuildDescription(EState aState, bool aWithUnit)
        {
            string lKnown = null;
            string lMeasured = null;
            var lKind = (RecordState)GetInt(1);
            string lUnit;
            int lState = (int)aState;

            // Each supported state chooses a unit, the appliance's known figure, sometimes a
            // measured figure, and the slot compared with the threshold; any other state throws
            // ArgumentException, which ResolveDefaultState relies on.
            if (lState > GetInt(225))
            {
                switch (lState - GetInt(232))
                {
                    case 0:
                        lUnit = GetString(147621);
                        lKnown = Appliance.Co2Reference;
                        break;
                    case 1:
                        lUnit = GetString(147621);
                        lKnown = Appliance.Co2Minimal;
                        lKind = (RecordState)GetInt(221);
                        break;
                    case 2:
                        lUnit = GetString(11562);
                        lKnown = Appliance.TwMinimal;
                        lMeasured = Appliance.TwMinimalMeasured;
                        lKind = (RecordState)GetInt(221);
                        break;
                    default:
                        if (lState == GetInt(16))
                        {
                            lUnit = GetString(147621);
                            lKnown = Appliance.Co2Fo;
                            lKind = (RecordState)GetInt(18);
                        }
                        else if (lState == GetInt(229))
                        {
                            lUnit = GetString(11562);
                            lKnown = Appliance.TwFo;
                            lMeasured = Appliance.TwFoMeasured;
                            lKind = (RecordState)GetInt(18);
                        }
                        else
                        {
                            throw new ArgumentException(string.Concat(GetString(147544), aState));
                        }
                        break;
                }
            }
            else if (lState == GetInt(224))
            {
                lUnit = GetString(147621);
                lKnown = Appliance.Co2Nominal;
                lKind = (RecordState)GetInt(100);
            }
            else if (lState == GetInt(225))
            {
                lUnit = GetString(11562);
                lKnown = Appliance.TwNominal;
                lMeasured = Appliance.TwNominalMeasured;
                lKind = (RecordState)GetInt(100);
            }
            else
            {
                throw new ArgumentException(string.Concat(GetString(147544), aState));
            }

            string lValue;
            string lText;

            // Priority: known appliance figure, then measured figure, then a computed default when
            // the compared slot is below its threshold; otherwise the value is null and the text
            // empty. A state that leaves lKind at GetInt(1) is compared against that slot.
            if (!string.IsNullOrEmpty(lKnown))
            {
                lValue = lKnown;
                lText = string.Format(GetString(147479), lValue, lUnit);
            }
            else if (!string.IsNullOrEmpty(lMeasured))
            {
                lValue = lMeasured;
                lText = string.Format(GetString(147479), lValue, lUnit);
            }
            else if ((int)lKind == 0 || GetFieldFloat(lKind) < GetThreshold(aState))
            {
                // The computed default is labelled with GetString(147563) rather than the
                // known-value format, so the text shows it was worked out.
                lValue = ComputeDefaultValue(aState);
                lText = string.Format(GetString(147563), lValue, lUnit);
            }
            else
            {
                lText = "";
                lValue = null;
            }

            return aWithUnit ? lText : lValue;
        }

        private string ComputeDefaultValue(EState aState)
        {
            int lState = (int)aState;

            // Each state is a linear function of one slot with its own GetDouble pair: slot
            // GetInt(444) for the nominal states and the first, GetInt(53) for the second,
            // GetInt(707) for the third, GetInt(75) for GetInt(16) and GetInt(229). Results are
            // rounded to GetInt(2) or GetInt(1) places.
            if (lState > GetInt(225))
            {
                switch (lState - GetInt(232))
                {
                    case 0:
                        return Helpers.FormatRounded(GetDouble(27) * GetFieldFloat((RecordState)GetInt(444)) + GetDouble(28), GetInt(2));
                    case 1:
                        return Helpers.FormatRounded(GetDouble(29) * GetFieldFloat((RecordState)GetInt(53)) - GetDouble(30), GetInt(2));
                    case 2:
                        return Helpers.FormatRounded(GetDouble(31) * GetFieldFloat((RecordState)GetInt(707)) + GetDouble(32), GetInt(1));
                }

                if (lState == GetInt(16))
                {
                    return Helpers.FormatRounded(GetDouble(33) * GetFieldFloat((RecordState)GetInt(75)) - GetDouble(34), GetInt(2));
                }

                if (lState == GetInt(229))
                {
                    return Helpers.FormatRounded(GetDouble(35) * GetFieldFloat((RecordState)GetInt(75)) + GetDouble(36), GetInt(1));
                }
            }
            else if (lState == GetInt(224))
            {
                return Helpers.FormatRounded(GetDouble(23) * GetFieldFloat((RecordState)GetInt(444)) - GetDouble(24), GetInt(2));
            }
            else if (lState == GetInt(225))
            {
                return Helpers.FormatRounded(GetDouble(25) * GetFieldFloat((RecordState)GetInt(444)) + GetDouble(26), GetInt(1));
            }

            // Reached only for a state that none of the branches handles.
            throw new ArgumentException(string.Concat(GetString(147505), aState));
        }

        private float GetThreshold(EState aState)
        {
            // Three unsigned range tests, each covering a base state and the next GetInt(2)
            // states; the first and third ranges share GetFloat(48).
            if ((uint)((int)aState - GetInt(224)) <= (uint)GetInt(2))
            {
                return GetFloat(48);
            }

            if ((uint)((int)aState - GetInt(233)) <= (uint)GetInt(2))
            {
                return GetFloat(49);
            }

            if ((uint)((int)aState - GetInt(16)) <= (uint)GetInt(2))
            {
                return GetFloat(48);
            }

            // Any state outside the three ranges throws, so a state BuildDescription accepts but
            // that falls outside them reaches this throw when no known or measured figure exists.
            throw new ArgumentException(string.Concat(GetString(147918), aState));
        }
    }
}
