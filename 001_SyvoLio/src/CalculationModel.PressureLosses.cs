/*
 * Computes per-channel resistance coefficients, a heat-transfer-based flow rate, and pressure
 * heads for pipe reaches and network branches, using empirical temperature fits and friction
 * factors. Solve clears and refills each channel's Parameters entries and the shared
 * TemperatureGrid, then publishes the largest supply and return ratios and the smallest positive
 * limit into settings.State. The reach and branch methods pick a channel coefficient by StateMode,
 * write it back into the channel's Parameters[0].Gamma (direction 1) or Delta (otherwise), and add
 * friction, fitting and dynamic-head terms. ComputeBranchHead stores a root node's index in
 * State.Count, and ComputeReachOutflow reads nodes[State.Count] for its local density.
 */
using System;

internal partial class CalculationModel
{
    /// <summary>
    /// Clears then rebuilds every channel's Alpha/Beta factors, sums them into row 0 of
    /// TemperatureGrid, and reduces the channels to two maxima and one minimum stored in
    /// settings.State. Channels are read from index 1 to ChannelCount inclusive, so Channels needs
    /// ChannelCount + 1 entries.
    /// </summary>
    public void Solve(int cycleCount)
    {
        int channel;
        double supplyValue, returnValue;
        double maxSupply = 0;
        double maxReturn = 0;
        double minLimit = 0;
        double ratio = 0;
        double density = 0;
        // ------------------------
        // resetting coefficients
        // ------------------------
        for (channel = 0; channel <= settings.ChannelCount; channel++)
        {
            // The reset starts at index 0 because row 0 of the grid is used as an accumulator
            // below; without clearing it, totals from a previous call would carry over.
            settings.State.TemperatureGrid[channel, 1, 1] = 0;
            settings.State.TemperatureGrid[channel, 2, 1] = 0;
            settings.State.TemperatureGrid[channel, 1, 2] = 0;
            settings.State.TemperatureGrid[channel, 2, 2] = 0;
            // The bound is inclusive, so each channel's Parameters must hold at least cycleCount +
            // 1 entries.
            for (int cycle = 0; cycle <= cycleCount; cycle++)
            {
                Channels[channel].Parameters[cycle].Alpha = 0;
                Channels[channel].Parameters[cycle].Beta = 0;
                Channels[channel].Parameters[cycle].Epsilon = 0;
                Channels[channel].Parameters[cycle].Zeta = 0;
            }
        }
        maxSupply = 0;
        maxReturn = 0;
        minLimit = 0;
        // ------------------
        // loop of the channels
        // ------------------
        for (channel = 1; channel <= settings.ChannelCount; channel++)
        {
            // supply side
            if (Channels[channel].StateMode == 1)
            {
                // StateMode 1 forces FixedCoefficient on both sides; otherwise a nonzero stored
                // nominal value wins, and zero means the coefficient is evaluated from the nominal
                // flow.
                supplyValue = Channels[channel].FixedCoefficient;
            }
            else if (Channels[channel].CoefficientNominal != 0)
            {
                supplyValue = Channels[channel].CoefficientNominal;
            }
            else
            {
                supplyValue = EvaluateCoefficient(settings.AtmosphereIndex, Channels[channel].FlowNominal, Channels[channel].CoefficientIndex);
            }
            // Gamma keeps the supply coefficient so the ratio step below can pass it to
            // ComputeVelocity.
            Channels[channel].Parameters[0].Gamma = supplyValue;
            // return side
            if (Channels[channel].StateMode == 1)
            {
                returnValue = Channels[channel].FixedCoefficient;
            }
            else if (Channels[channel].CoefficientReduced != 0)
            {
                returnValue = Channels[channel].CoefficientReduced;
            }
            else
            {
                returnValue = EvaluateCoefficient(settings.AtmosphereIndex, Channels[channel].FlowReduced, Channels[channel].CoefficientIndex);
            }
            // Delta is the return-side counterpart of Gamma, chosen the same way from the reduced
            // values.
            Channels[channel].Parameters[0].Delta = returnValue;
            double xi = 0;
            double omicron = 0;
            // xi and omicron are filled through ref by this call and copied into both
            // Parameters[0] and Parameters[channel].
            Channels[channel].Parameters[0].Alpha = CalculateVelocityHeadFactor(Channels[channel].StateMode, Channels[channel].FlowNominal, Channels[channel].FactorNominal, supplyValue, Channels[channel].LimitNominal, Channels[channel].CoefficientA, Channels[channel].CoefficientB, Channels[channel].CoefficientC, Channels[channel].CoefficientD, ref xi, ref omicron);
            Channels[channel].Parameters[0].Xi = xi;
            Channels[channel].Parameters[0].Omicron = omicron;
            // Parameters is also indexed by the channel number, so each channel's array must be
            // longer than that number.
            Channels[channel].Parameters[channel].Xi = xi;
            Channels[channel].Parameters[channel].Omicron = omicron;
            // Same call as for Alpha but fed the reduced flow, factor, coefficient and limit.
            Channels[channel].Parameters[0].Beta = CalculateVelocityHeadFactor(Channels[channel].StateMode, Channels[channel].FlowReduced, Channels[channel].FactorReduced, returnValue, Channels[channel].LimitReduced, Channels[channel].CoefficientA, Channels[channel].CoefficientB, Channels[channel].CoefficientC, Channels[channel].CoefficientD, ref xi, ref omicron);
            Channels[channel].Parameters[channel].Alpha = Channels[channel].Parameters[0].Alpha;
            Channels[channel].Parameters[channel].Beta = Channels[channel].Parameters[0].Beta;
            // Epsilon and Zeta start equal to Alpha and Beta for this channel's own entry.
            Channels[channel].Parameters[channel].Epsilon = Channels[channel].Parameters[channel].Alpha;
            Channels[channel].Parameters[channel].Zeta = Channels[channel].Parameters[channel].Beta;
            // Grid layout: second index 1 holds Alpha, 2 holds Beta, and both values of the third
            // index get the same number.
            settings.State.TemperatureGrid[channel, 1, 1] = Channels[channel].Parameters[0].Alpha;
            settings.State.TemperatureGrid[channel, 2, 1] = Channels[channel].Parameters[0].Beta;
            settings.State.TemperatureGrid[channel, 1, 2] = Channels[channel].Parameters[0].Alpha;
            settings.State.TemperatureGrid[channel, 2, 2] = Channels[channel].Parameters[0].Beta;
            // Row 0 is a running total over channels; for two channels with Alpha 3 and 5,
            // TemperatureGrid[0, 1, 1] ends at 8.
            settings.State.TemperatureGrid[0, 1, 1] = settings.State.TemperatureGrid[0, 1, 1] + Channels[channel].Parameters[0].Alpha;
            settings.State.TemperatureGrid[0, 2, 1] = settings.State.TemperatureGrid[0, 2, 1] + Channels[channel].Parameters[0].Beta;
            settings.State.TemperatureGrid[0, 1, 2] = settings.State.TemperatureGrid[0, 1, 2] + Channels[channel].Parameters[0].Alpha;
            settings.State.TemperatureGrid[0, 2, 2] = settings.State.TemperatureGrid[0, 2, 2] + Channels[channel].Parameters[0].Beta;
            // largest ratios
            if (Channels[channel].StateMode == 1)
            {
                // Only fixed-state channels get a computed ratio, from a density built with the
                // stored Gamma (supply) or Delta (return) coefficient.
                density = ComputeVelocity(settings.State.Pressure, Channels[channel].FixedTemperature, Channels[channel].Parameters[0].Gamma, settings.MediumType);
                ratio = ComputeEffectiveRatio(Channels[channel].Parameters[0].Alpha, Channels[channel].Diameter, density);
                // Both maxima start at 0, so a negative ratio never replaces them and the stored
                // result is never below 0.
                if (ratio > maxSupply)
                {
                    maxSupply = ratio;
                }
                density = ComputeVelocity(settings.State.Pressure, Channels[channel].FixedTemperature, Channels[channel].Parameters[0].Delta, settings.MediumType);
                ratio = ComputeEffectiveRatio(Channels[channel].Parameters[0].Beta, Channels[channel].Diameter, density);
                if (ratio > maxReturn)
                {
                    maxReturn = ratio;
                }
            }
            else
            {
                // Other channels contribute the magnitude of their stored losses, so a loss of -40
                // counts as 40.
                if (Abs(Channels[channel].PrimaryLoss) > maxSupply)
                {
                    maxSupply = Abs(Channels[channel].PrimaryLoss);
                }
                if (Abs(Channels[channel].SecondaryLoss) > maxReturn)
                {
                    maxReturn = Abs(Channels[channel].SecondaryLoss);
                }
            }
            // smallest positive limit
            if (Channels[channel].MinimumLimit > 0)
            {
                // minLimit uses 0 as a "none found yet" marker, which is why only limits above 0
                // are considered.
                if (minLimit == 0)
                {
                    minLimit = Channels[channel].MinimumLimit;
                }
                else if (Channels[channel].MinimumLimit < minLimit)
                {
                    minLimit = Channels[channel].MinimumLimit;
                }
            }
        }
        // Weights[1] and Weights[2] receive the supply and return maxima; Humidity receives the
        // smallest positive limit, or 0 if no channel has one.
        settings.State.Weights[1] = maxSupply;
        settings.State.Weights[2] = maxReturn;
        settings.State.Humidity = minLimit;
    }

