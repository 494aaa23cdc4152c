/*
 * Builds the form's Question objects, each holding text, hint, note, a State, a RecordState Kind,
 * a Layout and an optional Choix array, from StringResources texts and ConstantProvider numbers.
 * Methods taking a ProjectReport read its fields at call time, so a question shows the report as
 * it stands when its factory runs. Public Create* methods either fill in a Question directly or
 * pass fixed constants and resource texts to a few private helpers here or to the class's shared
 * builders. Nothing is cached between calls; the methods that build a Question here return a new
 * one each time.
 */
using System;
using System.Collections.Generic;

namespace App
{
  public partial class FormFactory
  {
    public static Question CreateSetupState()
    {
      // Both the array length and the slot that gets filled come from ConstantProvider, so any
      // slot not assigned keeps its default value and readers of Choices must allow for that.
      Choix[] choices = new Choix[ConstantProvider.GetInt(2)];
      // The single choice is a numeric entry: it carries an empty field array and an upper bound
      // (max) but no title, unlike the two-choice questions further down.
      choices[ConstantProvider.GetInt(1)] = new FormFactory.Choix()
      {
        ChoiceId = (FieldFlags) ConstantProvider.GetInt(2),
        fields = new FormFactory.ChoiceField[ConstantProvider.GetInt(2)],
        max = ConstantProvider.GetInt(427),
        answerText = StringResources.Get(4524),
        labelPDF = StringResources.Get(4519)
      };
      // Kind has the same RecordState type that ProjectReport's field getters take as a key
      // elsewhere in this class.
      return new Question()
      {
        Note = StringResources.Get(4267),
        Kind = (RecordState) ConstantProvider.GetInt(58),
        Text = StringResources.Get(20653),
        Hint = StringResources.Get(21468),
        State = (NorveTor.Internal.EState) ConstantProvider.GetInt(273),
        Choices = choices
      };
    }

    /// <summary>
    /// The label is used twice: as a format argument in Text and by plain concatenation in Note.
    /// With label "X", Note becomes resource 20313 followed directly by "X", with no separator
    /// added here.
    /// </summary>
    private static Question CreateLabeledState(NorveTor.Internal.EState state, string label)
    {
      // Two labelled choices, each with title, Info, answerText and labelPDF; they differ only in
      // ChoiceId and texts.
      Choix[] choices = new Choix[ConstantProvider.GetInt(3)];
      choices[ConstantProvider.GetInt(1)] = new FormFactory.Choix()
      {
        ChoiceId = (FieldFlags) ConstantProvider.GetInt(2),
        title = StringResources.Get(20555),
        answerText = StringResources.Get(20510),
        Info = StringResources.Get(20496),
        labelPDF = StringResources.Get(20190)
      };
      choices[ConstantProvider.GetInt(2)] = new FormFactory.Choix()
      {
        ChoiceId = (FieldFlags) ConstantProvider.GetInt(3),
        title = StringResources.Get(20208),
        Info = StringResources.Get(20117),
        answerText = StringResources.Get(20364),
        labelPDF = StringResources.Get(20357)
      };
      return new Question()
      {
        Text = string.Format(StringResources.Get(20295), label),
        Note = StringResources.Get(20313) + label,
        Kind = (RecordState) ConstantProvider.GetInt(332),
        Layout = (ItemKind) ConstantProvider.GetInt(0),
        State = (NorveTor.Internal.EState) state,
        Choices = choices
      };
    }

    public static Question CreateDefaultLabeledState()
    {
      // Only the state and the label are fixed here; the layout of the question is entirely
      // CreateLabeledState's.
      return FormFactory.CreateLabeledState((NorveTor.Internal.EState) ConstantProvider.GetInt(108), StringResources.Get(20254));
    }

