/*
 * Holds the mutable data records of the calculation model as nested types. These are a block of
 * cells with two level values, a state record of scalar quantities and same-shaped numeric grids,
 * a set of scalar and array parameters, a record of named geometric and physical quantities, and a
 * run configuration. Every member is a public field or a property that stores and returns its
 * value as given, with no validation, clamping or derived values, so any consistency between
 * members is up to the code that writes them. Only the DetailBlock constructor does work: it fills
 * the cell array so that no slot is null. The grids of CalculationState and the cell array of
 * DetailBlock share the shape 31 by 3 by 3, so an index triple valid for one is valid for the
 * others.
 */
using System;

internal partial class CalculationModel
{
	public partial class DetailBlock
	{
		/// <summary>
		/// Reads and writes auxiliaryValue6 directly, so assigning here changes that field for any
		/// other code that reads it, and the reverse.
		/// </summary>
		public double FirstLevel
		{
			get
			{
				return auxiliaryValue6;
			}
			set
			{
				auxiliaryValue6 = value;
			}
		}

		/// <summary>
		/// Passes straight through to auxiliaryValue7 in the same way. FirstLevel and SecondLevel
		/// are stored independently, so nothing keeps one above or below the other.
		/// </summary>
		public double SecondLevel
		{
			get
			{
				return auxiliaryValue7;
			}
			set
			{
				auxiliaryValue7 = value;
			}
		}

		/// <summary>
		/// Valid indices run 0 to 30 on the first dimension and 0 to 2 on the other two, 31 x 3 x 3
		/// = 279 cells in all. An index outside these throws IndexOutOfRangeException.
		/// </summary>
		public Cell[,,] Cells = new Cell[31, 3, 3];

		/// <summary>
		/// Allocates all 279 Cell objects when the block is created, so code reading Cells never
		/// meets a null slot unless it later stores one itself.
		/// </summary>
		public DetailBlock()
		{
			// The bound is written as <= 30 so the loop covers all 31 first-dimension slots. The
			// middle loop covers 0 to 2, and the last dimension is unrolled into the three
			// assignments below.
			for (int i = 0; i <= 30; i++)
			{
				for (int j = 0; j <= 2; j++)
				{
					// Each slot gets its own new instance, so changing one cell leaves the others
					// untouched.
					Cells[i, j, 0] = new Cell();
					Cells[i, j, 1] = new Cell();
					Cells[i, j, 2] = new Cell();
				}
			}
		}
	}

	/// <summary>
	/// A flat record of one calculation state with no constructor. Every scalar starts at zero, and
	/// every grid and array is filled with zeros when the object is created.
	/// </summary>
	public class CalculationState
	{
		private int stepCount;

		private double pressure;

		private double volume;

		private double temperature;

		private double density;

		private double velocity;

		private double energy;

		private double mass;

		private double charge;

		private double flux;

		private double drag;

		private double lift;

		private double stress;

		private double strain;

		private double viscosity;

		private double porosity;

		private double humidity;

		/// <summary>
		/// Count is kept apart from stepCount, so setting one never changes the other.
		/// </summary>
		private int count;

		public int StepCount
		{
			get
			{
				return stepCount;
			}
			set
			{
				stepCount = value;
			}
		}

		public double Pressure
		{
			get
			{
				return pressure;
			}
			set
			{
				pressure = value;
			}
		}

		public double Volume
		{
			get
			{
				return volume;
			}
			set
			{
				volume = value;
			}
		}

		public double Temperature
		{
			get
			{
				return temperature;
			}
			set
			{
				temperature = value;
			}
		}

		public double Density
		{
			get
			{
				return density;
			}
			set
			{
				density = value;
			}
		}

		public double Velocity
		{
			get
			{
				return velocity;
			}
			set
			{
				velocity = value;
			}
		}

		public double Energy
		{
			get
			{
				return energy;
			}
			set
			{
				energy = value;
			}
		}

		public double Mass
		{
			get
			{
				return mass;
			}
			set
			{
				mass = value;
			}
		}

		public double Charge
		{
			get
			{
				return charge;
			}
			set
			{
				charge = value;
			}
		}

		public double Flux
		{
			get
			{
				return flux;
			}
			set
			{
				flux = value;
			}
		}

