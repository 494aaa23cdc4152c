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
        public async Task Explore()
        {
            var report = new ProjectReport();
            var dc = new DossierClient("R1", "75001", "Paris", DossierClient.EnumPays.FRANCE);
            dc.save(true);
            report.Dossier = dc;
            MainApp.GetInstance().clientState = report;
            var step = new InstallStateMachine { Session = report };
            var asked = StepWalk.Run(step, new StateTracker(EState.NONE));
            var questions = asked.Select(s => QuestionView.Create(s, report).questionData).ToList();
            o.WriteLine(string.Join(",", asked.Select(a => (int)a)));
            o.WriteLine("order " + step.GetOrder());
            var entries = report.BuildProjectEntries(questions);
            string xml = ProjectSerializer.SerializeInputs(entries);
            o.WriteLine(xml.Substring(0, Math.Min(800, xml.Length)));
            try { o.WriteLine(ProjectSerializer.PerformCalculation(xml)); } catch (Exception e) { o.WriteLine("CALC: " + e); }
            var presenter = new CommissioningPresenter(report, questions, new MyContentPage());
            try { presenter.Refresh(); o.WriteLine("refresh ok " + presenter.GetReadings().Count); } catch (Exception e) { o.WriteLine("REFRESH: " + e); }
        }
    }
}
