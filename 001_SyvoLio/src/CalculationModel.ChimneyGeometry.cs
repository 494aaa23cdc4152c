using System;

partial class CalculationModel
{
    public partial class Node
    {
        //Tension du réseau
        public double Alpha
        {
            get { return alpha; }
            set { alpha = value; }
        }

        //Fréquence du réseau
        public double Beta
        {
            get { return beta; }
            set { beta = value; }
        }

        //Dimensionnement pour un ou deux sectionneur
        public int Steps
        {
            get { return steps; }
            set { steps = value; }
        }
        //Raccordement en souterrain satisfaisant ou no
        public int Rounds
        {
            get { return rounds; }
            set { rounds = value; }
        }
        //Disposition du disjoncteur
        public int Cycles
        {
            get { return cycles; }
            set { cycles = value; }
        }

        public int Ticks
        {
            get { return ticks; }
            set { ticks = value; }
        }
        //Courant crête ferm de pose simple
        public double Gamma
        {
            get { return gamma; }
            set { gamma = value; }
        }
        //Courant crête ferm poser épi avec deux disjoncteurs
        public double Delta
        {
            get { return delta; }
            set { delta = value; }
        }
        //Courant crête ferm pose épi avec un disjoncteur
        public double Epsilon
        {
            get { return epsilon; }
            set { epsilon = value; }
        }
        //Courant tenue dynamique pose simple
        public double Zeta
        {
            get { return zeta; }
            set { zeta = value; }
        }
        //Courant tenue therm pose semple deux sect ou mi poste
        public double Eta
        {
            get { return eta; }
            set { eta = value; }
        }
        //Courant tenue therm pose semple 1 sect
        public double Theta
        {
            get { return theta; }
            set { theta = value; }
        }
        //Courant thermique long via disjoncteur
        public double Iota
        {
            get { return iota; }
            set { iota = value; }
        }
        //Matrice courant
        public CalculationModel.Cell2[, ,] Cells = new CalculationModel.Cell2[31, 3, 3];
        //Position sectionneur sens réseau
        public CalculationModel.ConfigOptions Kernel
        {
            get { return kernel; }
            set { kernel = value; }
        }

        /// <summary>
        /// Allocates every cell the rest of the model reads, so a new Node never returns null for
        /// those cells. Only the third index values 1 and 2 are filled.
        /// </summary>
        public Node()
        {
            // Kernel is created up front so callers can set its members without a null check.
            Kernel = new CalculationModel.ConfigOptions();

            // The bound is inclusive: i runs 0 to 30, matching the 31 rows of Cells, so every row
            // gets its cells.
            for (var i = 0; i <= 30; i++)
            {
                //! Matrice disjoncteurs
                Cells[i, 0, 1] = new Cell2();
                Cells[i, 1, 1] = new Cell2();
                Cells[i, 2, 1] = new Cell2();

                //! Matrice sectionneurs
                Cells[i, 0, 2] = new Cell2();
                Cells[i, 1, 2] = new Cell2();
                Cells[i, 2, 2] = new Cell2();
            }
        }
    }

    /// <summary>
    /// Cable, installation and cabinet cost inputs for one connection. All numbers start at zero;
    /// Label starts null.
    /// </summary>
    public class Geometry
    {
        //! Section du câble en mm2
        private int index;

        public int Index
        {
            get { return index; }
            set { index = value; }
        }
        //! Longueur de câble au NA en unité de service
        private double offset;

        public double Offset
        {
            get { return offset; }
            set { offset = value; }
        }
        //! Longueur de câble au NI en unité de service
        private double scale;

        public double Scale
        {
            get { return scale; }
            set { scale = value; }
        }
        //! Prix du câble moteur en unité de service
        private double threshold;

        public double Threshold
        {
            get { return threshold; }
            set { threshold = value; }
        }
        //! Prix de l'unité de service dépendant de la taille saisie de la maison en unité de service (AC1)
        private double gain;

        public double Gain
        {
            get { return gain; }
            set { gain = value; }
        }
        //! Prix de la maison moyenne en unité de service (AC2)
        private double bias;

        public double Bias
        {
            get { return bias; }
            set { bias = value; }
        }
        //! Prix de la grande maison avec beaucoup de prises (AC3)
        private double minimum;

        public double Minimum
        {
            get { return minimum; }
            set { minimum = value; }
        }
        //! Prix de l'unité de service dépendant de la taille saisie du poste en unité de service (AP1)
        private double maximum;