    /// <summary>
    /// Returns perimeter × overall transmittance × temperature difference ÷ (massFlow ×
    /// heatCapacity), after summing up to three wall layers and an extra resistance.
    /// innerCoefficient is an output set through ref. The chosen direction factor is also written
    /// to State.Flux or State.Drag.
    /// </summary>
    public double ComputeFlowRate(double width, double height, double diameter, double thickness1, double conductivity1, double thickness2, double conductivity2, double thickness3, double conductivity3, double temperature, double flowSpeed, double firstDifference, double secondDifference, double totalDifference, double massFlow, double flowParameter, double pressure, int direction, double extraResistance, ref double innerCoefficient)
    {
        double combinedFactor, difference, heatCapacity;
        double outerDiameter = 0;
        double resistance = 0;
        double perimeter = 0;
        double transmittance = 0;
        double resistanceFactor = 0;
        double totalThickness = thickness1 + thickness2 + thickness3;
        // Direction 1 uses SupplyFactor, defaulting to 0.5 when it is 0; any other direction uses
        // ReturnFactor, defaulting to 1.
        if (direction == 1)
        {
            if (settings.SupplyFactor == 0)
            {
                resistanceFactor = 0.5;
            }
            else
            {
                resistanceFactor = settings.SupplyFactor;
            }
            settings.State.Flux = resistanceFactor;
        }
        else
        {
            if (settings.ReturnFactor == 0)
            {
                resistanceFactor = 1;
            }
            else
            {
                resistanceFactor = settings.ReturnFactor;
            }
            settings.State.Drag = resistanceFactor;
        }
        // A nonzero totalDifference overrides the two parts; with total 0 and parts 12 and 8,
        // difference is 20.
        if (totalDifference == 0)
        {
            difference = firstDifference + secondDifference;
        }
        else
        {
            difference = totalDifference;
        }
        // This value is the divisor in the final expression, so a zero here gives an infinite or
        // NaN result.
        heatCapacity = CalculateCorrectedViscosity(temperature, pressure);
        // The inner coefficient is returned to the caller through ref and also used in the
        // transmittance below.
        innerCoefficient = ComputeStageOutput(diameter, flowParameter, temperature, flowSpeed, difference, heatCapacity, pressure);
        combinedFactor = ComputeCombinedFactor(firstDifference, secondDifference);
        // Each layer counts on both sides; a 100 mm pipe written as 0.1 with layers 0.02 + 0.01 +
        // 0 gets outerDiameter 0.16.
        outerDiameter = diameter + 2 * totalThickness;
        // wall layers, -99 means the value is looked up
        if ((conductivity1 <= 1e-13 && conductivity1 != -99) || thickness1 == 0)
        {
            // A first layer with conductivity at or below 1e-13 (unless -99) or zero thickness
            // leaves the wall sum at 0, and layers 2 and 3 are then not examined at all.
            resistance = 0;
        }
        else
        {
            if (conductivity1 == -99)
            {
                // -99 marks a looked-up layer; thickness is multiplied by 1000 before the lookup.
                resistance = LookupFactor(thickness1 * 1000, temperature);
            }
            else
            {
                // For thickness 0.05 and conductivity 0.04 this adds 1.25.
                resistance = thickness1 / conductivity1;
            }
            // Layer 2 follows the same skip and lookup rules as layer 1, but only runs when layer
            // 1 counted.
            if (!((conductivity2 <= 1e-13 && conductivity2 != -99) || thickness2 == 0))
            {
                if (conductivity2 == -99)
                {
                    resistance += LookupFactor(thickness2 * 1000, temperature);
                }
                else
                {
                    resistance += thickness2 / conductivity2;
                }
            }
            if (!((conductivity3 <= 1e-13 && conductivity3 != -99) || thickness3 == 0))
            {
                if (conductivity3 == -99)
                {
                    resistance += LookupFactor(thickness3 * 1000, temperature);
                }
                else
                {
                    resistance += thickness3 / conductivity3;
                }
            }
        }
        // extraResistance is added even when all three layers were skipped.
        resistance += extraResistance;
        // Nonzero height means a rectangular section, 2 × (0.4 + 0.2) = 1.2 for 0.4 by 0.2;
        // otherwise a round section uses width as the diameter, falling back to the diameter
        // argument when width is 0.
        if (height != 0)
        {
            perimeter = 2 * (width + height);
        }
        else if (width == 0)
        {
            perimeter = Math.PI * diameter;
        }
        else
        {
            perimeter = Math.PI * width;
        }
        // The inner film term is added to the wall and outer terms, each wall term scaled by the
        // direction factor; a zero combinedFactor or innerCoefficient gives an infinite term and a
        // transmittance of 0.
        transmittance = 1 / (1 / innerCoefficient + resistanceFactor * (resistance + diameter / (outerDiameter * combinedFactor)));
        // Double division: massFlow of 0 gives infinity or NaN rather than an exception.
        return perimeter * transmittance * difference / (massFlow * heatCapacity);
    }

