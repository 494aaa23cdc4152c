/*
 * Computes a signed pressure-loss total for one cell (x, y, z) of one node in an array of linked
 * nodes. It also loads atmosphere parameter sets and provides small temperature, pressure and
 * angle helpers. ComputeTotalLoad follows each node's Kernel to find its neighbours: Iterations
 * holds the upstream node's index, with 0 meaning none. The upstream node's Timeout and BatchSize
 * then give the branch node and the diameter-reference node. The calculation reads settings.State
 * (Pressure and Temperature), Ambient and Channels[1]. It writes settings.State.Count, the node's
 * Kernel.Precision and Channels[1].Parameters[0], so calling it changes shared state as well as
 * returning a value. Densities everywhere come from ComputeReducedRatio, which depends on
 * CelsiusToKelvin. LoadAtmosphereProfile fills the Atmosphere fields, and GetAtmosphereTemperature
 * later reads its lapse rates.
 */
using System;

#pragma warning disable RECS0022, RCS1138, RCS1141, RCS1159, RCS1163, S101, S109, S1118, S125, S1481, S2325, S3260, S3776, S907

internal partial class CalculationModel
{
    /// <summary>
    /// Adds friction, fitting, junction, diameter-change, dynamic-pressure and exit terms, then
    /// subtracts a Beta-weighted density-difference term. When the node has no upstream node,
    /// inletDensity and inletVelocity take that node's place. The ref outputs return the cell's
    /// final velocity and two further velocities taken from the cell's Impulse and Momentum values.
    /// inletLoss carries the junction coefficient only for a first node that is not an open end.
    /// </summary>
    public double ComputeTotalLoad(Node[] nodes, int index, int x, int y, int z, bool isOpenEnd, double inletDensity, double inletVelocity, ref double inletLoss, ref double firstVelocity, ref double secondVelocity, ref double velocity)
    {
        double result = 0d;
        double flow = 0d;
        double upstreamFlow = 0d;
        double area = 0d;
        double branchArea = 0d;
        double upstreamArea = 0d;
        double branchFlow = 0d;
        int upstreamIndex = 0;
        int branchIndex = 0;
        int sizeIndex = 0;
        double densityFit = 0d;
        double scaledRatio = 0d;
        double frictionFactor = 0d;
        double lengthRatio = 0d;
        double lossSum = 0d;
        double fittingLoss = 0d;
        double junctionLoss = 0d;
        double otherDiameter = 0d;
        double coefficient = 0d;
        double localDensity = 0d;
        double exitTerm = 0d;
        double firstDensity = 0d;
        double secondDensity = 0d;
        double dynamicDifference = 0d;
        double density = 0d;
        double temperatureFactor = 0d;
        double upstreamVelocity = 0d;
        double upstreamDensity = 0d;
        double pressureDifference = 0d;
        double total = 0d;
        double differenceFactor = 0d;
        // Cleared first, so inletLoss stays 0 unless the first-node, closed-end branch below moves
        // the junction coefficient into it.
        inletLoss = 0d;
        densityFit = this.ComputeDensityFit(nodes[index].Cells[x, y, z].Power);
        // Density is pressure / (288 * (Power + 273.15)). With Pressure 97000 and Power 15 this
        // gives 97000 / 82987.2 ≈ 1.169.
        density = this.ComputeReducedRatio(this.settings.State.Pressure, nodes[index].Cells[x, y, z].Power);
        // Every geometry value is in thousandths and is divided by 1000 before
        // ComputeAreaDifference. The same four dimensions give the area wherever this method needs
        // it.
        velocity = this.Ratio(nodes[index].Cells[x, y, z].Torque, this.ComputeAreaDifference(nodes[index].Dimension1 / 1000d, nodes[index].Gamma / 1000d, nodes[index].Delta / 1000d, nodes[index].WallThickness / 1000d), density);
        scaledRatio = this.ComputeScaledRatio(velocity, nodes[index].Gamma / 1000d, density, densityFit);
        // Here Gamma is passed as it stands, not divided by 1000, unlike in the area and
        // scaled-ratio calls.
        frictionFactor = this.CalculateFrictionFactor(nodes[index].Gamma, scaledRatio, nodes[index].Iota);
        // A node with no upstream node (Iterations 0) compares with itself. Retries 1 makes the
        // node its own branch node; any other Retries makes it its own diameter-reference node.
        if (nodes[index].Kernel.Iterations == 0)
        {
            // Fixed length ratio used for fitting coefficients when there is no upstream segment
            // to measure.
            lengthRatio = 2.0;
            upstreamIndex = index;
            if (nodes[index].Kernel.Retries == 1)
            {
                branchIndex = index;
                sizeIndex = 0;
            }
            else
            {
                sizeIndex = index;
                branchIndex = 0;
            }
            // Records in shared state the index of the node that has no upstream node.
            this.settings.State.Count = index;
        }
        else
        {
            // Upstream segment length divided by this node's diameter. SegmentLength 3 with Gamma
            // 150 gives 3 / 0.15 = 20.
            lengthRatio = nodes[nodes[index].Kernel.Iterations].SegmentLength / (nodes[index].Gamma / 1000d);
            upstreamIndex = nodes[index].Kernel.Iterations;
            // Branch and diameter-reference nodes are read from the upstream node's Kernel, not
            // from this node's.
            branchIndex = nodes[upstreamIndex].Kernel.Timeout;
            sizeIndex = nodes[upstreamIndex].Kernel.BatchSize;
        }
        lossSum = 0d;
        flow = nodes[index].Cells[x, y, z].Torque;
        area = this.ComputeAreaDifference(nodes[index].Dimension1 / 1000d, nodes[index].Gamma / 1000d, nodes[index].Delta / 1000d, nodes[index].WallThickness / 1000d);
        // Index 0 means "no node" for the upstream and branch lookups, so they then contribute
        // zero flow and zero area. For a first node upstreamIndex equals index, so here
        // upstreamFlow is the node's own Torque.
        if (upstreamIndex != 0)
        {
            upstreamFlow = nodes[upstreamIndex].Cells[x, y, z].Torque;
            upstreamArea = this.ComputeAreaDifference(nodes[upstreamIndex].Dimension1 / 1000d, nodes[upstreamIndex].Gamma / 1000d, nodes[upstreamIndex].Delta / 1000d, nodes[upstreamIndex].WallThickness / 1000d);
        }
        else
        {
            upstreamFlow = 0d;
            upstreamArea = 0d;
        }
        if (branchIndex != 0)
        {
            branchFlow = nodes[branchIndex].Cells[x, y, z].Torque;
            branchArea = this.ComputeAreaDifference(nodes[branchIndex].Dimension1 / 1000d, nodes[branchIndex].Gamma / 1000d, nodes[branchIndex].Delta / 1000d, nodes[branchIndex].WallThickness / 1000d);
        }
        else
        {
            branchFlow = 0d;
            branchArea = 0d;
        }
        fittingLoss = 0d;
        junctionLoss = 0d;
        // For a first node the upstream area is replaced by the ambient flow area, built from
        // Ambient Mass and Speed (both divided by 1000) and Accel. Precision is forced to 1 before
        // the junction calls read it.
        if (nodes[index].Kernel.Iterations == 0)
        {
            nodes[index].Kernel.Precision = 1;
            upstreamArea = this.ComputeFlowArea(this.Ambient.Mass / 1000d, this.Ambient.Speed / 1000d, this.Ambient.Accel);
        }
        // Retries selects the fitting. Cases 1, 2 and 8 compute a junction coefficient through
        // ComputeDerivative with 90, 45 or 3.0 as its first argument. Cases 3 to 6 and case 8 take
        // fitting coefficients from GetCoefficient type 2 or 3, and case 7 uses GetRate. Any value
        // outside 0 to 8 leaves both losses at 0.
        switch (nodes[index].Kernel.Retries)
        {
            case 0:
                fittingLoss = 0d;
                junctionLoss = 0d;
                break;
            case 1:
                junctionLoss = this.ComputeDerivative(90.0, nodes[index].Kernel.Precision, flow, upstreamFlow, branchFlow, area, upstreamArea, branchArea);
                break;
            case 2:
                junctionLoss = this.ComputeDerivative(45.0, nodes[index].Kernel.Precision, flow, upstreamFlow, branchFlow, area, upstreamArea, branchArea);
                break;
            case 3:
                fittingLoss = this.GetCoefficient(2, lengthRatio);
                break;
            case 4:
                fittingLoss = this.GetCoefficient(2, 0d);
                // The double-fitting cases add the coefficient at length ratio 0 to the one at the
                // real length ratio.
                fittingLoss += this.GetCoefficient(2, lengthRatio);
                break;
            case 5:
                fittingLoss = this.GetCoefficient(3, lengthRatio);
                break;
            case 6:
                fittingLoss = this.GetCoefficient(3, 0d);
                fittingLoss += this.GetCoefficient(3, lengthRatio);
                break;
            case 7:
                fittingLoss = this.GetRate(4, nodes[index].Gamma, 0d, 0d);
                break;
            case 8:
                junctionLoss = this.ComputeDerivative(3.0, nodes[index].Kernel.Precision, flow, upstreamFlow, branchFlow, area, upstreamArea, branchArea);
                fittingLoss = this.GetCoefficient(3, lengthRatio);
                break;
        }
        // A first node that is not an open end hands its junction coefficient out through
        // inletLoss. Its fitting coefficient is then not added to lossSum either, so neither loss
        // counts in this node's total.
        if (nodes[index].Kernel.Iterations == 0 & !isOpenEnd)
        {
            inletLoss = junctionLoss;
            junctionLoss = 0d;
        }
        else
        {
            // The junction coefficient stays separate from lossSum because the total multiplies it
            // by the upstream dynamic pressure, not this node's.
            lossSum += fittingLoss;
        }
        // Terminal segments skip the inlet/outlet coefficient step, and exitTerm stays 0. They are
        // compared with themselves, so no diameter-change loss is added either.
        if (nodes[index].TerminalFlag != 0)
        {
            exitTerm = 0d;
            // Setting the comparison diameter to this node's own Gamma makes the diameter-change
            // check below add nothing.
            otherDiameter = nodes[index].Gamma;
        }
        else
        {
            // Without a diameter-reference node, the node compares with itself, so no
            // diameter-change loss results.
            if (sizeIndex == 0)
            {
                otherDiameter = nodes[index].Gamma;
                sizeIndex = index;
            }
            else
            {
                otherDiameter = nodes[sizeIndex].Gamma;
            }
            // Cell row y == 1 uses the nominal coefficient and stores it in Parameters[0].Gamma;
            // any other row uses the reduced coefficient and stores it in Delta. StateMode 1
            // forces the fixed coefficient. A stored coefficient of exactly 0 is replaced by
            // EvaluateCoefficient for the current AtmosphereIndex.
            if (y == 1)
            {
                if (Channels[1].StateMode == 1)
                {
                    coefficient = Channels[1].FixedCoefficient;
                }
                else
                {
                    coefficient = Channels[1].CoefficientNominal;
                    if (coefficient == 0d)
                    {
                        coefficient = this.EvaluateCoefficient(this.settings.AtmosphereIndex, Channels[1].FlowNominal, Channels[1].CoefficientIndex);
                    }
                }
                Channels[1].Parameters[0].Gamma = coefficient;
            }
            else
            {
                if (Channels[1].StateMode == 1)
                {
                    coefficient = Channels[1].FixedCoefficient;
                }
                else
                {
                    coefficient = Channels[1].CoefficientReduced;
                    if (coefficient == 0d)
                    {
                        coefficient = this.EvaluateCoefficient(this.settings.AtmosphereIndex, Channels[1].FlowReduced, Channels[1].CoefficientIndex);
                    }
                }
                Channels[1].Parameters[0].Delta = coefficient;
            }
            localDensity = this.ComputeReducedRatio(this.settings.State.Pressure, nodes[index].Cells[x, y, z].Power);
            // The exit term is this cell's dynamic pressure, density / 2 * velocity². Density 1.2
            // and velocity 10 give 0.6 * 100 = 60.
            exitTerm = localDensity / 2.0 * Math.Pow(this.Ratio(nodes[index].Cells[x, y, z].Torque, this.ComputeAreaDifference(nodes[index].Dimension1 / 1000d, nodes[index].Gamma / 1000d, nodes[index].Delta / 1000d, nodes[index].WallThickness / 1000d), localDensity), 2.0);
        }
        // This is an exact double comparison, so any difference between the two Gamma values adds
        // ComputeRatioFactor to lossSum.
        if (otherDiameter != nodes[index].Gamma)
        {
            lossSum += this.ComputeRatioFactor(nodes[index].Gamma, otherDiameter);
        }
        pressureDifference = 0d;
        // The upstream dynamic pressure that scales the junction coefficient uses the inlet
        // arguments for a first node and the upstream cell's values otherwise.
        if (nodes[index].Kernel.Iterations == 0)
        {
            upstreamVelocity = inletVelocity;
            upstreamDensity = inletDensity;
        }
        else
        {
            upstreamDensity = this.ComputeReducedRatio(this.settings.State.Pressure, nodes[upstreamIndex].Cells[x, y, z].Power);
            upstreamVelocity = this.Ratio(nodes[upstreamIndex].Cells[x, y, z].Torque, this.ComputeAreaDifference(nodes[upstreamIndex].Dimension1 / 1000d, nodes[upstreamIndex].Gamma / 1000d, nodes[upstreamIndex].Delta / 1000d, nodes[upstreamIndex].WallThickness / 1000d), upstreamDensity);
        }
        if (nodes[index].Kernel.Iterations != 0)
        {
            // Upstream Width / 2 * Resistance² minus the same quantity for this cell. Upstream 1.2
            // and 10 (60) against this cell's 1.2 and 8 (38.4) gives 21.6.
            pressureDifference = nodes[nodes[index].Kernel.Iterations].Cells[x, y, z].Width / 2.0 * Math.Pow(nodes[nodes[index].Kernel.Iterations].Cells[x, y, z].Resistance, 2.0) - nodes[index].Cells[x, y, z].Width / 2.0 * Math.Pow(nodes[index].Cells[x, y, z].Resistance, 2.0);
        }
        else if (isOpenEnd)
        {
            density = this.ComputeReducedRatio(this.settings.State.Pressure, nodes[index].Cells[x, y, z].Power);
            velocity = this.Ratio(nodes[index].Cells[x, y, z].Torque, this.ComputeAreaDifference(nodes[index].Dimension1 / 1000d, nodes[index].Gamma / 1000d, nodes[index].Delta / 1000d, nodes[index].WallThickness / 1000d), density);
            pressureDifference = inletDensity / 2.0 * Math.Pow(inletVelocity, 2.0) - density / 2.0 * Math.Pow(velocity, 2.0);
        }
        if (nodes[index].AdditionalLoss != 0d)
        {
            // A per-node extra coefficient, added to lossSum so it is weighted by this cell's
            // dynamic pressure.
            lossSum += nodes[index].AdditionalLoss;
        }
        temperatureFactor = this.settings.State.Temperature;
        // A positive or zero pressure difference is scaled by the state Temperature factor; a
        // negative one enters unscaled.
        if (pressureDifference >= 0d)
        {
            differenceFactor = temperatureFactor;
        }
        else
        {
            differenceFactor = 1d;
        }
        density = this.ComputeReducedRatio(this.settings.State.Pressure, nodes[index].Cells[x, y, z].Power);
        velocity = this.Ratio(nodes[index].Cells[x, y, z].Torque, this.ComputeAreaDifference(nodes[index].Dimension1 / 1000d, nodes[index].Gamma / 1000d, nodes[index].Delta / 1000d, nodes[index].WallThickness / 1000d), density);
        // Each coefficient is weighted by its own dynamic pressure. Friction 0.02 over
        // SegmentLength 10 and Gamma 200 gives 1, and adding lossSum 0.5 makes 1.5. Times 60 that
        // is 90; adding a pressure difference of 21.6 with factor 1 gives 111.6.
        total = temperatureFactor * ((frictionFactor * nodes[index].SegmentLength / (nodes[index].Gamma / 1000d) + lossSum) * density / 2.0 * Math.Pow(velocity, 2.0) + junctionLoss * upstreamDensity / 2.0 * Math.Pow(upstreamVelocity, 2.0)) + differenceFactor * pressureDifference;
        // Impulse and Momentum take the place of temperature here, so the same flow and area give
        // two densities and two velocities.
        firstDensity = this.ComputeReducedRatio(this.settings.State.Pressure, nodes[index].Cells[x, y, z].Impulse);
        secondDensity = this.ComputeReducedRatio(this.settings.State.Pressure, nodes[index].Cells[x, y, z].Momentum);
        firstVelocity = this.Ratio(nodes[index].Cells[x, y, z].Torque, this.ComputeAreaDifference(nodes[index].Dimension1 / 1000d, nodes[index].Gamma / 1000d, nodes[index].Delta / 1000d, nodes[index].WallThickness / 1000d), firstDensity);
        secondVelocity = this.Ratio(nodes[index].Cells[x, y, z].Torque, this.ComputeAreaDifference(nodes[index].Dimension1 / 1000d, nodes[index].Gamma / 1000d, nodes[index].Delta / 1000d, nodes[index].WallThickness / 1000d), secondDensity);
        // Dynamic pressure at the Momentum-based state minus that at the Impulse-based state.
        dynamicDifference = secondDensity / 2.0 * Math.Pow(secondVelocity, 2.0) - firstDensity / 2.0 * Math.Pow(firstVelocity, 2.0);
        // As with pressureDifference, only non-negative values are scaled by the Temperature
        // factor.
        if (dynamicDifference >= 0d)
        {
            dynamicDifference *= temperatureFactor;
        }
        if (exitTerm >= 0d)
        {
            exitTerm *= temperatureFactor;
        }
        // A reference temperature of 0 in settings falls back to 15.
        double referenceTemperature = this.settings.ReferenceTemperature != 0d ? this.settings.ReferenceTemperature : 15d;
        // Subtracts Beta * 9.81 * (reference density − local density). Pressure 97000 at 15 gives
        // ≈1.169; with local density 1.10 and Beta 5, about 49.05 * 0.069 ≈ 3.38 is subtracted.
        result = total + dynamicDifference + exitTerm - (nodes[index].Beta * 9.81 * (this.ComputeReducedRatio(this.settings.State.Pressure, referenceTemperature) - density));
        return result;
    }

