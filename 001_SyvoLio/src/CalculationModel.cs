/*
 * Computes flow and heat figures for a ducted stream, one grid cell at a time, from project
 * sections, ambient geometry and the per-cell grids in settings.State. ComputeSectionState ties
 * the pieces together: it picks a coefficient, runs two three-pass loops that settle the mean
 * temperature, and works out losses and head balances through ComputeTotalLoad, ResolveLimit and
 * ComputeHydrostaticHead. It stores every intermediate in Ambient.Detail.Cells and derives margins
 * in cells. The TemperatureGrid, PressureGrid, DensityGrid, FluxGrid and Weights entries for the
 * cell must be filled before the call. Some settings.State fields (Lift, Mass, Charge, Offsets)
 * are overwritten as side effects.
 */
using System;
using System.Xml.Linq;

partial class CalculationModel {
	private const int IterationLimit = 30;
	private const string DefaultCode = "0";
	private const int PrimaryMode = 2;
	private const int SecondaryMode = 2;

	private const int NoMode = 0;
	private const double Pi = 3.141592653589793;
	private double lossCoefficient;
	private double flowRate;
	private double heatInput;
	private int stageCount;
	private double ambientPressure;

	private int firstIndex;
	private int secondIndex;
	private int thirdIndex;
	private double nominalDiameter;

	private int nodeCount;
	private string errorMessage;
	private string errorMessage2;
	private readonly XElement RootElement;
	
	private double referenceValue;

	private double ReferenceValue
	{
		get { return referenceValue; }
		set { referenceValue = value; }
	}

	/// <summary>
	/// Types 1 to 6 and 12 to 14 grow with the base-10 log of velocity above a threshold, with velocity
	/// capped at 2000 or 1000. Other types use base / (1 - slope * log v) up to 100 and then a
	/// constant. Direction 1 selects the higher set.
	/// </summary>
	public double EvaluateCoefficient(int surfaceType, double velocity, int direction) {
		double upperValue = 0;
		double baseValue = 0;
		double slope = 0;
		double result;
		switch (surfaceType)
		{
			case 1:
			case 2:
			case 3:
			case 4:
			case 5:
			case 6:
				// At velocity 1000 the log form gives 1.4 + 2.7 * 3 = 9.5, so the curve meets the
				// constant with no jump. Capping at 2000 limits the result to about 1.4 + 2.7 *
				// 3.301 = 10.31; for example, 1500 gives about 9.98.
				if (velocity <= 1000)
				{
					result = 9.5;
				}
				else
				{
					if (velocity > 2000)
					{
						velocity = 2000;
					}
					result = 1.4 + 2.7 * Math.Log10(velocity);
				}
				break;
			case 12:
			case 13:
			case 14:
				// At velocity 10 the log form gives 6 + 2 * 1 = 8, which matches the constant. The
				// cap at 1000 makes 6 + 2 * 3 = 12 the largest value.
				if (velocity <= 10)
				{
					result = 8;
				}
				else
				{
					if (velocity > 1000)
					{
						velocity = 1000;
					}
					result = 6 + 2 * Math.Log10(velocity);
				}
				break;
			default:
				// Types 7 and 8 ignore direction. For other types outside 9 and 10, direction 1
				// picks the higher set.
				if (surfaceType == 7 | surfaceType == 8)
				{
					baseValue = 11.2;
					slope = 0.076;
					upperValue = 13.2;
				}
				else if (surfaceType == 9 | surfaceType == 10)
				{
					if (direction == 1)
					{
						baseValue = 8.6;
						slope = 0.078;
						upperValue = 10.2;
					}
					else
					{
						baseValue = 5.1;
						slope = 0.075;
						upperValue = 6;
					}
				}
				else if (direction == 1)
				{
					baseValue = 10;
					slope = 0.08;
					upperValue = 11.9;
				}
				else
				{
					baseValue = 5.9;
					slope = 0.079;
					upperValue = 7;
				}
				// At velocity 100 the formula nearly meets the constant; for types 7 and 8, 11.2 /
				// (1 - 0.076 * 2) is about 13.21 against 13.2. A velocity of 10 gives 11.2 /
				// 0.924, about 12.12. Zero velocity makes Log10 negative infinity, so the result
				// is 0. A negative velocity gives NaN.
				if (velocity <= 100)
				{
					result = baseValue / (1 - slope * Math.Log10(velocity));
				}
				else
				{
					result = upperValue;
				}
				break;
		}
		return result;
	}

	public double ResolveLimit(int row, int column, int layer, double temperature) {
		double gridValue;
		double limit;

		// LimitMode 0 gives 4 when LimitOption is 0 and 3 otherwise. Mode 1 takes FixedLimit as it
		// is. Mode 2 passes 90% of the cell's TemperatureGrid value as the flow into
		// ComputeTotalLoad, so a grid value of 2.0 becomes 1.8. Any other mode falls back to 3.
		int mode = this.Project.LimitMode;
		switch (mode)
		{
			case 0:
			{
				if (this.Project.LimitOption == 0)
				{
					limit = 4;
					break;
				}
				limit = 3;
				break;
			}
			case 1:
			{
				limit = this.Project.FixedLimit;
				break;
			}
			case 2:
			{
				gridValue = this.settings.State.TemperatureGrid[row, column, layer] * 0.9;
				limit = this.ComputeTotalLoad(gridValue, temperature);
				break;
			}
			default:
			{
				limit = 3;
				break;
			}
		}
		return limit;
	}

