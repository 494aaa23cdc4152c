using System;

internal partial class CalculationModel
{
    public partial class SegmentData
    {
        /// <summary>
        /// Plain stored value with no check. Start may exceed End, and either may be NaN or
        /// infinite, since the setter keeps whatever double it receives.
        /// </summary>
        public double Start
        {
            get
            {
                return aey;
            }
            set
            {
                aey = value;
            }
        }

        public double End
        {
            get
            {
                return aez;
            }
            set
            {
                aez = value;
            }
        }

        /// <summary>
        /// Stored separately from Start and End and never computed from them. Changing the range
        /// leaves Value as it was.
        /// </summary>
        public double Value
        {
            get
            {
                return afa;
            }
            set
            {
                afa = value;
            }
        }
    }

    /// <summary>
    /// Plain settable record. Nothing here ties Count to the length of Segments, or requires
    /// Minimum to be at most Maximum, or checks Factor and Scale for zero. Any such rule has to be
    /// kept by the code that fills or reads the record.
    /// </summary>
    public class Configuration
    {

        // Fields

        private int _id;
        private double _value;
        private int _count;
        private double _factor;
        private double _minimum;
        private double _maximum;
        private double _offset;
        private double _scale;
        /// <summary>
        /// Public field rather than a property, so any caller may replace the whole array or set an
        /// element to null. Code that reads it should not assume eleven non-null entries once other
        /// code has touched it.
        /// </summary>
        public SegmentData[] Segments = new SegmentData[11];

        /// <summary>
        /// Fills every one of the eleven slots so callers can read Segments[i].Start and the like
        /// at once without a null check. A fresh Configuration therefore holds eleven distinct
        /// SegmentData objects, all with zero Start, End and Value.
        /// </summary>
        public Configuration()
        {
            int index = 0;

            // The bound comes from Segments.Length, so resizing the array initialiser is enough to
            // keep the loop in step. Segments is a public field, though, so an array assigned
            // after construction gets none of this filling.
            while (index < Segments.Length)
            {
                Segments[index] = new SegmentData();
                index++;
            }
        }

        public int Id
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

        public double Value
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
        /// Independent of Segments.Length. Setting Count to 5 leaves all eleven segments in place,
        /// and setting it to 20 adds none.
        /// </summary>
        public int Count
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

        public double Factor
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
        /// No ordering is enforced between Minimum and Maximum. A Minimum of 10 with a Maximum of 2
        /// is stored as given.
        /// </summary>
        public double Minimum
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

        public double Maximum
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

        public double Offset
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

        public double Scale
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
    /// Holds twelve numbered values, eleven numbered factors and thirty-one parameter sets, each in
    /// its own member. Nothing here indexes them by number, so code that walks them in a loop has
    /// to name each one.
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
        /// Public field, so the array can be swapped or its entries nulled after construction. The
        /// constructor's guarantee holds only for the array it filled.
        /// </summary>
        public ParameterSet[] Parameters = new ParameterSet[31];

        /// <summary>
        /// Creates all thirty-one ParameterSet entries up front, so Parameters[0] to Parameters[30]
        /// are usable right after construction and never need a null check until something
        /// overwrites them.
        /// </summary>
        public Channel()
        {
            int index = 0;

            // The bound 30 is written out and is inclusive, which matches an array length of 31.
            // If the array size at the field initialiser changes, this literal must change with
            // it. A larger array would leave its tail null, and a smaller one would throw
            // IndexOutOfRangeException here.
            while (index <= 30)
            {
                Parameters[index] = new ParameterSet();
                index++;
            }
        }

        public int Number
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

        public double Value1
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

        public double Value2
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

        public double Value3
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

        public double Value4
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

        public double Value5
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

        public double Value6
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

        public double Value7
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

        public double Value8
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

        public double Value9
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

        public double Value10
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

        public double Value11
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

        public double Value12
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
        /// Any int is accepted. No range or set of allowed kinds is checked here.
        /// </summary>
        public int Kind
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

        public double Factor1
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

        public double Factor2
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

        public double Factor3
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

        public double Factor4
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

        public double Factor5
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

        public double Factor6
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

        public double Factor7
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

        public double Factor8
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

        public double Factor9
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

        public double Factor10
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
        /// Name, Label and Unit start out null, not empty, because nothing here assigns them.
        /// Callers that format or compare these strings should allow for null.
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

        public string Label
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

        public string Unit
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
        /// Stored as a whole int with no masking, so any bit pattern the caller sets is kept
        /// unchanged.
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
    /// Seventeen fixed level members plus a separate Count. The record holds all seventeen whatever
    /// Count says.
    /// </summary>
    public class AtmosphereProfile
    {

        // Fields

        private string _name;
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
        /// Starts as null until a caller sets it.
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
        /// Not linked to the level members. A Count of 3 does not clear Level4 to Level17, and a
        /// Count above 17 adds no storage.
        /// </summary>
        public int Count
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
        /// Levels start at zero and accept any double. No ordering between successive levels is
        /// checked.
        /// </summary>
        public double Level1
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

        public double Level2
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

        public double Level3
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

        public double Level4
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

        public double Level5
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

        public double Level6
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

        public double Level7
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

        public double Level8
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

        public double Level9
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

        public double Level10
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

        public double Level11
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

        public double Level12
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

        public double Level13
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

        public double Level14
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

        public double Level15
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

        public double Level16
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

        public double Level17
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
    /// Top, Bottom and Thickness are each stored on their own. Setting Top to 100 and Bottom to 40
    /// leaves Thickness unchanged rather than making it 60, so any agreement among the three has to
    /// be kept by the caller.
    /// </summary>
    public class Layer
    {

        // Fields

        private double _top;
        private double _bottom;
        private double _thickness;
        private double _density;
        private string _name;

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
        /// Not computed from Top and Bottom, and may be zero or negative as stored.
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
        /// Accepts any double, including zero or a negative value. Code that divides by Density has
        /// to check it first.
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
        /// Starts as null until a caller sets it.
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
        /// Starts as null until a caller sets it.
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
        /// The seven numbered values are stored separately with no relation enforced between them,
        /// and each begins at zero.
        /// </summary>
        public double Value1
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

        public double Value2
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

        public double Value3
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

        public double Value4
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

        public double Value5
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

        public double Value6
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

        public double Value7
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
        /// The seven counts are separate ints with no lower bound. A negative count is stored as
        /// given.
        /// </summary>
        public int Count1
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

        public int Count2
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

        public int Count7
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
        /// Rate and Index come in numbered pairs, Rate1 with Index1 through Rate4 with Index4, with
        /// Rate5 having no partner here. The indexes are plain ints with no bounds check, so any
        /// array they are used against must be checked where it is used.
        /// </summary>
        public double Rate1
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
        /// Defaults to zero, which is also a valid array position. An unset index cannot be told
        /// apart from one set to the first element.
        /// </summary>
        public int Index1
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

        public double Rate2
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

        public int Index2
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

        public double Rate3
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

        public int Index3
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

        public double Rate4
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

        public int Index4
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

        public double Rate5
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
        /// Factors default to zero. Code that divides by one or uses it as a multiplier will get
        /// zero or an infinity unless the factor has been set.
        /// </summary>
        public double Factor1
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

        public double Factor2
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
        /// Like the other indexes, this starts at zero and accepts any int without a range check.
        /// </summary>
        public int Index5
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