    /// <summary>
    /// Returns pressure ÷ (factor × absolute temperature), where the factor comes from
    /// GetAtmosphereTemperature for the given coefficient and mode; temperature is given in Celsius
    /// and converted first.
    /// </summary>
    public double ComputeVelocity(double pressure, double temperature, double humidity, int mode)
    {
        double factor = GetAtmosphereTemperature(humidity, mode);
        return pressure / (factor * CelsiusToKelvin(temperature));
    }

    /// <summary>
    /// Quadratic in Celsius; at 20 it gives 1.5e-05 + 9.4e-07 − 8e-09 = 1.5932e-05.
    /// </summary>
    public double ComputeViscosityFit(double temperature)
    {
        return 1.5e-05 + 4.7e-08 * temperature - 2e-11 * Math.Pow(temperature, 2);
    }

    /// <summary>
    /// Cubic in absolute temperature, so the Celsius input is converted first.
    /// </summary>
    public double ComputeDensityFit(double temperature)
    {
        double kelvin = CelsiusToKelvin(temperature);
        return 8.8848e-15 * Math.Pow(kelvin, 3) - 3.22398e-11 * Math.Pow(kelvin, 2) + 6.2657e-08 * kelvin - 2.3543e-06;
    }

    /// <summary>
    /// Linear in Celsius; at 20 it gives 0.0223 + 0.0013 = 0.0236.
    /// </summary>
    public double ComputeLinearFit(double temperature)
    {
        return 0.0223 + 6.5e-05 * temperature;
    }

