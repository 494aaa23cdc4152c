using System;

internal partial class CalculationModel
{
    /// <summary>
    /// Darcy friction factor of a duct, diameter in millimetres and roughness in metres. Laminar
    /// flow (Re below 2300) gives 64/Re. Otherwise the Colebrook equation
    /// 1/sqrt(psi) = -2 log10(2.51/(Re sqrt(psi)) + r/(3.71 D)) is solved by repeated
    /// substitution; a roughness of 0 gives the smooth-wall value, about 0.018 at Re 100000. No
    /// flow (Re of 0 or less) gives 0.
    /// </summary>
    public double CalculateFrictionFactor(double diameter, double reynolds, double roughness)
    {
        if (reynolds <= 0d)
        {
            return 0d;
        }
        if (reynolds < 2300d)
        {
            return 64d / reynolds;
        }
        double relativeRoughness = roughness / (3.71 * diameter / 1000d);
        // x stands for 1/sqrt(psi); 7.0 (psi about 0.02) is the starting guess.
        double x = 7d;
        for (int iteration = 1; iteration <= 50; iteration++)
        {
            double next = -2d * Math.Log10(2.51 * x / reynolds + relativeRoughness);
            if (Abs(next - x) < 1e-10)
            {
                x = next;
                break;
            }
            x = next;
        }
        return 1d / (x * x);
    }

    /// <summary>
    /// Despite its name, the specific heat capacity of the flue gas in J/(kg K) at temperature t in
    /// degrees Celsius and CO2 content in percent: (1011 + 0.05 t + 0.0003 t^2 + (fc0 + fc1 t +
    /// fc2 t^2) CO2) / (1 + fc3 CO2), with the fuel's coefficients fc0 to fc3 held in
    /// Atmosphere.Parameter05 to Parameter08. Natural gas at 100 and 8.8 percent gives about 1097.
    /// </summary>
    public double CalculateCorrectedViscosity(double temperature, double carbonDioxide)
    {
        double air = 1011d + 0.05 * temperature + 0.0003 * Math.Pow(temperature, 2d);
        double fuel = Atmosphere.Parameter05 + Atmosphere.Parameter06 * temperature + Atmosphere.Parameter07 * Math.Pow(temperature, 2d);
        return (air + fuel * carbonDioxide) / (1d + Atmosphere.Parameter08 * carbonDioxide);
    }

    /// <summary>
    /// Despite its name, the specific heat capacity of air in J/(kg K) at temperature t in degrees
    /// Celsius: the flue-gas formula with no CO2, 1011 + 0.05 t + 0.0003 t^2.
    /// </summary>
    public double CalculateQuarticCorrection(double temperature)
    {
        return CalculateCorrectedViscosity(temperature, 0d);
    }

    /// <summary>
    /// Flue-gas mass flow in kg/s. An open fireplace (mode 1) draws through its opening: xi is the
    /// opening area in m2 (width and height in mm), omicron the mass flow per m2 of opening in
    /// g/s, and a known mass flow in g/s takes the place of their product. Any other appliance
    /// takes a known mass flow in g/s when one is given, and otherwise (fm1 / CO2 + fm2) QF in g/s
    /// from the fuel's fm1 and fm2 (Atmosphere.Parameter01 and Parameter02), with the heat input
    /// QF = Q 100 / efficiency from the heat output Q in kW and the efficiency in percent; a zero
    /// efficiency takes the heat output as the heat input.
    /// </summary>
    public double CalculateVelocityHeadFactor(int mode, double heatOutput, double efficiency, double carbonDioxide, double knownMassFlow, double openingWidth, double openingHeight, double openingFactor, double openingMassFlow, ref double xi, ref double omicron)
    {
        double massFlow;
        xi = 0d;
        omicron = 0d;
        if (mode == 1)
        {
            xi = openingWidth / 1000d * (openingHeight / 1000d);
            omicron = openingFactor;
            if (openingMassFlow != 0d)
            {
                massFlow = openingMassFlow;
            }
            else
            {
                massFlow = omicron * xi;
            }
        }
        else if (knownMassFlow != 0d)
        {
            massFlow = knownMassFlow;
        }
        else
        {
            double heatInput = heatOutput;
            if (efficiency > 0d)
            {
                heatInput = heatOutput * 100d / efficiency;
            }
            massFlow = (Atmosphere.Parameter01 / carbonDioxide + Atmosphere.Parameter02) * heatInput;
        }
        return massFlow / 1000d;
    }