    /// <summary>
    /// Returns 288 * (1 + lapse * altitude), using LapseRate for region 1 and UpperLapseRate for
    /// any other region. LapseRate −0.0038 at altitude 10 gives 288 * 0.962 ≈ 277.06.
    /// AtmosphereIndex 99 replaces the result with CustomTemperature whatever the altitude.
    /// </summary>
    public double GetAtmosphereTemperature(double altitude, int region)
    {
        double result;
        double lapseRate;
        if (region != 1)
        {
            lapseRate = this.Atmosphere.UpperLapseRate;
        }
        else
        {
            lapseRate = this.Atmosphere.LapseRate;
        }
        result = 288d * (1d + lapseRate * altitude);
        if (this.settings.AtmosphereIndex == 99)
        {
            result = this.settings.CustomTemperature;
        }
        return result;
    }

    /// <summary>
    /// Profiles 1 to 14 map to cases 0 to 13, and each case writes the same nineteen Atmosphere
    /// fields. Profiles 98 and 99 copy those fields from the custom settings. Any other profile
    /// leaves Atmosphere unchanged, so the previously loaded values stay in use.
    /// </summary>
    public void LoadAtmosphereProfile(int profile)
    {
        switch (profile - 1)
        {
            // Profiles 1 to 6 use Category 4 with non-zero offsets. Later profiles set both
            // offsets to 0 and use Categories 2, 1 or 3.
            case 0:
                this.Atmosphere.Name = Strings.Lookup(16909);
                this.Atmosphere.Category = 4;
                this.Atmosphere.Parameter12 = 8.06;
                this.Atmosphere.Parameter13 = 7.64;
                this.Atmosphere.Parameter14 = 7.66;
                this.Atmosphere.Parameter15 = 0.13;
                this.Atmosphere.Parameter16 = 20.6;
                this.Atmosphere.Parameter17 = 0.09;
                this.Atmosphere.Parameter01 = 7.06;
                this.Atmosphere.Parameter02 = 0.033;
                this.Atmosphere.UpperLapseRate = -0.0036;
                this.Atmosphere.LapseRate = -0.0038;
                this.Atmosphere.Parameter05 = 3.4;
                this.Atmosphere.Parameter06 = 0.014;
                this.Atmosphere.Parameter07 = -1.4E-05;
                this.Atmosphere.Parameter08 = 0.0046;
                this.Atmosphere.SaturationFactor = 1235.0;
                this.Atmosphere.FirstOffset = 99.0;
                this.Atmosphere.SecondOffset = 7.0;
                return;
            case 1:
                this.Atmosphere.Name = Strings.Lookup(17014);
                this.Atmosphere.Category = 4;
                this.Atmosphere.Parameter12 = 9.24;
                this.Atmosphere.Parameter13 = 8.37;
                this.Atmosphere.Parameter14 = 8.55;
                this.Atmosphere.Parameter15 = 0.44;
                this.Atmosphere.Parameter16 = 19.05;
                this.Atmosphere.Parameter17 = 0.1;
                this.Atmosphere.Parameter01 = 6.23;
                this.Atmosphere.Parameter02 = 0.0036;
                this.Atmosphere.UpperLapseRate = -0.0028;
                this.Atmosphere.LapseRate = -0.0033;
                this.Atmosphere.Parameter05 = 5.6;
                this.Atmosphere.Parameter06 = 0.014;
                this.Atmosphere.Parameter07 = -1.3E-05;
                this.Atmosphere.Parameter08 = 0.0057;
                this.Atmosphere.SaturationFactor = 370.0;
                this.Atmosphere.FirstOffset = 93.0;
                this.Atmosphere.SecondOffset = 7.0;
                return;
            case 2:
                this.Atmosphere.Name = Strings.Lookup(17021);
                this.Atmosphere.Category = 4;
                this.Atmosphere.Parameter12 = 5.42;
                this.Atmosphere.Parameter13 = 5.09;
                this.Atmosphere.Parameter14 = 5.17;
                this.Atmosphere.Parameter15 = 0.68;
                this.Atmosphere.Parameter16 = 19.48;
                this.Atmosphere.Parameter17 = 0.04;
                this.Atmosphere.Parameter01 = 6.61;
                this.Atmosphere.Parameter02 = 0.055;
                this.Atmosphere.UpperLapseRate = -0.0014;
                this.Atmosphere.LapseRate = -0.0026;
                this.Atmosphere.Parameter05 = 10.3;
                this.Atmosphere.Parameter06 = 0.015;
                this.Atmosphere.Parameter07 = -1.2E-05;
                this.Atmosphere.Parameter08 = 0.0083;
                this.Atmosphere.SaturationFactor = 149.0;
                this.Atmosphere.FirstOffset = 80.0;
                this.Atmosphere.SecondOffset = 7.0;
                return;
            case 3:
                this.Atmosphere.Name = Strings.Lookup(16997);
                this.Atmosphere.Category = 4;
                this.Atmosphere.Parameter12 = 9.43;
                this.Atmosphere.Parameter13 = 9.91;
                this.Atmosphere.Parameter14 = 10.48;
                this.Atmosphere.Parameter15 = 1.15;
                this.Atmosphere.Parameter16 = 16.17;
                this.Atmosphere.Parameter17 = 0.28;
                this.Atmosphere.Parameter01 = 6.14;
                this.Atmosphere.Parameter02 = 0.052;
                this.Atmosphere.UpperLapseRate = -0.0012;
                this.Atmosphere.LapseRate = -0.0024;
                this.Atmosphere.Parameter05 = 10.7;
                this.Atmosphere.Parameter06 = 0.014;
                this.Atmosphere.Parameter07 = -1.2E-05;
                this.Atmosphere.Parameter08 = 0.0082;
                this.Atmosphere.SaturationFactor = 142.0;
                this.Atmosphere.FirstOffset = 94.0;
                this.Atmosphere.SecondOffset = 7.0;
                return;
            case 4:
                this.Atmosphere.Name = Strings.Lookup(17000);
                this.Atmosphere.Category = 4;
                this.Atmosphere.Parameter12 = 9.61;
                this.Atmosphere.Parameter13 = 10.06;
                this.Atmosphere.Parameter14 = 10.67;
                this.Atmosphere.Parameter15 = 1.21;
                this.Atmosphere.Parameter16 = 16.15;
                this.Atmosphere.Parameter17 = 0.14;
                this.Atmosphere.Parameter01 = 6.11;
                this.Atmosphere.Parameter02 = 0.052;
                this.Atmosphere.UpperLapseRate = -0.001;
                this.Atmosphere.LapseRate = -0.0023;
                this.Atmosphere.Parameter05 = 11.0;
                this.Atmosphere.Parameter06 = 0.014;
                this.Atmosphere.Parameter07 = -1.1E-05;
                this.Atmosphere.Parameter08 = 0.0083;
                this.Atmosphere.SaturationFactor = 137.0;
                this.Atmosphere.FirstOffset = 89.0;
                this.Atmosphere.SecondOffset = 7.0;
                return;
            case 5:
                this.Atmosphere.Name = Strings.Lookup(16991);
                this.Atmosphere.Category = 4;
                this.Atmosphere.Parameter12 = 9.74;
                this.Atmosphere.Parameter13 = 10.17;
                this.Atmosphere.Parameter14 = 10.79;
                this.Atmosphere.Parameter15 = 1.25;
                this.Atmosphere.Parameter16 = 16.09;
                this.Atmosphere.Parameter17 = 0.07;
                this.Atmosphere.Parameter01 = 6.07;
                this.Atmosphere.Parameter02 = 0.052;
                this.Atmosphere.UpperLapseRate = -0.0009;
                this.Atmosphere.LapseRate = -0.0022;
                this.Atmosphere.Parameter05 = 11.2;
                this.Atmosphere.Parameter06 = 0.014;
                this.Atmosphere.Parameter07 = -1.1E-05;
                this.Atmosphere.Parameter08 = 0.0084;
                this.Atmosphere.SaturationFactor = 134.0;
                this.Atmosphere.FirstOffset = 85.0;
                this.Atmosphere.SecondOffset = 7.0;
                return;
            case 6:
                this.Atmosphere.Name = Strings.Lookup(16962);
                this.Atmosphere.Category = 2;
                this.Atmosphere.Parameter12 = 11.86;
                this.Atmosphere.Parameter13 = 10.52;
                this.Atmosphere.Parameter14 = 11.26;
                this.Atmosphere.Parameter15 = 1.49;
                this.Atmosphere.Parameter16 = 15.4;
                this.Atmosphere.Parameter17 = 0.0;
                this.Atmosphere.Parameter01 = 4.94;
                this.Atmosphere.Parameter02 = 0.046;
                this.Atmosphere.UpperLapseRate = -0.0002;
                this.Atmosphere.LapseRate = -0.0018;
                this.Atmosphere.Parameter05 = 13.0;
                this.Atmosphere.Parameter06 = 0.014;
                this.Atmosphere.Parameter07 = -1.1E-05;
                this.Atmosphere.Parameter08 = 0.0093;
                this.Atmosphere.SaturationFactor = 111.0;
                this.Atmosphere.FirstOffset = 0.0;
                this.Atmosphere.SecondOffset = 0.0;
                return;
            case 7:
                this.Atmosphere.Name = Strings.Lookup(17074);
                this.Atmosphere.Category = 2;
                this.Atmosphere.Parameter12 = 12.09;
                this.Atmosphere.Parameter13 = 11.36;
                this.Atmosphere.Parameter14 = 12.14;
                this.Atmosphere.Parameter15 = 1.57;
                this.Atmosphere.Parameter16 = 15.0;
                this.Atmosphere.Parameter17 = 0.0;
                this.Atmosphere.Parameter01 = 5.09;
                this.Atmosphere.Parameter02 = 0.047;
                this.Atmosphere.UpperLapseRate = -0.0002;
                this.Atmosphere.LapseRate = -0.0018;
                this.Atmosphere.Parameter05 = 13.0;
                this.Atmosphere.Parameter06 = 0.014;
                this.Atmosphere.Parameter07 = -1.1E-05;
                this.Atmosphere.Parameter08 = 0.0093;
                this.Atmosphere.SaturationFactor = 111.0;
                this.Atmosphere.FirstOffset = 0.0;
                this.Atmosphere.SecondOffset = 0.0;
                return;
            case 8:
                this.Atmosphere.Name = Strings.Lookup(17081);
                this.Atmosphere.Category = 1;
                this.Atmosphere.Parameter12 = 10.03;
                this.Atmosphere.Parameter13 = 8.67;
                this.Atmosphere.Parameter14 = 9.57;
                this.Atmosphere.Parameter15 = 1.86;
                this.Atmosphere.Parameter16 = 12.0;
                this.Atmosphere.Parameter17 = 0.0;
                this.Atmosphere.Parameter01 = 3.75;
                this.Atmosphere.Parameter02 = 0.053;
                this.Atmosphere.UpperLapseRate = 0.0032;
                this.Atmosphere.LapseRate = 0.0002;
                this.Atmosphere.Parameter05 = 23.0;
                this.Atmosphere.Parameter06 = 0.015;
                this.Atmosphere.Parameter07 = -7E-06;
                this.Atmosphere.Parameter08 = 0.0142;
                this.Atmosphere.SaturationFactor = 57.0;
                this.Atmosphere.FirstOffset = 0.0;
                this.Atmosphere.SecondOffset = 0.0;
                return;
            case 9:
                this.Atmosphere.Name = Strings.Lookup(17067);
                this.Atmosphere.Category = 1;
                this.Atmosphere.Parameter12 = 9.03;
                this.Atmosphere.Parameter13 = 7.87;
                this.Atmosphere.Parameter14 = 8.63;
                this.Atmosphere.Parameter15 = 1.7;
                this.Atmosphere.Parameter16 = 11.8;
                this.Atmosphere.Parameter17 = 0.0;
                this.Atmosphere.Parameter01 = 3.72;
                this.Atmosphere.Parameter02 = 0.054;
                this.Atmosphere.UpperLapseRate = 0.0033;
                this.Atmosphere.LapseRate = 0.0003;
                this.Atmosphere.Parameter05 = 23.5;
                this.Atmosphere.Parameter06 = 0.015;
                this.Atmosphere.Parameter07 = -7E-06;
                this.Atmosphere.Parameter08 = 0.0144;
                this.Atmosphere.SaturationFactor = 56.0;
                this.Atmosphere.FirstOffset = 0.0;
                this.Atmosphere.SecondOffset = 0.0;
                return;
            case 10:
                this.Atmosphere.Name = Strings.Lookup(17053);
                this.Atmosphere.Category = 1;
                this.Atmosphere.Parameter12 = 26.67;
                this.Atmosphere.Parameter13 = 22.46;
                this.Atmosphere.Parameter14 = 24.51;
                this.Atmosphere.Parameter15 = 4.1;
                this.Atmosphere.Parameter16 = 13.8;
                this.Atmosphere.Parameter17 = 0.0;
                this.Atmosphere.Parameter01 = 4.2;
                this.Atmosphere.Parameter02 = 0.049;
                this.Atmosphere.UpperLapseRate = 0.0013;
                this.Atmosphere.LapseRate = -0.0009;
                this.Atmosphere.Parameter05 = 17.6;
                this.Atmosphere.Parameter06 = 0.015;
                this.Atmosphere.Parameter07 = -9E-06;
                this.Atmosphere.Parameter08 = 0.0116;
                this.Atmosphere.SaturationFactor = 77.0;
                this.Atmosphere.FirstOffset = 0.0;
                this.Atmosphere.SecondOffset = 0.0;
                return;
            case 11:
                this.Atmosphere.Name = Strings.Lookup(17029);
                this.Atmosphere.Category = 3;
                this.Atmosphere.Parameter12 = 3.7;
                this.Atmosphere.Parameter13 = 3.44;
                this.Atmosphere.Parameter14 = 3.45;
                this.Atmosphere.Parameter15 = 0.8;
                this.Atmosphere.Parameter16 = 20.5;
                this.Atmosphere.Parameter17 = 0.0;
                this.Atmosphere.Parameter01 = 6.89;
                this.Atmosphere.Parameter02 = 0.076;
                this.Atmosphere.UpperLapseRate = 0.0001;
                this.Atmosphere.LapseRate = -0.0018;
                this.Atmosphere.Parameter05 = 15.4;
                this.Atmosphere.Parameter06 = 0.016;
                this.Atmosphere.Parameter07 = -1.1E-05;
                this.Atmosphere.Parameter08 = 0.0111;
                this.Atmosphere.SaturationFactor = 90.0;
                this.Atmosphere.FirstOffset = 0.0;
                this.Atmosphere.SecondOffset = 0.0;
                return;
            case 12:
                this.Atmosphere.Name = Strings.Lookup(17148);
                this.Atmosphere.Category = 3;
                this.Atmosphere.Parameter12 = 3.12;
                this.Atmosphere.Parameter13 = 2.98;
                this.Atmosphere.Parameter14 = 2.99;
                this.Atmosphere.Parameter15 = 0.86;
                this.Atmosphere.Parameter16 = 20.5;
                this.Atmosphere.Parameter17 = 0.0;
                this.Atmosphere.Parameter01 = 7.08;
                this.Atmosphere.Parameter02 = 0.09;
                this.Atmosphere.UpperLapseRate = 0.001;
                this.Atmosphere.LapseRate = -0.0013;
                this.Atmosphere.Parameter05 = 18.5;
                this.Atmosphere.Parameter06 = 0.016;
                this.Atmosphere.Parameter07 = -1E-05;
                this.Atmosphere.Parameter08 = 0.0128;
                this.Atmosphere.SaturationFactor = 72.0;
                this.Atmosphere.FirstOffset = 0.0;
                this.Atmosphere.SecondOffset = 0.0;
                return;
            case 13:
                this.Atmosphere.Name = Strings.Lookup(17111);
                this.Atmosphere.Category = 3;
                this.Atmosphere.Parameter12 = 5.27;
                this.Atmosphere.Parameter13 = 4.78;
                this.Atmosphere.Parameter14 = 4.81;
                this.Atmosphere.Parameter15 = 0.78;
                this.Atmosphere.Parameter16 = 20.31;
                this.Atmosphere.Parameter17 = 0.0;
                this.Atmosphere.Parameter01 = 6.66;
                this.Atmosphere.Parameter02 = 0.06;
                this.Atmosphere.UpperLapseRate = -0.001;
                this.Atmosphere.LapseRate = -0.0024;
                this.Atmosphere.Parameter05 = 11.6;
                this.Atmosphere.Parameter06 = 0.015;
                this.Atmosphere.Parameter07 = -1.2E-05;
                this.Atmosphere.Parameter08 = 0.0091;
                this.Atmosphere.SaturationFactor = 127.0;
                this.Atmosphere.FirstOffset = 0.0;
                this.Atmosphere.SecondOffset = 0.0;
                return;
            default:
                switch (profile)
                {
                    case 98:
                    case 99:
                        this.Atmosphere.Name = this.settings.CustomName;
                        this.Atmosphere.Category = Convert.ToInt32(this.settings.CustomCategory);
                        this.Atmosphere.Parameter12 = this.settings.CustomParameter12;
                        this.Atmosphere.Parameter13 = this.settings.CustomParameter13;
                        this.Atmosphere.Parameter14 = this.settings.CustomParameter14;
                        this.Atmosphere.Parameter15 = this.settings.CustomParameter15;
                        this.Atmosphere.Parameter16 = this.settings.CustomParameter16;
                        this.Atmosphere.Parameter17 = this.settings.CustomParameter17;
                        this.Atmosphere.Parameter01 = this.settings.CustomParameter01;
                        this.Atmosphere.Parameter02 = this.settings.CustomParameter02;
                        this.Atmosphere.UpperLapseRate = this.settings.CustomUpperLapseRate;
                        this.Atmosphere.LapseRate = this.settings.CustomLapseRate;
                        this.Atmosphere.Parameter05 = this.settings.CustomParameter05;
                        this.Atmosphere.Parameter06 = this.settings.CustomParameter06;
                        this.Atmosphere.Parameter07 = this.settings.CustomParameter07;
                        this.Atmosphere.Parameter08 = this.settings.CustomParameter08;
                        this.Atmosphere.SaturationFactor = this.settings.CustomParameter09;
                        this.Atmosphere.FirstOffset = this.settings.CustomParameter10;
                        this.Atmosphere.SecondOffset = this.settings.CustomParameter11;
                        // Profile 99 starts from the custom set and then overrides five fields
                        // with measured settings.
                        if (profile == 99)
                        {
                            this.Atmosphere.SaturationFactor = this.settings.MeasuredParameter09;
                            this.Atmosphere.FirstOffset = this.settings.MeasuredParameter10;
                            this.Atmosphere.SecondOffset = this.settings.MeasuredParameter11;
                            this.Atmosphere.Parameter01 = this.settings.MeasuredParameter01;
                            this.Atmosphere.Parameter02 = this.settings.MeasuredParameter02;
                        }
                        return;
                }
                return;
        }
    }

