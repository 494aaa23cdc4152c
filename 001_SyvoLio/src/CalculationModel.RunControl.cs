/*
 * Runs one calculation pass and supplies the lookup and formula helpers it relies on. Run sets the
 * working temperature and pressure, loads the atmosphere profile and calls Solve. It then lists
 * nodes that have no parent and calls BuildLinks to write each channel's node and upstream paths
 * as separator-terminated strings. Only after that does it call EvaluateFeasibility for every
 * section, direction and variant. EvaluateStage reads those paths back from each channel and node
 * cell. Initialize seeds a default case with one channel and one node attached to it.
 */
using System;

internal partial class CalculationModel
{
    /// <summary>
    /// Stage is fixed at 1 and adjusting at false, so EvaluateFeasibility always sums Alpha or Beta
    /// here and never Epsilon or Zeta.
    /// </summary>
    public void Run()
    {
        int sectionCount;
        int stage = 1;
        bool adjusting = false;
        // A zero input means no temperature was entered, so 1.5 is used in its place.
        if (settings.TemperatureInput == 0d)
        {
            settings.State.Temperature = 1.5;
        }
        else
        {
            settings.State.Temperature = settings.TemperatureInput;
        }
        settings.State.Pressure = ComputePressure(settings.Altitude, 15d);
        LoadAtmosphereProfile(settings.AtmosphereIndex);
        // Both messages are cleared before Solve so that only text from this run is left
        // afterwards.
        errorMessage = "";
        errorMessage2 = "";
        // With a single channel only section 0 is evaluated. With N channels, sections 0 to N are
        // evaluated, where section 0 combines all channels and section k covers channel k alone.
        if (settings.ChannelCount == 1)
        {
            sectionCount = 0;
        }
        else
        {
            sectionCount = settings.ChannelCount;
        }
        Solve(sectionCount);
        // Builds a list of every node whose parent index (Kernel.Iterations) is zero, each
        // followed by the Lookup(17093) separator. For example, root nodes 1 and 4 give "1",
        // separator, "4", separator.
        Ambient.Label = "";
        for (int i = 1; i <= nodeCount; i++)
        {
            if (nodes[i].Kernel.Iterations == 0)
            {
                Ambient.Label = Ambient.Label + i.ToString() + Strings.Lookup(17093);
            }
        }
        // The paths must be rebuilt before the loop below, because EvaluateStage splits them
        // during feasibility checks.
        BuildLinks();
        for (int section = 0; section <= sectionCount; section++)
        {
            for (int direction = 1; direction <= 2; direction++)
            {
                for (int variant = 1; variant <= 2; variant++)
                {
                    EvaluateFeasibility(section, direction, stage, adjusting, variant);
                }
            }
        }
    }

    /// <summary>
    /// Follows plain double division, so a zero product gives infinity, or NaN when value is also
    /// zero.
    /// </summary>
    public double Ratio(double value, double first, double second)
    {
        return value / (first * second);
    }

    /// <summary>
    /// Channels and nodes are indexed from 1. Node 1 is bound to channel 1 and has parent index 0,
    /// which makes it a root in BuildLinks and lists it in Run's label.
    /// </summary>
    public void Initialize()
    {
        settings.Altitude = 150d;
        settings.AtmosphereIndex = 9;
        settings.ChannelCount = 1;
        settings.ReferenceTemperature = 15d;
        nodeCount = 1;
        settings.PressureMode = 0;
        Channels[1].CoefficientNominal = 10d;
        Channels[1].Diameter = 180d;
        Channels[1].SecondaryLoss = 0d;
        Channels[1].PrimaryLoss = 0d;
        Channels[1].FlowReduced = 0d;
        Channels[1].TemperatureReduced = 105d;
        Channels[1].FactorReduced = 0d;
        Channels[1].FactorNominal = 89d;
        Channels[1].TemperatureNominal = 185d;
        Channels[1].CoefficientReduced = 0d;
        Channels[1].CoefficientIndex = 1;
        Channels[1].LimitNominal = 0d;
        Channels[1].FlowNominal = 49.17;
        nodes[1].Name = Strings.Lookup(17091);
        nodes[1].Quantity = 1;
        nodes[1].ChannelIndex = 1;
        nodes[1].SegmentLength = 180d;
        nodes[1].Dimension2 = 0d;
        nodes[1].Dimension1 = 180d;
        nodes[1].Beta = 0d;
        nodes[1].EndLoss = 0.4;
        nodes[1].AdditionalLoss = 0d;
        nodes[1].Kernel.Iterations = 0;
        nodes[1].Kernel.Retries = 1;
        nodes[1].Kernel.Precision = 1;
        nodes[1].Alpha = 0.002;
        Ambient.Offset = 180d;
        Ambient.Minimum = 32d;
        Ambient.Maximum = 0.06;
        Ambient.Density = 0d;
        Ambient.Height = 10d;
        Ambient.Padding = 0d;
        Ambient.Depth = 0d;
        Ambient.Margin = 0d;
        Ambient.Bias = 0.002;
        Ambient.Index = 1;
    }

