/*
 * Builds FormFactory.Question objects, each holding the prompt text, hint, note, state, kind,
 * layout and an array of Choix answers. Public Create methods either fill a Question directly or
 * pass fixed keys and resource strings to a shared builder. When they fill it directly, they
 * format StringResources templates with text taken from a ProjectReport. BuildChoicePrompt,
 * BuildTutorialChoices, BuildOptionsPrompt and BuildConfirmationPrompt assemble choice lists whose
 * content depends on a flags value, a bool or whether an optional string is empty. None of these
 * methods reads or writes fields, so they can be called in any order and any number of times.
 */
using System.Collections.Generic;
using NorveTor.Internal;

namespace App
{
  public partial class FormFactory
  {
    /// <summary>
    /// Formats the report's field text for key c(308) and a state's ThirdText into the question
    /// text. The choice in slot c(1) uses resource 13081 for both title and answer text. The choice
    /// in slot c(2) has its own title but shares answer string 8150 with the other report prompts.
    /// </summary>
    public static FormFactory.Question CreateSurveyPrompt(ProjectReport report)
    {
      string fieldText = report.GetFieldText((RecordState) ConstantProvider.c(308));
      // GetState's result is dereferenced at once, so the report must hold a state for key c(9) or
      // this line throws a NullReferenceException.
      string stateText = report.GetState((RecordState) ConstantProvider.c(9)).ThirdText;
      FormFactory.Question question = new FormFactory.Question();
      question.Kind = (RecordState) ConstantProvider.c(90);
      question.Layout = (FormFactory.ItemKind) ConstantProvider.c(0);
      question.State = (EState) ConstantProvider.c(182);
      question.Text = string.Format(StringResources.a(47137), fieldText, stateText);
      // The array length comes from ConstantProvider.c(3) and slots c(1) and c(2) are assigned
      // below; any other slot keeps the default value of Choix.
      FormFactory.Choix[] choices = new FormFactory.Choix[ConstantProvider.c(3)];
      choices[ConstantProvider.c(1)] = new FormFactory.Choix() { ChoiceId = (FieldFlags) ConstantProvider.c(2), title = StringResources.a(13081), answerText = StringResources.a(13081) };
      choices[ConstantProvider.c(2)] = new FormFactory.Choix() { ChoiceId = (FieldFlags) ConstantProvider.c(3), title = StringResources.a(47127), answerText = StringResources.a(8150) };
      question.Choices = choices;
      question.Note = StringResources.a(47316);
      return question;
    }

    /// <summary>
    /// Same structure as CreateSurveyPrompt; only Kind, State, the text template and the title of
    /// the c(2) choice differ. A change to this shared pattern has to be repeated in all four
    /// report prompts above and below.
    /// </summary>
    public static FormFactory.Question CreateReviewPrompt(ProjectReport report)
    {
      string fieldText = report.GetFieldText((RecordState) ConstantProvider.c(308));
      string stateText = report.GetState((RecordState) ConstantProvider.c(9)).ThirdText;
      FormFactory.Question question = new FormFactory.Question();
      question.Kind = (RecordState) ConstantProvider.c(184);
      question.Layout = (FormFactory.ItemKind) ConstantProvider.c(0);
      question.State = (EState) ConstantProvider.c(183);
      question.Text = string.Format(StringResources.a(47471), fieldText, stateText);
      FormFactory.Choix[] choices = new FormFactory.Choix[ConstantProvider.c(3)];
      choices[ConstantProvider.c(1)] = new FormFactory.Choix() { ChoiceId = (FieldFlags) ConstantProvider.c(2), title = StringResources.a(13081), answerText = StringResources.a(13081) };
      choices[ConstantProvider.c(2)] = new FormFactory.Choix() { ChoiceId = (FieldFlags) ConstantProvider.c(3), title = StringResources.a(47223), answerText = StringResources.a(8150) };
      question.Choices = choices;
      question.Note = StringResources.a(47316);
      return question;
    }