	/// <summary>
	/// Sums the pressure losses along the path: an optional inlet term, each used section in order,
	/// an optional outlet term, then the flat AdditionalLoss. Density comes from
	/// ComputeReducedRatio and viscosity from ComputeDensityFit, both at the given temperature.
	/// </summary>
	public double ComputeTotalLoad(double flow, double temperature) {
		double total = 0;
		double velocity;
		double density;
		int sectionCount = 0;
		double reynolds;
		double friction;
		double fittingLoss;
		double previousVelocity = 0;
		double velocityChange;
		double liftFactor;
		double changeFactor;
		double diameter;
		double sectionLoss;
		double extraLoss;
		double sectionFlow;
		double viscosity;
		density = this.ComputeReducedRatio(this.settings.State.Pressure, temperature);
		viscosity = this.ComputeDensityFit(temperature);
		// The scan runs from 10 down and keeps the first hit, so sectionCount is the highest index
		// with a length, a first fitting count or an extra loss. If sections 2 and 5 are set,
		// sections 1 to 5 are all processed, empty ones included. Sections must hold indexes 1 to
		// 10.
		for (int index = 10; index >= 1; index--)
		{
			if (this.Project.Sections[index].Length != 0 | this.Project.Sections[index].FirstFittingCount != 0 | this.Project.Sections[index].ExtraLoss != 0)
			{
				if (sectionCount == 0)
				{
					sectionCount = index;
				}
			}
		}
		previousVelocity = 0;
		// The inlet term is counted only when both area and loss are nonzero. The area is scaled
		// by 1/10000 before Ratio, and the term is loss times density/2 times velocity squared.
		if (this.Project.InletArea != 0 && this.Project.InletLoss != 0)
		{
			velocity = this.Ratio(flow, this.Project.InletArea / 10000, density);
			total += this.Project.InletLoss * density / 2 * System.Math.Pow(velocity, 2);
		}
		previousVelocity = 0;
		for (int section = 1; section <= sectionCount; section++)
		{
			// A ParallelCount of 0 or 1 sends the full flow through one branch. Otherwise the flow
			// is split evenly, so flow 6 with 3 parallels gives 2 per branch.
			if (this.Project.Sections[section].ParallelCount <= 1)
			{
				sectionFlow = flow;
			}
			else
			{
				sectionFlow = flow / this.Project.Sections[section].ParallelCount;
			}
			// Width and Height are divided by 1000. A zero height makes ComputeFlowArea treat
			// Width as a circle diameter.
			velocity = this.Ratio(sectionFlow, this.ComputeFlowArea(this.Project.Sections[section].Width / 1000, this.Project.Sections[section].Height / 1000, 0), density);
			reynolds = this.ComputeScaledRatio(velocity, this.Project.Sections[section].Diameter / 1000, density, viscosity);
			// Diameter is passed here without the /1000 scaling, the same form the stage methods
			// use when they pass diameter * 1000.
			friction = this.CalculateFrictionFactor(this.Project.Sections[section].Diameter, reynolds, this.Ambient.Bias);
			fittingLoss = 0;
			// The fitting coefficient is the sum of five loss-times-count pairs plus the section's
			// ExtraLoss.
			fittingLoss = fittingLoss + this.Project.Sections[section].FirstFittingLoss * this.Project.Sections[section].FirstFittingCount;
			fittingLoss = fittingLoss + this.Project.Sections[section].SecondFittingLoss * this.Project.Sections[section].SecondFittingCount;
			fittingLoss = fittingLoss + this.Project.Sections[section].ThirdFittingLoss * this.Project.Sections[section].ThirdFittingCount;
			fittingLoss = fittingLoss + this.Project.Sections[section].FourthFittingLoss * this.Project.Sections[section].FourthFittingCount;
			fittingLoss = fittingLoss + this.Project.Sections[section].FifthFittingLoss * this.Project.Sections[section].FifthFittingCount;
			fittingLoss = fittingLoss + this.Project.Sections[section].ExtraLoss;
			velocityChange = 0;
			// The change term is the drop in dynamic pressure from the previous section to this
			// one. The first section has previousVelocity 0, so it adds none. With density 1.2, a
			// previous velocity of 10 and a current one of 8, it is 60 - 38.4 = 21.6.
			if (previousVelocity > 0)
			{
				velocityChange = density / 2 * System.Math.Pow(previousVelocity, 2) - density / 2 * System.Math.Pow(velocity, 2);
			}
			// A zero LiftFactor setting defaults to 1.2. The value in use is written back to
			// settings.State.Lift on every section.
			liftFactor = this.settings.LiftFactor;
			if (liftFactor == 0)
			{
				liftFactor = 1.2;
			}
			this.settings.State.Lift = liftFactor;
			// A slowdown (change of 0 or more) is scaled by the lift factor, and a speed-up is
			// added unscaled.
			if (velocityChange >= 0)
			{
				changeFactor = liftFactor;
			}
			else
			{
				changeFactor = 1;
			}
			diameter = this.Project.Sections[section].Diameter / 1000;
			// The friction term uses the unscaled Length over the diameter in metres. With f 0.02,
			// length 10, D 0.5, fittings 1, density 1.2 and velocity 5, it is (0.4 + 1) * 0.6 * 25
			// = 21.
			sectionLoss = (friction * this.Project.Sections[section].Length / diameter + fittingLoss) * density / 2 * System.Math.Pow(velocity, 2);
			extraLoss = 0;
			if (extraLoss >= 0)
			{
				extraLoss = extraLoss * liftFactor;
			}
			total = total + liftFactor * sectionLoss + extraLoss + changeFactor * velocityChange;
			// Carries this section's velocity forward so the next section can form its change
			// term.
			previousVelocity = velocity;
		}
		// This mirrors the inlet term: both values must be nonzero, and the area is scaled by
		// 1/10000.
		if (this.Project.OutletArea != 0 && this.Project.OutletLoss != 0)
		{
			velocity = this.Ratio(flow, this.Project.OutletArea / 10000, density);
			total += this.Project.OutletLoss * density / 2 * System.Math.Pow(velocity, 2);
		}
		total += this.Project.AdditionalLoss;
		return total;
	}
	