    /// <summary>
    /// Temperature drop of the flue gas over a connecting-flue section that runs through air at a
    /// fixed temperature, chosen by the section's Steps as in operating mode 3: 0 the boiler room,
    /// 1 outside, 2 the heated zone, 3 the unheated zone.
    /// </summary>
    public double ComputeEffectiveDemand(double temperature, double carbonDioxide, Node node, double massFlow, int step)
    {
        double surroundings;
        switch (node.Steps)
        {
            case 1:
                surroundings = settings.BaseTemperature == 0d ? 15d : settings.BaseTemperature;
                break;
            case 2:
                surroundings = settings.StageTemperature2;
                break;
            case 3:
                surroundings = settings.StageTemperature3;
                break;
            default:
                surroundings = settings.ReferenceTemperature == 0d ? 15d : settings.ReferenceTemperature;
                break;
        }
        return ComputeSectionDrop(temperature, surroundings, carbonDioxide, node, massFlow, step);
    }

    /// <summary>
    /// Temperature drop of the flue gas over a connecting-flue section cooled by the supply air
    /// around it: the mean air temperature of the previous pass when there is one, else the air
    /// temperature given.
    /// </summary>
    public double ComputePipeResidual(double temperature, double airTemperature, double carbonDioxide, Node node, double massFlow, int channel, int loadCase, int step, double meanTemperature)
    {
        double surroundings = meanTemperature != 0d ? meanTemperature : airTemperature;
        return ComputeSectionDrop(temperature, surroundings, carbonDioxide, node, massFlow, step);
    }

    /// <summary>
    /// Cooling of a section as for the chimney: K = U k L / (m cp) from ComputeFlowRate, outlet
    /// temperature Tu + (Te - Tu) e^-K, with the mean gas temperature refined over three passes.
    /// A section without length or flow loses nothing.
    /// </summary>
    private double ComputeSectionDrop(double temperature, double surroundings, double carbonDioxide, Node node, double massFlow, int step)
    {
        if (massFlow == 0d || node.SegmentLength == 0d)
        {
            return 0d;
        }
        double area = ComputeFlowArea(node.Dimension1 / 1000d, node.Dimension2 / 1000d, node.ShapeFactor);
        double meanTemperature = temperature;
        double coolingFactor = 0d;
        double innerCoefficient = 0d;
        for (int pass = 1; pass <= 3; pass++)
        {
            double density = ComputeVelocity(settings.State.Pressure, meanTemperature, carbonDioxide, settings.MediumType);
            double velocity = Ratio(massFlow, area, density);
            coolingFactor = ComputeFlowRate(node.Dimension1 / 1000d, node.Dimension2 / 1000d, node.Diameter / 1000d, node.WallThickness / 1000d, node.Conductivity, 0d, 0d, 0d, 0d, meanTemperature, node.Alpha, node.SegmentLength, 0d, 0d, massFlow, velocity, carbonDioxide, step, 0d, ref innerCoefficient);
            meanTemperature = ComputeExponentialBlend(surroundings, temperature, coolingFactor);
        }
        return temperature - ComputeExponentialDecay(surroundings, temperature, coolingFactor);
    }