    public static Question CreateScoreState(ProjectReport report)
    {
      // A list is used because the first choice may be dropped, so the question ends up with three
      // or two choices.
      List<FormFactory.Choix> choices = new List<FormFactory.Choix>();
      // If GetDossierCode throws ArgumentOutOfRangeException, the count choice is skipped and the
      // method carries on. The later choices keep their own ChoiceIds, so nothing is renumbered: a
      // report that throws yields two choices, the first having ChoiceId GetInt(3).
      try
      {
        int count = CountryCodes.GetDossierCode(report);
        // The count is written into both the title and the answerText, each time followed by a
        // different resource suffix; a count of 4 gives "4" plus suffix.
        choices.Add(new FormFactory.Choix()
        {
          ChoiceId = (FieldFlags) ConstantProvider.GetInt(2),
          title = count.ToString() + StringResources.Get(20246),
          Info = StringResources.Get(19676),
          answerText = count.ToString() + StringResources.Get(11562)
        });
      }
      catch (ArgumentOutOfRangeException ex)
      {
      }
      choices.Add(new FormFactory.Choix()
      {
        ChoiceId = (FieldFlags) ConstantProvider.GetInt(3),
        title = StringResources.Get(19854),
        answerText = StringResources.Get(19816)
      });
      // isNegativeValue is true exactly when the provider's int is non-zero. The choice has
      // integer min and max bounds and uses the same resource for answerText and labelPDF.
      choices.Add(new FormFactory.Choix()
      {
        ChoiceId = (FieldFlags) ConstantProvider.GetInt(5),
        title = StringResources.Get(19811),
        fields = new FormFactory.ChoiceField[ConstantProvider.GetInt(2)],
        min = ConstantProvider.GetInt(710),
        max = ConstantProvider.GetInt(1),
        isNegativeValue = ConstantProvider.GetInt(2) != 0,
        answerText = StringResources.Get(19719),
        labelPDF = StringResources.Get(19719)
      });
      // Text appends report.State.GetDetailText() to a resource string, so report must not be
      // null. ToArray copies the list, so later changes to the local list would not reach the
      // question.
      return new Question()
      {
        State = (NorveTor.Internal.EState) ConstantProvider.GetInt(319),
        Kind = (RecordState) ConstantProvider.GetInt(711),
        Text = StringResources.Get(19766) + report.State.GetDetailText(),
        Hint = StringResources.Get(19199),
        Note = StringResources.Get(19434),
        Layout = (ItemKind) ConstantProvider.GetInt(0),
        Choices = choices.ToArray()
      };
    }

    public static Question CreateRangeState(ProjectReport report)
    {
      // Each choice gets its own field array, so changing one choice's fields does not touch the
      // other's. The slot index and the ChoiceField value stored in it both come from the
      // provider.
      FormFactory.ChoiceField[] firstFields = new FormFactory.ChoiceField[ConstantProvider.GetInt(2)];
      firstFields[ConstantProvider.GetInt(1)] = (FormFactory.ChoiceField) ConstantProvider.GetInt(2);
      FormFactory.ChoiceField[] secondFields = new FormFactory.ChoiceField[ConstantProvider.GetInt(2)];
      secondFields[ConstantProvider.GetInt(1)] = (FormFactory.ChoiceField) ConstantProvider.GetInt(2);
      Choix[] choices = new Choix[ConstantProvider.GetInt(3)];
      // The first choice's float range (minf, maxf) is fixed by provider constants.
      choices[ConstantProvider.GetInt(1)] = new FormFactory.Choix()
      {
        ChoiceId = (FieldFlags) ConstantProvider.GetInt(2),
        title = StringResources.Get(19425),
        Info = StringResources.Get(19350),
        fields = firstFields,
        minf = ConstantProvider.GetFloat(21),
        maxf = ConstantProvider.GetFloat(22),
        answerText = StringResources.Get(4524),
        labelPDF = StringResources.Get(18638)
      };
      // The second choice takes its lower bound from the report's float field for key GetInt(330)
      // and sets no maxf. The range therefore depends on what the report held when the question
      // was built.
      choices[ConstantProvider.GetInt(2)] = new FormFactory.Choix()
      {
        ChoiceId = (FieldFlags) ConstantProvider.GetInt(3),
        title = StringResources.Get(18631),
        Info = StringResources.Get(18666),
        fields = secondFields,
        answerText = StringResources.Get(4519),
        minf = report.GetFieldFloat((RecordState) ConstantProvider.GetInt(330))
      };
      // Layout uses GetInt(1), while the other choice questions in this file that set Layout use
      // GetInt(0).
      return new Question()
      {
        Note = StringResources.Get(18906),
        Text = StringResources.Get(18445),
        Choices = choices,
        State = (NorveTor.Internal.EState) ConstantProvider.GetInt(317),
        Kind = (RecordState) ConstantProvider.GetInt(340),
        Layout = (ItemKind) ConstantProvider.GetInt(1)
      };
    }

