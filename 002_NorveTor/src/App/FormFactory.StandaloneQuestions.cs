/*
 * Builds each questionnaire step as a new Question with its state codes, layout, text resources
 * and choices, taken from ConstantProvider and StringResources. The methods share no state, and
 * each call returns a fresh object, so they can be called in any order. The two step questions
 * read a label from the report and fall back to an empty one if that read fails. The value-based
 * questions read report fields with no such guard, and the PDF question reads its label from a
 * Session.
 */
using System;
using NorveTor.Internal;

namespace App
{
  public partial class FormFactory
  {
    /// <summary>
    /// Returns the first step question; its first choice echoes the label that is stored in the
    /// report, and its second choice takes free input.
    /// </summary>
    public static Question CreateFirstStepQuestion(ProjectReport report)
    {
      // Récupération du libellé enregistré
      string libellé;
      // Any exception from the lookup is swallowed, so the question is still built. The first
      // choice then shows its format strings with an empty label in place of the stored one.
      try
      {
        libellé = report.GetLabelForField((RecordState)ConstantProvider.c(293), (RecordState)ConstantProvider.c(208));
      }
      catch (Exception)
      {
        libellé = "";
      }

      // Création de la question
      return new Question
      {
        State = (EState)ConstantProvider.c(208),
        Kind = (RecordState)ConstantProvider.c(45),
        Layout = (ItemKind)ConstantProvider.c(3),
        Text = StringResources.a(33699),
        Hint = StringResources.a(33737),
        Note = StringResources.a(33664),
        Choices = new Choix[]
        {
          new Choix
          {
            // The label fills the first placeholder of both format strings. If either resource
            // referred to a placeholder index above zero, string.Format would throw a
            // FormatException, because only one argument is passed.
            ChoiceId = (FieldFlags)ConstantProvider.c(2),
            title = string.Format(StringResources.a(29794), libellé),
            answerText = string.Format(StringResources.a(29696), libellé)
          },
          new Choix
          {
            ChoiceId = (FieldFlags)ConstantProvider.c(3),
            title = StringResources.a(29745),
            fields = new ChoiceField[] { (ChoiceField)ConstantProvider.c(2) },
            maxf = ConstantProvider.e(12),
            answerText = StringResources.a(33745)
          }
        }
      };
    }

    /// <summary>
    /// Same shape and choice resources as CreateFirstStepQuestion. Only the lookup constants,
    /// State, Kind and the three text resources differ.
    /// </summary>
    public static Question CreateSecondStepQuestion(ProjectReport report)
    {
      // Récupération du libellé enregistré
      string libellé;
      try
      {
        // The second lookup argument, c(205), is the same constant that is used as this question's
        // State. The first step question pairs c(208) the same way.
        libellé = report.GetLabelForField((RecordState)ConstantProvider.c(307), (RecordState)ConstantProvider.c(205));
      }
      catch (Exception)
      {
        libellé = "";
      }

      // Création de la question
      return new Question
      {
        State = (EState)ConstantProvider.c(205),
        Kind = (RecordState)ConstantProvider.c(315),
        Layout = (ItemKind)ConstantProvider.c(3),
        Text = StringResources.a(33584),
        Hint = StringResources.a(32993),
        Note = StringResources.a(33554),
        Choices = new Choix[]
        {
          new Choix
          {
            ChoiceId = (FieldFlags)ConstantProvider.c(2),
            title = string.Format(StringResources.a(29794), libellé),
            answerText = string.Format(StringResources.a(29696), libellé)
          },
          new Choix
          {
            ChoiceId = (FieldFlags)ConstantProvider.c(3),
            title = StringResources.a(29745),
            fields = new ChoiceField[] { (ChoiceField)ConstantProvider.c(2) },
            maxf = ConstantProvider.e(12),
            answerText = StringResources.a(33745)
          }
        }
      };
    }

    /// <summary>
    /// Takes no report, so nothing here can throw from a data lookup.
    /// </summary>
    public static Question CreateIntroductionQuestion()
    {
      return new Question
      {
        State = (EState)ConstantProvider.c(207),
        Kind = (RecordState)ConstantProvider.c(208),
        Layout = (ItemKind)ConstantProvider.c(3),
        Text = StringResources.a(65101),
        Hint = StringResources.a(33125),
        Note = StringResources.a(32818),
        Choices = new Choix[]
        {
          new Choix
          {
            // The Text, Hint and Note resources are shared with CreateFollowUpQuestion, and so is
            // this first choice. The two methods differ in State, Kind and the second choice's
            // title.
            ChoiceId = (FieldFlags)ConstantProvider.c(2),
            title = StringResources.a(32806),
            answerText = StringResources.a(33266)
          },
          new Choix
          {
            ChoiceId = (FieldFlags)ConstantProvider.c(3),
            title = StringResources.a(33250),
            answerText = StringResources.a(33157),
            Info = StringResources.a(33207)
          }
        }
      };
    }

