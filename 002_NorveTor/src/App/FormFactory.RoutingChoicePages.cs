/*
 * Builds the pages of a multiple-choice form, with one static factory per page. Each factory
 * allocates a new Question and sets its State, Kind and Layout from ConstantProvider.c results
 * cast to enum types. It then fills Text, Note and sometimes Hint from StringResources.a, and
 * attaches an array of Choix options. Factories that take a ProjectReport or Session read display
 * text from it while building, so they dereference it immediately. CreateFieldsPage first works
 * out per-choice min and max bounds from the report's field kind. CreateErrorPage2 passes its
 * values to the private CreateStatusPage, which holds the shared two-choice layout.
 */
using NorveTor.Xaml;

namespace App
{
    public partial class FormFactory
    {
        /// <summary>
        /// Takes no input, so every call builds an identical four-choice page, with Text and Note
        /// both taken from resource 79572. Array order follows the initializer, so Choices[0]
        /// carries the ChoiceId cast from c(2), and the ids then run c(3), c(5) and c(7).
        /// UpdateLabels is called last, after Choices is assigned, so it runs on the finished page.
        /// Moving the call above the Choices assignment would run it on a Question without this
        /// array.
        /// </summary>
        public static Question CreateOptionsPage2()
        {
            var questions = new Question();

            // Casting an int to an enum does not check that the value is a defined member, so any
            // result of c(475) is accepted here without error. The same holds for the Kind, Layout
            // and ChoiceId casts throughout the file.
            questions.State = (NorveTor.Internal.EState)global::App.ConstantProvider.c(475);
            questions.Kind = (global::App.RecordState)global::App.ConstantProvider.c(174);
            questions.Layout = (global::App.FormFactory.ItemKind)global::App.ConstantProvider.c(0);
            questions.Text = global::App.StringResources.a(79572);
            questions.Note = global::App.StringResources.a(79572);
            questions.Choices = new global::App.FormFactory.Choix[]
            {
                new global::App.FormFactory.Choix
                {
                    ChoiceId = (global::App.FieldFlags)global::App.ConstantProvider.c(2),
                    title = global::App.StringResources.a(80264),
                    answerText = global::App.StringResources.a(80297),
                },
                new global::App.FormFactory.Choix
                {
                    ChoiceId = (global::App.FieldFlags)global::App.ConstantProvider.c(3),
                    title = global::App.StringResources.a(80218),
                    answerText = global::App.StringResources.a(31413),
                },
                new global::App.FormFactory.Choix
                {
                    ChoiceId = (global::App.FieldFlags)global::App.ConstantProvider.c(5),
                    title = global::App.StringResources.a(80195),
                    answerText = global::App.StringResources.a(80155),
                },
                new global::App.FormFactory.Choix
                {
                    ChoiceId = (global::App.FieldFlags)global::App.ConstantProvider.c(7),
                    title = global::App.StringResources.a(80149),
                    answerText = global::App.StringResources.a(80172),
                }
            };
            // The flag is a bool derived from c(1): a zero result passes false and any other value
            // passes true.
            questions.UpdateLabels(global::App.ConstantProvider.c(1) != 0);

            return questions;
        }