    /// <summary>
    /// Builds a yes/no style question whose text merges the report's default label and one field
    /// value into resource 18780. The suffix parameter defaults to the literal shown.
    /// CreateDetailedDefaultState passes a resource in its place, and CreateNotedDetailedState
    /// passes "", which leaves that placeholder empty.
    /// </summary>
    private static Question CreateDetailedState(NorveTor.Internal.EState state, ProjectReport report, string heading, string suffix = " (hors CdR)")
    {
      string description = report.GetDefaultLabel();
      string value = report.GetFieldText((RecordState) ConstantProvider.GetInt(360));
      object[] arguments = new object[ConstantProvider.GetInt(0)];
      // The argument order must match the placeholders of resource 18780. The description is
      // stored twice, so two placeholders show the same label.
      arguments[ConstantProvider.GetInt(1)] = heading;
      arguments[ConstantProvider.GetInt(2)] = description;
      arguments[ConstantProvider.GetInt(3)] = suffix;
      arguments[ConstantProvider.GetInt(4)] = value;
      arguments[ConstantProvider.GetInt(5)] = description;
      Choix[] choices = new Choix[ConstantProvider.GetInt(3)];
      // The first choice uses resource 13081 for both title and answer. CreateScoreLimitState and
      // CreateFallbackState reuse this pattern, with 8150 as the second choice's answer.
      choices[ConstantProvider.GetInt(1)] = new FormFactory.Choix()
      {
        ChoiceId = (FieldFlags) ConstantProvider.GetInt(2),
        title = StringResources.Get(13081),
        answerText = StringResources.Get(13081)
      };
      // Only the second choice's title shows the report value. Its answerText is a fixed resource.
      choices[ConstantProvider.GetInt(2)] = new FormFactory.Choix()
      {
        ChoiceId = (FieldFlags) ConstantProvider.GetInt(3),
        title = string.Format(StringResources.Get(18892), value),
        answerText = StringResources.Get(8150)
      };
      return new Question()
      {
        Text = string.Format(StringResources.Get(18780), arguments),
        Kind = (RecordState) ConstantProvider.GetInt(364),
        Note = StringResources.Get(17977),
        State = state,
        Choices = choices,
        Layout = (ItemKind) ConstantProvider.GetInt(0)
      };
    }

    public static Question CreateDetailedDefaultState(ProjectReport report)
    {
      // This wrapper and CreateNotedDetailedState differ in state, heading and suffix. Both read
      // the same report fields through CreateDetailedState.
      return FormFactory.CreateDetailedState((NorveTor.Internal.EState) ConstantProvider.GetInt(107), report, StringResources.Get(26761), StringResources.Get(26764));
    }

    public static Question CreateDiagnosisState(Session session)
    {
      // session.GetLabelText() is evaluated twice, once for each placeholder in the format
      // string.
      return FormFactory.BuildNoticePrompt((NorveTor.Internal.EState) ConstantProvider.GetInt(372), StringResources.Get(17952), string.Format(StringResources.Get(18405), session.GetLabelText(), session.GetLabelText()), StringResources.Get(17617));
    }

    public static Question CreateDialogState()
    {
      // Resource 26302 is the label here, in CreateNotedDialogState, and as the heading in
      // CreateNotedDetailedState, so changing it affects all three questions.
      return FormFactory.BuildLookupPrompt((NorveTor.Internal.EState) ConstantProvider.GetInt(125), StringResources.Get(26302));
    }

    public static Question CreateNotedDialogState()
    {
      return FormFactory.BuildTextPrompt((NorveTor.Internal.EState) ConstantProvider.GetInt(373), StringResources.Get(26302));
    }

    public static Question CreateNotedDetailedState(ProjectReport report)
    {
      return FormFactory.CreateDetailedState((NorveTor.Internal.EState) ConstantProvider.GetInt(127), report, StringResources.Get(26302), "");
    }

