using System.Globalization;
using System.Runtime.CompilerServices;
using System.Xml.Linq;
using SyvoLio;
using Xunit;

namespace SyvoLio.Tests;

// Element names are the Strings.Lookup placeholders; the comments say what each one holds.
public class FlueCalculationTests
{
    // The example input of 001_SyvoLio/Example, found from this source file's place in the checkout.
    private static XElement ExampleInput([CallerFilePath] string thisFile = "")
    {
        return XElement.Load(Path.Combine(Path.GetDirectoryName(thisFile), "..", "..", "001_SyvoLio", "Example", "input.xml"));
    }

    // The example as a concentric system (operating mode 1): the supply air comes down the
    // annulus around the connecting flue (125 mm outside) and around the chimney (200 mm outside).
    private static XElement ConcentricInput()
    {
        XElement input = ExampleInput();
        input.Element("s17899").Value = "1";
        input.Element("s21801").Add(new XElement("s22122", 125), new XElement("s22109", 125), new XElement("s22173", 0.001));
        input.Element("s22247").Add(new XElement("s22663", 200), new XElement("s22109", 200), new XElement("s22173", 0.001));
        return input;
    }

    private static XElement Run(XElement input)
    {
        return XElement.Parse(new GestionCalcul().EffectuerTraitement(input.ToString()));
    }

    private static double Number(XElement element, params string[] path)
    {
        foreach (string name in path)
        {
            element = element.Element(name);
        }
        return double.Parse(element.Value, CultureInfo.InvariantCulture);
    }

    // Case 0 is the nominal load, case 1 the reduced load.
    private static XElement Case(XElement block, int index)
    {
        return block.Elements("s23217").Single(c => c.Element("s23204").Value == index.ToString());
    }

    [Fact]
    public void ExampleGivesMassFlowFallingTemperaturesAndVerdicts()
    {
        XElement output = Run(ExampleInput());

        // generator 1, nominal load: 24 kW at 91 % and 8.5 % CO2 of natural gas (fm1 3.75, fm2 0.053)
        double massFlow = Number(output, "s23086", "s23065", "s23166", "s23147");
        Assert.Equal((3.75 / 8.5 + 0.053) * 24 * 100 / 91 / 1000, massFlow, 6);

        for (int loadCase = 0; loadCase <= 1; loadCase++)
        {
            XElement section = Case(output.Element("s23294").Element("s23344").Element("s23340"), loadCase);
            XElement draught = Case(output.Element("s23382"), loadCase).Element("s23473");
            double sectionIn = Number(section, "s23303");
            double sectionOut = Number(section, "s23307");
            double chimneyOut = Number(draught, "s23589");
            Assert.True(sectionIn > sectionOut && sectionOut > chimneyOut && chimneyOut > 15, $"{sectionIn} {sectionOut} {chimneyOut}");
            Assert.Equal(sectionOut, Number(draught, "s23541"), 9);
            // draught available against draught needed, and its verdict (their difference)
            double available = Number(draught, "s23797");
            double needed = Number(draught, "s23792");
            XElement verdicts = Case(output.Element("s23857"), loadCase);
            Assert.True(available > needed);
            Assert.Equal(available - needed, Number(verdicts, "s23840"), 9);
        }
        // condensation verdict (inner wall less dew point): met at nominal load, not at reduced load
        Assert.True(Number(Case(output.Element("s23857"), 0), "s23895") > 0);
        Assert.True(Number(Case(output.Element("s23857"), 1), "s23895") < 0);
    }