		public double Drag
		{
			get
			{
				return drag;
			}
			set
			{
				drag = value;
			}
		}

		public double Lift
		{
			get
			{
				return lift;
			}
			set
			{
				lift = value;
			}
		}

		public double Stress
		{
			get
			{
				return stress;
			}
			set
			{
				stress = value;
			}
		}

		public double Strain
		{
			get
			{
				return strain;
			}
			set
			{
				strain = value;
			}
		}

		public double Viscosity
		{
			get
			{
				return viscosity;
			}
			set
			{
				viscosity = value;
			}
		}

		public double Porosity
		{
			get
			{
				return porosity;
			}
			set
			{
				porosity = value;
			}
		}

		public double Humidity
		{
			get
			{
				return humidity;
			}
			set
			{
				humidity = value;
			}
		}

		public int Count
		{
			get
			{
				return count;
			}
			set
			{
				count = value;
			}
		}

		/// <summary>
		/// Each grid holds 31 x 3 x 3 = 279 values in the same layout as DetailBlock.Cells, so
		/// entry [i, j, k] here lines up by position with Cells[i, j, k]. CountGrid below is the
		/// only integer grid.
		/// </summary>
		public double[,,] PressureGrid = new double[31, 3, 3];

		public double[,,] VolumeGrid = new double[31, 3, 3];

		public double[,,] TemperatureGrid = new double[31, 3, 3];

		public double[,,] DensityGrid = new double[31, 3, 3];

		public double[,,] VelocityGrid = new double[31, 3, 3];

		public double[,,] EnergyGrid = new double[31, 3, 3];

		public int[,,] CountGrid = new int[31, 3, 3];

		public double[,,] FluxGrid = new double[31, 3, 3];

		public double[,,] DragGrid = new double[31, 3, 3];

		public double[,,] LiftGrid = new double[31, 3, 3];

		/// <summary>
		/// Weights and Offsets have 3 entries each, the same count as the last two grid dimensions.
		/// Index 3 or higher throws.
		/// </summary>
		public double[] Weights = new double[3];

		public double[] Offsets = new double[3];
	}

	/// <summary>
	/// A parameter record with scalar properties and fixed-length arrays. The array lengths are set
	/// only here, so code that indexes them must stay within the 3 or 4 entries declared for each.
	/// </summary>
	public class ParameterSet
	{
		private double alpha;

		private double beta;

		private double gamma;

		private double delta;

		private double epsilon;

		private double zeta;

		private double eta;

		private double theta;

		private double iota;

		private double kappa;

		private double lambda;

		private double mu;

		/// <summary>
		/// This is the backing field for the Nu property below, despite its different name.
		/// </summary>
		private double nu2;

		private double xi;

		private double omicron;

		public double Alpha
		{
			get
			{
				return alpha;
			}
			set
			{
				alpha = value;
			}
		}

		public double Beta
		{
			get
			{
				return beta;
			}
			set
			{
				beta = value;
			}
		}

		public double Gamma
		{
			get
			{
				return gamma;
			}
			set
			{
				gamma = value;
			}
		}

		public double Delta
		{
			get
			{
				return delta;
			}
			set
			{
				delta = value;
			}
		}

		public double Epsilon
		{
			get
			{
				return epsilon;
			}
			set
			{
				epsilon = value;
			}
		}

		public double Zeta
		{
			get
			{
				return zeta;
			}
			set
			{
				zeta = value;
			}
		}

		public double Eta
		{
			get
			{
				return eta;
			}
			set
			{
				eta = value;
			}
		}

		public double Theta
		{
			get
			{
				return theta;
			}
			set
			{
				theta = value;
			}
		}

		public double Iota
		{
			get
			{
				return iota;
			}
			set
			{
				iota = value;
			}
		}

		public double Kappa
		{
			get
			{
				return kappa;
			}
			set
			{
				kappa = value;
			}
		}

		public double Lambda
		{
			get
			{
				return lambda;
			}
			set
			{
				lambda = value;
			}
		}

		public double Mu
		{
			get
			{
				return mu;
			}
			set
			{
				mu = value;
			}
		}