        /// <summary>
        /// Dereferences report through the member calls, so a null report is not handled here.
        /// </summary>
        public static Question CreateSummaryPage2(global::App.ProjectReport report)
        {
            var questions = new Question();
            // The status text is fetched and passed through Helpers.CapitalizeFirst once, then
            // reused for both Text and Note. As a result, the two fields hold the same string, and
            // GetStatusText is called only once per page.
            var info = global::App.Helpers.CapitalizeFirst(report.GetStatusText());

            questions.State = (NorveTor.Internal.EState)global::App.ConstantProvider.c(476);
            questions.Kind = (global::App.RecordState)global::App.ConstantProvider.c(14);
            questions.Layout = (global::App.FormFactory.ItemKind)global::App.ConstantProvider.c(3);
            questions.Text = info;
            questions.Note = info;
            // Only some factories assign Hint; on pages that skip it, Hint keeps whatever value a
            // new Question starts with.
            questions.Hint = global::App.StringResources.a(79507);
            // Two choices, with ChoiceIds cast from c(2) and c(3). The first uses resource 79552
            // for both its title and answerText.
            questions.Choices = new global::App.FormFactory.Choix[]
            {
                new global::App.FormFactory.Choix
                {
                    ChoiceId = (global::App.FieldFlags)global::App.ConstantProvider.c(2),
                    title = global::App.StringResources.a(79552),
                    answerText = global::App.StringResources.a(79552),
                },
                new global::App.FormFactory.Choix
                {
                    ChoiceId = (global::App.FieldFlags)global::App.ConstantProvider.c(3),
                    title = global::App.StringResources.a(79601),
                    answerText = global::App.StringResources.a(79591),
                },
            };

            return questions;
        }

        public static Question CreateFieldsPage(global::App.ProjectReport report)
        {
            // The report's field kind, looked up with a RecordState cast from c(467), picks the
            // bounds for the two choices that carry fields. Any exception from GetFieldKind, or a
            // null report, stops the page from being built.
            global::App.FieldFlags type = report.GetFieldKind((global::App.RecordState)global::App.ConstantProvider.c(467));
            int specificMax;
            int gpsMax;

            // Max bounds depend only on whether the kind equals c(3). For such a kind, specificMax
            // is c(448) and gpsMax is c(221); for any other kind, they are c(95) and c(725).
            if ((int)type == global::App.ConstantProvider.c(3))
            {
                specificMax = global::App.ConstantProvider.c(448);
                gpsMax = global::App.ConstantProvider.c(221);
            }
            else
            {
                specificMax = global::App.ConstantProvider.c(95);
                gpsMax = global::App.ConstantProvider.c(725);
            }

            int specificMin;
            int gpsMin;

            // This test is independent of the max test above, so both branches can be chosen
            // together. A kind equal to c(5) but not c(3) ends with min values c(448) and c(221)
            // and max values c(95) and c(725): its mins reuse the values the c(3) case uses as
            // maxes. A kind matching neither gets c(2) for both mins.
            if ((int)type == global::App.ConstantProvider.c(5))
            {
                specificMin = global::App.ConstantProvider.c(448);
                gpsMin = global::App.ConstantProvider.c(221);
            }
            else
            {
                specificMin = global::App.ConstantProvider.c(2);
                gpsMin = global::App.ConstantProvider.c(2);
            }

            var questions = new Question();

            questions.State = (NorveTor.Internal.EState)global::App.ConstantProvider.c(580);
            questions.Kind = (global::App.RecordState)global::App.ConstantProvider.c(433);
            questions.Layout = (global::App.FormFactory.ItemKind)global::App.ConstantProvider.c(1);
            questions.Text = global::App.StringResources.a(79730);
            questions.Note =
                global::App.StringResources.a(79730);

            // The first choice has no fields or bounds. The second and third each get their own
            // new ChoiceField array of length c(2), so filling one never affects the other. Their
            // min and max come from the locals chosen above.
            questions.Choices = new global::App.FormFactory.Choix[]
            {
                new global::App.FormFactory.Choix
                {
                    ChoiceId = (global::App.FieldFlags)global::App.ConstantProvider.c(2),
                    title = global::App.StringResources.a(79717),
                    answerText = global::App.StringResources.a(29207),
                },
                new global::App.FormFactory.Choix
                {
                    // The min, max and labelPDF here belong to the "specific" pair of bounds;
                    // labelPDF reuses the answerText resource 79659.
                    ChoiceId = (global::App.FieldFlags)global::App.ConstantProvider.c(3),
                    title = global::App.StringResources.a(79618),
                    answerText = global::App.StringResources.a(79659),
                    fields = new global::App.FormFactory.ChoiceField[global::App.ConstantProvider.c(2)],
                    min = specificMin,
                    max = specificMax,
                    labelPDF = global::App.StringResources.a(79659)
                },
                new global::App.FormFactory.Choix
                {
                    // The gps pair of bounds goes on this choice, and labelPDF again reuses its
                    // answerText resource, 11728.
                    ChoiceId = (global::App.FieldFlags)global::App.ConstantProvider.c(5),
                    title = global::App.StringResources.a(79655),
                    answerText = global::App.StringResources.a(11728),
                    fields = new global::App.FormFactory.ChoiceField[global::App.ConstantProvider.c(2)],
                    min = gpsMin,
                    max = gpsMax,
                    labelPDF = global::App.StringResources.a(11728)
                }
            };

            return questions;
        }