    /// <summary>
    /// Unlike its neighbours it reads no state from the report, so the text template receives a
    /// single argument, the field text under key c(308).
    /// </summary>
    public static FormFactory.Question CreateErrorPrompt(ProjectReport report)
    {
      string str = report.GetFieldText((RecordState) ConstantProvider.c(308));
      FormFactory.Question question = new FormFactory.Question();
      question.Kind = (RecordState) ConstantProvider.c(186);
      question.Layout = (FormFactory.ItemKind) ConstantProvider.c(0);
      question.State = (EState) ConstantProvider.c(185);
      question.Text = string.Format(StringResources.a(46764), str);
      FormFactory.Choix[] choices = new FormFactory.Choix[ConstantProvider.c(3)];
      choices[ConstantProvider.c(1)] = new FormFactory.Choix() { ChoiceId = (FieldFlags) ConstantProvider.c(2), title = StringResources.a(13081), answerText = StringResources.a(13081) };
      choices[ConstantProvider.c(2)] = new FormFactory.Choix() { ChoiceId = (FieldFlags) ConstantProvider.c(3), title = StringResources.a(46607), answerText = StringResources.a(8150) };
      question.Choices = choices;
      question.Note = StringResources.a(47316);
      return question;
    }

    /// <summary>
    /// Differs from CreateSurveyPrompt only in Kind, State, the text template and the title of the
    /// c(2) choice.
    /// </summary>
    public static FormFactory.Question CreateRetryPrompt(ProjectReport report)
    {
      string fieldText = report.GetFieldText((RecordState) ConstantProvider.c(308));
      string stateText = report.GetState((RecordState) ConstantProvider.c(9)).ThirdText;
      FormFactory.Question question = new FormFactory.Question();
      question.Kind = (RecordState) ConstantProvider.c(85);
      question.Layout = (FormFactory.ItemKind) ConstantProvider.c(0);
      question.State = (EState) ConstantProvider.c(187);
      question.Text = string.Format(StringResources.a(46639), fieldText, stateText);
      FormFactory.Choix[] choices = new FormFactory.Choix[ConstantProvider.c(3)];
      choices[ConstantProvider.c(1)] = new FormFactory.Choix() { ChoiceId = (FieldFlags) ConstantProvider.c(2), title = StringResources.a(13081), answerText = StringResources.a(13081) };
      choices[ConstantProvider.c(2)] = new FormFactory.Choix() { ChoiceId = (FieldFlags) ConstantProvider.c(3), title = StringResources.a(46940), answerText = StringResources.a(8150) };
      question.Choices = choices;
      question.Note = StringResources.a(47316);
      return question;
    }

    /// <summary>
    /// Delegates to BuildListPrompt with a fixed kind, state and two resource strings; it takes no
    /// report, so its output never depends on record data.
    /// </summary>
    public static FormFactory.Question CreateWelcomePrompt() => FormFactory.BuildListPrompt((RecordState) ConstantProvider.c(306), (EState) ConstantProvider.c(72), StringResources.a(46958), StringResources.a(46278));

    /// <summary>
    /// Passes only a kind and a state to BuildSizedPrompt, so all text and choices come from that
    /// builder.
    /// </summary>
    public static FormFactory.Question CreateExitPrompt() => FormFactory.BuildSizedPrompt((RecordState) ConstantProvider.c(91), (EState) ConstantProvider.c(311));

    /// <summary>
    /// The argument order here is state before kind, the reverse of the BuildListPrompt call in
    /// CreateWelcomePrompt, so swapping them compiles only because the casts differ.
    /// </summary>
    public static FormFactory.Question CreateResumePrompt()
    {
      return FormFactory.BuildValuePrompt((EState) ConstantProvider.c(73), (RecordState) ConstantProvider.c(307), StringResources.a(46317), StringResources.a(46163));
    }