        public double Maximum
        {
            get { return maximum; }
            set { maximum = value; }
        }
        //! Prix de la petite maison ou magasin en unité de service (AP2)
        private double start;

        public double Start
        {
            get { return start; }
            set { start = value; }
        }
        //! Prix du magasin avec beaucoup de prises (AP3)
        private double finish;

        public double Finish
        {
            get { return finish; }
            set { finish = value; }
        }
        //! Prix de l'armoire si elle est seule (CEN)
        private double step;

        public double Step
        {
            get { return step; }
            set { step = value; }
        }
        //! Valeur du câble par mètre pour un câble partant du NA au réseau en unité de service
        private double width;

        public double Width
        {
            get { return width; }
            set { width = value; }
        }
        //! Valeur du câble par mètre pour un câble partant du NI au réseau en unité de service
        private double height;

        public double Height
        {
            get { return height; }
            set { height = value; }
        }

        private double depth;

        public double Depth
        {
            get { return depth; }
            set { depth = value; }
        }
        //! Tension sur coût de la tranchée
        private double margin;

        public double Margin
        {
            get { return margin; }
            set { margin = value; }
        }
        //! Raccordement en aérien si la colonne a une valeur de 0 (souterrain si 1)
        private double padding;

        /// <summary>
        /// Holds 0 for an overhead connection and 1 for underground. It is a double, so compare it
        /// knowingly rather than by exact equality with computed values.
        /// </summary>
        public double Padding
        {
            get { return padding; }
            set { padding = value; }
        }
        //! Prix de la pose aérienne en unité de service
        private double radius;

        public double Radius
        {
            get { return radius; }
            set { radius = value; }
        }
        //!Prix de la pose souterraine en unité de service
        private double weight;

        public double Weight
        {
            get { return weight; }
            set { weight = value; }
        }

        private double ratio;

        public double Ratio
        {
            get { return ratio; }
            set { ratio = value; }
        }

        private double factor;

        public double Factor
        {
            get { return factor; }
            set { factor = value; }
        }

        private double limit;

        public double Limit
        {
            get { return limit; }
            set { limit = value; }
        }

        private double tolerance;

        public double Tolerance
        {
            get { return tolerance; }
            set { tolerance = value; }
        }

        private double shift;

        public double Shift
        {
            get { return shift; }
            set { shift = value; }
        }
        //! Câble aérien dans le vide
        private int count;

        /// <summary>
        /// Holds the count of overhead cables in open air, priced per metre by Rate. Slot and Delay
        /// do the same for the long span.
        /// </summary>
        public int Count
        {
            get { return count; }
            set { count = value; }
        }
        //! Prix du mètre de câble aérien dans le vide en unité de service
        private double rate;

        public double Rate
        {
            get { return rate; }
            set { rate = value; }
        }
        //! Câble aérien long dans le vide
        private int slot;

        public int Slot
        {
            get { return slot; }
            set { slot = value; }
        }
        //! Prix du mètre de câble aérien long dans le vide en unité de service
        private double delay;

        public double Delay
        {
            get { return delay; }
            set { delay = value; }
        }
        //! Armoire d'origine seul
        private int round;

        public int Round
        {
            get { return round; }
            set { round = value; }
        }

        private double volume;

        public double Volume
        {
            get { return volume; }
            set { volume = value; }
        }
        //! Armoire d'origine avec déport
        private int mark;

        public int Mark
        {
            get { return mark; }
            set { mark = value; }
        }

        private double energy;

        public double Energy
        {
            get { return energy; }
            set { energy = value; }
        }
        //! Déport seul
        private int cursor;

        public int Cursor
        {
            get { return cursor; }
            set { cursor = value; }
        }

        private double pressure;

        public double Pressure
        {
            get { return pressure; }
            set { pressure = value; }
        }
        //! Armoire arrivée seule
        private int flag;

        public int Flag
        {
            get { return flag; }
            set { flag = value; }
        }
        //! Armoire extérieure seule
        private int sequence;

        public int Sequence
        {
            get { return sequence; }
            set { sequence = value; }
        }
        //! Armoire extérieure avec déport
        private int layer;

        public int Layer
        {
            get { return layer; }
            set { layer = value; }
        }
        //! Coût additionnel du câble selon la saisie du porteur du câble (si JA est égal à 1)
        private double temperature;

        public double Temperature
        {
            get { return temperature; }
            set { temperature = value; }
        }
        //! Coût du porteur de câble (si JA est égal à 0)
        private double density;