    /// <summary>
    /// A single-choice numeric question with integer bounds min and max. The label appears only in
    /// Note, through resource 17663. choiceId defaults to FieldFlags.None, and both callers here
    /// pass an explicit value.
    /// </summary>
    private static Question CreateFieldState(NorveTor.Internal.EState state, RecordState kind, string text, string hint, string label, FieldFlags choiceId = FieldFlags.None)
    {
      Choix[] choices = new Choix[ConstantProvider.GetInt(2)];
      choices[ConstantProvider.GetInt(1)] = new FormFactory.Choix()
      {
        ChoiceId = choiceId,
        fields = new FormFactory.ChoiceField[ConstantProvider.GetInt(2)],
        min = ConstantProvider.GetInt(215),
        max = ConstantProvider.GetInt(116),
        answerText = StringResources.Get(4524)
      };
      return new Question()
      {
        Hint = hint,
        Note = string.Format(StringResources.Get(17663), label),
        Text = text,
        Kind = kind,
        Choices = choices,
        State = state
      };
    }

    public static Question CreateDefaultFieldState()
    {
      // The Kind here, GetInt(68), is the field key that many report-based methods below read back
      // with GetFieldText.
      return FormFactory.CreateFieldState((NorveTor.Internal.EState) ConstantProvider.GetInt(291), (RecordState) ConstantProvider.GetInt(68), StringResources.Get(17635), StringResources.Get(17530), StringResources.Get(17814), (FieldFlags) ConstantProvider.GetInt(2));
    }

    public static Question CreateAlternateFieldState()
    {
      // The alternate variant uses Kind GetInt(518). The Secondary, Tertiary, Review and Close
      // groups below read that key. Its label resource 17671 is also the label in
      // CreateChoiceAltState.
      return FormFactory.CreateFieldState((NorveTor.Internal.EState) ConstantProvider.GetInt(80), (RecordState) ConstantProvider.GetInt(518), StringResources.Get(17802), StringResources.Get(17737), StringResources.Get(17671), (FieldFlags) ConstantProvider.GetInt(1));
    }

    /// <summary>
    /// A step without choices: a text, a hint, the note, and a subtitle that stands for the
    /// answer in the report (ProjectReport.BuildAnswerText).
    /// </summary>
    private static Question BuildWarningQuestion(NorveTor.Internal.EState state, RecordState kind, string text, string hint, string note, string subtitle)
    {
      return new Question()
      {
        State = state,
        Kind = kind,
        Text = text,
        Hint = hint,
        Note = note,
        Subtitle = subtitle
      };
    }

    public static Question CreatePrimaryWarningState(ProjectReport report)
    {
      // The field text is passed to Helpers.FormatParsedRounded with a provider int, and the
      // result fills the hint's placeholder. The subtitle is passed as null.
      string shortened = Helpers.FormatParsedRounded(report.GetFieldText((RecordState) ConstantProvider.GetInt(68)), ConstantProvider.GetInt(3));
      return FormFactory.BuildWarningQuestion((NorveTor.Internal.EState) ConstantProvider.GetInt(300), (RecordState) ConstantProvider.GetInt(613), StringResources.Get(17722), string.Format(StringResources.Get(17710), shortened), StringResources.Get(17112), null);
    }

    public static Question CreateSecondaryWarningState(ProjectReport report)
    {
      // Secondary and tertiary both read field GetInt(518) and share Kind, text and note. They
      // differ in State and hint format.
      string shortened = Helpers.FormatParsedRounded(report.GetFieldText((RecordState) ConstantProvider.GetInt(518)), ConstantProvider.GetInt(3));
      return FormFactory.BuildWarningQuestion((NorveTor.Internal.EState) ConstantProvider.GetInt(302), (RecordState) ConstantProvider.GetInt(547), StringResources.Get(17119), string.Format(StringResources.Get(17710), shortened), StringResources.Get(17100), null);
    }