    /// <summary>
    /// Scales 97000 by Exp of −9.81 * altitude / (288 * kelvin). At 15 the divisor is 288 * 288.15
    /// = 82987.2, and the argument becomes more negative as altitude rises.
    /// </summary>
    public double ComputePressure(double altitude, double temperature)
    {
        return 97000d * this.Exp(-9.81 * altitude / (288d * this.CelsiusToKelvin(temperature)));
    }

    /// <summary>
    /// Despite the name, it serves as the density source for every term in ComputeTotalLoad. The
    /// temperature argument is in the same unit that CelsiusToKelvin converts.
    /// </summary>
    public double ComputeReducedRatio(double pressure, double temperature)
    {
        return pressure / (288d * this.CelsiusToKelvin(temperature));
    }

    /// <summary>
    /// Converts degrees to radians before taking the cosine; 180 degrees gives cos(π) = −1.
    /// </summary>
    public double CosineOfDegrees(double degrees)
    {
        return Math.Cos(degrees * 3.141592653589793 / 180.0);
    }

    /// <summary>
    /// Inverse of CelsiusToKelvin; 288.15 gives 15.
    /// </summary>
    public double KelvinToCelsius(double kelvin)
    {
        return kelvin - 273.15;
    }

    /// <summary>
    /// Adds the fixed 273.15 offset; 15 gives 288.15, the value behind the 82987.2 divisor used
    /// above.
    /// </summary>
    public double CelsiusToKelvin(double celsius)
    {
        return celsius + 273.15;
    }
}