	public double ComputeHydrostaticHead(double section, double height, double upperDensity, double lowerDensity) {
		// With height 20 and densities 1.2 and 0.9 the head is 20 * 9.81 * 0.3 = 58.86. It is
		// negative when the lower density argument is the larger one.
		double head = height * 9.81 * (upperDensity - lowerDensity);
		return head;
	}

	public double ComputeFlowArea(double width, double height, double area) {
		double result;
		// A nonzero explicit area wins. A zero height means width is a circle diameter, so 0.2
		// gives about 0.0314. Otherwise width times height is used.
		if (area != 0) {
			result = area;
		} else if (height == 0) {
			result = 3.141592653589793 * System.Math.Pow(width, 2) / 4;
		} else {
			result = width * height;
		}
		return result;
	}

	/// <summary>
	/// Returns a temperature through KelvinToCelsius and sets boilingPoint by ref, in Kelvin, for
	/// every mode.
	/// </summary>
	public double ComputeSaturationTemperature(int mode, double concentration, double pressure, ref double boilingPoint) {
		double offset = 0;
		double profileTemperature = 0;
		double result;
		double percentage;
		double partialPressure;
		if (mode == 1)
		{
			// In mode 1 the result is fixed at 273.15 before conversion, and boilingPoint is
			// computed only as a ref output.
			result = 273.15;
			// If SaturationFactor equals concentration, the percentage is 100/2 + 1.1 = 51.1, so
			// the partial pressure is 0.511 times the pressure.
			percentage = 100 / (1 + this.Atmosphere.SaturationFactor / concentration) + 1.1;
			partialPressure = percentage / 100 * pressure;
			boilingPoint = 4077.9 / (23.6448 - this.Log(partialPressure)) - 236.67;
			boilingPoint = this.CelsiusToKelvin(boilingPoint);
		}
		else
		{
			percentage = 100 / (1 + this.Atmosphere.SaturationFactor / concentration) + 1.1;
			partialPressure = percentage / 100 * pressure;
			boilingPoint = 4077.9 / (23.6448 - this.Log(partialPressure)) - 236.67;
			boilingPoint = this.CelsiusToKelvin(boilingPoint);
			// Categories 1 to 3 use boilingPoint directly, and 4 adds FirstOffset + SecondOffset +
			// Log(2). Any other category leaves profileTemperature at 0, so 0 is converted.
			switch (this.Atmosphere.Category)
			{
				case 1:
				case 2:
					profileTemperature = boilingPoint;
					break;
				case 3:
					profileTemperature = boilingPoint;
					break;
				case 4:
					offset = this.Atmosphere.FirstOffset + this.Atmosphere.SecondOffset + this.Log(2);
					profileTemperature = boilingPoint + offset;
					break;
			}
			result = profileTemperature;
		}
		return this.KelvinToCelsius(result);
	}
	
	public double ComputeExponentialBlend(double startTemperature, double endTemperature, double factor) {
		// Gives start + (end - start) / factor * (1 - Exp(-factor)), worked in Kelvin; the offset
		// cancels in the difference. If Exp(-1) is 0.368, start 15, end 65 and factor 1 give 15 +
		// 50 * 0.632, about 46.6. A factor of 0 divides by zero.
		return this.KelvinToCelsius(this.CelsiusToKelvin(startTemperature) + (this.CelsiusToKelvin(endTemperature) - this.CelsiusToKelvin(startTemperature)) / factor * (1 - this.Exp(-factor)));
	}

	public double ComputeExponentialDecay(double startTemperature, double endTemperature, double factor) {
		// Gives start + (end - start) * Exp(-factor). At factor 0 it returns end, and as the
		// factor grows it moves toward start.
		return this.KelvinToCelsius(this.CelsiusToKelvin(startTemperature) + (this.CelsiusToKelvin(endTemperature) - this.CelsiusToKelvin(startTemperature)) * this.Exp(-factor));
	}