		/// <summary>
		/// Reads and writes nu2. No field here is named nu.
		/// </summary>
		public double Nu
		{
			get
			{
				return nu2;
			}
			set
			{
				nu2 = value;
			}
		}

		public double Xi
		{
			get
			{
				return xi;
			}
			set
			{
				xi = value;
			}
		}

		public double Omicron
		{
			get
			{
				return omicron;
			}
			set
			{
				omicron = value;
			}
		}

		/// <summary>
		/// InitialWeights and BiasTerms have 3 entries, while the four arrays from Coefficients to
		/// Scales have 4. A loop bound written for one group overruns or falls short on the other.
		/// </summary>
		public double[] InitialWeights = new double[3];

		public double[] BiasTerms = new double[3];

		public double[] Coefficients = new double[4];

		public double[] Multipliers = new double[4];

		public double[] Offsets = new double[4];

		public double[] Scales = new double[4];

		/// <summary>
		/// Limits, MinBounds and MaxBounds have 3 entries each. Nothing here checks that a
		/// MinBounds entry stays at or below the matching MaxBounds entry.
		/// </summary>
		public double[] Limits = new double[3];

		public double[] MinBounds = new double[3];

		public double[] MaxBounds = new double[3];
	}

	/// <summary>
	/// A record of 38 independent double quantities, all zero when created. Related values are not
	/// kept in step: setting Radius leaves Diameter, Area and Perimeter as they were, and setting
	/// Frequency does not update Period or Wavelength.
	/// </summary>
	public class Cell2
	{
		private double radius;

		private double diameter;

		private double area;

		private double perimeter;

		private double height;

		private double width;

		private double depth;

		private double length;

		private double span;

		private double thickness;

		private double slope;

		private double angle;

		private double curvature;

		private double gradient;

		private double offset;

		private double amplitude;

		private double frequency;

		private double period;

		private double phase;

		private double wavelength;

		private double damping;

		private double stiffness;

		private double inertia;

		private double torque;

		private double impulse;

		private double momentum;

		private double power;

		private double work;

		private double heat;

		private double entropy;

		private double enthalpy;

		private double conductance;

		private double resistance;

		private double reactance;

		private double impedance;

		private double admittance;

		private double permeance;

		private double reluctance;

		public double Radius
		{
			get
			{
				return radius;
			}
			set
			{
				radius = value;
			}
		}

		/// <summary>
		/// Stored on its own and not derived from Radius. For example, after Radius = 2 it still
		/// reads 0 until it is assigned.
		/// </summary>
		public double Diameter
		{
			get
			{
				return diameter;
			}
			set
			{
				diameter = value;
			}
		}

		public double Area
		{
			get
			{
				return area;
			}
			set
			{
				area = value;
			}
		}

		public double Perimeter
		{
			get
			{
				return perimeter;
			}
			set
			{
				perimeter = value;
			}
		}

		public double Height
		{
			get
			{
				return height;
			}
			set
			{
				height = value;
			}
		}

		public double Width
		{
			get
			{
				return width;
			}
			set
			{
				width = value;
			}
		}

		public double Depth
		{
			get
			{
				return depth;
			}
			set
			{
				depth = value;
			}
		}

		public double Length
		{
			get
			{
				return length;
			}
			set
			{
				length = value;
			}
		}

		public double Span
		{
			get
			{
				return span;
			}
			set
			{
				span = value;
			}
		}

		public double Thickness
		{
			get
			{
				return thickness;
			}
			set
			{
				thickness = value;
			}
		}

		public double Slope
		{
			get
			{
				return slope;
			}
			set
			{
				slope = value;
			}
		}

		public double Angle
		{
			get
			{
				return angle;
			}
			set
			{
				angle = value;
			}
		}

		public double Curvature
		{
			get
			{
				return curvature;
			}
			set
			{
				curvature = value;
			}
		}

		public double Gradient
		{
			get
			{
				return gradient;
			}
			set
			{
				gradient = value;
			}
		}

		public double Offset
		{
			get
			{
				return offset;
			}
			set
			{
				offset = value;
			}
		}

		public double Amplitude
		{
			get
			{
				return amplitude;
			}
			set
			{
				amplitude = value;
			}
		}

		public double Frequency
		{
			get
			{
				return frequency;
			}
			set
			{
				frequency = value;
			}
		}