        /// <summary>
        /// Dereferences user through the member calls, so a null session is not handled here.
        /// </summary>
        public static Question CreateTotalsPage(global::App.Session user)
        {
            // Text is composed from the session; Note and all three choices come from fixed
            // resources. Each choice sets a labelPDF, and the second and third use resources
            // different from their answerText.
            var questions = new Question();


            questions.State = (NorveTor.Internal.EState)global::App.ConstantProvider.c(592);
            questions.Kind = (global::App.RecordState)global::App.ConstantProvider.c(434);
            questions.Layout = (global::App.FormFactory.ItemKind)global::App.ConstantProvider.c(0);
            // The resource at 79050 is used as a composite format, with the label text at index 0
            // and user.Hint at index 1. string.Format throws FormatException if that resource
            // refers to an index above 1, and ArgumentNullException if the resource itself is
            // null. A null argument is formatted as an empty string.
            questions.Text = string.Format(global::App.StringResources.a(79050),user.GetLabelText(),user.Hint);
            questions.Note = global::App.StringResources.a(79079);
            questions.Choices = new global::App.FormFactory.Choix[]
            {
                new global::App.FormFactory.Choix
                {
                    ChoiceId = (global::App.FieldFlags)global::App.ConstantProvider.c(2),
                    title = global::App.StringResources.a(78991),
                    answerText = global::App.StringResources.a(78915),
                    labelPDF = global::App.StringResources.a(78915),
                },
                new global::App.FormFactory.Choix
                {
                    ChoiceId = (global::App.FieldFlags)global::App.ConstantProvider.c(3),
                    title = global::App.StringResources.a(78968),
                    answerText = global::App.StringResources.a(78968),
                    labelPDF = global::App.StringResources.a(78966),
                },
                new global::App.FormFactory.Choix
                {
                    ChoiceId = (global::App.FieldFlags)global::App.ConstantProvider.c(5),
                    title = global::App.StringResources.a(78949),
                    answerText = global::App.StringResources.a(78949),
                    labelPDF= global::App.StringResources.a(78870),
                }
            };

            return questions;
        }

        /// <summary>
        /// Shared two-choice body for status-style pages. The caller supplies the EState, the
        /// question text and the Note, while Kind, Layout, both choices and Hint are fixed here.
        /// Hint and Choices are both assigned before UpdateLabels, so that call runs on a page that
        /// is complete except for its return.
        /// </summary>
        private static Question CreateStatusPage(global::App.ProjectReport questionnaire, NorveTor.Internal.EState reportStatus, string question, string labelPDF)
        {
            var questions = new Question();


            // State is taken as already typed from the caller, unlike the other factories, which
            // cast a c() result here.
            questions.State = reportStatus;
            questions.Kind = (global::App.RecordState)global::App.ConstantProvider.c(470);
            questions.Layout = (global::App.FormFactory.ItemKind)global::App.ConstantProvider.c(3);
            questions.Text = question;
            // The labelPDF argument becomes Note, not a per-choice labelPDF; none of the choices
            // built here set labelPDF.
            questions.Note = labelPDF;
            questions.Choices = new global::App.FormFactory.Choix[]
            {
                new global::App.FormFactory.Choix
                {
                    ChoiceId = (global::App.FieldFlags)global::App.ConstantProvider.c(2),
                    title = global::App.StringResources.a(78898),
                    answerText = global::App.StringResources.a(79322),
                },
                new global::App.FormFactory.Choix
                {
                    ChoiceId = (global::App.FieldFlags)global::App.ConstantProvider.c(3),
                    title = global::App.StringResources.a(79313),
                    answerText = global::App.StringResources.a(79353),
                }
            };
            questions.Hint = global::App.StringResources.a(79348);
            questions.UpdateLabels(global::App.ConstantProvider.c(1) != 0);

            return questions;
        }