	/// <summary>
	/// Note the ref order: fourthTemperature comes before thirdTemperature, while the lengths run
	/// first to fourth. Mode 1 returns the base temperature in place of the weighted average.
	/// </summary>
	public double ComputeWeightedTemperature(int mode, int category, int medium, double firstLength, double secondLength, double thirdLength, double fourthLength, ref double referenceTemperature, ref double firstTemperature, ref double secondTemperature, ref double fourthTemperature, ref double thirdTemperature) {
		double baseTemperature;
		// A zero BaseTemperature defaults to 15 and a zero LowTemperature to -15. Both are written
		// into settings.State (Mass and Charge) as side effects.
		if (this.settings.BaseTemperature != 0) {
			baseTemperature = this.settings.BaseTemperature;
		} else {
			baseTemperature = 15;
		}
		this.settings.State.Mass = baseTemperature;
		double lowTemperature;
		if (this.settings.LowTemperature == 0) {
			lowTemperature = -15;
		} else {
			lowTemperature = this.settings.LowTemperature;
		}
		this.settings.State.Charge = lowTemperature;
		// The segment temperatures are set in Kelvin. A FixedTemperature of -99 means none is
		// fixed, so the medium picks 273.15 or 258.15. For a category other than 1 to 3, no ref
		// value is set and the average uses whatever the caller passed in.
		switch (category) {
			case 1:
				if (medium == 0) {
					referenceTemperature = 273.15;
				} else {
					referenceTemperature = 258.15;
				}
				if (this.settings.FixedTemperature != -99) {
					referenceTemperature = this.settings.FixedTemperature + 273.15;
				}
				firstTemperature = 288.15;
				secondTemperature = 293.15;
				fourthTemperature = referenceTemperature;
				thirdTemperature = 273.15;
				break;
			case 2:
				// In category 2, when the last two lengths total 5 or less, the reference stays at
				// 273.15 for any medium, and both those segments use 288.15.
				if (medium == 0 | fourthLength + thirdLength <= 5) {
					referenceTemperature = 273.15;
				} else {
					referenceTemperature = 258.15;
				}
				if (this.settings.FixedTemperature != -99) {
					referenceTemperature = this.settings.FixedTemperature + 273.15;
				}
				firstTemperature = 288.15;
				secondTemperature = 293.15;
				if (fourthLength + thirdLength <= 5) {
					fourthTemperature = 288.15;
					thirdTemperature = 288.15;
				} else {
					fourthTemperature = referenceTemperature;
					thirdTemperature = 273.15;
				}
				break;
			case 3:
				if (medium == 0) {
					referenceTemperature = 273.15;
				} else {
					referenceTemperature = 258.15;
				}
				if (this.settings.FixedTemperature != -99) {
					referenceTemperature = this.settings.FixedTemperature + 273.15;
				}
				firstTemperature = 273.15;
				secondTemperature = 273.15;
				if (fourthLength + thirdLength <= 5) {
					fourthTemperature = 273.15;
					thirdTemperature = 273.15;
				} else {
					fourthTemperature = referenceTemperature;
					thirdTemperature = referenceTemperature;
				}
				break;
		}
		// This is a length-weighted mean. Category 1, medium 0 and four lengths of 1 give (288.15
		// + 293.15 + 273.15 + 273.15) / 4 = 281.9 K. All-zero lengths divide zero by zero. Every
		// ref value is then converted to Celsius.
		double result = this.KelvinToCelsius((firstTemperature * firstLength + secondTemperature * secondLength + thirdTemperature * thirdLength + fourthTemperature * fourthLength) / (firstLength + secondLength + thirdLength + fourthLength));
		referenceTemperature = this.KelvinToCelsius(referenceTemperature);
		firstTemperature = this.KelvinToCelsius(firstTemperature);
		secondTemperature = this.KelvinToCelsius(secondTemperature);
		fourthTemperature = this.KelvinToCelsius(fourthTemperature);
		thirdTemperature = this.KelvinToCelsius(thirdTemperature);
		if (mode == 1) {
			result = baseTemperature;
		}
		return result;
	}