    public static Question CreateTertiaryWarningState(ProjectReport report)
    {
      // The tertiary hint format takes a second argument, report.State.GetCaptionText(), so
      // report.State must be readable here.
      string shortened = Helpers.FormatParsedRounded(report.GetFieldText((RecordState) ConstantProvider.GetInt(518)), ConstantProvider.GetInt(3));
      return FormFactory.BuildWarningQuestion((NorveTor.Internal.EState) ConstantProvider.GetInt(301), (RecordState) ConstantProvider.GetInt(547), StringResources.Get(17119), string.Format(StringResources.Get(17091), shortened, report.State.GetCaptionText()), StringResources.Get(17100), null);
    }

    public static Question CreateConfirmState()
    {
      // Confirm and Info use Kinds GetInt(273) and GetInt(108). CreateLinkedState reads the field
      // pair with exactly those keys. CreateListQuestion's last flag is the provider int compared
      // with zero.
      return FormFactory.CreateListQuestion((NorveTor.Internal.EState) ConstantProvider.GetInt(79), (RecordState) ConstantProvider.GetInt(273), StringResources.Get(17135), StringResources.Get(15446), StringResources.Get(17078), ConstantProvider.GetInt(2) != 0);
    }

    public static Question CreateInfoState()
    {
      return FormFactory.CreateMultiChoiceQuestion((NorveTor.Internal.EState) ConstantProvider.GetInt(88), (RecordState) ConstantProvider.GetInt(108), StringResources.Get(17065), StringResources.Get(16979));
    }

    public static Question CreateLinkedState(ProjectReport report)
    {
      // The pair text combines the fields whose keys match the Kinds of CreateInfoState and
      // CreateConfirmState. The note resource 17078 is shared with CreateConfirmState.
      string pairText = report.GetFieldPairText((RecordState) ConstantProvider.GetInt(108), (RecordState) ConstantProvider.GetInt(273));
      return FormFactory.BuildFormWithChoices((NorveTor.Internal.EState) ConstantProvider.GetInt(297), (RecordState) ConstantProvider.GetInt(319), StringResources.Get(16966), pairText, StringResources.Get(17078));
    }

    public static Question CreateNoticeState()
    {
      return FormFactory.CreateTitledQuestion((NorveTor.Internal.EState) ConstantProvider.GetInt(298), (RecordState) ConstantProvider.GetInt(317), StringResources.Get(16952), StringResources.Get(17345));
    }

    /// <summary>
    /// A single float-bounded choice with no ChoiceId set. The label fills a placeholder in both
    /// Text and Note, and the value appears only in Text.
    /// </summary>
    private static Question CreateChoiceState(NorveTor.Internal.EState state, RecordState kind, string label, string value)
    {
      FormFactory.ChoiceField[] fields = new FormFactory.ChoiceField[ConstantProvider.GetInt(2)];
      fields[ConstantProvider.GetInt(1)] = (FormFactory.ChoiceField) ConstantProvider.GetInt(2);
      Choix[] choices = new Choix[ConstantProvider.GetInt(2)];
      choices[ConstantProvider.GetInt(1)] = new FormFactory.Choix()
      {
        fields = fields,
        minf = ConstantProvider.GetFloat(17),
        maxf = ConstantProvider.GetFloat(12),
        answerText = StringResources.Get(4524)
      };
      return new Question()
      {
        State = state,
        Hint = StringResources.Get(17403),
        Text = string.Format(StringResources.Get(17159), label, value),
        Kind = kind,
        Note = string.Format(StringResources.Get(16615), label),
        Choices = choices
      };
    }

    public static Question CreateChoiceDetailState(ProjectReport report)
    {
      // The value is the report text for key GetInt(68). CreateChoiceAltState uses key GetInt(518)
      // instead.
      return FormFactory.CreateChoiceState((NorveTor.Internal.EState) ConstantProvider.GetInt(82), (RecordState) ConstantProvider.GetInt(604), StringResources.Get(16524), report.GetFieldText((RecordState) ConstantProvider.GetInt(68)));
    }

    public static Question CreateChoiceAltState(ProjectReport report)
    {
      return FormFactory.CreateChoiceState((NorveTor.Internal.EState) ConstantProvider.GetInt(303), (RecordState) ConstantProvider.GetInt(372), StringResources.Get(17671), report.GetFieldText((RecordState) ConstantProvider.GetInt(518)));
    }