    /// <summary>
    /// Casts c(308) to RecordState, the same key the report prompts use for field text, and passes
    /// it as the kind to CreateEmptyChoicePrompt.
    /// </summary>
    public static FormFactory.Question CreateHelpPrompt()
    {
      return FormFactory.CreateEmptyChoicePrompt((EState) ConstantProvider.c(312), (RecordState) ConstantProvider.c(308), StringResources.a(46145), StringResources.a(46197));
    }

    /// <summary>
    /// Layout is never set here, so it keeps its default value. The choice array has length c(2)
    /// and only slot c(1) is filled. That choice carries a fresh ChoiceField array of length c(2),
    /// with min from c(215) and max from c(116).
    /// </summary>
    public static FormFactory.Question CreateAccountPrompt(ProjectReport report)
    {
      FormFactory.Question question = new FormFactory.Question();
      question.Kind = (RecordState) ConstantProvider.c(68);
      question.State = (EState) ConstantProvider.c(290);
      question.Note = StringResources.a(45640);
      FormFactory.Choix[] choices = new FormFactory.Choix[ConstantProvider.c(2)];
      choices[ConstantProvider.c(1)] = new FormFactory.Choix()
      {
        ChoiceId = (FieldFlags) ConstantProvider.c(2),
        fields = new FormFactory.ChoiceField[ConstantProvider.c(2)],
        min = ConstantProvider.c(215),
        max = ConstantProvider.c(116),
        answerText = StringResources.a(4524)
      };
      question.Choices = choices;
      // The text combines three report values: the field text for key c(3), the state's detail
      // text and the state's Hint. Both of the latter read report.State, which therefore has to be
      // set.
      question.Text = string.Format(StringResources.a(45822), report.GetFieldText((RecordState) ConstantProvider.c(3)), report.State.GetDetailText(), report.State.Hint);
      question.Hint = StringResources.a(46099);
      return question;
    }

    /// <summary>
    /// Builds two formatted strings, the first from field text and the state's detail text and the
    /// second from the state's caption text. It passes them with resource 17671 and flag c(1) to
    /// CreateFieldState, which produces the question.
    /// </summary>
    public static FormFactory.Question CreateConfirmDeletePrompt(ProjectReport report)
    {
      string str = report.GetFieldText((RecordState) ConstantProvider.c(3));
      return FormFactory.CreateFieldState((EState) ConstantProvider.c(81), (RecordState) ConstantProvider.c(518), string.Format(StringResources.a(45691), str, report.State.GetDetailText()), string.Format(StringResources.a(46045), report.State.GetCaptionText()), StringResources.a(17671), (FieldFlags) ConstantProvider.c(1));
    }

    /// <summary>
    /// Reads field text under key c(68), the same value used as Kind in CreateAccountPrompt, and
    /// hands the formatted message plus resources 28474 and 28350 to BuildNoticePrompt.
    /// </summary>
    public static FormFactory.Question CreateErrorMessagePrompt(ProjectReport report)
    {
      string str = report.GetFieldText((RecordState) ConstantProvider.c(68));
      return FormFactory.BuildNoticePrompt((EState) ConstantProvider.c(70), string.Format(StringResources.a(45187), str), StringResources.a(28474), StringResources.a(28350));
    }

