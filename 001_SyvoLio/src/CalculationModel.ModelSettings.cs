internal partial class CalculationModel
{
	public class ModelSettings
	{
		/// <summary>
		/// Each field here is filled only through its matching property, and the constructor
		/// assigns nothing but State. Until a caller sets them, double fields read 0.0, int fields
		/// read 0 and the two string fields read null.
		/// </summary>
		private double metric01;
		private int metric02;
		private int metric03;
		private int metric04;
		private int metric05;
		private double metric06;
		private int metric07;
		private int metric08;
		private double metric09;
		private int metric10;
		private double metric11;
		private double metric12;
		private double metric13;
		private double metric14;
		private double metric15;
		private double metric16;
		private double metric17;
		private double metric18;
		private double metric19;
		private double metric20;
		private double metric21;
		private int metric22;
		private double metric23;
		private double metric24;
		private int metric25;
		private double metric26;
		private double metric27;
		private double metric28;
		private double metric29;
		private int metric30;
		private int metric31;
		private int metric32;
		private int metric33;
		private int metric34;
		private int metric35;
		private double metric36;
		private double metric37;
		private double metric38;
		private double metric39;
		private double metric40;
		private double metric41;
		private double metric42;
		private double metric43;
		private int metric44;
		private double metric45;
		private int metric46;
		private int metric47;
		private double metric48;
		private int metric49;
		private double metric50;
		private double metric51;
		/// <summary>
		/// text01 and text02 sit between metric51 and metric52 in declaration order. From
		/// CustomCategory onward, each property name's number does not match the number of the
		/// field it uses, so match getters to fields by reading them, not by counting.
		/// </summary>
		private string text01;
		private string text02;
		private double metric52;
		private double metric53;
		private double metric54;
		private double metric55;
		private double metric56;
		private double metric57;
		private double metric58;
		private double metric59;
		private double metric60;
		private double metric61;
		private double metric62;
		private double metric63;
		private double metric64;
		private double metric65;
		private double metric66;
		private double metric67;
		private double metric68;
		private double metric69;
		private double metric70;
		private double metric71;
		private double metric72;
		private double metric73;
		private double metric74;
		private double metric75;
		private double metric76;
		private double metric77;
		/// <summary>
		/// Backing field for State. The constructor fills it through the property, so it
		/// holds a state object from construction onward.
		/// </summary>
		private CalculationModel.CalculationState measurement;
		/// <summary>
		/// Altitude and every other property in this class read and write their field with no range
		/// check, conversion, rounding or change event. A negative, NaN or infinite value is stored
		/// as given and returned unchanged.
		/// </summary>
		public double Altitude
		{
			get
			{
				return this.metric01;
			}
			set
			{
				this.metric01 = value;
			}
		}
		/// <summary>
		/// AtmosphereIndex is a plain int with no bounds check, so an index below zero or past the
		/// end of any table it selects from is kept as given.
		/// </summary>
		public int AtmosphereIndex
		{
			get
			{
				return this.metric02;
			}
			set
			{
				this.metric02 = value;
			}
		}
		public int Metric03
		{
			get
			{
				return this.metric03;
			}
			set
			{
				this.metric03 = value;
			}
		}
		public int Metric04
		{
			get
			{
				return this.metric04;
			}
			set
			{
				this.metric04 = value;
			}
		}
		public int Metric05
		{
			get
			{
				return this.metric05;
			}
			set
			{
				this.metric05 = value;
			}
		}
		/// <summary>
		/// ReferenceTemperature stores its double with no unit conversion. Whatever scale the
		/// caller uses is the scale every reader gets back.
		/// </summary>
		public double ReferenceTemperature
		{
			get
			{
				return this.metric06;
			}
			set
			{
				this.metric06 = value;
			}
		}
		/// <summary>
		/// ChannelCount accepts zero and negative values. Code that loops over channels or divides
		/// by this count must guard those cases itself.
		/// </summary>
		public int ChannelCount
		{
			get
			{
				return this.metric07;
			}
			set
			{
				this.metric07 = value;
			}
		}
		/// <summary>
		/// PressureMode is an int that this class never checks against a set of allowed modes. Any
		/// integer is stored and returned unchanged.
		/// </summary>
		public int PressureMode
		{
			get
			{
				return this.metric08;
			}
			set
			{
				this.metric08 = value;
			}
		}
		/// <summary>
		/// PressureLimit is a separate field from PressureMode. Setting one leaves the other as it
		/// was, so the two can disagree.
		/// </summary>
		public double PressureLimit
		{
			get
			{
				return this.metric09;
			}
			set
			{
				this.metric09 = value;
			}
		}
		public int MediumType
		{
			get
			{
				return this.metric10;
			}
			set
			{
				this.metric10 = value;
			}
		}
		public double Metric11
		{
			get
			{
				return this.metric11;
			}
			set
			{
				this.metric11 = value;
			}
		}
		/// <summary>
		/// StageTemperature2 and StageTemperature3 are independent fields with no ordering rule
		/// between them. For example, the second may be set below the third and both are kept.
		/// </summary>
		public double StageTemperature2
		{
			get
			{
				return this.metric12;
			}
			set
			{
				this.metric12 = value;
			}
		}
		public double StageTemperature3
		{
			get
			{
				return this.metric13;
			}
			set
			{
				this.metric13 = value;
			}
		}
		public double Metric14
		{
			get
			{
				return this.metric14;
			}
			set
			{
				this.metric14 = value;
			}
		}
		public double Metric15
		{
			get
			{
				return this.metric15;
			}
			set
			{
				this.metric15 = value;
			}
		}
		public double TemperatureInput
		{
			get
			{
				return this.metric16;
			}
			set
			{
				this.metric16 = value;
			}
		}
		/// <summary>
		/// LiftFactor, SupplyFactor and ReturnFactor default to 0.0 like every other double here. A
		/// consumer that multiplies by an unset factor gets zero rather than an error.
		/// </summary>
		public double LiftFactor
		{
			get
			{
				return this.metric17;
			}
			set
			{
				this.metric17 = value;
			}
		}
		public double BaseTemperature
		{
			get
			{
				return this.metric18;
			}
			set
			{
				this.metric18 = value;
			}
		}
		/// <summary>
		/// BaseTemperature and LowTemperature are not compared on assignment. A LowTemperature
		/// above BaseTemperature is stored as given.
		/// </summary>
		public double LowTemperature
		{
			get
			{
				return this.metric19;
			}
			set
			{
				this.metric19 = value;
			}
		}
		public double SupplyFactor
		{
			get
			{
				return this.metric20;
			}
			set
			{
				this.metric20 = value;
			}
		}
		public double ReturnFactor
		{
			get
			{
				return this.metric21;
			}
			set
			{
				this.metric21 = value;
			}
		}
		public int Metric22
		{
			get
			{
				return this.metric22;
			}
			set
			{
				this.metric22 = value;
			}
		}
		public double HeadAllowance
		{
			get
			{
				return this.metric23;
			}
			set
			{
				this.metric23 = value;
			}
		}
		public double Metric24
		{
			get
			{
				return this.metric24;
			}
			set
			{
				this.metric24 = value;
			}
		}
		public int Metric25
		{
			get
			{
				return this.metric25;
			}
			set
			{
				this.metric25 = value;
			}
		}
		public double FixedTemperature
		{
			get
			{
				return this.metric26;
			}
			set
			{
				this.metric26 = value;
			}
		}
		/// <summary>
		/// RateOverride reads 0.0 until set. Nothing in this class marks whether a value was
		/// assigned, so a stored zero and an unset field look the same.
		/// </summary>
		public double RateOverride
		{
			get
			{
				return this.metric27;
			}
			set
			{
				this.metric27 = value;
			}
		}
		/// <summary>
		/// CoefficientA, CoefficientB, CoefficientC and CoefficientD use metric28, metric29,
		/// metric45 and metric48, so they are not stored next to each other.
		/// </summary>
		public double CoefficientA
		{
			get
			{
				return this.metric28;
			}
			set
			{
				this.metric28 = value;
			}
		}
		public double CoefficientB
		{
			get
			{
				return this.metric29;
			}
			set
			{
				this.metric29 = value;
			}
		}
		public int Metric30
		{
			get
			{
				return this.metric30;
			}
			set
			{
				this.metric30 = value;
			}
		}
		public int Metric31
		{
			get
			{
				return this.metric31;
			}
			set
			{
				this.metric31 = value;
			}
		}
		public int Metric32
		{
			get
			{
				return this.metric32;
			}
			set
			{
				this.metric32 = value;
			}
		}
		public int Metric33
		{
			get
			{
				return this.metric33;
			}
			set
			{
				this.metric33 = value;
			}
		}
		public int Metric34
		{
			get
			{
				return this.metric34;
			}
			set
			{
				this.metric34 = value;
			}
		}
		public int Metric35
		{
			get
			{
				return this.metric35;
			}
			set
			{
				this.metric35 = value;
			}
		}
		public double Metric36
		{
			get
			{
				return this.metric36;
			}
			set
			{
				this.metric36 = value;
			}
		}
		public double Metric37
		{
			get
			{
				return this.metric37;
			}
			set
			{
				this.metric37 = value;
			}
		}
		public double Metric38
		{
			get
			{
				return this.metric38;
			}
			set
			{
				this.metric38 = value;
			}
		}
		public double Metric39
		{
			get
			{
				return this.metric39;
			}
			set
			{
				this.metric39 = value;
			}
		}
		public double Metric40
		{
			get
			{
				return this.metric40;
			}
			set
			{
				this.metric40 = value;
			}
		}
		public double Metric41
		{
			get
			{
				return this.metric41;
			}
			set
			{
				this.metric41 = value;
			}
		}
		public double Metric42
		{
			get
			{
				return this.metric42;
			}
			set
			{
				this.metric42 = value;
			}
		}
		public double Metric43
		{
			get
			{
				return this.metric43;
			}
			set
			{
				this.metric43 = value;
			}
		}
		public int Metric44
		{
			get
			{
				return this.metric44;
			}
			set
			{
				this.metric44 = value;
			}
		}
		public double CoefficientC
		{
			get
			{
				return this.metric45;
			}
			set
			{
				this.metric45 = value;
			}
		}
		public int Metric46
		{
			get
			{
				return this.metric46;
			}
			set
			{
				this.metric46 = value;
			}
		}
		/// <summary>
		/// RefineSegments takes any int, including zero and negative numbers. Anything that splits
		/// work by this count has to reject those itself.
		/// </summary>
		public int RefineSegments
		{
			get
			{
				return this.metric47;
			}
			set
			{
				this.metric47 = value;
			}
		}
		public double CoefficientD
		{
			get
			{
				return this.metric48;
			}
			set
			{
				this.metric48 = value;
			}
		}
		/// <summary>
		/// OperatingMode is a raw int with no mapping or validation here.
		/// </summary>
		public int OperatingMode
		{
			get
			{
				return this.metric49;
			}
			set
			{
				this.metric49 = value;
			}
		}
		/// <summary>
		/// FlowScale is a multiplier slot with no lower bound. A zero or negative scale is stored
		/// unchanged.
		/// </summary>
		public double FlowScale
		{
			get
			{
				return this.metric50;
			}
			set
			{
				this.metric50 = value;
			}
		}
		public double Metric51
		{
			get
			{
				return this.metric51;
			}
			set
			{
				this.metric51 = value;
			}
		}
		/// <summary>
		/// Text01 returns null until it is assigned. An empty string and null are both kept exactly
		/// as set.
		/// </summary>
		public string Text01
		{
			get
			{
				return this.text01;
			}
			set
			{
				this.text01 = value;
			}
		}
		/// <summary>
		/// CustomName is backed by text02. Like Text01 it starts as null, so readers that format or
		/// compare it must handle null.
		/// </summary>
		public string CustomName
		{
			get
			{
				return this.text02;
			}
			set
			{
				this.text02 = value;
			}
		}
		/// <summary>
		/// CustomCategory is a double, not an enum or int, backed by metric52. A fractional value
		/// such as 2.5 is stored without rounding.
		/// </summary>
		public double CustomCategory
		{
			get
			{
				return this.metric52;
			}
			set
			{
				this.metric52 = value;
			}
		}
		/// <summary>
		/// CustomParameter12 through CustomParameter17 use metric53 through metric58.
		/// CustomParameter01 and CustomParameter02 come after them on metric59 and metric60.
		/// </summary>
		public double CustomParameter12
		{
			get
			{
				return this.metric53;
			}
			set
			{
				this.metric53 = value;
			}
		}
		public double CustomParameter13
		{
			get
			{
				return this.metric54;
			}
			set
			{
				this.metric54 = value;
			}
		}
		public double CustomParameter14
		{
			get
			{
				return this.metric55;
			}
			set
			{
				this.metric55 = value;
			}
		}
		public double CustomParameter15
		{
			get
			{
				return this.metric56;
			}
			set
			{
				this.metric56 = value;
			}
		}
		public double CustomParameter16
		{
			get
			{
				return this.metric57;
			}
			set
			{
				this.metric57 = value;
			}
		}
		public double CustomParameter17
		{
			get
			{
				return this.metric58;
			}
			set
			{
				this.metric58 = value;
			}
		}
		/// <summary>
		/// CustomParameter01 is backed by metric59, not metric01. metric01 belongs to Altitude.
		/// </summary>
		public double CustomParameter01
		{
			get
			{
				return this.metric59;
			}
			set
			{
				this.metric59 = value;
			}
		}
		public double CustomParameter02
		{
			get
			{
				return this.metric60;
			}
			set
			{
				this.metric60 = value;
			}
		}
		/// <summary>
		/// CustomUpperLapseRate and CustomLapseRate use metric61 and metric62, between
		/// CustomParameter02 on metric60 and CustomParameter05 on metric63.
		/// </summary>
		public double CustomUpperLapseRate
		{
			get
			{
				return this.metric61;
			}
			set
			{
				this.metric61 = value;
			}
		}
		public double CustomLapseRate
		{
			get
			{
				return this.metric62;
			}
			set
			{
				this.metric62 = value;
			}
		}
		/// <summary>
		/// CustomParameter05 through CustomParameter11 map in order to metric63 through metric69.
		/// For example, CustomParameter08 reads metric66.
		/// </summary>
		public double CustomParameter05
		{
			get
			{
				return this.metric63;
			}
			set
			{
				this.metric63 = value;
			}
		}
		public double CustomParameter06
		{
			get
			{
				return this.metric64;
			}
			set
			{
				this.metric64 = value;
			}
		}
		public double CustomParameter07
		{
			get
			{
				return this.metric65;
			}
			set
			{
				this.metric65 = value;
			}
		}
		public double CustomParameter08
		{
			get
			{
				return this.metric66;
			}
			set
			{
				this.metric66 = value;
			}
		}
		public double CustomParameter09
		{
			get
			{
				return this.metric67;
			}
			set
			{
				this.metric67 = value;
			}
		}
		public double CustomParameter10
		{
			get
			{
				return this.metric68;
			}
			set
			{
				this.metric68 = value;
			}
		}
		public double CustomParameter11
		{
			get
			{
				return this.metric69;
			}
			set
			{
				this.metric69 = value;
			}
		}
		/// <summary>
		/// MeasuredParameter09, MeasuredParameter10 and MeasuredParameter11 use metric70 through
		/// metric72. MeasuredParameter01 and MeasuredParameter02 follow on metric73 and metric74.
		/// </summary>
		public double MeasuredParameter09
		{
			get
			{
				return this.metric70;
			}
			set
			{
				this.metric70 = value;
			}
		}
		public double MeasuredParameter10
		{
			get
			{
				return this.metric71;
			}
			set
			{
				this.metric71 = value;
			}
		}
		public double MeasuredParameter11
		{
			get
			{
				return this.metric72;
			}
			set
			{
				this.metric72 = value;
			}
		}
		public double MeasuredParameter01
		{
			get
			{
				return this.metric73;
			}
			set
			{
				this.metric73 = value;
			}
		}
		public double MeasuredParameter02
		{
			get
			{
				return this.metric74;
			}
			set
			{
				this.metric74 = value;
			}
		}
		/// <summary>
		/// CustomTemperature, backed by metric75, is separate from ReferenceTemperature,
		/// BaseTemperature and the other temperature fields. Setting one never changes another.
		/// </summary>
		public double CustomTemperature
		{
			get
			{
				return this.metric75;
			}
			set
			{
				this.metric75 = value;
			}
		}
		public double Metric76
		{
			get
			{
				return this.metric76;
			}
			set
			{
				this.metric76 = value;
			}
		}
		public double Metric77
		{
			get
			{
				return this.metric77;
			}
			set
			{
				this.metric77 = value;
			}
		}
		/// <summary>
		/// State gets and sets the stored object directly, with no copy in either direction.
		/// Replacing it discards the instance the constructor created.
		/// </summary>
		public CalculationModel.CalculationState State
		{
			get
			{
				return this.measurement;
			}
			set
			{
				this.measurement = value;
			}
		}
		/// <summary>
		/// State is created here so a freshly built settings object never starts with a null
		/// state. The setter still accepts null, so after any assignment readers cannot assume it
		/// is non-null.
		/// </summary>
		public ModelSettings()
		{
			// Assigning through the property and assigning to the field have the same effect here,
			// because the setter only stores the value.
			this.State = new CalculationModel.CalculationState();
		}
	}
	public partial class SegmentData
	{
		/// <summary>
		/// SegmentData holds per-segment dimensions and five fitting count and loss pairs as plain
		/// fields. All of them start at zero, and each property stores its value with no
		/// validation.
		/// </summary>
		private double value01;
		private double value02;
		private double value03;
		private double value04;
		private double value05;
		private int count01;
		private double value06;
		private int count02;
		private double value07;
		private int count03;
		private double value08;
		private int count04;
		private double value09;
		private int count05;
		private double value10;
		private double extraValue1;
		private double extraValue2;
		private double extraValue3;
		/// <summary>
		/// Length, Width and Height are separate fields with no shared check. A zero or negative
		/// dimension is accepted and returned as given.
		/// </summary>
		public double Length
		{
			get
			{
				return this.value01;
			}
			set
			{
				this.value01 = value;
			}
		}
		public double Width
		{
			get
			{
				return this.value02;
			}
			set
			{
				this.value02 = value;
			}
		}
		public double Height
		{
			get
			{
				return this.value03;
			}
			set
			{
				this.value03 = value;
			}
		}
		/// <summary>
		/// Diameter is stored apart from Width and Height. Setting it does not update them, and
		/// setting them does not update it.
		/// </summary>
		public double Diameter
		{
			get
			{
				return this.value04;
			}
			set
			{
				this.value04 = value;
			}
		}
		/// <summary>
		/// Value05 is a double backed by value05, with the same read and write behavior as the
		/// named dimensions.
		/// </summary>
		public double Value05
		{
			get
			{
				return this.value05;
			}
			set
			{
				this.value05 = value;
			}
		}
		/// <summary>
		/// Each count here is an int paired by name with a double loss. The count and loss are
		/// stored independently, so a zero count with a nonzero loss, or the reverse, is kept as
		/// given.
		/// </summary>
		public int FirstFittingCount
		{
			get
			{
				return this.count01;
			}
			set
			{
				this.count01 = value;
			}
		}
		/// <summary>
		/// FirstFittingLoss is backed by value06. The loss fields run value06 to value10, while the
		/// count fields run count01 to count05.
		/// </summary>
		public double FirstFittingLoss
		{
			get
			{
				return this.value06;
			}
			set
			{
				this.value06 = value;
			}
		}
		public int SecondFittingCount
		{
			get
			{
				return this.count02;
			}
			set
			{
				this.count02 = value;
			}
		}
		public double SecondFittingLoss
		{
			get
			{
				return this.value07;
			}
			set
			{
				this.value07 = value;
			}
		}
		/// <summary>
		/// ThirdFittingCount accepts negative numbers. Code that totals loss as count times loss
		/// must reject negatives if they are not meaningful.
		/// </summary>
		public int ThirdFittingCount
		{
			get
			{
				return this.count03;
			}
			set
			{
				this.count03 = value;
			}
		}
		public double ThirdFittingLoss
		{
			get
			{
				return this.value08;
			}
			set
			{
				this.value08 = value;
			}
		}
		public int FourthFittingCount
		{
			get
			{
				return this.count04;
			}
			set
			{
				this.count04 = value;
			}
		}
		public double FourthFittingLoss
		{
			get
			{
				return this.value09;
			}
			set
			{
				this.value09 = value;
			}
		}
		/// <summary>
		/// FifthFittingCount and FifthFittingLoss use count05 and value10, the last pair.
		/// </summary>
		public int FifthFittingCount
		{
			get
			{
				return this.count05;
			}
			set
			{
				this.count05 = value;
			}
		}
		public double FifthFittingLoss
		{
			get
			{
				return this.value10;
			}
			set
			{
				this.value10 = value;
			}
		}
	}
}