    [Fact]
    public void ConcentricChimneyTakesTheReducedCo2AndEndsOnItsLastSectionThatHasALength()
    {
        XElement input = ConcentricInput();
        // no section outside
        input.Element("s22247").Element("s22380").Value = "0";

        XElement output = Run(input);

        // reduced load: 8 kW at 89 % and 7 % CO2
        XElement sections = output.Element("s23294").Element("s23344").Element("s23340");
        Assert.Equal((3.75 / 7 + 0.053) * 8 * 100 / 89 / 1000, Number(Case(sections, 1), "s23316"), 6);
        for (int loadCase = 0; loadCase <= 1; loadCase++)
        {
            double sectionOut = Number(Case(sections, loadCase), "s23307");
            double chimneyOut = Number(Case(output.Element("s23382"), loadCase).Element("s23473"), "s23589");
            Assert.True(sectionOut > chimneyOut && chimneyOut > 15, $"{sectionOut} {chimneyOut}");
        }
    }

    // An open connecting flue adds its air's dynamic pressure to the air supply loss; a terminal
    // one adds neither that nor a diameter-change loss.
    [Fact]
    public void ATerminalConnectingFlueLeavesItsExitLossOutOfTheAirSupplyLoss()
    {
        XElement terminal = ConcentricInput();
        terminal.Element("s21801").Add(new XElement("s22013", 1));

        double open = Number(Case(Run(ConcentricInput()).Element("s23382"), 0), "s23473", "s23798");
        double closed = Number(Case(Run(terminal).Element("s23382"), 0), "s23473", "s23798");

        Assert.True(closed < open, $"{closed} {open}");
    }

    [Fact]
    public void FrictionFactorOfARoughWallExceedsTheSmoothOne()
    {
        var model = new CalculationModel(new XElement("s23958"));
        double smooth = model.CalculateFrictionFactor(100, 100000, 0);
        double rough = model.CalculateFrictionFactor(100, 100000, 0.001);
        Assert.Equal(0.018, smooth, 3);
        Assert.Equal(0.038, rough, 3);
    }

    // A heat transfer coefficient has no jump at the velocities where its constant and its
    // base-10 log formula meet (types 1 to 6 at 1000, so none at 100 either).
    [Theory]
    [InlineData(1, 100)]
    [InlineData(7, 100)]
    [InlineData(12, 10)]
    public void HeatTransferCoefficientHasNoJumpAtItsThreshold(int surfaceType, double threshold)
    {
        var model = new CalculationModel(new XElement("s23958"));
        double below = model.EvaluateCoefficient(surfaceType, threshold, 1);
        double above = model.EvaluateCoefficient(surfaceType, threshold * 1.001, 1);
        Assert.Equal(below, above, 1);
    }

    // The -99 layer table (30 mm of air) is read at the temperature it is given: 100 falls on
    // its second row.
    [Fact]
    public void LayerTableIsReadAtTheTemperatureItIsGiven()
    {
        var model = new CalculationModel(new XElement("s23958"));
        Assert.Equal(0.101, model.LookupFactor(30, 100), 3);
    }

    [Fact]
    public void DraughtCheckFailsWhenTheChimneyIsTooShort()
    {
        XElement input = ExampleInput();
        XElement chimney = input.Element("s22247");
        chimney.Element("s22312").Value = "0.3";
        chimney.Element("s22274").Value = "0";
        chimney.Element("s22396").Value = "0";
        chimney.Element("s22380").Value = "0";

        XElement output = Run(input);

        Assert.True(Number(Case(output.Element("s23857"), 0), "s23840") < 0);
    }

    [Fact]
    public void SectionLinkedToAMissingSectionLeavesTheChimneyUncomputed()
    {
        XElement input = ExampleInput();
        // the connecting section flows into section 2, which the input does not hold
        input.Element("s21801").Element("s22022").Value = "2";

        XElement output = Run(input);

        Assert.Equal(0, Number(Case(output.Element("s23382"), 0), "s23473", "s23316"));
        Assert.DoesNotContain("s17211", output.ToString());
    }

    [Fact]
    public void MissingAirSupplyTakesTheDefaultAirSupplyLoss()
    {
        XElement input = ExampleInput();
        input.Element("s19453").Remove();

        XElement output = Run(input);

        Assert.Equal(4, Number(Case(output.Element("s23382"), 0), "s23473", "s23798"));
    }
}