    /// <summary>
    /// Connecting-flue solver for one case (section, direction, variant): fills each node's cells
    /// (mass flow, flow area, inlet, mean and outlet temperatures, densities and velocities),
    /// mixing the flows where sections join, and hands the chimney its inlet temperature
    /// (PressureGrid), the outlet node (State.Count) and that node's sizes (State.Stress and Strain,
    /// with the air duct around it in Viscosity and Porosity). pressure receives the loss
    /// coefficient that the outlet node passes on to the chimney. Returns 1 on success, 0 when no
    /// section reaches the chimney or a link points to a section that is not there.
    /// </summary>
    public double SolveNetwork(int section, int direction, int stage, bool adjusting, int variant, double first, double second, double third, int iteration, ref double pressure)
    {
        double carbonDioxide;
        int outletNode = 0;
        pressure = 0d;
        // The CO2 content follows channel 1, as in ComputeSectionState.
        if (Channels[1].StateMode == 1)
        {
            carbonDioxide = Channels[1].FixedCoefficient;
        }
        else
        {
            carbonDioxide = direction == 1 ? Channels[1].CoefficientNominal : Channels[1].CoefficientReduced;
            if (carbonDioxide == 0d)
            {
                carbonDioxide = EvaluateCoefficient(settings.AtmosphereIndex, direction == 1 ? Channels[1].FlowNominal : Channels[1].FlowReduced, Channels[1].CoefficientIndex);
            }
        }
        for (int node = 1; node <= nodeCount; node++)
        {
            nodes[node].Cells[section, direction, variant].Diameter = 0d;
            nodes[node].Cells[section, direction, variant].Length = 0d;
            nodes[node].Cells[section, direction, variant].Span = 0d;
            nodes[node].Cells[section, direction, variant].Radius = ComputeFlowArea(nodes[node].Dimension1 / 1000d, nodes[node].Dimension2 / 1000d, nodes[node].ShapeFactor);
        }
        // Each appliance's mass flow runs down its chain of sections to the chimney.
        for (int node = 1; node <= nodeCount; node++)
        {
            int channel = nodes[node].ChannelIndex;
            if (channel != 0 && (section == 0 || section == channel))
            {
                double massFlow;
                if (stage == 1)
                {
                    massFlow = direction == 1 ? Channels[channel].Parameters[section].Alpha : Channels[channel].Parameters[section].Beta;
                }
                else
                {
                    massFlow = direction == 1 ? Channels[channel].Parameters[section].Epsilon : Channels[channel].Parameters[section].Zeta;
                }
                int next = node;
                int steps = 0;
                while (next != 0)
                {
                    // A link past the last section, or a chain longer than the node list (a loop),
                    // leaves the network without a way to the chimney.
                    if (next > nodeCount || steps > nodeCount)
                    {
                        return 0d;
                    }
                    nodes[next].Cells[section, direction, variant].Diameter = nodes[next].Cells[section, direction, variant].Diameter + massFlow;
                    if (nodes[next].Kernel.Iterations == 0)
                    {
                        outletNode = next;
                    }
                    next = nodes[next].Kernel.Iterations;
                    steps++;
                }
            }
        }
        if (outletNode == 0)
        {
            return 0d;
        }
        // Sections are solved in sweeps: a section is solved once every section feeding it is.
        bool[] solved = new bool[nodeCount + 1];
        int remaining;
        bool progress;
        do
        {
            remaining = 0;
            progress = false;
            for (int node = 1; node <= nodeCount; node++)
            {
                if (solved[node] || nodes[node].Cells[section, direction, variant].Diameter == 0d)
                {
                    continue;
                }
                Cell2 cell = nodes[node].Cells[section, direction, variant];
                double inletTemperature;
                int channel = nodes[node].ChannelIndex;
                if (channel != 0)
                {
                    if (Channels[channel].StateMode == 1)
                    {
                        inletTemperature = Channels[channel].FixedTemperature;
                    }
                    else
                    {
                        inletTemperature = direction == 1 ? Channels[channel].TemperatureNominal : Channels[channel].TemperatureReduced;
                    }
                }
                else
                {
                    // Flows that join are mixed by their heat capacity flows.
                    bool ready = true;
                    for (int feeder = 1; feeder <= nodeCount; feeder++)
                    {
                        if (nodes[feeder].Kernel.Iterations == node && nodes[feeder].Cells[section, direction, variant].Diameter != 0d && !solved[feeder])
                        {
                            ready = false;
                        }
                    }
                    if (!ready || cell.Span == 0d)
                    {
                        remaining++;
                        continue;
                    }
                    inletTemperature = cell.Length / cell.Span;
                }
                cell.Area = inletTemperature;
                cell.Thickness = ComputeEffectiveDemand(cell.Area, carbonDioxide, nodes[node], cell.Diameter, variant);
                cell.Perimeter = cell.Area - cell.Thickness;
                cell.Height = (cell.Area + cell.Perimeter) / 2d;
                cell.Width = ComputeVelocity(settings.State.Pressure, cell.Height, carbonDioxide, settings.MediumType);
                cell.Wavelength = ComputeVelocity(settings.State.Pressure, cell.Area, carbonDioxide, settings.MediumType);
                cell.Damping = ComputeVelocity(settings.State.Pressure, cell.Perimeter, carbonDioxide, settings.MediumType);
                cell.Slope = Ratio(cell.Diameter, cell.Radius, cell.Width);
                cell.Stiffness = Ratio(cell.Diameter, cell.Radius, cell.Wavelength);
                cell.Inertia = Ratio(cell.Diameter, cell.Radius, cell.Damping);
                solved[node] = true;
                progress = true;
                int downstream = nodes[node].Kernel.Iterations;
                if (downstream != 0)
                {
                    double capacityFlow = cell.Diameter * CalculateCorrectedViscosity(cell.Perimeter, carbonDioxide);
                    nodes[downstream].Cells[section, direction, variant].Length = nodes[downstream].Cells[section, direction, variant].Length + cell.Perimeter * capacityFlow;
                    nodes[downstream].Cells[section, direction, variant].Span = nodes[downstream].Cells[section, direction, variant].Span + capacityFlow;
                }
            }
        }
        while (remaining > 0 && progress);
        if (!solved[outletNode])
        {
            return 0d;
        }
        settings.State.PressureGrid[section, direction, variant] = nodes[outletNode].Cells[section, direction, variant].Perimeter;
        settings.State.Count = outletNode;
        settings.State.Stress = nodes[outletNode].Dimension1;
        settings.State.Strain = nodes[outletNode].Dimension2;
        settings.State.Viscosity = nodes[outletNode].Gamma;
        settings.State.Porosity = nodes[outletNode].Delta;
        ComputeBranchHead(nodes, outletNode, section, direction, variant, false, 0d, 0d, ref pressure, false);
        return 1d;
    }
}