    /// <summary>
    /// Builds the same question as CreateIntroductionQuestion, except for State, Kind and the
    /// second choice's title resource.
    /// </summary>
    public static Question CreateFollowUpQuestion()
    {
      return new Question
      {
        State = (EState)ConstantProvider.c(204),
        Kind = (RecordState)ConstantProvider.c(205),
        Layout = (ItemKind)ConstantProvider.c(3),
        Text = StringResources.a(65101),
        Hint = StringResources.a(33125),
        Note = StringResources.a(32818),
        Choices = new Choix[]
        {
          new Choix
          {
            ChoiceId = (FieldFlags)ConstantProvider.c(2),
            title = StringResources.a(32806),
            answerText = StringResources.a(33266)
          },
          new Choix
          {
            ChoiceId = (FieldFlags)ConstantProvider.c(3),
            title = StringResources.a(65040),
            answerText = StringResources.a(33157),
            Info = StringResources.a(33207)
          }
        }
      };
    }

    /// <summary>
    /// Unlike the step questions, this has no try/catch around the read. Any exception from
    /// GetFieldText reaches the caller, and a null report throws NullReferenceException.
    /// </summary>
    public static Question CreateOptionalQuestion(ProjectReport report)
    {
      // The field text fills the first placeholder of the question text.
      string valeur = report.GetFieldText((RecordState)ConstantProvider.c(438));

      return new Question
      {
        State = (EState)ConstantProvider.c(209),
        Kind = (RecordState)ConstantProvider.c(207),
        Layout = (ItemKind)ConstantProvider.c(0),
        Text = string.Format(StringResources.a(65503), valeur),
        Note = StringResources.a(65353),
        Choices = new Choix[]
        {
          new Choix
          {
            // Both title and answerText use resource 13081, so the choice label and the recorded
            // answer come from the same string.
            ChoiceId = (FieldFlags)ConstantProvider.c(2),
            title = StringResources.a(13081),
            answerText = StringResources.a(13081)
          },
          new Choix
          {
            ChoiceId = (FieldFlags)ConstantProvider.c(3),
            title = StringResources.a(47223),
            answerText = StringResources.a(8150)
          }
        }
      };
    }

    /// <summary>
    /// Reads two values from the report and formats them into the question text as arguments 0 and
    /// 1. The choices match CreateOptionalQuestion, except for the second title, which is 47127.
    /// </summary>
    public static Question CreateFormattedQuestion(ProjectReport report)
    {
      string valeur = report.GetFieldText((RecordState)ConstantProvider.c(438));
      // ThirdText is read straight off the result of GetState. If that result were null, this line
      // would throw a NullReferenceException before any question is built.
      string état = report.GetState((RecordState)ConstantProvider.c(9)).ThirdText;

      return new Question
      {
        State = (EState)ConstantProvider.c(210),
        Kind = (RecordState)ConstantProvider.c(204),
        Layout = (ItemKind)ConstantProvider.c(0),
        Text = string.Format(StringResources.a(65396), valeur, état),
        Note = StringResources.a(65353),
        Choices = new Choix[]
        {
          new Choix
          {
            ChoiceId = (FieldFlags)ConstantProvider.c(2),
            title = StringResources.a(13081),
            answerText = StringResources.a(13081)
          },
          new Choix
          {
            ChoiceId = (FieldFlags)ConstantProvider.c(3),
            title = StringResources.a(47127),
            answerText = StringResources.a(8150)
          }
        }
      };
    }

    /// <summary>
    /// Reads and formats the same two values as CreateFormattedQuestion. It uses its own text and
    /// note resources, and its choices are the same as those of CreateOptionalQuestion.
    /// </summary>
    public static Question CreateLinkedQuestion2(ProjectReport report)
    {
      string valeur = report.GetFieldText((RecordState)ConstantProvider.c(438));
      string état = report.GetState((RecordState)ConstantProvider.c(9)).ThirdText;

      return new Question
      {
        State = (EState)ConstantProvider.c(211),
        Kind = (RecordState)ConstantProvider.c(209),
        Layout = (ItemKind)ConstantProvider.c(0),
        Text = string.Format(StringResources.a(64695), valeur, état),
        Note = StringResources.a(47316),
        Choices = new Choix[]
        {
          new Choix
          {
            ChoiceId = (FieldFlags)ConstantProvider.c(2),
            title = StringResources.a(13081),
            answerText = StringResources.a(13081)
          },
          new Choix
          {
            ChoiceId = (FieldFlags)ConstantProvider.c(3),
            title = StringResources.a(47223),
            answerText = StringResources.a(8150)
          }
        }
      };
    }