    /// <summary>
    /// Cubic in absolute temperature, like ComputeDensityFit.
    /// </summary>
    public double ComputeSpecificHeatFit(double temperature)
    {
        double kelvin = CelsiusToKelvin(temperature);
        return 1.5207e-11 * Math.Pow(kelvin, 3) - 4.857e-08 * Math.Pow(kelvin, 2) + 0.00010184 * kelvin - 0.00039333;
    }

    /// <summary>
    /// The (Re^0.8 − 100) term is negative below Re of about 316, so a small Reynolds number yields
    /// a negative coefficient.
    /// </summary>
    public double ComputeHeatTransferCoefficient(double conductivity, double diameter, double reynolds, double prandtl, double innerDiameter, double length)
    {
        return Math.Pow(conductivity / diameter, 0.67) * 0.0214 * (Math.Pow(reynolds, 0.8) - 100) * Math.Pow(prandtl, 0.4) * (1 + Math.Pow(innerDiameter / length, 0.67));
    }

    /// <summary>
    /// At a ratio of 1 this gives 0.86 × value, the same as ScaleByRatioHigh at ratio 1.
    /// </summary>
    public double ScaleByRatioLow(double value, double numerator, double denominator)
    {
        return 0.86 * Math.Pow(numerator / denominator, 0.16) * value;
    }

    /// <summary>
    /// At a ratio of 1 this gives (1 − 0.14) × value = 0.86 × value.
    /// </summary>
    public double ScaleByRatioHigh(double value, double numerator, double denominator)
    {
        return (1 - 0.14 * Math.Pow(numerator / denominator, 0.6)) * value;
    }

    /// <summary>
    /// Pressure change over one reach: friction plus fitting losses times the segment's dynamic
    /// head, plus the outlet-minus-inlet dynamic-head change, plus an exit term unless skipExitLoss
    /// is set. Positive head terms are scaled by State.Temperature and negative ones are kept at
    /// full size. frictionLoss and exitFactor are always set through ref, including when the exit
    /// term is skipped.
    /// </summary>
    public double ComputeReachOutflow(bool skipExitLoss, int direction, int row, int column, double length, double massFlow, double temperature, double density, double velocity, double inletDensity, double inletVelocity, double outletDensity, double outletVelocity, double extraLoss, ref double frictionLoss, ref double exitFactor)
    {
        double result, viscosity, reynolds;
        double friction = 0;
        double lossSum = 0;
        double stress = 0;
        double strain = 0;
        double exitVelocity = 0;
        double exitHead = 0;
        double temperatureFactor = 0;
        double localDensity = 0;
        double humidity = 0;
        double headChange = 0;
        double offset = 0;
        // Ambient.Threshold is divided by 1000 for the Reynolds number and the L/D term, while the
        // friction factor gets it unscaled.
        viscosity = ComputeViscosityFit(temperature);
        reynolds = ComputeScaledRatio(velocity, Ambient.Threshold / 1000, density, viscosity);
        friction = CalculateFrictionFactor(Ambient.Threshold, reynolds, Ambient.Bias);
        // Each Ambient coefficient that is nonzero adds its product with its paired count;
        // Ambient.Density is added on its own with no multiplier.
        lossSum = extraLoss;
        if (Ambient.Rate != 0)
        {
            lossSum += Ambient.Rate * Ambient.Count;
        }
        if (Ambient.Delay != 0)
        {
            lossSum += Ambient.Delay * Ambient.Slot;
        }
        if (Ambient.Volume != 0)
        {
            lossSum += Ambient.Volume * Ambient.Round;
        }
        if (Ambient.Energy != 0)
        {
            lossSum += Ambient.Energy * Ambient.Mark;
        }
        if (Ambient.Pressure != 0)
        {
            lossSum += Ambient.Pressure * Ambient.Cursor;
        }
        if (Ambient.Density != 0)
        {
            lossSum += Ambient.Density;
        }
        stress = settings.State.Stress;
        strain = settings.State.Strain;
        offset = 0;
        // Coefficient selection matches Solve but always uses channel 1, and it writes the chosen
        // value back into channel 1's Gamma or Delta.
        if (direction == 1)
        {
            if (Channels[1].StateMode == 1)
            {
                humidity = Channels[1].FixedCoefficient;
            }
            else
            {
                humidity = Channels[1].CoefficientNominal;
                if (humidity == 0)
                {
                    humidity = EvaluateCoefficient(settings.AtmosphereIndex, Channels[1].FlowNominal, Channels[1].CoefficientIndex);
                }
            }
            Channels[1].Parameters[0].Gamma = humidity;
        }
        else
        {
            if (Channels[1].StateMode == 1)
            {
                humidity = Channels[1].FixedCoefficient;
            }
            else
            {
                humidity = Channels[1].CoefficientReduced;
                if (humidity == 0)
                {
                    humidity = EvaluateCoefficient(settings.AtmosphereIndex, Channels[1].FlowReduced, Channels[1].CoefficientIndex);
                }
            }
            Channels[1].Parameters[0].Delta = humidity;
        }
        // Reads the cell of nodes[State.Count], the node index stored by ComputeBranchHead, and
        // uses that cell's Height as the temperature.
        localDensity = ComputeVelocity(settings.State.Pressure, nodes[settings.State.Count].Cells[row, direction, column].Height, humidity, settings.MediumType);
        // Exit velocity is mass flow over the area from the State Stress and Strain values
        // (divided by 1000) and the local density.
        exitVelocity = Ratio(massFlow, ComputeFlowArea(stress / 1000, strain / 1000, offset), localDensity);
        // Both dynamic heads use the segment density, so only the velocity differs; velocity 5
        // versus exit velocity 3 at density 1.2 gives 15 − 5.4 = 9.6.
        exitHead = density / 2 * Math.Pow(velocity, 2) - density / 2 * Math.Pow(exitVelocity, 2);
        temperatureFactor = settings.State.Temperature;
        // A recovered (positive) exit head is scaled by State.Temperature; a negative one is
        // applied in full through a factor of 1.
        if (exitHead >= 0)
        {
            exitFactor = temperatureFactor;
        }
        else
        {
            exitFactor = 1;
        }
        // With friction 0.02, length 10, Threshold 200 (0.2 after ÷1000), lossSum 0.5, density 1.2
        // and velocity 5: (1 + 0.5) × 15 = 22.5.
        frictionLoss = (friction * length / (Ambient.Threshold / 1000) + lossSum) * density / 2 * Math.Pow(velocity, 2);
        // Positive changes are scaled by State.Temperature; negative ones pass through unchanged.
        headChange = outletDensity / 2 * Math.Pow(outletVelocity, 2) - inletDensity / 2 * Math.Pow(inletVelocity, 2);
        if (headChange >= 0)
        {
            headChange *= temperatureFactor;
        }
        if (skipExitLoss)
        {
            result = temperatureFactor * frictionLoss + headChange;
        }
        else
        {
            result = temperatureFactor * frictionLoss + headChange + exitFactor * exitHead;
        }
        return result;
    }