    /// <summary>
    /// Picks two strings from the flags value and builds a question whose Text and Note both embed
    /// the first. The c(1) choice's title and answer embed the second. Flags equal to c(3) or c(7)
    /// select resources 31121 and 45086, c(5) or c(8) select 31213 and 45157, and any other value
    /// selects 45075 with an empty second string.
    /// </summary>
    private static FormFactory.Question BuildChoicePrompt(EState state, RecordState kind, FieldFlags flags)
    {
      string str1;
      string str2;
      // Flags are compared as integers, so any value outside the four listed falls through to the
      // default branch instead of failing.
      if ((int) flags == ConstantProvider.c(3) || (int) flags == ConstantProvider.c(7))
      {
        str1 = StringResources.a(31121);
        str2 = StringResources.a(45086);
      }
      else if ((int) flags == ConstantProvider.c(5) || (int) flags == ConstantProvider.c(8))
      {
        str1 = StringResources.a(31213);
        str2 = StringResources.a(45157);
      }
      else
      {
        str1 = StringResources.a(45075);
        // With this empty string, the c(1) choice's title and answer show their templates with
        // nothing inserted at the placeholder.
        str2 = "";
      }
      FormFactory.Question question = new FormFactory.Question();
      question.Kind = kind;
      // This builder uses layout c(3), while the report prompts above use c(0).
      question.Layout = (FormFactory.ItemKind) ConstantProvider.c(3);
      question.State = state;
      question.Text = string.Format(StringResources.a(45078), str1);
      question.Hint = StringResources.a(45514);
      question.Note = string.Format(StringResources.a(45466), str1);
      FormFactory.Choix[] choices = new FormFactory.Choix[ConstantProvider.c(3)];
      choices[ConstantProvider.c(1)] = new FormFactory.Choix()
      {
        ChoiceId = (FieldFlags) ConstantProvider.c(2),
        title = string.Format(StringResources.a(29794), str2),
        answerText = string.Format(StringResources.a(29696), str2)
      };
      // The field array has length c(2) and holds c(2), cast to ChoiceField, in its c(1) slot. It
      // is attached only to the c(2) choice, together with maxf from ConstantProvider.e(19).
      FormFactory.ChoiceField[] fields = new FormFactory.ChoiceField[ConstantProvider.c(2)];
      fields[ConstantProvider.c(1)] = (FormFactory.ChoiceField) ConstantProvider.c(2);
      choices[ConstantProvider.c(2)] = new FormFactory.Choix()
      {
        ChoiceId = (FieldFlags) ConstantProvider.c(3),
        title = StringResources.a(29745),
        fields = fields,
        maxf = ConstantProvider.e(19),
        answerText = StringResources.a(30175)
      };
      question.Choices = choices;
      return question;
    }

    /// <summary>
    /// Which strings BuildChoicePrompt picks depends on the field kind the report returns for key
    /// c(391).
    /// </summary>
    public static FormFactory.Question CreateChoicePrompt(ProjectReport report)
    {
      return FormFactory.BuildChoicePrompt((EState) ConstantProvider.c(389), (RecordState) ConstantProvider.c(310), report.GetFieldKind((RecordState) ConstantProvider.c(391)));
    }

    /// <summary>
    /// Returns choices in a fixed order: c(257), c(261), c(263), then c(264) only when withExtra is
    /// true, and c(262) last in every case. The result has four entries without the extra and five
    /// with it. The three middle choices share Info string 45402.
    /// </summary>
    private static FormFactory.Choix[] BuildTutorialChoices(bool withExtra = true)
    {
      List<FormFactory.Choix> choiceList = new List<FormFactory.Choix>();
      choiceList.Add(new FormFactory.Choix()
      {
        ChoiceId = (FieldFlags) ConstantProvider.c(257),
        title = StringResources.a(31417),
        answerText = StringResources.a(31413)
      });
      choiceList.Add(new FormFactory.Choix()
      {
        ChoiceId = (FieldFlags) ConstantProvider.c(261),
        title = StringResources.a(45441),
        answerText = StringResources.a(45485),
        Info = StringResources.a(45402)
      });
      choiceList.Add(new FormFactory.Choix()
      {
        ChoiceId = (FieldFlags) ConstantProvider.c(263),
        title = StringResources.a(44735),
        answerText = StringResources.a(44635),
        Info = StringResources.a(45402)
      });
      if (withExtra)
        choiceList.Add(new FormFactory.Choix()
        {
          ChoiceId = (FieldFlags) ConstantProvider.c(264),
          title = StringResources.a(44624),
          answerText = StringResources.a(44658),
          Info = StringResources.a(45402)
        });
      choiceList.Add(new FormFactory.Choix()
      {
        ChoiceId = (FieldFlags) ConstantProvider.c(262),
        title = StringResources.a(44644),
        answerText = StringResources.a(31236)
      });
      return choiceList.ToArray();
    }