        public static Question CreateErrorPage2(global::App.ProjectReport user)
        {
            // All arguments are evaluated before CreateStatusPage runs, so user.State is read
            // twice here. A null user or State throws before any Question is allocated. The format
            // resource 78556 receives the label text at index 0 and the State's Hint at index 1.
            return CreateStatusPage(
                user,
                (NorveTor.Internal.EState)global::App.ConstantProvider.c(478),
                string.Format(global::App.StringResources.a(78556),user.State.GetLabelText(),user.State.Hint),
                global::App.StringResources.a(78564)
                );
        }

        public static Question CreateAddressPage(global::App.ProjectReport user)
        {
            var questions = new Question();

            // Text below appends the State's label text to resource 78795. Note and the four
            // choices come from fixed resources.
            questions.State = (NorveTor.Internal.EState)global::App.ConstantProvider.c(479);
            questions.Kind = (global::App.RecordState)global::App.ConstantProvider.c(464);
            questions.Layout = (global::App.FormFactory.ItemKind)global::App.ConstantProvider.c(0);
            // String concatenation treats a null operand as empty, so a null label text leaves
            // Text as just the resource string instead of throwing. A null user or State still
            // throws.
            questions.Text = global::App.StringResources.a(78795) + user.State.GetLabelText();
            questions.Note = global::App.StringResources.a(78477);

            // The explicit size 4 must match the initializer count, or the code fails to compile;
            // adding or removing a choice means changing this number too.
            questions.Choices = new global::App.FormFactory.Choix[4]
            {
                new global::App.FormFactory.Choix
                {
                    ChoiceId = (global::App.FieldFlags)global::App.ConstantProvider.c(2),
                    title = global::App.StringResources.a(78524),
                    answerText = global::App.StringResources.a(78457),
                },
                new global::App.FormFactory.Choix
                {
                    ChoiceId = (global::App.FieldFlags)global::App.ConstantProvider.c(3),
                    title = global::App.StringResources.a(78443),
                    answerText = global::App.StringResources.a(78351)
                },
                new global::App.FormFactory.Choix
                {
                    ChoiceId = (global::App.FieldFlags)global::App.ConstantProvider.c(5),
                    title = global::App.StringResources.a(78386),
                    answerText = global::App.StringResources.a(16373)
                },
                new global::App.FormFactory.Choix
                {
                    ChoiceId = (global::App.FieldFlags)global::App.ConstantProvider.c(7),
                    title = global::App.StringResources.a(78369),
                    answerText = global::App.StringResources.a(78800),

                }
            };
            questions.UpdateLabels(global::App.ConstantProvider.c(1) != 0);
            // This assignment comes after UpdateLabels, so it is the last write to that choice's
            // labelPDF before the page is returned. The index c(1) must lie between 0 and 3 for
            // this four-element array, or an IndexOutOfRangeException is thrown.
            questions.Choices[global::App.ConstantProvider.c(1)].labelPDF = global::App.StringResources.a(78745);

            return questions;
        }
        /// <summary>
        /// Takes no input, so every call builds the same two-choice page. The answerText resources
        /// 13081 and 8150 also appear on the intro, interests, details and closing pages, so
        /// editing those resources changes all of them.
        /// </summary>
        public static Question CreateConfirmPage3()
        {
            var questions = new Question();

            questions.State = (NorveTor.Internal.EState)global::App.ConstantProvider.c(439);
            questions.Kind = (global::App.RecordState)global::App.ConstantProvider.c(465);
            questions.Layout = (global::App.FormFactory.ItemKind)global::App.ConstantProvider.c(3);
            questions.Text = global::App.StringResources.a(78730);
            questions.Note = global::App.StringResources.a(78760);

            questions.Choices = new global::App.FormFactory.Choix[]
            {
                new global::App.FormFactory.Choix
                {
                    ChoiceId = (global::App.FieldFlags)global::App.ConstantProvider.c(2),
                    title = global::App.StringResources.a(5335),
                    answerText = global::App.StringResources.a(13081),
                },
                new global::App.FormFactory.Choix
                {
                    ChoiceId = (global::App.FieldFlags)global::App.ConstantProvider.c(3),
                    title = global::App.StringResources.a(78685),
                    answerText = global::App.StringResources.a(8150)
                }
            };

            return questions;
        }

