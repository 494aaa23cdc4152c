/*
 * Holds plain input records for a calculation model: per-segment values, a configuration that owns
 * eleven segments, a channel that owns thirty-one parameter sets, an atmosphere profile, layers
 * and nodes. Every property here is a direct get/set pair over one private field, with no
 * validation, conversion or change notification, so whatever is assigned is read back unchanged.
 * The only work is done by field initialisers and by the Configuration and Channel constructors,
 * which fill their arrays with new objects so callers can index them straight after construction.
 * Values that point at other records, such as Node.ChannelIndex and Channel.CoefficientIndex, are
 * only stored here and are not looked up by this code.
 */
using System;

internal partial class CalculationModel
{
    public partial class SegmentData
    {
        /// <summary>
        /// Plain stored value with no check. ExtraLoss may exceed End, and either may be NaN or
        /// infinite, since the setter keeps whatever double it receives.
        /// </summary>
        public double ExtraLoss
        {
            get
            {
                return extraValue1;
            }
            set
            {
                extraValue1 = value;
            }
        }

        /// <summary>
        /// Writing End never touches ExtraLoss or ParallelCount, because each of the three values
        /// has its own field, so they can be assigned in any order.
        /// </summary>
        public double End
        {
            get
            {
                return extraValue2;
            }
            set
            {
                extraValue2 = value;
            }
        }

        /// <summary>
        /// Stored separately from ExtraLoss and End and never computed from them. Changing the range
        /// leaves ParallelCount as it was.
        /// </summary>
        public double ParallelCount
        {
            get
            {
                return extraValue3;
            }
            set
            {
                extraValue3 = value;
            }
        }
    }

    /// <summary>
    /// Groups limit settings and inlet and outlet values with a fixed-size array of segment records
    /// that the constructor fills.
    /// </summary>
    public class Configuration
    {

        // Fields

        private int _id;
        private double _value;
        private int _count;
        private double _factor;
        /// <summary>
        /// _minimum backs InletLoss and _maximum backs OutletArea, and _factor backs InletArea, so
        /// a search by field name will not lead to the property that uses it.
        /// </summary>
        private double _minimum;
        private double _maximum;
        private double _offset;
        private double _scale;
        /// <summary>
        /// Valid indexes are 0 through 10, so Sections[11] throws IndexOutOfRangeException. Because
        /// the field is public, callers can also overwrite single elements with null after the
        /// constructor has filled them.
        /// </summary>
        public SegmentData[] Sections = new SegmentData[11];

        /// <summary>
        /// Fills every one of the eleven slots so callers can read Sections[i].ExtraLoss and the like
        /// at once without a null check. A fresh Configuration therefore holds eleven distinct
        /// SegmentData objects, all with zero ExtraLoss, End and ParallelCount.
        /// </summary>
        public Configuration()
        {
            int index = 0;

            // The bound comes from Sections.Length, so resizing the array initialiser is enough to
            // keep the loop in step. Sections is a public field, though, so an array assigned
            // after construction gets none of this filling.
            while (index < Sections.Length)
            {
                Sections[index] = new SegmentData();
                index++;
            }
        }