    /// <summary>
    /// Same structure as ComputeReachOutflow, but with ComputeDensityFit in the viscosity role,
    /// Ambient.Mass as diameter, Ambient.Torque as the third friction argument, and a local density
    /// and area built from different State and cell values.
    /// </summary>
    public double ComputeReachOutflowAlt(bool skipExitLoss, int direction, int row, int column, double length, double massFlow, double temperature, double density, double velocity, double inletDensity, double inletVelocity, double outletDensity, double outletVelocity, double extraLoss, ref double frictionLoss, ref double exitFactor)
    {
        double result, viscosity, reynolds;
        double friction = 0;
        double lossSum = 0;
        double stress = 0;
        double exitVelocity = 0;
        double exitHead = 0;
        double temperatureFactor = 0;
        double localDensity = 0;
        double humidity = 0;
        double headChange = 0;
        // ComputeDensityFit takes the place ComputeViscosityFit has in ComputeReachOutflow.
        viscosity = ComputeDensityFit(temperature);
        reynolds = ComputeScaledRatio(velocity, Ambient.Mass / 1000, density, viscosity);
        friction = CalculateFrictionFactor(Ambient.Mass, reynolds, Ambient.Torque);
        lossSum = extraLoss;
        if (Ambient.Rate != 0)
        {
            lossSum += Ambient.Rate * Ambient.Count;
        }
        if (Ambient.Delay != 0)
        {
            lossSum += Ambient.Delay * Ambient.Slot;
        }
        if (Ambient.Volume != 0)
        {
            lossSum += Ambient.Volume * Ambient.Round;
        }
        if (Ambient.Energy != 0)
        {
            lossSum += Ambient.Energy * Ambient.Mark;
        }
        if (Ambient.Pressure != 0)
        {
            lossSum += Ambient.Pressure * Ambient.Cursor;
        }
        if (Ambient.Density != 0)
        {
            lossSum += Ambient.Density;
        }
        stress = settings.State.Stress;
        if (direction == 1)
        {
            if (Channels[1].StateMode == 1)
            {
                humidity = Channels[1].FixedCoefficient;
            }
            else
            {
                humidity = Channels[1].CoefficientNominal;
                if (humidity == 0)
                {
                    humidity = EvaluateCoefficient(settings.AtmosphereIndex, Channels[1].FlowNominal, Channels[1].CoefficientIndex);
                }
            }
            Channels[1].Parameters[0].Gamma = humidity;
        }
        else
        {
            if (Channels[1].StateMode == 1)
            {
                humidity = Channels[1].FixedCoefficient;
            }
            else
            {
                humidity = Channels[1].CoefficientReduced;
                if (humidity == 0)
                {
                    humidity = EvaluateCoefficient(settings.AtmosphereIndex, Channels[1].FlowReduced, Channels[1].CoefficientIndex);
                }
            }
            Channels[1].Parameters[0].Delta = humidity;
        }
        // Local density comes from ComputeReducedRatio with the cell's Power, not from
        // ComputeVelocity.
        localDensity = ComputeReducedRatio(settings.State.Pressure, nodes[settings.State.Count].Cells[row, direction, column].Power);
        // Flow area is built from State Stress, Viscosity and Porosity, each divided by 1000, with
        // a last argument of 0.
        exitVelocity = Ratio(massFlow, ComputeAreaDifference(stress / 1000, settings.State.Viscosity / 1000, settings.State.Porosity / 1000, 0), localDensity);
        exitHead = density / 2 * Math.Pow(velocity, 2) - density / 2 * Math.Pow(exitVelocity, 2);
        temperatureFactor = settings.State.Temperature;
        if (exitHead >= 0)
        {
            exitFactor = temperatureFactor;
        }
        else
        {
            exitFactor = 1;
        }
        frictionLoss = (friction * length / (Ambient.Mass / 1000) + lossSum) * density / 2 * Math.Pow(velocity, 2);
        headChange = outletDensity / 2 * Math.Pow(outletVelocity, 2) - inletDensity / 2 * Math.Pow(inletVelocity, 2);
        if (headChange >= 0)
        {
            headChange *= temperatureFactor;
        }
        if (skipExitLoss)
        {
            result = temperatureFactor * frictionLoss + headChange;
        }
        else
        {
            result = temperatureFactor * frictionLoss + headChange + exitFactor * exitHead;
        }
        return result;
    }