    public static FormFactory.Question CreateTutorialPrompt()
    {
      // Passes c(2) != 0 as withExtra and null as the final argument to CreateFormWithNote, along
      // with the state, kind and two resource strings.
      FormFactory.Question question = FormFactory.CreateFormWithNote((EState) ConstantProvider.c(167), (RecordState) ConstantProvider.c(407), StringResources.a(44604), StringResources.a(45005), FormFactory.BuildTutorialChoices(ConstantProvider.c(2) != 0), null);
      // Sets labelPDF on the choice found by counting c(2) back from the end of question.Choices,
      // so the target moves whenever choices are added or removed at the tail.
      question.Choices[question.Choices.Length - ConstantProvider.c(2)].labelPDF = StringResources.a(45046);
      return question;
    }

    /// <summary>
    /// Builds four or five choices: an optional leading c(11) choice when withFirst is true, then
    /// c(2), c(3), c(5) and c(7) in that order.
    /// </summary>
    private static FormFactory.Question BuildOptionsPrompt(
      EState state,
      RecordState kind,
      string text,
      string hintValue,
      string noteValue,
      bool withFirst = false)
    {
      List<FormFactory.Choix> choiceList = new List<FormFactory.Choix>();
      if (withFirst)
        choiceList.Add(new FormFactory.Choix()
        {
          ChoiceId = (FieldFlags) ConstantProvider.c(11),
          title = StringResources.a(31139),
          answerText = StringResources.a(31413)
        });
      FormFactory.Choix choice = new FormFactory.Choix()
      {
        ChoiceId = (FieldFlags) ConstantProvider.c(2),
        title = StringResources.a(44943),
        answerText = StringResources.a(44969)
      };
      // hintValue does double duty: it picks which Info text the c(2) choice gets and, further
      // down, whether the question gets a Hint at all.
      if (string.IsNullOrEmpty(hintValue))
        choice.Info = StringResources.a(44964);
      else
        choice.Info = StringResources.a(44214);
      choiceList.Add(choice);
      choiceList.Add(new FormFactory.Choix()
      {
        ChoiceId = (FieldFlags) ConstantProvider.c(3),
        title = StringResources.a(44313),
        answerText = StringResources.a(44301),
        Info = StringResources.a(44344)
      });
      choiceList.Add(new FormFactory.Choix()
      {
        ChoiceId = (FieldFlags) ConstantProvider.c(5),
        title = StringResources.a(44492),
        answerText = StringResources.a(44528),
        Info = StringResources.a(44527)
      });
      choiceList.Add(new FormFactory.Choix()
      {
        ChoiceId = (FieldFlags) ConstantProvider.c(7),
        title = StringResources.a(44421),
        answerText = StringResources.a(16343),
        Info = StringResources.a(44471)
      });
      // noteValue is always formatted into Note; string.Format renders a null argument as empty,
      // so a null noteValue still yields the template with nothing inserted.
      FormFactory.Question question = new FormFactory.Question()
      {
        State = state,
        Kind = kind,
        Text = text,
        Note = string.Format(StringResources.a(29939), noteValue),
        Layout = (FormFactory.ItemKind) ConstantProvider.c(0),
        Choices = choiceList.ToArray()
      };
      // When hintValue is null or empty, Hint is left unset and keeps its default.
      if (!string.IsNullOrEmpty(hintValue))
        question.Hint = string.Format(StringResources.a(30522), hintValue);
      return question;
    }

    /// <summary>
    /// Passes c(1) != 0 as withFirst, so the leading c(11) choice appears only when that constant
    /// is nonzero; CreateSharePrompt passes c(2) != 0 instead.
    /// </summary>
    public static FormFactory.Question CreateOptionsPrompt()
    {
      return FormFactory.BuildOptionsPrompt((EState) ConstantProvider.c(408), (RecordState) ConstantProvider.c(181), StringResources.a(43734), StringResources.a(16373), StringResources.a(43765), ConstantProvider.c(1) != 0);
    }