        /// <summary>
        /// Any int is kept as given, including zero and negative values, since no set of allowed
        /// modes is checked here.
        /// </summary>
        public int LimitMode
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        /// <summary>
        /// FixedLimit and LimitMode are stored independently, so setting a mode does not clear or
        /// recompute FixedLimit.
        /// </summary>
        public double FixedLimit
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
            }
        }

        /// <summary>
        /// Independent of Sections.Length. Setting LimitOption to 5 leaves all eleven segments in place,
        /// and setting it to 20 adds none.
        /// </summary>
        public int LimitOption
        {
            get
            {
                return _count;
            }
            set
            {
                _count = value;
            }
        }

        /// <summary>
        /// Zero and negative areas are stored unchanged, and nothing here checks InletArea against
        /// OutletArea.
        /// </summary>
        public double InletArea
        {
            get
            {
                return _factor;
            }
            set
            {
                _factor = value;
            }
        }

        /// <summary>
        /// No ordering is enforced between InletLoss and OutletArea. An InletLoss of 10 with an OutletArea of 2
        /// is stored as given.
        /// </summary>
        public double InletLoss
        {
            get
            {
                return _minimum;
            }
            set
            {
                _minimum = value;
            }
        }

        public double OutletArea
        {
            get
            {
                return _maximum;
            }
            set
            {
                _maximum = value;
            }
        }

        /// <summary>
        /// OutletLoss is separate from InletLoss and AdditionalLoss, and no total of the three is
        /// kept anywhere in this class.
        /// </summary>
        public double OutletLoss
        {
            get
            {
                return _offset;
            }
            set
            {
                _offset = value;
            }
        }

        /// <summary>
        /// Shares its name with Node.AdditionalLoss but not its storage, so setting one leaves the
        /// other as it was.
        /// </summary>
        public double AdditionalLoss
        {
            get
            {
                return _scale;
            }
            set
            {
                _scale = value;
            }
        }
    }

    /// <summary>
    /// Stores nominal and reduced pairs of flow, temperature, factor, coefficient and limit values,
    /// along with coefficients A to D, three path strings, flags and an array of thirty-one
    /// parameter sets.
    /// </summary>
    public class Channel
    {

        // Fields

        private int _number;
        private double _value1;
        private double _value2;
        private double _value3;
        private double _value4;
        private double _value5;
        private double _value6;
        private double _value7;
        private double _value8;
        private double _value9;
        private double _value10;
        private double _value11;
        private double _value12;
        private int _kind;
        private double _factor1;
        private double _factor2;
        private double _factor3;
        private double _factor4;
        private double _factor5;
        private double _factor6;
        private double _factor7;
        private double _factor8;
        private double _factor9;
        private double _factor10;
        private double _factor11;
        private string _name;
        private string _label;
        private string _unit;
        private int _flags;
        /// <summary>
        /// Holds exactly 31 slots, indexes 0 through 30, and the constructor's loop bound depends
        /// on that length.
        /// </summary>
        public ParameterSet[] Parameters = new ParameterSet[31];

        /// <summary>
        /// Unlike the Configuration constructor, the loop bound here is the literal 30 and not
        /// Parameters.Length. If the array is shrunk to 25 elements, the pass with index 25 throws
        /// IndexOutOfRangeException. If it is grown to 40, slots 31 to 39 stay null. Any change to
        /// the array size must therefore change the bound as well.
        /// </summary>
        public Channel()
        {
            int index = 0;

            // The test uses <= with 30, so index takes the values 0, 1 and so on up to 30, which
            // is 31 passes, one for each slot.
            while (index <= 30)
            {
                // A new ParameterSet is created on every pass, so no two slots refer to the same
                // object.
                Parameters[index] = new ParameterSet();
                index++;
            }
        }

        /// <summary>
        /// Any int is stored, and no range of modes is checked.
        /// </summary>
        public int StateMode
        {
            get
            {
                return _number;
            }
            set
            {
                _number = value;
            }
        }

        /// <summary>
        /// FlowNominal and FlowReduced live in separate fields, and nothing requires the reduced
        /// flow to be below the nominal flow.
        /// </summary>
        public double FlowNominal
        {
            get
            {
                return _value1;
            }
            set
            {
                _value1 = value;
            }
        }

        /// <summary>
        /// Setting FlowReduced leaves FlowNominal and the other reduced values such as
        /// TemperatureReduced and FactorReduced untouched.
        /// </summary>
        public double FlowReduced
        {
            get
            {
                return _value2;
            }
            set
            {
                _value2 = value;
            }
        }

        /// <summary>
        /// No unit conversion happens on set, so the value is read back exactly as it was written.
        /// </summary>
        public double TemperatureNominal
        {
            get
            {
                return _value3;
            }
            set
            {
                _value3 = value;
            }
        }

        public double TemperatureReduced
        {
            get
            {
                return _value4;
            }
            set
            {
                _value4 = value;
            }
        }

        /// <summary>
        /// Separate from Node.Diameter. A channel and a node can hold different diameters, and
        /// neither property updates the other.
        /// </summary>
        public double Diameter
        {
            get
            {
                return _value5;
            }
            set
            {
                _value5 = value;
            }
        }

        /// <summary>
        /// PrimaryLoss and SecondaryLoss are independent doubles, and no sum of them is stored.
        /// </summary>
        public double PrimaryLoss
        {
            get
            {
                return _value6;
            }
            set
            {
                _value6 = value;
            }
        }

        public double SecondaryLoss
        {
            get
            {
                return _value7;
            }
            set
            {
                _value7 = value;
            }
        }

        /// <summary>
        /// FactorNominal and FactorReduced, like the other nominal and reduced pairs, have no
        /// enforced relation to each other.
        /// </summary>
        public double FactorNominal
        {
            get
            {
                return _value8;
            }
            set
            {
                _value8 = value;
            }
        }

        public double FactorReduced
        {
            get
            {
                return _value9;
            }
            set
            {
                _value9 = value;
            }
        }

        /// <summary>
        /// CoefficientNominal and CoefficientReduced are separate from CoefficientA through
        /// CoefficientD and from FixedCoefficient.
        /// </summary>
        public double CoefficientNominal
        {
            get
            {
                return _value10;
            }
            set
            {
                _value10 = value;
            }
        }

        public double CoefficientReduced
        {
            get
            {
                return _value11;
            }
            set
            {
                _value11 = value;
            }
        }

        /// <summary>
        /// Any double is kept, including NaN and infinities.
        /// </summary>
        public double Constant
        {
            get
            {
                return _value12;
            }
            set
            {
                _value12 = value;
            }
        }

        /// <summary>
        /// Stored as an int with no check against any table or array bounds, so negative or very
        /// large values are kept.
        /// </summary>
        public int CoefficientIndex
        {
            get
            {
                return _kind;
            }
            set
            {
                _kind = value;
            }
        }

        /// <summary>
        /// No ordering is enforced among LimitNominal, LimitReduced and MinimumLimit. For example,
        /// a MinimumLimit of 8 with a LimitNominal of 3 is stored as given.
        /// </summary>
        public double LimitNominal
        {
            get
            {
                return _factor1;
            }
            set
            {
                _factor1 = value;
            }
        }

        public double LimitReduced
        {
            get
            {
                return _factor2;
            }
            set
            {
                _factor2 = value;
            }
        }

        public double MinimumLimit
        {
            get
            {
                return _factor3;
            }
            set
            {
                _factor3 = value;
            }
        }

        /// <summary>
        /// CoefficientA through CoefficientD are backed by _factor4 through _factor7 in that order,
        /// so each can be set on its own and none is derived from another.
        /// </summary>
        public double CoefficientA
        {
            get
            {
                return _factor4;
            }
            set
            {
                _factor4 = value;
            }
        }

        public double CoefficientB
        {
            get
            {
                return _factor5;
            }
            set
            {
                _factor5 = value;
            }
        }

        public double CoefficientC
        {
            get
            {
                return _factor6;
            }
            set
            {
                _factor6 = value;
            }
        }

        public double CoefficientD
        {
            get
            {
                return _factor7;
            }
            set
            {
                _factor7 = value;
            }
        }

        /// <summary>
        /// Stored independently of the coefficients A to D and of CoefficientIndex, so setting it
        /// does not change them.
        /// </summary>
        public double FixedCoefficient
        {
            get
            {
                return _factor8;
            }
            set
            {
                _factor8 = value;
            }
        }

        /// <summary>
        /// FixedTemperature is separate from TemperatureNominal and TemperatureReduced, and nothing
        /// here copies one into another.
        /// </summary>
        public double FixedTemperature
        {
            get
            {
                return _factor9;
            }
            set
            {
                _factor9 = value;
            }
        }

        public double AuxiliaryValue
        {
            get
            {
                return _factor10;
            }
            set
            {
                _factor10 = value;
            }
        }

        /// <summary>
        /// Backed by _factor11, the last of the factor fields, and the only one whose property
        /// keeps the field's number in its name.
        /// </summary>
        public double Factor11
        {
            get
            {
                return _factor11;
            }
            set
            {
                _factor11 = value;
            }
        }

        /// <summary>
        /// NodePath, UpstreamPath and DownstreamPath start out null, not empty, because nothing here assigns them.
        /// Callers that format or compare these strings should allow for null.
        /// </summary>
        public string NodePath
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        public string UpstreamPath
        {
            get
            {
                return _label;
            }
            set
            {
                _label = value;
            }
        }

        public string DownstreamPath
        {
            get
            {
                return _unit;
            }
            set
            {
                _unit = value;
            }
        }

        /// <summary>
        /// Any int is accepted, and this class gives its value no meaning.
        /// </summary>
        public int Flags
        {
            get
            {
                return _flags;
            }
            set
            {
                _flags = value;
            }
        }
    }

    /// <summary>
    /// Seventeen fixed parameter members plus a separate Category. The record holds all seventeen
    /// whatever Category says.
    /// </summary>
    public class AtmosphereProfile
    {

        // Fields

        private string _name;
        /// <summary>
        /// _count backs Category, and _level1 through _level17 back the seventeen parameter members
        /// in declaration order.
        /// </summary>
        private int _count;
        private double _level1;
        private double _level2;
        private double _level3;
        private double _level4;
        private double _level5;
        private double _level6;
        private double _level7;
        private double _level8;
        private double _level9;
        private double _level10;
        private double _level11;
        private double _level12;
        private double _level13;
        private double _level14;
        private double _level15;
        private double _level16;
        private double _level17;

        /// <summary>
        /// Starts as null until assigned.
        /// </summary>
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        /// <summary>
        /// Not linked to the parameter members. A Category of 3 does not clear any of them, and a
        /// Category above 17 adds no storage.
        /// </summary>
        public int Category
        {
            get
            {
                return _count;
            }
            set
            {
                _count = value;
            }
        }

        /// <summary>
        /// Parameters start at zero and accept any double. No ordering between successive
        /// parameters is checked.
        /// </summary>
        public double Parameter01
        {
            get
            {
                return _level1;
            }
            set
            {
                _level1 = value;
            }
        }

        public double Parameter02
        {
            get
            {
                return _level2;
            }
            set
            {
                _level2 = value;
            }
        }

        /// <summary>
        /// UpperLapseRate is backed by _level3 and LapseRate by _level4, so these named members are
        /// positions three and four of the seventeen.
        /// </summary>
        public double UpperLapseRate
        {
            get
            {
                return _level3;
            }
            set
            {
                _level3 = value;
            }
        }

        public double LapseRate
        {
            get
            {
                return _level4;
            }
            set
            {
                _level4 = value;
            }
        }

        public double Parameter05
        {
            get
            {
                return _level5;
            }
            set
            {
                _level5 = value;
            }
        }

        public double Parameter06
        {
            get
            {
                return _level6;
            }
            set
            {
                _level6 = value;
            }
        }

        public double Parameter07
        {
            get
            {
                return _level7;
            }
            set
            {
                _level7 = value;
            }
        }

        public double Parameter08
        {
            get
            {
                return _level8;
            }
            set
            {
                _level8 = value;
            }
        }

        /// <summary>
        /// SaturationFactor is backed by _level9, FirstOffset by _level10 and SecondOffset by
        /// _level11, so these named members sit between the numbered ones.
        /// </summary>
        public double SaturationFactor
        {
            get
            {
                return _level9;
            }
            set
            {
                _level9 = value;
            }
        }

        public double FirstOffset
        {
            get
            {
                return _level10;
            }
            set
            {
                _level10 = value;
            }
        }

        public double SecondOffset
        {
            get
            {
                return _level11;
            }
            set
            {
                _level11 = value;
            }
        }

        public double Parameter12
        {
            get
            {
                return _level12;
            }
            set
            {
                _level12 = value;
            }
        }

        public double Parameter13
        {
            get
            {
                return _level13;
            }
            set
            {
                _level13 = value;
            }
        }

        public double Parameter14
        {
            get
            {
                return _level14;
            }
            set
            {
                _level14 = value;
            }
        }

        public double Parameter15
        {
            get
            {
                return _level15;
            }
            set
            {
                _level15 = value;
            }
        }

        public double Parameter16
        {
            get
            {
                return _level16;
            }
            set
            {
                _level16 = value;
            }
        }

        /// <summary>
        /// The last of the seventeen parameter members, backed by _level17.
        /// </summary>
        public double Parameter17
        {
            get
            {
                return _level17;
            }
            set
            {
                _level17 = value;
            }
        }
    }

    /// <summary>
    /// Top, Bottom and Thickness are stored separately. Setting Top to 10 and Bottom to 4 leaves
    /// Thickness at whatever it held before, not 6, so callers must keep the three consistent
    /// themselves.
    /// </summary>
    public class Layer
    {

        // Fields

        private double _top;
        private double _bottom;
        private double _thickness;
        private double _density;
        private string _name;

        /// <summary>
        /// Any double is accepted, and nothing requires Top to be above or below Bottom.
        /// </summary>
        public double Top
        {
            get
            {
                return _top;
            }
            set
            {
                _top = value;
            }
        }

        public double Bottom
        {
            get
            {
                return _bottom;
            }
            set
            {
                _bottom = value;
            }
        }

        /// <summary>
        /// Negative and zero thicknesses are kept as given.
        /// </summary>
        public double Thickness
        {
            get
            {
                return _thickness;
            }
            set
            {
                _thickness = value;
            }
        }

        /// <summary>
        /// Any double is stored, including zero or a negative value.
        /// </summary>
        public double Density
        {
            get
            {
                return _density;
            }
            set
            {
                _density = value;
            }
        }

        /// <summary>
        /// Starts as null until assigned.
        /// </summary>
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }
    }

    public partial class Node
    {

        // Fields

        private string _name;
        private double _value1;
        private double _value2;
        private double _value3;
        private double _value4;
        private double _value5;
        private double _value6;
        private double _value7;
        private int _count1;
        private int _count2;
        private int _count3;
        private int _count4;
        private int _count5;
        private int _count6;
        private int _count7;
        private double _rate1;
        private int _index1;
        private double _rate2;
        private int _index2;
        private double _rate3;
        private int _index3;
        private double _rate4;
        private int _index4;
        private double _rate5;
        private double _factor1;
        private double _factor2;
        private int _index5;
        private double alpha;
        private double beta;
        private int steps;
        private int rounds;
        private int cycles;
        private int ticks;
        private double gamma;
        private double delta;
        private double epsilon;
        private double zeta;
        private double eta;
        private double theta;
        private double iota;
        private ConfigOptions kernel;

        /// <summary>
        /// Starts as null until assigned, so callers that format or compare node names should allow
        /// for null.
        /// </summary>
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        /// <summary>
        /// Zero and negative lengths are stored unchanged.
        /// </summary>
        public double SegmentLength
        {
            get
            {
                return _value1;
            }
            set
            {
                _value1 = value;
            }
        }

        public double Dimension1
        {
            get
            {
                return _value2;
            }
            set
            {
                _value2 = value;
            }
        }

        public double Dimension2
        {
            get
            {
                return _value3;
            }
            set
            {
                _value3 = value;
            }
        }

        /// <summary>
        /// Dimension1, Dimension2 and Diameter are three separate fields, and none is computed from
        /// the others.
        /// </summary>
        public double Diameter
        {
            get
            {
                return _value4;
            }
            set
            {
                _value4 = value;
            }
        }

        /// <summary>
        /// Any double is kept, and nothing here checks it against Dimension1 or Dimension2.
        /// </summary>
        public double ShapeFactor
        {
            get
            {
                return _value5;
            }
            set
            {
                _value5 = value;
            }
        }

        public double WallThickness
        {
            get
            {
                return _value6;
            }
            set
            {
                _value6 = value;
            }
        }

        /// <summary>
        /// WallThickness and Conductivity are stored independently, with no range or sign check on
        /// either.
        /// </summary>
        public double Conductivity
        {
            get
            {
                return _value7;
            }
            set
            {
                _value7 = value;
            }
        }

        /// <summary>
        /// Declared as an int, not a bool, so values other than 0 and 1 are stored and read back
        /// unchanged.
        /// </summary>
        public int TerminalFlag
        {
            get
            {
                return _count1;
            }
            set
            {
                _count1 = value;
            }
        }

        /// <summary>
        /// Any int is stored, including negative counts.
        /// </summary>
        public int Quantity
        {
            get
            {
                return _count2;
            }
            set
            {
                _count2 = value;
            }
        }

        public int Count3
        {
            get
            {
                return _count3;
            }
            set
            {
                _count3 = value;
            }
        }

        public int Count4
        {
            get
            {
                return _count4;
            }
            set
            {
                _count4 = value;
            }
        }

        public int Count5
        {
            get
            {
                return _count5;
            }
            set
            {
                _count5 = value;
            }
        }

        public int Count6
        {
            get
            {
                return _count6;
            }
            set
            {
                _count6 = value;
            }
        }

        /// <summary>
        /// FittingCount1 is backed by _count7, while FittingCount2 through FittingCount5 are backed
        /// by _index1 through _index4, so the backing fields do not follow the property numbering.
        /// </summary>
        public int FittingCount1
        {
            get
            {
                return _count7;
            }
            set
            {
                _count7 = value;
            }
        }

        /// <summary>
        /// Fitting counts and losses come in numbered pairs, FittingCount1 with FittingLoss1 through
        /// FittingCount5 with FittingLoss5. The counts are plain ints with no bounds check, so any
        /// array they are used against must be checked where it is used.
        /// </summary>
        public double FittingLoss1
        {
            get
            {
                return _rate1;
            }
            set
            {
                _rate1 = value;
            }
        }

        /// <summary>
        /// FittingCount2 pairs with FittingLoss2. Setting one of the pair does not change the
        /// other.
        /// </summary>
        public int FittingCount2
        {
            get
            {
                return _index1;
            }
            set
            {
                _index1 = value;
            }
        }

        public double FittingLoss2
        {
            get
            {
                return _rate2;
            }
            set
            {
                _rate2 = value;
            }
        }

        public int FittingCount3
        {
            get
            {
                return _index2;
            }
            set
            {
                _index2 = value;
            }
        }

        public double FittingLoss3
        {
            get
            {
                return _rate3;
            }
            set
            {
                _rate3 = value;
            }
        }

        public int FittingCount4
        {
            get
            {
                return _index3;
            }
            set
            {
                _index3 = value;
            }
        }

        public double FittingLoss4
        {
            get
            {
                return _rate4;
            }
            set
            {
                _rate4 = value;
            }
        }

        public int FittingCount5
        {
            get
            {
                return _index4;
            }
            set
            {
                _index4 = value;
            }
        }

        /// <summary>
        /// The last fitting pair. FittingCount5 and FittingLoss5 are stored in _index4 and _rate5.
        /// </summary>
        public double FittingLoss5
        {
            get
            {
                return _rate5;
            }
            set
            {
                _rate5 = value;
            }
        }

        /// <summary>
        /// Separate from the fitting losses and from EndLoss, and no total of these losses is kept
        /// in this class.
        /// </summary>
        public double AdditionalLoss
        {
            get
            {
                return _factor1;
            }
            set
            {
                _factor1 = value;
            }
        }

        /// <summary>
        /// Any double is kept, and EndLoss is stored apart from AdditionalLoss.
        /// </summary>
        public double EndLoss
        {
            get
            {
                return _factor2;
            }
            set
            {
                _factor2 = value;
            }
        }

        /// <summary>
        /// An int position stored without any range check. This record only holds the number and
        /// does not resolve it to a Channel.
        /// </summary>
        public int ChannelIndex
        {
            get
            {
                return _index5;
            }
            set
            {
                _index5 = value;
            }
        }
    }
}