	/// <summary>
	/// Returns 1 when the computed surface temperature is at or above the saturation temperature
	/// and 0 otherwise; the cell's full figures go into Ambient.Detail.Cells and cells.
	/// </summary>
	public double ComputeSectionState(int row, int column, int depth, bool isFixed, int layer, double inflow, int option, ref double firstResult, ref double secondResult) {
		double result;
		double limit;
		double hydrostaticHead;
		double outflow;
		double gridDelta = 0;
		double availableHead = 0;
		double requiredHead = 0;
		int iteration = 0;
		double startTemperature = 0;
		double inletTemperature = 0;
		double meanTemperature = 0;
		double exposedLength = 0;
		double buriedLength = 0;
		double totalLength = 0;
		double transferCoefficient = 0;
		double allowance = 0;
		double coefficient = 0;
		double baseTemperature = 0;
		double ambientDensity = 0;
		double meanDensity = 0;
		double meanVelocity = 0;
		double referenceTemperature = 0;
		double firstTemperature = 0;
		double secondTemperature = 0;
		double fourthTemperature = 0;
		double thirdTemperature = 0;
		double filmCoefficient = 0;
		double outletTemperature = 0;
		double combinedFactor = 0;
		double overallCoefficient = 0;
		double surfaceTemperature = 0;
		double saturationTemperature = 0;
		double inletDensity = 0;
		double outletDensity = 0;
		double inletVelocity = 0;
		double outletVelocity = 0;
		double reachLoss = 0;
		double availableFlow = 0;
		double headDeficit = 0;
		double maxHead = 0;
		double remainingHead = 0;
		double boilingPoint = 0;
		double pathValue = 0;
		double weightedPhase = 0;
		double staticDifference = 0;
		double dynamicDifference = 0;
		double humidity = 0;
		// Only Channels[1] is consulted. Column 1 uses nominal values and stores Gamma; other
		// columns use reduced values and store Delta. StateMode 1 forces FixedCoefficient. A zero
		// stored coefficient falls back to EvaluateCoefficient, with AtmosphereIndex as the
		// surface type.
		if (column == 1) {
			if (this.Channels[1].StateMode == 1) {
				coefficient = this.Channels[1].FixedCoefficient;
			} else {
				coefficient = this.Channels[1].CoefficientNominal;
				if (coefficient == 0) {
					coefficient = this.EvaluateCoefficient(this.settings.AtmosphereIndex, this.Channels[1].FlowNominal, this.Channels[1].CoefficientIndex);
				}
			}
			this.Channels[1].Parameters[0].Gamma = coefficient;
		} else {
			if (this.Channels[1].StateMode == 1) {
				coefficient = this.Channels[1].FixedCoefficient;
			} else {
				coefficient = this.Channels[1].CoefficientReduced;
				if (coefficient == 0) {
					coefficient = this.EvaluateCoefficient(this.settings.AtmosphereIndex, this.Channels[1].FlowReduced, this.Channels[1].CoefficientIndex);
				}
			}
			this.Channels[1].Parameters[0].Delta = coefficient;
		}
		// This call matters for the ref temperatures and the State side effects. Its return value
		// is replaced by baseTemperature a few steps later.
		startTemperature = this.ComputeWeightedTemperature(layer, this.Ambient.Index, this.settings.MediumType, this.Ambient.Height, this.Ambient.Depth, this.Ambient.Margin, this.Ambient.Padding, ref referenceTemperature, ref firstTemperature, ref secondTemperature, ref fourthTemperature, ref thirdTemperature);
		if (this.settings.BaseTemperature == 0) {
			baseTemperature = 15;
		} else {
			baseTemperature = this.settings.BaseTemperature;
		}
		this.settings.State.Mass = baseTemperature;
		ambientDensity = this.ComputeReducedRatio(this.settings.State.Pressure, baseTemperature);
		// Metric01 (from TemperatureGrid) and Balance (the flow area) must be set here, because
		// every Ratio call below reads them as flow and area.
		this.Ambient.Detail.Cells[row, column, layer].Metric01 = this.settings.State.TemperatureGrid[row, column, layer];
		this.Ambient.Detail.Balance = this.ComputeFlowArea(this.Ambient.Offset / 1000, this.Ambient.Scale / 1000, this.Ambient.Gain);
		inletTemperature = this.settings.State.PressureGrid[row, column, layer];
		startTemperature = baseTemperature;
		exposedLength = this.Ambient.Height + this.Ambient.Depth + this.Ambient.Margin;
		buriedLength = this.Ambient.Padding;
		inletDensity = this.ComputeVelocity(this.settings.State.Pressure, inletTemperature, coefficient, this.settings.MediumType);
		inletVelocity = this.Ratio(this.Ambient.Detail.Cells[row, column, layer].Metric01, this.Ambient.Detail.Balance, inletDensity);
		totalLength = exposedLength + buriedLength;
		// This blends Phase and Angle by length, with a zero total guarded. Exposed 30, buried 10,
		// Phase 0.5 and Angle 0.9 give (15 + 9) / 40 = 0.6.
		if (totalLength == 0) {
			weightedPhase = 0;
		} else {
			weightedPhase = (this.Ambient.Phase * exposedLength + this.Ambient.Angle * buriedLength) / totalLength;
		}
		meanTemperature = inletTemperature;
		// Three fixed passes, with no convergence test. Each pass re-derives density, velocity and
		// transfer coefficient at the current mean temperature, then blends again. The last pass's
		// transferCoefficient and filmCoefficient are the ones used afterwards.
		for (iteration = 1; iteration <= 3; iteration++) {
			meanDensity = this.ComputeVelocity(this.settings.State.Pressure, meanTemperature, coefficient, this.settings.MediumType);
			meanVelocity = this.Ratio(this.Ambient.Detail.Cells[row, column, layer].Metric01, this.Ambient.Detail.Balance, meanDensity);
			transferCoefficient = this.ComputeFlowRate(this.Ambient.Offset / 1000, 0, this.Ambient.Threshold / 1000, this.Ambient.Minimum / 1000, this.Ambient.Maximum, this.Ambient.Start / 1000, this.Ambient.Finish, this.Ambient.Step / 1000, this.Ambient.Width, meanTemperature, this.Ambient.Bias, exposedLength, buriedLength, this.Ambient.Radius, this.Ambient.Detail.Cells[row, column, layer].Metric01, meanVelocity, coefficient, layer, weightedPhase, ref filmCoefficient);
			meanTemperature = this.ComputeExponentialBlend(startTemperature, inletTemperature, transferCoefficient);
		}
		outletTemperature = this.ComputeExponentialDecay(startTemperature, inletTemperature, transferCoefficient);
		outletDensity = this.ComputeVelocity(this.settings.State.Pressure, outletTemperature, coefficient, this.settings.MediumType);
		outletVelocity = this.Ratio(this.Ambient.Detail.Cells[row, column, layer].Metric01, this.Ambient.Detail.Balance, outletDensity);
		limit = this.ResolveLimit(row, column, layer, baseTemperature);
		// The head is positive when the ambient density exceeds the mean density along the whole
		// length.
		hydrostaticHead = this.ComputeHydrostaticHead(column, totalLength, ambientDensity, meanDensity);
		allowance = this.settings.HeadAllowance;
		// A fixed cell is evaluated with zero inflow. ComputeBestPath runs only for layer 1.
		if (isFixed) {
			inflow = 0;
		}
		outflow = this.ComputeReachOutflow(isFixed, column, row, layer, totalLength, this.Ambient.Detail.Cells[row, column, layer].Metric01, meanTemperature, meanDensity, meanVelocity, inletDensity, inletVelocity, outletDensity, outletVelocity, inflow, ref reachLoss, ref pathValue);
		if (layer == 1) {
			this.ComputeBestPath(row, column, layer, isFixed, meanDensity, meanVelocity, pathValue, ref inflow);
		}
		gridDelta = this.settings.State.DensityGrid[row, column, layer] - this.settings.State.FluxGrid[row, column, layer];
		humidity = this.settings.State.Humidity;
		// PressureMode 0 compares the available head with the required head (|Weights[column]| +
		// gridDelta + limit) and leaves headDeficit, remainingHead and maxHead at 0.
		if (this.settings.PressureMode == 0) {
			availableFlow = this.Abs(this.settings.State.Weights[column]);
			availableHead = hydrostaticHead - outflow - allowance;
			requiredHead = availableFlow + gridDelta + limit;
			staticDifference = hydrostaticHead - outflow;
			dynamicDifference = humidity + gridDelta + limit;
		} else {
			// Outflow 50, head 40 and allowance 5 give a deficit of 15. Adding limit 3 and
			// gridDelta 2 gives 20, which a weight of 12 caps to 12, stored in Offsets. Remaining
			// is then 12 - 3 - 2 = 7. A negative sum is raised to 0. maxHead defaults to 200.
			headDeficit = outflow - hydrostaticHead + allowance;
			availableFlow = headDeficit + limit + gridDelta;
			if (availableFlow > this.Abs(this.settings.State.Weights[column])) {
				availableFlow = this.Abs(this.settings.State.Weights[column]);
			} else if (availableFlow < 0) {
				availableFlow = 0;
			}
			this.settings.State.Offsets[column] = availableFlow;
			remainingHead = this.Abs(availableFlow) - limit - gridDelta;
			if (this.settings.PressureLimit == 0) {
				maxHead = 200;
			} else {
				maxHead = this.settings.PressureLimit;
			}
		}
		// The second round starts from the mean temperature left by the first. Here
		// startTemperature is this call's return: the weighted average, or baseTemperature when
		// layer is 1.
		startTemperature = this.ComputeWeightedTemperature(layer, this.Ambient.Index, this.settings.MediumType, this.Ambient.Height, this.Ambient.Depth, this.Ambient.Margin, this.Ambient.Padding, ref referenceTemperature, ref firstTemperature, ref secondTemperature, ref fourthTemperature, ref thirdTemperature);
		exposedLength = this.Ambient.Height + this.Ambient.Depth + this.Ambient.Margin;
		buriedLength = this.Ambient.Padding;
		totalLength = exposedLength + buriedLength;
		if (totalLength == 0) {
			weightedPhase = 0;
		} else {
			weightedPhase = (this.Ambient.Phase * exposedLength + this.Ambient.Angle * buriedLength) / totalLength;
		}
		for (iteration = 1; iteration <= 3; iteration++) {
			meanDensity = this.ComputeVelocity(this.settings.State.Pressure, meanTemperature, coefficient, this.settings.MediumType);
			meanVelocity = this.Ratio(this.Ambient.Detail.Cells[row, column, layer].Metric01, this.Ambient.Detail.Balance, meanDensity);
			transferCoefficient = this.ComputeFlowRate(this.Ambient.Offset / 1000, 0, this.Ambient.Threshold / 1000, this.Ambient.Minimum / 1000, this.Ambient.Maximum, this.Ambient.Start / 1000, this.Ambient.Finish, this.Ambient.Step / 1000, this.Ambient.Width, meanTemperature, this.Ambient.Bias, exposedLength, buriedLength, this.Ambient.Radius, this.Ambient.Detail.Cells[row, column, layer].Metric01, meanVelocity, coefficient, layer, weightedPhase, ref filmCoefficient);
			meanTemperature = this.ComputeExponentialBlend(startTemperature, inletTemperature, transferCoefficient);
		}
		outletTemperature = this.ComputeExponentialDecay(startTemperature, inletTemperature, transferCoefficient);
		outletDensity = this.ComputeVelocity(this.settings.State.Pressure, outletTemperature, coefficient, this.settings.MediumType);
		outletVelocity = this.Ratio(this.Ambient.Detail.Cells[row, column, layer].Metric01, this.Ambient.Detail.Balance, outletDensity);
		combinedFactor = this.ComputeCombinedFactor(exposedLength, buriedLength);
		double wallResistance = 0;
		double wallThickness = 0;
		wallResistance = this.AccumulateTotal(this.Ambient.Minimum, this.Ambient.Maximum, this.Ambient.Start, this.Ambient.Finish, this.Ambient.Step, this.Ambient.Width, ref wallThickness);
		// Adds the resistances in series: film, the wall from AccumulateTotal, and a term that
		// uses Threshold, twice wallThickness and the length-weighted factor.
		overallCoefficient = 1 / (1 / filmCoefficient + wallResistance + this.Ambient.Threshold / 1000 / ((this.Ambient.Threshold + 2 * wallThickness) / 1000 * combinedFactor));
		// Moves from the outlet temperature toward the reference by the ratio of overall to film
		// coefficient. Outlet 60, reference 0 and a ratio of 0.25 give 45.
		surfaceTemperature = this.KelvinToCelsius(this.CelsiusToKelvin(outletTemperature) - overallCoefficient / filmCoefficient * (this.CelsiusToKelvin(outletTemperature) - this.CelsiusToKelvin(referenceTemperature)));
		// The channel coefficient is passed as the concentration, and MediumType selects the mode.
		saturationTemperature = this.ComputeSaturationTemperature(this.settings.MediumType, coefficient, this.settings.State.Pressure, ref boilingPoint);
		// Each of these four values is π times Threshold/1000 times one segment length.
		this.Ambient.Detail.TotalCost = 3.141592653589793 * (this.Ambient.Threshold / 1000) * this.Ambient.Height;
		this.Ambient.Detail.TotalRevenue = 3.141592653589793 * (this.Ambient.Threshold / 1000) * this.Ambient.Depth;
		this.Ambient.Detail.NetCashFlow = 3.141592653589793 * (this.Ambient.Threshold / 1000) * this.Ambient.Padding;
		this.Ambient.Detail.Margin = 3.141592653589793 * (this.Ambient.Threshold / 1000) * this.Ambient.Margin;
		// These writes must come before the block below, which reads Metric16, 17, 25 to 29, 34
		// and 35 back to fill cells.
		this.Ambient.Detail.Cells[row, column, layer].Metric02 = inletTemperature;
		this.Ambient.Detail.Cells[row, column, layer].Metric10 = meanTemperature;
		this.Ambient.Detail.Cells[row, column, layer].Metric06 = outletTemperature;
		this.Ambient.Detail.Cells[row, column, layer].Metric19 = firstTemperature;
		this.Ambient.Detail.Cells[row, column, layer].Metric20 = secondTemperature;
		this.Ambient.Detail.Cells[row, column, layer].Metric21 = fourthTemperature;
		this.Ambient.Detail.Cells[row, column, layer].Metric18 = referenceTemperature;
		this.Ambient.Detail.Cells[row, column, layer].Metric22 = thirdTemperature;
		this.Ambient.Detail.Cells[row, column, layer].Metric30 = outletTemperature;
		this.Ambient.Detail.Cells[row, column, layer].Metric31 = this.KelvinToCelsius(boilingPoint);
		this.Ambient.Detail.Cells[row, column, layer].Metric32 = saturationTemperature;
		this.Ambient.Detail.Cells[row, column, layer].Metric03 = inletDensity;
		this.Ambient.Detail.Cells[row, column, layer].Metric07 = outletDensity;
		this.Ambient.Detail.Cells[row, column, layer].Metric11 = meanDensity;
		this.Ambient.Detail.Cells[row, column, layer].Metric05 = inletVelocity;
		this.Ambient.Detail.Cells[row, column, layer].Metric09 = outletVelocity;
		this.Ambient.Detail.Cells[row, column, layer].Metric13 = meanVelocity;
		this.Ambient.Detail.Cells[row, column, layer].Metric04 = this.Ambient.Detail.Cells[row, column, layer].Metric01 * inletDensity;
		this.Ambient.Detail.Cells[row, column, layer].Metric12 = this.Ambient.Detail.Cells[row, column, layer].Metric01 * meanDensity;
		this.Ambient.Detail.Cells[row, column, layer].Metric08 = this.Ambient.Detail.Cells[row, column, layer].Metric01 * outletDensity;
		this.Ambient.Detail.Cells[row, column, layer].Metric15 = hydrostaticHead;
		this.Ambient.Detail.Cells[row, column, layer].Metric14 = reachLoss;
		this.Ambient.Detail.Cells[row, column, layer].Metric16 = availableHead;
		this.Ambient.Detail.Cells[row, column, layer].Metric17 = requiredHead;
		this.Ambient.Detail.Cells[row, column, layer].Metric25 = headDeficit;
		this.Ambient.Detail.Cells[row, column, layer].Metric26 = remainingHead;
		this.Ambient.Detail.Cells[row, column, layer].Metric27 = maxHead;
		this.Ambient.Detail.Cells[row, column, layer].Metric28 = limit;
		this.Ambient.Detail.Cells[row, column, layer].Metric29 = gridDelta;
		this.Ambient.Detail.Cells[row, column, layer].Metric24 = outflow;
		this.Ambient.Detail.Cells[row, column, layer].Metric34 = staticDifference;
		this.Ambient.Detail.Cells[row, column, layer].Metric35 = dynamicDifference;
		this.Ambient.Detail.FirstLevel = saturationTemperature;
		this.Ambient.Detail.SecondLevel = this.KelvinToCelsius(boilingPoint);
		this.Ambient.Detail.Cells[row, column, layer].Metric23 = surfaceTemperature;
		this.cells[row, column, layer].Minimum = this.Ambient.Detail.Cells[row, column, layer].Metric16 - this.Ambient.Detail.Cells[row, column, layer].Metric17;
		this.cells[row, column, layer].Maximum = this.Ambient.Detail.Cells[row, column, layer].Metric16 - this.Ambient.Detail.Cells[row, column, layer].Metric28;
		this.cells[row, column, layer].Gain = this.Ambient.Detail.Cells[row, column, layer].Metric35 - this.Ambient.Detail.Cells[row, column, layer].Metric34;
		// When remaining exceeds the deficit the difference is positive; otherwise it is kept as
		// is, at zero or below. Values from -0.0001 up to just below zero snap to 0, so -0.00005
		// becomes 0 and -0.01 stays.
		if (this.Ambient.Detail.Cells[row, column, layer].Metric26 > this.Ambient.Detail.Cells[row, column, layer].Metric25) {
			this.cells[row, column, layer].Scale = this.Abs(this.Ambient.Detail.Cells[row, column, layer].Metric26 - this.Ambient.Detail.Cells[row, column, layer].Metric25);
		} else {
			this.cells[row, column, layer].Scale = this.Ambient.Detail.Cells[row, column, layer].Metric26 - this.Ambient.Detail.Cells[row, column, layer].Metric25;
		}
		if (this.cells[row, column, layer].Scale < 0 & this.cells[row, column, layer].Scale >= -0.0001) {
			this.cells[row, column, layer].Scale = 0;
		}
		this.cells[row, column, layer].Offset = this.Ambient.Detail.Cells[row, column, layer].Metric27 - this.Ambient.Detail.Cells[row, column, layer].Metric25;
		this.cells[row, column, layer].Weight = this.Ambient.Detail.Cells[row, column, layer].Metric27 - (this.Ambient.Detail.Cells[row, column, layer].Metric25 + this.Ambient.Detail.Cells[row, column, layer].Metric29);
		this.cells[row, column, layer].Bias = surfaceTemperature - saturationTemperature;
		// A NaN saturation temperature makes this comparison false, so the result is 0.
		if (surfaceTemperature >= saturationTemperature) {
			result = 1;
		} else {
			result = 0;
		}
		return result;
	}