		/// <summary>
		/// Holds whatever is assigned. A Frequency of 4 does not make this 0.25 unless a caller
		/// sets it.
		/// </summary>
		public double Period
		{
			get
			{
				return period;
			}
			set
			{
				period = value;
			}
		}

		public double Phase
		{
			get
			{
				return phase;
			}
			set
			{
				phase = value;
			}
		}

		public double Wavelength
		{
			get
			{
				return wavelength;
			}
			set
			{
				wavelength = value;
			}
		}

		public double Damping
		{
			get
			{
				return damping;
			}
			set
			{
				damping = value;
			}
		}

		public double Stiffness
		{
			get
			{
				return stiffness;
			}
			set
			{
				stiffness = value;
			}
		}

		public double Inertia
		{
			get
			{
				return inertia;
			}
			set
			{
				inertia = value;
			}
		}

		public double Torque
		{
			get
			{
				return torque;
			}
			set
			{
				torque = value;
			}
		}

		public double Impulse
		{
			get
			{
				return impulse;
			}
			set
			{
				impulse = value;
			}
		}

		public double Momentum
		{
			get
			{
				return momentum;
			}
			set
			{
				momentum = value;
			}
		}

		public double Power
		{
			get
			{
				return power;
			}
			set
			{
				power = value;
			}
		}

		public double Work
		{
			get
			{
				return work;
			}
			set
			{
				work = value;
			}
		}

		public double Heat
		{
			get
			{
				return heat;
			}
			set
			{
				heat = value;
			}
		}

		public double Entropy
		{
			get
			{
				return entropy;
			}
			set
			{
				entropy = value;
			}
		}

		public double Enthalpy
		{
			get
			{
				return enthalpy;
			}
			set
			{
				enthalpy = value;
			}
		}

		public double Conductance
		{
			get
			{
				return conductance;
			}
			set
			{
				conductance = value;
			}
		}

		public double Resistance
		{
			get
			{
				return resistance;
			}
			set
			{
				resistance = value;
			}
		}

		public double Reactance
		{
			get
			{
				return reactance;
			}
			set
			{
				reactance = value;
			}
		}

		public double Impedance
		{
			get
			{
				return impedance;
			}
			set
			{
				impedance = value;
			}
		}

		public double Admittance
		{
			get
			{
				return admittance;
			}
			set
			{
				admittance = value;
			}
		}

		public double Permeance
		{
			get
			{
				return permeance;
			}
			set
			{
				permeance = value;
			}
		}

		public double Reluctance
		{
			get
			{
				return reluctance;
			}
			set
			{
				reluctance = value;
			}
		}
	}

	/// <summary>
	/// Run settings as plain values. The integers start at 0 and Label and Description start as
	/// null, so code reading the strings must handle null until they are set.
	/// </summary>
	public class ConfigOptions
	{
		private int iterations;

		private int retries;

		private int precision;

		private int batchSize;

		/// <summary>
		/// Stored as a bare int with no unit or range check, so zero or negative values are kept as
		/// given.
		/// </summary>
		private int timeout;

		private int maxDepth;

		private string label;

		private string description;

		/// <summary>
		/// Accepts any int, including zero or negative, so a loop driven by this count may run no
		/// times at all.
		/// </summary>
		public int Iterations
		{
			get
			{
				return iterations;
			}
			set
			{
				iterations = value;
			}
		}

		public int Retries
		{
			get
			{
				return retries;
			}
			set
			{
				retries = value;
			}
		}

		public int Precision
		{
			get
			{
				return precision;
			}
			set
			{
				precision = value;
			}
		}

		public int BatchSize
		{
			get
			{
				return batchSize;
			}
			set
			{
				batchSize = value;
			}
		}

		public int Timeout
		{
			get
			{
				return timeout;
			}
			set
			{
				timeout = value;
			}
		}

		public int MaxDepth
		{
			get
			{
				return maxDepth;
			}
			set
			{
				maxDepth = value;
			}
		}

		public string Label
		{
			get
			{
				return label;
			}
			set
			{
				label = value;
			}
		}

		public string Description
		{
			get
			{
				return description;
			}
			set
			{
				description = value;
			}
		}
	}
}