    public static Question CreatePromptState(ProjectReport report)
    {
      // From here through CreateDismissState the questions embed the report text of field
      // GetInt(68) in their format strings. From CreateReviewState on, they use field GetInt(518).
      return FormFactory.CreateQuestion((NorveTor.Internal.EState) ConstantProvider.GetInt(83), (RecordState) ConstantProvider.GetInt(294), string.Format(StringResources.Get(16518), report.GetFieldText((RecordState) ConstantProvider.GetInt(68))), StringResources.Get(16453));
    }

    public static Question CreateToggleState(ProjectReport report)
    {
      // The toggle variants pass GetInt(1) != 0 as the list flag, while Confirm, OptIn and
      // CloseToggle pass GetInt(2) != 0.
      return FormFactory.CreateListQuestion((NorveTor.Internal.EState) ConstantProvider.GetInt(304), (RecordState) ConstantProvider.GetInt(285), string.Format(StringResources.Get(16480), report.GetFieldText((RecordState) ConstantProvider.GetInt(68))), StringResources.Get(16373), StringResources.Get(16852), ConstantProvider.GetInt(1) != 0);
    }

    public static Question CreateSkipState(ProjectReport report)
    {
      return FormFactory.CreateMultiChoiceQuestion((NorveTor.Internal.EState) ConstantProvider.GetInt(89), (RecordState) ConstantProvider.GetInt(284), string.Format(StringResources.Get(16845), report.GetFieldText((RecordState) ConstantProvider.GetInt(68))), StringResources.Get(16819));
    }

    public static Question CreateLinkedSkipState(ProjectReport report)
    {
      // The pair keys GetInt(284) and GetInt(285) are the Kinds of CreateSkipState and
      // CreateToggleState. Note resource 48859 is shared with CreateDeferState.
      string pairText = report.GetFieldPairText((RecordState) ConstantProvider.GetInt(284), (RecordState) ConstantProvider.GetInt(285));
      return FormFactory.BuildFormWithChoices((NorveTor.Internal.EState) ConstantProvider.GetInt(305), (RecordState) ConstantProvider.GetInt(269), string.Format(StringResources.Get(16804), report.GetFieldText((RecordState) ConstantProvider.GetInt(68))), pairText, StringResources.Get(48859));
    }

    public static Question CreateDeferState(ProjectReport report)
    {
      return FormFactory.CreateTitledQuestion((NorveTor.Internal.EState) ConstantProvider.GetInt(292), (RecordState) ConstantProvider.GetInt(614), string.Format(StringResources.Get(48851), report.GetFieldText((RecordState) ConstantProvider.GetInt(68))), StringResources.Get(48859));
    }

    public static Question CreateOptInState(ProjectReport report)
    {
      // OptIn and Reminder reuse Kinds GetInt(273) and GetInt(108), the same keys as
      // CreateConfirmState and CreateInfoState.
      return FormFactory.CreateListQuestion((NorveTor.Internal.EState) ConstantProvider.GetInt(84), (RecordState) ConstantProvider.GetInt(273), string.Format(StringResources.Get(48773), report.GetFieldText((RecordState) ConstantProvider.GetInt(68))), StringResources.Get(15446), StringResources.Get(48745), ConstantProvider.GetInt(2) != 0);
    }

    public static Question CreateReminderState(ProjectReport report)
    {
      return FormFactory.CreateMultiChoiceQuestion((NorveTor.Internal.EState) ConstantProvider.GetInt(90), (RecordState) ConstantProvider.GetInt(108), string.Format(StringResources.Get(48742), report.GetFieldText((RecordState) ConstantProvider.GetInt(68))), StringResources.Get(49108));
    }

    public static Question CreateLinkedReminderState(ProjectReport report)
    {
      // Reads the same key pair as CreateLinkedState. Note resource 49020 is shared with
      // CreateDismissState.
      string pairText = report.GetFieldPairText((RecordState) ConstantProvider.GetInt(108), (RecordState) ConstantProvider.GetInt(273));
      return FormFactory.BuildFormWithChoices((NorveTor.Internal.EState) ConstantProvider.GetInt(184), (RecordState) ConstantProvider.GetInt(319), string.Format(StringResources.Get(49145), report.GetFieldText((RecordState) ConstantProvider.GetInt(68))), pairText, StringResources.Get(49020));
    }