    /// <summary>
    /// The only question here with five choices. Their ids are c(2), c(3), c(5), c(7) and c(8), and
    /// the first answerText reuses resource 8150 from the yes/no style questions.
    /// </summary>
    public static Question CreateMultiChoiceQuestion()
    {
      return new Question
      {
        State = (EState)ConstantProvider.c(212),
        Kind = (RecordState)ConstantProvider.c(210),
        Layout = (ItemKind)ConstantProvider.c(0),
        Text = StringResources.a(64919),
        Note = StringResources.a(65001),
        Choices = new Choix[]
        {
          new Choix
          {
            ChoiceId = (FieldFlags)ConstantProvider.c(2),
            title = StringResources.a(64950),
            answerText = StringResources.a(8150)
          },
          new Choix
          {
            ChoiceId = (FieldFlags)ConstantProvider.c(3),
            title = StringResources.a(64840),
            answerText = StringResources.a(64878)
          },
          new Choix
          {
            ChoiceId = (FieldFlags)ConstantProvider.c(5),
            title = StringResources.a(64865),
            answerText = StringResources.a(64781)
          },
          new Choix
          {
            ChoiceId = (FieldFlags)ConstantProvider.c(7),
            title = StringResources.a(64824),
            answerText = StringResources.a(64208)
          },
          new Choix
          {
            ChoiceId = (FieldFlags)ConstantProvider.c(8),
            title = StringResources.a(64200),
            answerText = StringResources.a(64243)
          }
        }
      };
    }

    /// <summary>
    /// Three choices with ids c(2), c(3) and c(5). IsReadOnly comes from comparing c(2) with zero,
    /// so its value depends on what ConstantProvider returns.
    /// </summary>
    public static Question CreateCheckboxQuestion()
    {
      return new Question
      {
        State = (EState)ConstantProvider.c(713),
        Kind = (RecordState)ConstantProvider.c(211),
        Layout = (ItemKind)ConstantProvider.c(0),
        IsReadOnly = ConstantProvider.c(2) != 0,
        Text = StringResources.a(64247),
        Note = StringResources.a(64153),
        Choices = new Choix[]
        {
          new Choix
          {
            ChoiceId = (FieldFlags)ConstantProvider.c(2),
            title = StringResources.a(64140),
            answerText = StringResources.a(64077)
          },
          new Choix
          {
            ChoiceId = (FieldFlags)ConstantProvider.c(3),
            title = StringResources.a(64126),
            answerText = StringResources.a(64028)
          },
          new Choix
          {
            ChoiceId = (FieldFlags)ConstantProvider.c(5),
            title = StringResources.a(64009),
            answerText = StringResources.a(64044)
          }
        }
      };
    }

    /// <summary>
    /// Two choices whose answer texts, 64028 and 64044, match the second and third choices of
    /// CreateCheckboxQuestion.
    /// </summary>
    public static Question CreateDurationQuestion()
    {
      return new Question
      {
        State = (EState)ConstantProvider.c(272),
        Kind = (RecordState)ConstantProvider.c(212),
        Layout = (ItemKind)ConstantProvider.c(3),
        IsReadOnly = ConstantProvider.c(2) != 0,
        Text = StringResources.a(64482),
        Note = StringResources.a(64511),
        Choices = new Choix[]
        {
          new Choix
          {
            ChoiceId = (FieldFlags)ConstantProvider.c(2),
            title = StringResources.a(64478),
            answerText = StringResources.a(64028)
          },
          new Choix
          {
            ChoiceId = (FieldFlags)ConstantProvider.c(3),
            title = StringResources.a(64462),
            answerText = StringResources.a(64044)
          }
        }
      };
    }

    /// <summary>
    /// Layout is not set here, so it keeps ItemKind's default value. The question text is formatted
    /// with the session's label, so a null session throws NullReferenceException.
    /// </summary>
    public static Question CreatePdfQuestion(Session session)
    {
      return new Question
      {
        State = (EState)ConstantProvider.c(270),
        Kind = (RecordState)ConstantProvider.c(613),
        Text = string.Format(StringResources.a(63988), session.GetLabelText()),
        Hint = StringResources.a(64304),
        Note = StringResources.a(64439),
        Choices = new Choix[]
        {
          new Choix
          {
            // This single choice has no ChoiceId assigned, so it keeps the default FieldFlags
            // value. It carries one input field limited by maxf from e(18), plus a separate
            // labelPDF resource.
            fields = new ChoiceField[] { (ChoiceField)ConstantProvider.c(2) },
            maxf = ConstantProvider.e(18),
            answerText = StringResources.a(31505),
            labelPDF = StringResources.a(64348)
          }
        }
      };
    }

    /// <summary>
    /// Text and Note both use resource 63832. The choices reuse answer texts 64028 and 64044.
    /// </summary>
    public static Question CreateSummaryQuestion3()
    {
      return new Question
      {
        State = (EState)ConstantProvider.c(50),
        Kind = (RecordState)ConstantProvider.c(272),
        Layout = (ItemKind)ConstantProvider.c(3),
        IsReadOnly = ConstantProvider.c(2) != 0,
        Text = StringResources.a(63832),
        Note = StringResources.a(63832),
        Choices = new Choix[]
        {
          new Choix
          {
            // The second choice uses id c(5) rather than c(3), so the two ids here are c(2) and
            // c(5).
            ChoiceId = (FieldFlags)ConstantProvider.c(2),
            title = StringResources.a(63831),
            answerText = StringResources.a(64028)
          },
          new Choix
          {
            ChoiceId = (FieldFlags)ConstantProvider.c(5),
            title = StringResources.a(63858),
            answerText = StringResources.a(64044)
          }
        }
      };
    }
  }
}