    /// <summary>
    /// Total head for one branch node: friction, fitting, end and additional losses on the node's
    /// dynamic head, plus head changes against its parent or the inlet, its channel, and its own
    /// layer values, minus a Beta-weighted term. A node whose Kernel.Iterations is 0 is a root;
    /// otherwise Iterations is the parent's index. endLoss is an output and may carry the end
    /// coefficient instead of it being applied here.
    /// </summary>
    public double ComputeBranchHead(Node[] branchNodes, int index, int row, int direction, int column, bool includeInlet, double inletDensity, double inletVelocity, ref double endLoss, bool isClosed)
    {
        int parent, branch;
        double viscosity = 0;
        double reynolds = 0;
        double friction = 0;
        double lossSum = 0;
        double channelDiameter = 0;
        double channelVelocity = 0;
        double headChange = 0;
        double temperatureFactor = 0;
        double headFactor = 0;
        double head = 0;
        double fittingLoss = 0;
        double endCoefficient = 0;
        double humidity = 0;
        double channelDensity = 0;
        double channelTemperature = 0;
        double layerHead = 0;
        double channelHead = 0;
        double upstreamVelocity = 0;
        double upstreamDensity = 0;
        double referenceTemperature = 0;
        channelHead = 0;
        // endLoss is cleared first, so it is 0 unless the root end case below sets it.
        endLoss = 0;
        // The cell's Height acts as the temperature, Slope as the velocity and Width as the
        // density, with the node Diameter divided by 1000 for the Reynolds number.
        viscosity = ComputeViscosityFit(branchNodes[index].Cells[row, direction, column].Height);
        reynolds = ComputeScaledRatio(branchNodes[index].Cells[row, direction, column].Slope, branchNodes[index].Diameter / 1000, branchNodes[index].Cells[row, direction, column].Width, viscosity);
        friction = CalculateFrictionFactor(branchNodes[index].Diameter, reynolds, branchNodes[index].Alpha);
        // For a root, branch is 0 when Retries is 1 and the node's own index otherwise; for other
        // nodes, branch is read from the parent's BatchSize.
        if (branchNodes[index].Kernel.Iterations == 0)
        {
            parent = index;
            if (branchNodes[index].Kernel.Retries == 1)
            {
                branch = 0;
            }
            else
            {
                branch = index;
            }
            // Recording the root index here is what ComputeReachOutflow later uses to pick its
            // node.
            settings.State.Count = index;
        }
        else
        {
            parent = branchNodes[index].Kernel.Iterations;
            branch = branchNodes[parent].Kernel.BatchSize;
        }
        lossSum = 0;
        fittingLoss = 0;
        endCoefficient = 0;
        // Fitting slots with a zero count add nothing; e.g. count 2 at loss 0.3 plus count 1 at
        // 0.5 gives 1.1.
        if (branchNodes[index].FittingCount1 != 0)
        {
            fittingLoss += branchNodes[index].FittingCount1 * branchNodes[index].FittingLoss1;
        }
        if (branchNodes[index].FittingCount2 != 0)
        {
            fittingLoss += branchNodes[index].FittingCount2 * branchNodes[index].FittingLoss2;
        }
        if (branchNodes[index].FittingCount3 != 0)
        {
            fittingLoss += branchNodes[index].FittingCount3 * branchNodes[index].FittingLoss3;
        }
        if (branchNodes[index].FittingCount4 != 0)
        {
            fittingLoss += branchNodes[index].FittingCount4 * branchNodes[index].FittingLoss4;
        }
        if (branchNodes[index].FittingCount5 != 0)
        {
            fittingLoss += branchNodes[index].FittingCount5 * branchNodes[index].FittingLoss5;
        }
        if (branchNodes[index].Kernel.Iterations == 0)
        {
            // Roots get Precision set to 1; the ComputeFlowArea call here does not use its return
            // value.
            branchNodes[index].Kernel.Precision = 1;
            ComputeFlowArea(Ambient.Offset / 1000, Ambient.Scale / 1000, Ambient.Gain);
        }
        endCoefficient = branchNodes[index].EndLoss;
        // For an open root without inlet head, the end coefficient plus Ambient.Temperature goes
        // to the caller through endLoss and is not applied here, and the fitting losses are left
        // out of lossSum as well.
        if (branchNodes[index].Kernel.Iterations == 0 && !includeInlet && !isClosed)
        {
            endCoefficient += Ambient.Temperature;
            endLoss = endCoefficient;
            endCoefficient = 0;
        }
        else
        {
            lossSum += fittingLoss;
        }
        // A node tied to a channel takes that channel's diameter and coefficient, and compares its
        // own cell against the channel's dynamic head.
        if (branchNodes[index].ChannelIndex != 0)
        {
            channelDiameter = Channels[branchNodes[index].ChannelIndex].Diameter;
            if (direction == 1)
            {
                if (Channels[branchNodes[index].ChannelIndex].StateMode == 1)
                {
                    humidity = Channels[branchNodes[index].ChannelIndex].FixedCoefficient;
                    // In fixed mode the fixed coefficient is copied into CoefficientNominal (or
                    // CoefficientReduced on the return side), so later reads of the stored value
                    // see it.
                    Channels[branchNodes[index].ChannelIndex].CoefficientNominal = Channels[branchNodes[index].ChannelIndex].FixedCoefficient;
                    channelTemperature = Channels[branchNodes[index].ChannelIndex].FixedTemperature;
                }
                else
                {
                    humidity = Channels[branchNodes[index].ChannelIndex].CoefficientNominal;
                    if (humidity == 0)
                    {
                        humidity = EvaluateCoefficient(settings.AtmosphereIndex, Channels[branchNodes[index].ChannelIndex].FlowNominal, Channels[branchNodes[index].ChannelIndex].CoefficientIndex);
                    }
                    channelTemperature = Channels[branchNodes[index].ChannelIndex].TemperatureNominal;
                    Channels[branchNodes[index].ChannelIndex].Parameters[0].Gamma = humidity;
                }
            }
            else if (Channels[nodes[index].ChannelIndex].StateMode == 1)
            {
                humidity = Channels[branchNodes[index].ChannelIndex].FixedCoefficient;
                Channels[branchNodes[index].ChannelIndex].CoefficientReduced = Channels[branchNodes[index].ChannelIndex].FixedCoefficient;
                channelTemperature = Channels[branchNodes[index].ChannelIndex].FixedTemperature;
            }
            else
            {
                humidity = Channels[branchNodes[index].ChannelIndex].CoefficientReduced;
                if (humidity == 0)
                {
                    humidity = EvaluateCoefficient(settings.AtmosphereIndex, Channels[branchNodes[index].ChannelIndex].FlowReduced, Channels[branchNodes[index].ChannelIndex].CoefficientIndex);
                }
                channelTemperature = Channels[branchNodes[index].ChannelIndex].TemperatureReduced;
                Channels[branchNodes[index].ChannelIndex].Parameters[0].Delta = humidity;
            }
            channelDensity = ComputeVelocity(settings.State.Pressure, channelTemperature, humidity, settings.MediumType);
            // The cell's Diameter value is passed as the mass flow, over the round area of the
            // channel diameter divided by 1000.
            channelVelocity = Ratio(branchNodes[index].Cells[row, direction, column].Diameter, ComputeFlowArea(channelDiameter / 1000, 0, 0), channelDensity);
            // channelHead is the cell's Wavelength-by-Stiffness dynamic head minus the channel's
            // own; it stays 0 for nodes without a channel.
            channelHead = branchNodes[index].Cells[row, direction, column].Wavelength / 2 * Math.Pow(branchNodes[index].Cells[row, direction, column].Stiffness, 2) - channelDensity / 2 * Math.Pow(channelVelocity, 2);
        }
        else
        {
            // With no branch recorded, the node itself serves as the branch, so both its diameter
            // and its cells are used.
            if (branch == 0)
            {
                channelDiameter = branchNodes[index].Diameter;
                branch = index;
            }
            else
            {
                channelDiameter = branchNodes[branch].Diameter;
            }
            if (direction == 1)
            {
                if (Channels[1].StateMode == 1)
                {
                    humidity = Channels[1].FixedCoefficient;
                }
                else
                {
                    humidity = Channels[1].CoefficientNominal;
                    if (humidity == 0)
                    {
                        humidity = EvaluateCoefficient(settings.AtmosphereIndex, Channels[1].FlowNominal, Channels[1].CoefficientIndex);
                    }
                }
                Channels[1].Parameters[0].Gamma = humidity;
            }
            else
            {
                if (Channels[1].StateMode == 1)
                {
                    humidity = Channels[1].FixedCoefficient;
                }
                else
                {
                    humidity = Channels[1].CoefficientReduced;
                    if (humidity == 0)
                    {
                        humidity = EvaluateCoefficient(settings.AtmosphereIndex, Channels[1].FlowReduced, Channels[1].CoefficientIndex);
                    }
                }
                Channels[1].Parameters[0].Delta = humidity;
            }
            channelDensity = ComputeVelocity(settings.State.Pressure, branchNodes[index].Cells[row, direction, column].Height, humidity, settings.MediumType);
            // Velocity here uses the branch node's cell Radius and this node's cell Width.
            channelVelocity = Ratio(branchNodes[index].Cells[row, direction, column].Diameter, branchNodes[branch].Cells[row, direction, column].Radius, branchNodes[index].Cells[row, direction, column].Width);
        }
        // A diameter change between node and channel or branch adds a ComputeRatioFactor loss;
        // equal diameters add nothing.
        if (channelDiameter != branchNodes[index].Diameter)
        {
            lossSum += ComputeRatioFactor(branchNodes[index].Diameter, channelDiameter);
        }
        headChange = 0;
        // Roots take upstream velocity and density from the inlet arguments; other nodes take them
        // from the parent's cell Slope and Width.
        if (branchNodes[index].Kernel.Iterations == 0)
        {
            upstreamVelocity = inletVelocity;
            upstreamDensity = inletDensity;
        }
        else
        {
            upstreamVelocity = branchNodes[parent].Cells[row, direction, column].Slope;
            upstreamDensity = branchNodes[parent].Cells[row, direction, column].Width;
        }
        // headChange is parent dynamic head minus own for non-roots, inlet minus own for roots
        // with includeInlet, and 0 otherwise.
        if (branchNodes[index].Kernel.Iterations != 0)
        {
            headChange = branchNodes[branchNodes[index].Kernel.Iterations].Cells[row, direction, column].Width / 2 * Math.Pow(branchNodes[branchNodes[index].Kernel.Iterations].Cells[row, direction, column].Slope, 2) - branchNodes[index].Cells[row, direction, column].Width / 2 * Math.Pow(branchNodes[index].Cells[row, direction, column].Slope, 2);
        }
        else if (includeInlet)
        {
            headChange = inletDensity / 2 * Math.Pow(inletVelocity, 2) - branchNodes[index].Cells[row, direction, column].Width / 2 * Math.Pow(branchNodes[index].Cells[row, direction, column].Slope, 2);
        }
        if (branchNodes[index].AdditionalLoss != 0)
        {
            lossSum += branchNodes[index].AdditionalLoss;
        }
        temperatureFactor = settings.State.Temperature;
        if (headChange >= 0)
        {
            headFactor = temperatureFactor;
        }
        else
        {
            headFactor = 1;
        }
        // Friction and losses act on the node's dynamic head, and the end coefficient acts on the
        // upstream dynamic head; both are scaled by State.Temperature, while headChange is scaled
        // only when it is not negative.
        head = temperatureFactor * ((friction * branchNodes[index].SegmentLength / (branchNodes[index].Diameter / 1000) + lossSum) * branchNodes[index].Cells[row, direction, column].Width / 2 * Math.Pow(branchNodes[index].Cells[row, direction, column].Slope, 2) + endCoefficient * upstreamDensity / 2 * Math.Pow(upstreamVelocity, 2)) + headFactor * headChange;
        // Like the other head differences, a non-negative layerHead is scaled by State.Temperature
        // and a negative one is kept at full size.
        layerHead = branchNodes[index].Cells[row, direction, column].Damping / 2 * Math.Pow(branchNodes[index].Cells[row, direction, column].Inertia, 2) - branchNodes[index].Cells[row, direction, column].Wavelength / 2 * Math.Pow(branchNodes[index].Cells[row, direction, column].Stiffness, 2);
        if (layerHead >= 0)
        {
            layerHead *= temperatureFactor;
        }
        if (channelHead >= 0)
        {
            channelHead *= temperatureFactor;
        }
        // A ReferenceTemperature of 0 means unset and falls back to 15.
        if (settings.ReferenceTemperature == 0)
        {
            referenceTemperature = 15;
        }
        else
        {
            referenceTemperature = settings.ReferenceTemperature;
        }
        // The last term subtracts Beta × 9.81 × (reference value − cell Width); for Beta 10 and a
        // difference of 0.05 that removes 4.905.
        return head + layerHead + channelHead - branchNodes[index].Beta * 9.81 * (ComputeReducedRatio(settings.State.Pressure, referenceTemperature) - branchNodes[index].Cells[row, direction, column].Width);
    }
}