        /// <summary>
        /// Every choice here sets Info. The first two share labelPDF resource 77854, and the third
        /// sets no labelPDF, leaving it at the Choix default. Hint is set at page level from
        /// resource 77735.
        /// </summary>
        public static Question CreateReviewPage2()
        {
            var questions = new Question();

            questions.State = (NorveTor.Internal.EState)global::App.ConstantProvider.c(480);
            questions.Kind = (global::App.RecordState)global::App.ConstantProvider.c(466);
            questions.Layout = (global::App.FormFactory.ItemKind)global::App.ConstantProvider.c(0);
            questions.Text = global::App.StringResources.a(77595);
            questions.Note = global::App.StringResources.a(77678);
            questions.Hint = global::App.StringResources.a(77735);
            questions.Choices = new global::App.FormFactory.Choix[]
            {
                new global::App.FormFactory.Choix
                {
                    ChoiceId = (global::App.FieldFlags)global::App.ConstantProvider.c(2),
                    title = global::App.StringResources.a(78698),
                    answerText = global::App.StringResources.a(78643),
                    Info = global::App.StringResources.a(78645),
                    labelPDF = global::App.StringResources.a(77854),
                },

                new global::App.FormFactory.Choix
                {
                    ChoiceId = (global::App.FieldFlags)global::App.ConstantProvider.c(3),
                    title = global::App.StringResources.a(77884),
                    answerText = global::App.StringResources.a(78282),
                    Info = global::App.StringResources.a(78285),
                    labelPDF = global::App.StringResources.a(77854)
                },
                new global::App.FormFactory.Choix
                {
                    ChoiceId = (global::App.FieldFlags)global::App.ConstantProvider.c(5),
                    title = global::App.StringResources.a(78097),
                    answerText = global::App.StringResources.a(78120),
                    Info = global::App.StringResources.a(77530)
                },
                new global::App.FormFactory.Choix
                {
                    ChoiceId = (global::App.FieldFlags)global::App.ConstantProvider.c(7),
                    title = global::App.StringResources.a(77387),
                    answerText = global::App.StringResources.a(77387),
                    Info = global::App.StringResources.a(77382),
                    labelPDF = global::App.StringResources.a(77793)
                }
            };
            return questions;


        }
        /// <summary>
        /// Three choices, each with a labelPDF. Resource 77793 is shared with the review page's
        /// last choice, and 77854 with its first two, so editing those resources affects both
        /// pages.
        /// </summary>
        public static Question CreateIntroPage3()
        {
            var questions = new Question();

            questions.State = (NorveTor.Internal.EState)global::App.ConstantProvider.c(481);
            questions.Kind = (global::App.RecordState)global::App.ConstantProvider.c(472);
            questions.Layout = (global::App.FormFactory.ItemKind)global::App.ConstantProvider.c(0);
            questions.Text = global::App.StringResources.a(76495);
            questions.Note = global::App.StringResources.a(77093);
            questions.Choices = new global::App.FormFactory.Choix[]
            {
                new global::App.FormFactory.Choix
                {
                    ChoiceId = (global::App.FieldFlags)global::App.ConstantProvider.c(2),
                    title = global::App.StringResources.a(77576),
                    answerText = global::App.StringResources.a(13081),
                    labelPDF = global::App.StringResources.a(77793)

                },
                new global::App.FormFactory.Choix
                {
                    ChoiceId = (global::App.FieldFlags)global::App.ConstantProvider.c(3),
                    title = global::App.StringResources.a(76973),
                    answerText = global::App.StringResources.a(77276),
                    labelPDF = global::App.StringResources.a(77258)
                },
                new global::App.FormFactory.Choix
                {
                    ChoiceId = (global::App.FieldFlags)global::App.ConstantProvider.c(5),
                    title = global::App.StringResources.a(77245),
                    answerText = global::App.StringResources.a(8150),
                    labelPDF = global::App.StringResources.a(77854)
                },
            };
            return questions;
        }