	public double ComputeRatioFactor(double first, double second) {
		double factor = 0;
		// When second is larger, r = first/second gives 1.12 * (1 - r²)²; for 1 and 2 that is
		// 0.63. When first is larger, r = second/first adds 0.2 * (1 - r²), so 2 and 1 give 0.78.
		if (second == first) {
			factor = 1;
		} else if (second >= first) {
			double ratio = first / second;
			factor = System.Math.Pow(1 - System.Math.Pow(ratio, 2), 2);
			factor *= 1.12;
		} else {
			double ratio = second / first;
			factor = 0.2 * (1 - System.Math.Pow(ratio, 2)) + 1.12 * System.Math.Pow(1 - System.Math.Pow(ratio, 2), 2);
		}
		return factor;
	}

	public double ComputeCombinedFactor(double exposedLength, double buriedLength) {
		double factor;
		// No buried length gives 8, and only buried length gives 23. Exposed 30 with buried 10
		// gives (240 + 230) / 40 = 11.75. Both zero give 8.
		if (buriedLength != 0) {
			if (exposedLength == 0) {
				factor = 23;
			} else {
				factor = (exposedLength * 8 + buriedLength * 23) / (exposedLength + buriedLength);
			}
		} else {
			factor = 8;
		}
		return factor;
	}