    /// <summary>
    /// Returns a table value by ratio band and by whether angle is at least 30. Kinds other than 1
    /// or 2 return 0. For example, kind 1 with ratio 0.9 and angle 45 falls in the 0.75 to 1 band
    /// and returns 0.3. For kind 1, ratios of 1.5 and above ignore the angle.
    /// </summary>
    public double GetFactor(int kind, double ratio, double angle)
    {
        double factor = 0d;
        switch (kind)
        {
            case 1:
                if (ratio < 0.75)
                {
                    factor = angle >= 30d ? 0.6 : 1d;
                }
                else if (ratio < 1d)
                {
                    factor = angle >= 30d ? 0.3 : 0.4;
                }
                else if (ratio < 1.5)
                {
                    factor = angle >= 30d ? 0.2 : 0.3;
                }
                else if (ratio < 2d)
                {
                    factor = 0.2;
                }
                else
                {
                    factor = 0.1;
                }
                break;
            case 2:
                if (ratio < 0.75)
                {
                    factor = angle >= 30d ? 1d : 1.2;
                }
                else if (ratio < 1d)
                {
                    factor = angle >= 30d ? 0.4 : 0.5;
                }
                else if (ratio < 1.5)
                {
                    factor = angle >= 30d ? 0.25 : 0.3;
                }
                else
                {
                    factor = 0.2;
                }
                break;
        }
        return factor;
    }

    /// <summary>
    /// Only the RateOverride setting affects the result: a nonzero override is returned, and
    /// otherwise the result is 0.3.
    /// </summary>
    public double GetRate(int kind, double first, double second, double third)
    {
        if (settings.RateOverride != 0d)
        {
            return settings.RateOverride;
        }
        return 0.3;
    }

    /// <summary>
    /// For kinds 1 to 3, a nonzero setting replaces the default. Kinds outside 1 to 5 return 0.
    /// </summary>
    public double GetCoefficient(int kind, double angle)
    {
        double coefficient = 0d;
        switch (kind)
        {
            case 1:
                coefficient = settings.CoefficientA != 0d ? settings.CoefficientA : 0.15;
                break;
            case 2:
                coefficient = settings.CoefficientB == 0d ? 0.3 : settings.CoefficientB;
                break;
            case 3:
                coefficient = settings.CoefficientC == 0d ? 0.4 : settings.CoefficientC;
                break;
            case 4:
                // A zero CoefficientD gives 0.3. When it is nonzero, the angle chooses 0.5 or 0.7,
                // and CoefficientD's own value is not returned.
                if (settings.CoefficientD == 0d)
                {
                    coefficient = 0.3;
                }
                else
                {
                    coefficient = angle >= 30d ? 0.5 : 0.7;
                }
                break;
            case 5:
                coefficient = angle >= 30d ? 1.2 : 1.6;
                break;
        }
        return coefficient;
    }