        /// <summary>
        /// Only the first choice sets allowMultiple, to true when c(1) is non-zero. The other three
        /// keep the Choix default for that flag.
        /// </summary>
        public static Question CreateInterestsPage()
        {
            var questions = new Question();

            questions.State = (NorveTor.Internal.EState)global::App.ConstantProvider.c(524);
            questions.Kind = (global::App.RecordState)global::App.ConstantProvider.c(473);
            // The Layout cast from c(2) is shared with CreateDetailsPage2. The other pages use
            // c(0), c(1) or c(3).
            questions.Layout = (global::App.FormFactory.ItemKind)global::App.ConstantProvider.c(2);
            questions.Text = global::App.StringResources.a(76423);
            questions.Note = global::App.StringResources.a(76649);
            questions.Choices = new global::App.FormFactory.Choix[]
           {
                new global::App.FormFactory.Choix
                {
                    ChoiceId = (global::App.FieldFlags)global::App.ConstantProvider.c(2),
                    title = global::App.StringResources.a(76293),
                    answerText = global::App.StringResources.a(8150),
                    allowMultiple = global::App.ConstantProvider.c(1) != 0
                },
                new global::App.FormFactory.Choix
                {
                    ChoiceId = (global::App.FieldFlags)global::App.ConstantProvider.c(3),
                    title = global::App.StringResources.a(76775),
                    answerText = global::App.StringResources.a(76677),
                },
                new global::App.FormFactory.Choix
                {
                    ChoiceId = (global::App.FieldFlags)global::App.ConstantProvider.c(5),
                    title = global::App.StringResources.a(76719),
                    answerText = global::App.StringResources.a(76719),
                },
                new global::App.FormFactory.Choix
                {
                    ChoiceId = (global::App.FieldFlags)global::App.ConstantProvider.c(7),
                    title = global::App.StringResources.a(76625),
                    answerText = global::App.StringResources.a(76670),

                }
           };
            return questions;
        }

