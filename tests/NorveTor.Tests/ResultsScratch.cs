using App;
using NorveTor.Internal;
using NorveTor.Public;
using NorveTor.Xaml;
using Xamarin.Forms;
using Xunit;
using Xunit.Abstractions;

namespace NorveTor.Tests
{
    [Collection("app")]
    public class ResultsScratch
    {
        readonly ITestOutputHelper o;
        public ResultsScratch(LocalDatabase database, ITestOutputHelper o) { this.o = o; }

        [Fact]
        public void Explore8()
        {
            MainApp app = MainApp.GetInstance();
            app.accountType = StringTable.ConfigText32;
            var report = new ProjectReport { Dossier = new DossierClient("M1", "75001", "Paris", DossierClient.EnumPays.FRANCE) };
            report.Dossier.save(true);
            app.clientState = report;
            var step = new InstallerPipeline { Session = report };
            StateTracker state = new StateTracker(EState.NONE);
            var answered = new List<FormFactory.Question>();
            for (int i = 0; i < 10; i++)
            {
                StateTracker next = QuestionPageHelper.CollectStates(step.Session, step.ResolveNext(state), ref answered);
                o.WriteLine("next: " + string.Join(",", next.GetStates(true).Select(s => (int)s)));
                var qs = next.GetStates(false).Where(s => (int)s >= ConstantProvider.c(43)).ToList();
                foreach (var q in qs) { var d = QuestionView.Create(q, report).questionData; report.SetField(d.Kind, d.Choices?.FirstOrDefault()?.ChoiceId ?? (FieldFlags)1, "1"); answered.Add(d);}
                if (qs.Count == 0) { 
                    try { var p = new AnswersPageChap8(step, next, answered); o.WriteLine("chap8 ok"); } catch (Exception e) { o.WriteLine("CHAP8 " + e.Message); }
                }
                state = next;
            }
        }
    }
}