	/// <summary>
	/// The result is conductivity times the Nusselt value over the diameter. Density uses
	/// ComputeVelocity with the medium, and the rough and smooth friction factors both feed
	/// ComputeHeatTransferCoefficient.
	/// </summary>
	public double ComputeStageOutput(double diameter, double velocity, double temperature, double roughness, double length, double specificHeat, double coefficient) {
		double density = ComputeVelocity(this.settings.State.Pressure, temperature, coefficient, this.settings.MediumType);
		double viscosity = ComputeViscosityFit(temperature);
		double conductivity = ComputeLinearFit(temperature);
		double reynolds = ComputeScaledRatio(velocity, diameter, density, viscosity);
		double prandtl = viscosity * specificHeat / conductivity;
		double roughFriction = CalculateFrictionFactor(diameter * 1000, reynolds, roughness);
		double smoothFriction = CalculateFrictionFactor(diameter * 1000, reynolds, 0);
		double nusselt = ComputeHeatTransferCoefficient(roughFriction, smoothFriction, reynolds, prandtl, diameter, length);
		return conductivity * nusselt / diameter;
	}

	/// <summary>
	/// This variant takes density from ComputeReducedRatio and properties from ComputeDensityFit
	/// and ComputeSpecificHeatFit. It raises roughness to the minimum and scales the Nusselt value
	/// through ScaleByRatioHigh.
	/// </summary>
	public double ComputeSecondaryStage(double diameter, double lowRatio, double highRatio, double velocity, double temperature, double roughness, double minimumRoughness, double length, double specificHeat) {
		double density = this.ComputeReducedRatio(this.settings.State.Pressure, temperature);
		double viscosity = ComputeDensityFit(temperature);
		double conductivity = ComputeSpecificHeatFit(temperature);
		double reynolds = ComputeScaledRatio(velocity, diameter, density, viscosity);
		double prandtl = viscosity * specificHeat / conductivity;
		if (roughness < minimumRoughness) {
			roughness = minimumRoughness;
		}
		double roughFriction = CalculateFrictionFactor(diameter * 1000, reynolds, roughness);
		double smoothFriction = CalculateFrictionFactor(diameter * 1000, reynolds, 0);
		double nusselt = ComputeHeatTransferCoefficient(roughFriction, smoothFriction, reynolds, prandtl, diameter, length);
		double scaled = ScaleByRatioHigh(nusselt, lowRatio, highRatio);
		return conductivity * scaled / diameter;
	}

