using App;
using NorveTor.Internal;
using NorveTor.Public;
using Xunit;

namespace NorveTor.Tests
{
    [Collection("app")]
    public class QuestionViewTests
    {
        public QuestionViewTests(LocalDatabase database) { }

        /// <summary>
        /// The cases whose builder serves another case too and answers with that one's state
        /// (QuestionView.Create: 4 and 6, 322 and 724, 48 and 601, 171, 599 and 600), and the
        /// offsets that have no case.
        /// </summary>
        static readonly int[] Skipped = { 6, 322, 599, 600, 601, 9, 684, 718 };

        [Fact]
        public void TheQuestionBuiltForAStateAnswersToThatState()
        {
            // A report where every record, the appliance's figures and the signed-in user hold a
            // value, as the builders read them.
            var report = new ProjectReport { Dossier = new DossierClient("M1", "75001", "Paris", DossierClient.EnumPays.FRANCE), Appliance = new AppareilBDD() };
            foreach (var property in typeof(AppareilBDD).GetProperties().Where(p => p.PropertyType == typeof(string) && p.CanWrite))
                property.SetValue(report.Appliance, "1");
            for (int kind = 0; kind < report.Slots.Length; kind++)
                report.SetField((RecordState)kind, (FieldFlags)ConstantProvider.c(2), "1", "1", "1");
            SqliteDatabase.Connection.InsertOrReplace(new User { IdServer = ConstantProvider.c(2), nom = "Martin" });

            for (int offset = 0; offset <= 761; offset++)
            {
                if (Skipped.Contains(offset))
                    continue;
                var state = (EState)(ConstantProvider.c(43) + offset);

                Assert.Equal(state, QuestionView.Create(state, report, "1").GetState());
            }
        }

        [Fact]
        public void TheTutorialAfterTheFirstSynchronisationIsOneTheTutorialPageHandles()
        {
            Assert.Equal(EState.welcomeInstall, QuestionView.Create((EState)ConstantProvider.c(756), null).GetState());
        }
    }
}