        public double Density
        {
            get { return density; }
            set { density = value; }
        }
        //! Type de câble pour le raccordement réseau
        private string label;

        public string Label
        {
            get { return label; }
            set { label = value; }
        }

        private double mass;

        public double Mass
        {
            get { return mass; }
            set { mass = value; }
        }

        private double speed;

        public double Speed
        {
            get { return speed; }
            set { speed = value; }
        }

        private double velocity;

        public double Velocity
        {
            get { return velocity; }
            set { velocity = value; }
        }

        private double accel;

        public double Accel
        {
            get { return accel; }
            set { accel = value; }
        }

        private double torque;

        public double Torque
        {
            get { return torque; }
            set { torque = value; }
        }
        //! Longueur max prise terre sous enrouleur de câble (en mètre)
        private double force;

        public double Force
        {
            get { return force; }
            set { force = value; }
        }
        //! Tension sur coût compteur
        private double pulse;

        public double Pulse
        {
            get { return pulse; }
            set { pulse = value; }
        }
        //! Prix du dispositif de comptage vérification + pose en unité de service
        private double phase;

        public double Phase
        {
            get { return phase; }
            set { phase = value; }
        }
        //! Prix installation + trappe + conduites...acier en unité de service
        private double angle;

        public double Angle
        {
            get { return angle; }
            set { angle = value; }
        }
        //! Votre coefficient de taxe sur la valeur ajoutée
        private DetailBlock detail;

        public DetailBlock Detail
        {
            get { return detail; }
            set { detail = value; }
        }

        public Geometry()
        {
            // Detail is created here so cost code can read it without a null check.
            Detail = new DetailBlock();

        }
    }

    /// <summary>
    /// One switch or breaker entry with its prices and its sensitivity tables.
    /// </summary>
    public class Cell3
    {
        //! Type de sectionneur (P) 1 ou 2 post à couteaux, (R) 1 ou 2 post rotatif
        private int id;

        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        //! Référence de l'interupteur utilisé
        private string title;

        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        //! Prix du sectionneur pose par l'usine en unité de service
        private double minimum;

        public double Minimum
        {
            get { return minimum; }
            set { minimum = value; }
        }
        //! Prix du sectionneur posé par l'usine avec câble vers disjoncteur en unité de service
        private double maximum;

        public double Maximum
        {
            get { return maximum; }
            set { maximum = value; }
        }
        //! Prix du sectionneur à poser sur appareillage sol en unité de service
        private double scale;

        public double Scale
        {
            get { return scale; }
            set { scale = value; }
        }
        //! Prix du disjoncteur avec batiment sous la forme en unité de service
        private double offset;

        public double Offset
        {
            get { return offset; }
            set { offset = value; }
        }
        //! Prix du disjoncteur avec batiment à poser en unité de service
        private double weight;

        public double Weight
        {
            get { return weight; }
            set { weight = value; }
        }
        //! Prix du sectionneur et disjoncteur à poser séparément en unité de service
        private double bias;

        public double Bias
        {
            get { return bias; }
            set { bias = value; }
        }
        //! Sensibilité de 1 à 11 du disjoncteur à poser sur écran à saisir clavier
        private double gain;

        public double Gain
        {
            get { return gain; }
            set { gain = value; }
        }
        //! Courant 100 correspond à 40A
        public int[] Indices = new int[11];
        //! Seuil 1 correspond au seuil le plus sensible (30 mA),les seuils restants (3 mA à 1A)
        public double[] Values = new double[11];

        public double[] Weights = new double[11];
        //! Prix du disjoncteur (de 15 à 30 mA), prix de la protection (de 300 à 1000 mA)
        public double[] Offsets = new double[11];

        public Cell3()
        {

        }
    }

    private enum Mode
    {
        Primary = 1,
        Secondary = 2
    }

    private enum Phase
    {
        Start = 1,
        Stop = 2
    }


    /// <summary>
    /// Zero is 0, One to Ten take 1 to 10 in order, the unit categories that MapKindToCategory
    /// gives follow from 11, and Invalid is -1 for an unknown kind. Reordering members changes
    /// their numbers.
    /// </summary>
    public enum CategoryCode
    {
        Invalid = -1,
        Zero = 0,
        One,
        Two,
        Three,
        Four,
        Five,
        Six,
        Seven,
        Eight,
        Nine,
        Ten,
        Machine,
        HeatTransfer,
        Furnace,
        Column,
        Mixer,
        Vessel,
        Stream
    };
}