    public static Question CreateDismissState(ProjectReport report)
    {
      return FormFactory.CreateTitledQuestion((NorveTor.Internal.EState) ConstantProvider.GetInt(186), (RecordState) ConstantProvider.GetInt(317), string.Format(StringResources.Get(49012), report.GetFieldText((RecordState) ConstantProvider.GetInt(68))), StringResources.Get(49020));
    }

    public static Question CreateReviewState(ProjectReport report)
    {
      return FormFactory.CreateQuestion((NorveTor.Internal.EState) ConstantProvider.GetInt(85), (RecordState) ConstantProvider.GetInt(88), string.Format(StringResources.Get(48350), report.GetFieldText((RecordState) ConstantProvider.GetInt(518))), StringResources.Get(48286));
    }

    public static Question CreateReviewToggleState(ProjectReport report)
    {
      // Kind GetInt(297), set by this toggle, is the second key that CreateLinkedCompleteState
      // reads.
      return FormFactory.CreateListQuestion((NorveTor.Internal.EState) ConstantProvider.GetInt(306), (RecordState) ConstantProvider.GetInt(297), string.Format(StringResources.Get(48262), report.GetFieldText((RecordState) ConstantProvider.GetInt(518))), StringResources.Get(16373), StringResources.Get(48247), ConstantProvider.GetInt(1) != 0);
    }

    public static Question CreateCompleteState(ProjectReport report)
    {
      return FormFactory.CreateMultiChoiceQuestion((NorveTor.Internal.EState) ConstantProvider.GetInt(91), (RecordState) ConstantProvider.GetInt(298), string.Format(StringResources.Get(48236), report.GetFieldText((RecordState) ConstantProvider.GetInt(518))), StringResources.Get(48607));
    }

    public static Question CreateLinkedCompleteState(ProjectReport report)
    {
      // The pair keys GetInt(298) and GetInt(297) are the Kinds of CreateCompleteState and
      // CreateReviewToggleState. Note resource 48451 is shared with CreateCloseState.
      string pairText = report.GetFieldPairText((RecordState) ConstantProvider.GetInt(298), (RecordState) ConstantProvider.GetInt(297));
      return FormFactory.BuildFormWithChoices((NorveTor.Internal.EState) ConstantProvider.GetInt(307), (RecordState) ConstantProvider.GetInt(82), string.Format(StringResources.Get(48576), report.GetFieldText((RecordState) ConstantProvider.GetInt(518))), pairText, StringResources.Get(48451));
    }

    public static Question CreateCloseState(ProjectReport report)
    {
      return FormFactory.CreateTitledQuestion((NorveTor.Internal.EState) ConstantProvider.GetInt(308), (RecordState) ConstantProvider.GetInt(303), string.Format(StringResources.Get(48507), report.GetFieldText((RecordState) ConstantProvider.GetInt(518))), StringResources.Get(48451));
    }

    public static Question CreateCloseToggleState(ProjectReport report)
    {
      return FormFactory.CreateListQuestion((NorveTor.Internal.EState) ConstantProvider.GetInt(86), (RecordState) ConstantProvider.GetInt(83), string.Format(StringResources.Get(48430), report.GetFieldText((RecordState) ConstantProvider.GetInt(518))), StringResources.Get(15446), StringResources.Get(47775), ConstantProvider.GetInt(2) != 0);
    }

    public static Question CreateArchiveState(ProjectReport report)
    {
      return FormFactory.CreateMultiChoiceQuestion((NorveTor.Internal.EState) ConstantProvider.GetInt(92), (RecordState) ConstantProvider.GetInt(304), string.Format(StringResources.Get(47764), report.GetFieldText((RecordState) ConstantProvider.GetInt(518))), StringResources.Get(47687));
    }