	public double ComputeTertiaryStage(double diameter, double spacing, double velocity, double temperature, double roughness, double length, double specificHeat) {
		double density = this.ComputeReducedRatio(this.settings.State.Pressure, temperature);
		double viscosity = ComputeViscosityFit(temperature);
		double conductivity = ComputeLinearFit(temperature);
		double reynolds = ComputeScaledRatio(velocity, diameter, density, viscosity);
		double prandtl = viscosity * specificHeat / conductivity;
		double roughFriction = CalculateFrictionFactor(diameter * 1000, reynolds, roughness);
		double smoothFriction = CalculateFrictionFactor(diameter * 1000, reynolds, 0);
		double nusselt = ComputeHeatTransferCoefficient(roughFriction, smoothFriction, reynolds, prandtl, diameter, length);
		// When the diameter equals the spacing the factor is 0.86. The 0.16 power makes it rise
		// slowly as the spacing shrinks.
		nusselt = 0.86 * System.Math.Pow(diameter / spacing, 0.16) * nusselt;
		return conductivity * nusselt / diameter;
	}

	public double ComputeScaledRatio(double first, double second, double third, double divisor) {
		// Used as a Reynolds number: velocity times diameter times density over viscosity. A zero
		// divisor gives infinity or NaN.
		return first * second * third / divisor;
	}
}