        /// <summary>
        /// The report's State is read several times: once for the detail text used in Text, then
        /// again for the summary and action text of the second choice. Each read dereferences it
        /// again, so a null report or State throws before the Question is returned.
        /// </summary>
        public static Question CreateDetailsPage2(global::App.ProjectReport nom)
        {
            var questions = new Question();
            var prenom = nom.State.GetDetailText();

            questions.State = (NorveTor.Internal.EState)global::App.ConstantProvider.c(24);
            questions.Kind = (global::App.RecordState)global::App.ConstantProvider.c(471);
            questions.Layout = (global::App.FormFactory.ItemKind)global::App.ConstantProvider.c(2);
            // Resource 76571 is used as a format with a single argument at index 0; a higher index
            // would throw FormatException.
            questions.Text = string.Format(global::App.StringResources.a(76571),prenom);
            questions.Note = global::App.StringResources.a(75935);
            questions.Hint = global::App.StringResources.a(75544);
            // Choice ids run c(2), c(8), c(3), c(5), c(7), so array position and ChoiceId do not
            // follow the same order as on the other pages. Code that looks up a choice by index
            // would need to allow for this. The first two choices allow multiple selection, and
            // the last three share Info resource 75372.
            questions.Choices = new global::App.FormFactory.Choix[]
            {
                new global::App.FormFactory.Choix
                {
                    ChoiceId = (global::App.FieldFlags)global::App.ConstantProvider.c(2),
                    title = global::App.StringResources.a(75904),
                    answerText = global::App.StringResources.a(8150),
                    allowMultiple = global::App.ConstantProvider.c(1) != 0,
                    Info = global::App.StringResources.a(75848),
                },
                new global::App.FormFactory.Choix
                {
                    // Both the title and Info of this choice are formatted from report data. The
                    // title uses the summary text, and Info uses the action text from
                    // GetActionText, called with a bool that is true when c(2) is non-zero.
                    ChoiceId = (global::App.FieldFlags)global::App.ConstantProvider.c(8),
                    title = string.Format(global::App.StringResources.a(76188),nom.State.GetSummaryText()),
                    answerText = global::App.StringResources.a(76098),
                    allowMultiple = global::App.ConstantProvider.c(1) != 0,
                    Info = string.Format(global::App.StringResources.a(76155),nom.State.GetActionText(global::App.ConstantProvider.c(2) != 0)),
                },
                new global::App.FormFactory.Choix
                {
                    ChoiceId = (global::App.FieldFlags)global::App.ConstantProvider.c(3),
                    title = global::App.StringResources.a(75421),
                    answerText = global::App.StringResources.a(75390),
                    Info = global::App.StringResources.a(75372),
                },
                new global::App.FormFactory.Choix
                {
                    ChoiceId = (global::App.FieldFlags)global::App.ConstantProvider.c(5),
                    title = global::App.StringResources.a(75712),
                    answerText = global::App.StringResources.a(75648),
                    Info = global::App.StringResources.a(75372),
                },
                new global::App.FormFactory.Choix
                {
                    ChoiceId = (global::App.FieldFlags)global::App.ConstantProvider.c(7),
                    title = global::App.StringResources.a(75702),
                    answerText = global::App.StringResources.a(75626),
                    Info = global::App.StringResources.a(75372),
                }
           };

            return questions;
        }

        /// <summary>
        /// Takes no input and builds a fixed two-choice page. It reuses answerText resources 13081
        /// and 8150, the same pair used by CreateConfirmPage3.
        /// </summary>
        public static Question CreateClosingPage2()
        {
            var questions = new Question();

            questions.State = (NorveTor.Internal.EState)global::App.ConstantProvider.c(598);
            questions.Kind = (global::App.RecordState)global::App.ConstantProvider.c(474);
            // The Layout cast from c(3) matches the summary, status and confirm pages.
            questions.Layout = (global::App.FormFactory.ItemKind)global::App.ConstantProvider.c(3);
            questions.Text = global::App.StringResources.a(74855);
            questions.Note = global::App.StringResources.a(74914);
            questions.Choices = new global::App.FormFactory.Choix[]
           {
                new global::App.FormFactory.Choix
                {
                    ChoiceId = (global::App.FieldFlags)global::App.ConstantProvider.c(2),
                    title = global::App.StringResources.a(74838),
                    answerText = global::App.StringResources.a(13081)
                },
                new global::App.FormFactory.Choix
                {
                    ChoiceId = (global::App.FieldFlags)global::App.ConstantProvider.c(3),
                    title = global::App.StringResources.a(74867),
                    answerText = global::App.StringResources.a(8150)
                }
           };
            return questions;
        }
    }
}