    public double ComputeDerivative(double angle, int kind, double unused, double mainFlow, double branchFlow, double unusedSecond, double branchArea, double mainArea)
    {
        double result;
        // A zero main area falls back to the branch area, which makes areaRatio 1 so that the (1 -
        // 1/areaRatio) terms vanish.
        if (mainArea == 0d)
        {
            mainArea = branchArea;
        }
        // Prevents division by zero in flowRatio. A zero main flow gives a result of 0.
        if (mainFlow == 0d)
        {
            return 0d;
        }
        double flowRatio = branchFlow / mainFlow;
        double areaRatio = branchArea / mainArea;
        // Kind 0 and any nonzero kind use different constants (0.03 against -0.92) and different
        // area terms. The last line of each branch is the same.
        if (kind == 0)
        {
            result = 0.03 * Math.Pow(1d - flowRatio, 2d);
            result -= Math.Pow(flowRatio, 2d) * (1d + 1.62 * (areaRatio * CosineOfDegrees(angle) - 1d) - 0.38 * (1d - Math.Pow(areaRatio, -1d)));
            result += (2d - Math.Pow(areaRatio, -1d)) * flowRatio * (1d - flowRatio);
        }
        else
        {
            result = -0.92 * Math.Pow(1d - flowRatio, 2d);
            result -= Math.Pow(flowRatio, 2d) * (1.2 * (areaRatio * CosineOfDegrees(angle) - 1d) + 0.8 * (1d - Math.Pow(areaRatio, 2d)) - (1d - Math.Pow(areaRatio, -1d)) * areaRatio * CosineOfDegrees(angle));
            result += (2d - Math.Pow(areaRatio, -1d)) * flowRatio * (1d - flowRatio);
        }
        return result;
    }