    /// <summary>
    /// Builds the choice list in blocks: three fixed choices c(2), c(3) and c(5), then c(7), c(8)
    /// and c(11) when extraValue is not null or empty. A c(13) choice follows when withRetry is
    /// true, then a final c(14) choice with a ChoiceField array and maxf from
    /// ConstantProvider.e(23). extraValue's content is never displayed; it only decides whether the
    /// middle block is added.
    /// </summary>
    private static FormFactory.Question BuildConfirmationPrompt(
      EState state,
      RecordState kind,
      string text,
      string extraValue,
      string noteValue,
      bool withRetry = true)
    {
      List<FormFactory.Choix> choiceList = new List<FormFactory.Choix>();
      // Each block is built in an array of length c(4) with slots c(1) to c(3) filled, and
      // AddRange copies every element of that array into the list.
      FormFactory.Choix[] firstChoices = new FormFactory.Choix[ConstantProvider.c(4)];
      firstChoices[ConstantProvider.c(1)] = new FormFactory.Choix()
      {
        ChoiceId = (FieldFlags) ConstantProvider.c(2),
        title = StringResources.a(31223),
        answerText = StringResources.a(31223)
      };
      firstChoices[ConstantProvider.c(2)] = new FormFactory.Choix()
      {
        ChoiceId = (FieldFlags) ConstantProvider.c(3),
        title = StringResources.a(31208),
        answerText = StringResources.a(31208)
      };
      firstChoices[ConstantProvider.c(3)] = new FormFactory.Choix()
      {
        ChoiceId = (FieldFlags) ConstantProvider.c(5),
        title = StringResources.a(31213),
        answerText = StringResources.a(31213)
      };
      choiceList.AddRange(firstChoices);
      if (!string.IsNullOrEmpty(extraValue))
      {
        FormFactory.Choix[] extraChoices = new FormFactory.Choix[ConstantProvider.c(4)];
        extraChoices[ConstantProvider.c(1)] = new FormFactory.Choix()
        {
          ChoiceId = (FieldFlags) ConstantProvider.c(7),
          title = StringResources.a(31206),
          answerText = StringResources.a(31206)
        };
        extraChoices[ConstantProvider.c(2)] = new FormFactory.Choix()
        {
          ChoiceId = (FieldFlags) ConstantProvider.c(8),
          title = StringResources.a(31131),
          answerText = StringResources.a(31131)
        };
        extraChoices[ConstantProvider.c(3)] = new FormFactory.Choix()
        {
          ChoiceId = (FieldFlags) ConstantProvider.c(11),
          title = StringResources.a(43756),
          answerText = StringResources.a(43756)
        };
        choiceList.AddRange(extraChoices);
      }
      if (withRetry)
        choiceList.Add(new FormFactory.Choix()
        {
          ChoiceId = (FieldFlags) ConstantProvider.c(13),
          title = StringResources.a(31121),
          answerText = StringResources.a(31121)
        });
      // Every choice except this last one uses the same resource for title and answer text; this
      // one has separate strings 43675 and 43656.
      FormFactory.ChoiceField[] fields = new FormFactory.ChoiceField[ConstantProvider.c(2)];
      fields[ConstantProvider.c(1)] = (FormFactory.ChoiceField) ConstantProvider.c(2);
      choiceList.Add(new FormFactory.Choix()
      {
        ChoiceId = (FieldFlags) ConstantProvider.c(14),
        title = StringResources.a(43675),
        fields = fields,
        maxf = ConstantProvider.e(23),
        answerText = StringResources.a(43656)
      });
      // Unlike BuildOptionsPrompt, Hint is always the fixed resource 43706 and Layout is not set,
      // so it keeps its default.
      return new FormFactory.Question()
      {
        State = state,
        Kind = kind,
        Text = text,
        Hint = StringResources.a(43706),
        Note = string.Format(StringResources.a(43550), noteValue),
        Choices = choiceList.ToArray()
      };
    }

