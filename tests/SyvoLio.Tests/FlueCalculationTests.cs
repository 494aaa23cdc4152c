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