    /// <summary>
    /// Result is 0 if no channel from 2 upward has a Period differing from its Phase by more than
    /// 0.11. Otherwise the sign comes from the last such channel: 1 when available exceeds Phase +
    /// upstreamOffset + allowance, and -1 otherwise.
    /// </summary>
    public int EvaluateStage(int section, int direction, int variant, double target, double available, double allowance, int step)
    {
        int result = 0;
        double mass = settings.State.Mass;
        // The first pass fills InitialWeights and BiasTerms for every channel, including channel
        // 1. The later pass reads them only for channels 2 and up.
        for (int channel = 1; channel <= settings.ChannelCount; channel++)
        {
            Channels[channel].Parameters[section].InitialWeights[direction] = ResolveLimit(section, direction, variant, mass);
            if (direction == 1)
            {
                Channels[channel].Parameters[section].BiasTerms[direction] = EvaluatePolynomial(Channels[channel].PrimaryLoss, Channels[channel].Parameters[0].Alpha, Channels[channel].Parameters[section].Epsilon, Channels[channel].Parameters[section].Alpha, Channels[channel].Constant);
            }
            else
            {
                Channels[channel].Parameters[section].BiasTerms[direction] = EvaluatePolynomial(Channels[channel].SecondaryLoss, Channels[channel].Parameters[0].Beta, Channels[channel].Parameters[section].Zeta, Channels[channel].Parameters[section].Beta, Channels[channel].Constant);
            }
        }
        for (int channel = 2; channel <= settings.ChannelCount; channel++)
        {
            int node;
            double pathOffset = 0d;
            // Paths end with a separator, so Split leaves an empty last element. That is why the
            // loops stop at Length - 2.
            string[] nodePath = Channels[channel].NodePath.Split(Strings.Lookup(17093));
            for (int k = 0; k <= nodePath.Length - 2; k++)
            {
                node = ConversionHelper.ConvertOrDefault<int>(nodePath[k], 0);
                pathOffset += nodes[node].Cells[section, direction, variant].Offset;
                if (k == 0)
                {
                    Channels[channel].Parameters[section].Coefficients[step] = nodes[node].Cells[section, direction, variant].Diameter;
                }
            }
            // Negative bias terms are clamped to zero for Scales and Multipliers. Phase, set
            // further down, uses the unclamped term.
            double bias = Channels[channel].Parameters[section].BiasTerms[direction] >= 0d ? Channels[channel].Parameters[section].BiasTerms[direction] : 0d;
            Channels[channel].Parameters[section].Scales[step] = Channels[channel].Parameters[section].InitialWeights[direction] + bias;
            string[] downstreamPath = Channels[channel].DownstreamPath.Split(Strings.Lookup(17093));
            for (int k = 0; k <= downstreamPath.Length - 2; k++)
            {
                node = ConversionHelper.ConvertOrDefault<int>(downstreamPath[k], 0);
                Channels[channel].Parameters[section].Scales[step] = Channels[channel].Parameters[section].Scales[step] + nodes[node].Cells[section, direction, variant].Offset;
                if (k == downstreamPath.Length - 2)
                {
                    Channels[channel].Parameters[section].Offsets[step] = nodes[node].Cells[section, direction, variant].Diameter;
                }
            }
            string[] upstreamPath = Channels[channel].UpstreamPath.Split(Strings.Lookup(17093));
            // The first upstream entry is the node's direct parent, as written by BuildLinks, so
            // Phase and Period are stored on that parent's cell.
            node = ConversionHelper.ConvertOrDefault<int>(upstreamPath[0], 0);
            nodes[node].Cells[section, direction, variant].Phase = Channels[channel].Parameters[section].InitialWeights[direction] + Channels[channel].Parameters[section].BiasTerms[direction] + pathOffset;
            Channels[channel].Parameters[section].Multipliers[step] = Channels[channel].Parameters[section].InitialWeights[direction] + bias + pathOffset;
            double upstreamOffset = 0d;
            // Sums the offsets of every node on the upstream path, so Period is the target minus
            // the total upstream offset.
            for (int k = upstreamPath.Length - 2; k >= 0; k--)
            {
                int upstreamNode = ConversionHelper.ConvertOrDefault<int>(upstreamPath[k], 0);
                upstreamOffset += nodes[upstreamNode].Cells[section, direction, variant].Offset;
            }
            nodes[node].Cells[section, direction, variant].Period = target - upstreamOffset;
            if (Abs(nodes[node].Cells[section, direction, variant].Period - nodes[node].Cells[section, direction, variant].Phase) > 0.11)
            {
                if (available > nodes[node].Cells[section, direction, variant].Phase + upstreamOffset + allowance)
                {
                    result = 1;
                }
                else
                {
                    result = -1;
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Only c0, c2 and c4 are ever set, so the result is a polynomial in ratio with powers 0, 2 and
    /// 4. For example, with category 2, nonzero current, coefficient 0.5, constant 0.1, value 2 and
    /// reference 1: ratio is 2, c2 is 0.6, and the result is 2.4. Under category 1, c0 becomes -0.1
    /// and the result is 2.3.
    /// </summary>
    public double EvaluatePolynomial(double coefficient, double reference, double value, double current, double constant)
    {
        // A zero reference returns 0 to avoid dividing by it.
        if (reference == 0d)
        {
            return 0d;
        }
        double ratio = value / reference;
        double c0 = 0d;
        double c1 = 0d;
        double c2 = 0d;
        double c3 = 0d;
        double c4 = 0d;
        if (current != 0d)
        {
            // Categories 3 and 4 leave out the constant. With nonzero current they put the
            // coefficient on the fourth power instead of the square.
            if (Atmosphere.Category == 3 | Atmosphere.Category == 4)
            {
                c4 = coefficient;
            }
            else
            {
                if (Atmosphere.Category == 1)
                {
                    c0 = -constant;
                }
                c2 = coefficient + constant;
            }
        }
        else if (Atmosphere.Category == 3 | Atmosphere.Category == 4)
        {
            c2 = coefficient;
        }
        else
        {
            c2 = coefficient + constant;
        }
        return c0 + c1 * ratio + c2 * Math.Pow(ratio, 2d) + c3 * Math.Pow(ratio, 3d) + c4 * Math.Pow(ratio, 4d);
    }

    /// <summary>
    /// Node paths walk parent links stored in Kernel.Iterations until they reach 0. For example,
    /// node 3 with parent 2, whose parent is 1 (a root), gives its channel a NodePath of "3" plus
    /// separator and an UpstreamPath of "2", separator, "1", separator. The walk ends only when it
    /// reaches parent 0. Each node bound to a channel overwrites that channel's paths, so the last
    /// such node wins.
    /// </summary>
    public int BuildLinks()
    {
        for (int i = 1; i <= nodeCount; i++)
        {
            if (nodes[i].ChannelIndex == 0)
            {
                continue;
            }
            Channels[nodes[i].ChannelIndex].NodePath = i.ToString() + Strings.Lookup(17093);
            Channels[nodes[i].ChannelIndex].UpstreamPath = "";
            int parent = nodes[i].Kernel.Iterations;
            while (parent != 0)
            {
                Channels[nodes[i].ChannelIndex].UpstreamPath = Channels[nodes[i].ChannelIndex].UpstreamPath + parent.ToString() + Strings.Lookup(17093);
                parent = nodes[parent].Kernel.Iterations;
            }
        }
        return 1;
    }

    public int EvaluateFeasibility(int section, int direction, int stage, bool adjusting, int variant)
    {
        double pressure = 0d;
        int feasible = 1;
        int iteration = 0;
        double upper = 0d;
        double lower = 0d;
        int segmentResult = 0;
        // The grid total sums each matching channel's parameter. Section 0 matches every channel,
        // and section k matches channel k only.
        settings.State.TemperatureGrid[section, direction, variant] = 0d;
        for (int channel = 1; channel <= settings.ChannelCount; channel++)
        {
            if (section == 0 | section == channel)
            {
                if (stage == 1)
                {
                    if (direction == 1)
                    {
                        settings.State.TemperatureGrid[section, direction, variant] = settings.State.TemperatureGrid[section, direction, variant] + Channels[channel].Parameters[section].Alpha;
                    }
                    else
                    {
                        settings.State.TemperatureGrid[section, direction, variant] = settings.State.TemperatureGrid[section, direction, variant] + Channels[channel].Parameters[section].Beta;
                    }
                }
                else if (direction == 1)
                {
                    settings.State.TemperatureGrid[section, direction, variant] = settings.State.TemperatureGrid[section, direction, variant] + Channels[channel].Parameters[section].Epsilon;
                }
                else
                {
                    settings.State.TemperatureGrid[section, direction, variant] = settings.State.TemperatureGrid[section, direction, variant] + Channels[channel].Parameters[section].Zeta;
                }
            }
        }
        // A zero total means nothing flows in this case, so it counts as feasible without any
        // solving.
        if (settings.State.TemperatureGrid[section, direction, variant] == 0d)
        {
            return feasible;
        }
        // Each pass passes the iteration count to the solvers. The pressure that SolveNetwork
        // returns through ref is handed to ComputeSectionState.
        do
        {
            iteration++;
            // Because of short-circuit evaluation, ComputeSectionState runs only when SolveNetwork
            // returns 1.
            if (SolveNetwork(section, direction, stage, adjusting, variant, 0d, 0d, 0d, iteration, ref pressure) == 1d && ComputeSectionState(section, direction, stage, adjusting, variant, pressure, iteration, ref upper, ref lower) == 0d && settings.RefineSegments == 0)
            {
                feasible = 0;
            }
            // Setting upper equal to lower makes the gap zero, so the loop ends after this pass
            // when segment refinement is off or the case is already infeasible.
            if (settings.RefineSegments == 0 | feasible == 0)
            {
                upper = lower;
            }
            else
            {
                // With refinement on, the loop repeats until ComputeSectionState and
                // SolveSegmentState narrow upper - lower below 1. The case is marked infeasible if
                // the segment result at that point is 0.
                segmentResult = SolveSegmentState(section, direction, stage, adjusting, variant);
                if (upper - lower < 1d & segmentResult == 0)
                {
                    feasible = 0;
                }
            }
        }
        while (!(upper - lower < 1d));
        return feasible;
    }
}