    /// <summary>
    /// Passes resource 16373 as extraValue, so the middle block is added unless that resource is
    /// null or empty. It passes c(2) != 0 as withRetry.
    /// </summary>
    public static FormFactory.Question CreateConfirmationPrompt()
    {
      return FormFactory.BuildConfirmationPrompt((EState) ConstantProvider.c(153), (RecordState) ConstantProvider.c(182), StringResources.a(31114), StringResources.a(16373), StringResources.a(43765), ConstantProvider.c(2) != 0);
    }

    /// <summary>
    /// Combines the labels for keys c(182) and c(181) through GetFieldPairLabel and passes the
    /// result, with resources 30164 and 43765, to BuildFormWithChoices.
    /// </summary>
    public static FormFactory.Question CreateDetailPrompt2(ProjectReport report)
    {
      string str = report.GetFieldPairLabel((RecordState) ConstantProvider.c(182), (RecordState) ConstantProvider.c(181));
      return FormFactory.BuildFormWithChoices((EState) ConstantProvider.c(409), (RecordState) ConstantProvider.c(183), StringResources.a(30164), str, StringResources.a(43765));
    }

    /// <summary>
    /// Takes no report, so the titled question is built from fixed keys and resources only.
    /// </summary>
    public static FormFactory.Question CreateNotePrompt2() => FormFactory.CreateTitledQuestion((EState) ConstantProvider.c(361), (RecordState) ConstantProvider.c(185), StringResources.a(43534), StringResources.a(43765));

    /// <summary>
    /// Same builder as CreateOptionsPrompt with different state, kind and strings. Resource 15446,
    /// passed as hintValue, decides both the c(2) choice's Info and whether Hint is set.
    /// </summary>
    public static FormFactory.Question CreateSharePrompt()
    {
      return FormFactory.BuildOptionsPrompt((EState) ConstantProvider.c(155), (RecordState) ConstantProvider.c(187), StringResources.a(43555), StringResources.a(15446), StringResources.a(43974), ConstantProvider.c(2) != 0);
    }

    /// <summary>
    /// Reuses BuildConfirmationPrompt with resource 15446 as extraValue, the same string
    /// CreateSharePrompt passes as its hint.
    /// </summary>
    public static FormFactory.Question CreateDismissPrompt()
    {
      return FormFactory.BuildConfirmationPrompt((EState) ConstantProvider.c(158), (RecordState) ConstantProvider.c(72), StringResources.a(17065), StringResources.a(15446), StringResources.a(43974), ConstantProvider.c(2) != 0);
    }

    /// <summary>
    /// Pairs the labels for keys c(72) and c(187), the kinds used by CreateDismissPrompt and
    /// CreateSharePrompt, before handing them to BuildFormWithChoices.
    /// </summary>
    public static FormFactory.Question CreateRatingPrompt(ProjectReport report)
    {
      string str = report.GetFieldPairLabel((RecordState) ConstantProvider.c(72), (RecordState) ConstantProvider.c(187));
      return FormFactory.BuildFormWithChoices((EState) ConstantProvider.c(424), (RecordState) ConstantProvider.c(311), StringResources.a(16966), str, StringResources.a(43973));
    }

    /// <summary>
    /// Like CreateNotePrompt2, builds through CreateTitledQuestion from fixed values only.
    /// </summary>
    public static FormFactory.Question CreateCancelPrompt() => FormFactory.CreateTitledQuestion((EState) ConstantProvider.c(425), (RecordState) ConstantProvider.c(73), StringResources.a(44018), StringResources.a(43927));

    /// <summary>
    /// Same as CreateChoicePrompt except for state, kind and report key c(392), whose field kind
    /// chooses BuildChoicePrompt's strings.
    /// </summary>
    public static FormFactory.Question CreateFeedbackPrompt(ProjectReport report)
    {
      return FormFactory.BuildChoicePrompt((EState) ConstantProvider.c(393), (RecordState) ConstantProvider.c(312), report.GetFieldKind((RecordState) ConstantProvider.c(392)));
    }
  }
}