    public static Question CreateLinkedArchiveState(ProjectReport report)
    {
      // The pair keys GetInt(304) and GetInt(83) are the Kinds of CreateArchiveState and
      // CreateCloseToggleState. Note resource 48107 is shared with CreateRestoreState.
      string pairText = report.GetFieldPairText((RecordState) ConstantProvider.GetInt(304), (RecordState) ConstantProvider.GetInt(83));
      return FormFactory.BuildFormWithChoices((NorveTor.Internal.EState) ConstantProvider.GetInt(309), (RecordState) ConstantProvider.GetInt(89), string.Format(StringResources.Get(47720), report.GetFieldText((RecordState) ConstantProvider.GetInt(518))), pairText, StringResources.Get(48107));
    }

    public static Question CreateRestoreState(ProjectReport report)
    {
      return FormFactory.CreateTitledQuestion((NorveTor.Internal.EState) ConstantProvider.GetInt(310), (RecordState) ConstantProvider.GetInt(305), string.Format(StringResources.Get(48099), report.GetFieldText((RecordState) ConstantProvider.GetInt(518))), StringResources.Get(48107));
    }

    public static Question CreateScoreLimitState(ProjectReport report)
    {
      // The field is read as an int and also goes unformatted into Text as the first placeholder.
      int count = report.GetFieldInt((RecordState) ConstantProvider.GetInt(68));
      // The count enters squared: the expression is evaluated left to right as factor(2) times
      // count times count, then divided by factor(3). For a count of 3 the dividend is factor(2) ×
      // 9, and the result is rounded by Helpers.FormatRounded before it fills the second
      // placeholder.
      string rounded = Helpers.FormatRounded(ConstantProvider.GetFactor(2) * count * count / ConstantProvider.GetFactor(3), ConstantProvider.GetInt(1));
      Choix[] choices = new Choix[ConstantProvider.GetInt(3)];
      choices[ConstantProvider.GetInt(1)] = new FormFactory.Choix()
      {
        ChoiceId = (FieldFlags) ConstantProvider.GetInt(2),
        title = StringResources.Get(13081),
        answerText = StringResources.Get(13081)
      };
      choices[ConstantProvider.GetInt(2)] = new FormFactory.Choix()
      {
        ChoiceId = (FieldFlags) ConstantProvider.GetInt(3),
        title = StringResources.Get(47958),
        answerText = StringResources.Get(8150)
      };
      return new Question()
      {
        Kind = (RecordState) ConstantProvider.GetInt(292),
        Text = string.Format(StringResources.Get(47971), count, rounded),
        Note = StringResources.Get(47992),
        State = (NorveTor.Internal.EState) ConstantProvider.GetInt(78),
        Choices = choices,
        Layout = (ItemKind) ConstantProvider.GetInt(0)
      };
    }

    /// <summary>
    /// The question echoes field c(308), which the prompt of state c(312) records and the prompts
    /// beside it (CreateSurveyPrompt, CreateConfirmStep) echo too. If that prompt was skipped, the
    /// text shows whatever GetFieldText returns for an unanswered field.
    /// </summary>
    public static Question CreateFallbackState(ProjectReport report)
    {
      string value = report.GetFieldText((RecordState) ConstantProvider.GetInt(308));
      // Same two-choice shape as CreateDetailedState and CreateScoreLimitState; only the second
      // title (47223) differs.
      Choix[] choices = new Choix[ConstantProvider.GetInt(3)];
      choices[ConstantProvider.GetInt(1)] = new FormFactory.Choix()
      {
        ChoiceId = (FieldFlags) ConstantProvider.GetInt(2),
        title = StringResources.Get(13081),
        answerText = StringResources.Get(13081)
      };
      choices[ConstantProvider.GetInt(2)] = new FormFactory.Choix()
      {
        ChoiceId = (FieldFlags) ConstantProvider.GetInt(3),
        title = StringResources.Get(47223),
        answerText = StringResources.Get(8150)
      };
      // Text shows the field value read above. Kind GetInt(84) matches the Kind of
      // CreateOptInState.
      return new Question()
      {
        Text = string.Format(StringResources.Get(47358), value),
        Kind = (RecordState) ConstantProvider.GetInt(84),
        Note = StringResources.Get(47316),
        State = (NorveTor.Internal.EState) ConstantProvider.GetInt(181),
        Choices = choices,
        Layout = (ItemKind) ConstantProvider.GetInt(0)
      };
    }
  }
}
