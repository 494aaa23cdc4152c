/*
 * Computes losses and flow splits for a network of channels whose nodes form linked chains, and
 * turns an XML description into a report XML. A CalculationModel is built over an XML root, and
 * Build then loads the model, runs it and returns the report, throwing if the run left an error
 * message. ComputeBestPath walks every chain for one phase, side and step, and stores the largest
 * loss, its channel and the largest flow in the settings.State grids. DistributeBalance reads the
 * stored channel from CountGrid to choose the reference channel, so ComputeBestPath must run first
 * for that side and step. InsertSortedValue keeps three ordered sample points per channel, and
 * SolveQuadraticCoefficients, ComputeCoefficients and SolveRoot turn those points into each
 * channel's share. The remaining helpers compute perimeters, areas, interpolated table factors and
 * section results, and read or format values against RootElement.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

internal partial class CalculationModel
{
    /// <summary>
    /// The loops here index channels from 1 to settings.ChannelCount, so ChannelCount must not
    /// exceed 11; slot 0 still gets an object from the constructor.
    /// </summary>
    private Channel[] Channels = new Channel[12];
    private Configuration Project = new Configuration();
    private AtmosphereProfile Atmosphere = new AtmosphereProfile();
    private Layer[] layers = new Layer[31];
    /// <summary>
    /// Nodes are read from 1 to nodeCount, so nodeCount must stay at or below 50; a nonzero
    /// ChannelIndex marks a node that starts a chain, and Kernel.Iterations links to the next node,
    /// with 0 ending the chain.
    /// </summary>
    private Node[] nodes = new Node[51];
    private ModelSettings settings = new ModelSettings();
    private Geometry Ambient = new Geometry();
    private Cell3[,,] cells = new Cell3[31, 3, 3];
    /// <summary>
    /// Holds the names ReadValue looked for and did not find, each one kept once in the order it
    /// was first asked for.
    /// </summary>
    private List<string> Labels = new List<string>();

    /// <summary>
    /// Every slot of every array, index 0 included, gets a fresh object, so the 1-based loops
    /// elsewhere never meet a null entry; RootElement must be set here because every read helper
    /// goes through it.
    /// </summary>
    public CalculationModel(XElement root)
    {
        RootElement = root;
        for (int index = 0; index <= Channels.GetUpperBound(0); index++)
        {
            Channels[index] = new Channel();
        }
        for (int index = 0; index <= layers.GetUpperBound(0); index++)
        {
            layers[index] = new Layer();
        }
        for (int index = 0; index <= nodes.GetUpperBound(0); index++)
        {
            nodes[index] = new Node();
        }
        for (int step = 0; step <= cells.GetUpperBound(2); step++)
        {
            for (int side = 0; side <= cells.GetUpperBound(1); side++)
            {
                for (int index = 0; index <= cells.GetUpperBound(0); index++)
                {
                    cells[index, side, step] = new Cell3();
                }
            }
        }
    }

    public XElement Build()
    {
        // The order matters: LoadModel fills the model from RootElement, Run computes, and the
        // report is built only when errorMessage is still null or empty; otherwise the message is
        // thrown as a plain Exception and no report is returned.
        LoadModel();
        Run();
        if (!string.IsNullOrEmpty(errorMessage))
        {
            throw new Exception(errorMessage);
        }
        return BuildReportXml();
    }

    /// <summary>
    /// For each node that starts a chain, it takes an entry loss and then follows
    /// Kernel.Iterations, adding each node's ComputeBranchHead result (kept in the cell's Offset)
    /// to the loss and each cell's Thickness to the flow. The chain with the largest total loss
    /// wins, and its channel, entry loss and node sequence are kept. Afterwards every channel's
    /// DownstreamPath is rebuilt from the winning sequence. At least one node must have a nonzero
    /// ChannelIndex, because otherwise maxSequence is still null when it is split.
    /// </summary>
    public void ComputeBestPath(int phase, int side, int step, bool detailed, double first, double second, double unused, ref double accumulator)
    {
        int node, next;
        double maxLoss;
        double loss = 0d;
        double maxFlow = 0d;
        double flow = 0d;
        int maxChannel = 0;
        string sequence = null;
        string maxSequence = null;
        double baseLoss = 0d;
        double maxBaseLoss = 0d;
        double coefficient = 0d;
        // Starts far below any real loss, so the first chain examined always replaces it.
        maxLoss = -999999d;
        maxFlow = 0d;
        int channel = 0;
        // Other nodes are reached only through the Kernel.Iterations links inside the loop below.
        for (node = 1; node <= nodeCount; node++)
        {
            if (nodes[node].ChannelIndex != 0)
            {
                // Side 1 uses PrimaryLoss, or Gamma and Alpha, and any other side uses
                // SecondaryLoss, or Delta and Beta; StateMode 0 takes the fixed loss, and other
                // modes compute it from the ComputeVelocity result stored in the cell's
                // Wavelength.
                if (side == 1)
                {
                    if (Channels[nodes[node].ChannelIndex].StateMode == 0)
                    {
                        loss = Channels[nodes[node].ChannelIndex].PrimaryLoss;
                        baseLoss = Channels[nodes[node].ChannelIndex].PrimaryLoss;
                    }
                    else
                    {
                        coefficient = Channels[nodes[node].ChannelIndex].Parameters[0].Gamma;
                        nodes[node].Cells[phase, side, step].Wavelength = ComputeVelocity(settings.State.Pressure, nodes[node].Cells[phase, side, step].Area, coefficient, settings.MediumType);
                        loss = ComputeEffectiveRatio(Channels[nodes[node].ChannelIndex].Parameters[phase].Alpha, Channels[nodes[node].ChannelIndex].Diameter, nodes[node].Cells[phase, side, step].Wavelength);
                        baseLoss = ComputeEffectiveRatio(Channels[nodes[node].ChannelIndex].Parameters[phase].Alpha, Channels[nodes[node].ChannelIndex].Diameter, nodes[node].Cells[phase, side, step].Wavelength);
                    }
                }
                else if ((Channels[nodes[node].ChannelIndex].StateMode == 0))
                {
                    loss = Channels[nodes[node].ChannelIndex].SecondaryLoss;
                    baseLoss = Channels[nodes[node].ChannelIndex].SecondaryLoss;
                }
                else
                {
                    coefficient = Channels[nodes[node].ChannelIndex].Parameters[0].Delta;
                    nodes[node].Cells[phase, side, step].Wavelength = ComputeVelocity(settings.State.Pressure, nodes[node].Cells[phase, side, step].Area, coefficient, settings.MediumType);
                    loss = ComputeEffectiveRatio(Channels[nodes[node].ChannelIndex].Parameters[phase].Beta, Channels[nodes[node].ChannelIndex].Diameter, nodes[node].Cells[phase, side, step].Wavelength);
                    baseLoss = ComputeEffectiveRatio(Channels[nodes[node].ChannelIndex].Parameters[phase].Beta, Channels[nodes[node].ChannelIndex].Diameter, nodes[node].Cells[phase, side, step].Wavelength);
                }
                // Flow restarts at zero for every chain, while loss already holds the entry loss
                // chosen above.
                flow = 0d;
                channel = nodes[node].ChannelIndex;
                // Each node number is followed by the separator from Strings.Lookup(17093), so the
                // finished sequence always ends with a separator, and the split below depends on
                // that.
                sequence = node.ToString() + Strings.Lookup(17093);                   // Séquence codée
                // The starting node's own Offset counts toward the total as well, not only the
                // nodes it links to.
                nodes[node].Cells[phase, side, step].Offset = ComputeBranchHead(nodes, node, phase, side, step, detailed, first, second, ref accumulator, false);
                loss = loss + nodes[node].Cells[phase, side, step].Offset;
                // Débit unitaire total sur cette branche
                flow = flow + nodes[node].Cells[phase, side, step].Thickness;
                // This is overwritten at each step of the walk, so Nu ends up holding the last
                // node in the chain.
                Channels[channel].Parameters[phase].Nu = node;
                next = nodes[node].Kernel.Iterations;       // Pointeur pour accès au conduite suivante
                // The walk stops only on a link of 0, so every chain must end with one.
                while (next != 0)
                {
                    nodes[next].Cells[phase, side, step].Offset = ComputeBranchHead(nodes, next, phase, side, step, detailed, first, second, ref accumulator, false);
                    sequence = sequence + next.ToString() + Strings.Lookup(17093);         // Séquence codée
                    loss = loss + nodes[next].Cells[phase, side, step].Offset;
                    // Débit unitaire total sur cette branche
                    flow = flow + nodes[next].Cells[phase, side, step].Thickness;
                    Channels[channel].Parameters[phase].Nu = next;
                    next = nodes[next].Kernel.Iterations;       // Pointeur pour accès au conduite suivante
                }
                // Only phase 0 keeps a per-channel total: Kappa for side 1 and Iota for the other
                // side.
                if (phase == 0)
                {
                    if (side == 1)
                    {
                        Channels[channel].Parameters[phase].Kappa = loss;
                    }
                    else
                    {
                        Channels[channel].Parameters[phase].Iota = loss;
                    }
                }
                // Strict comparisons mean a tie keeps the earlier node. The largest flow is
                // tracked apart from the largest loss, so the two can come from different chains.
                // Example: chains with loss 5 and flow 2 and with loss 3 and flow 4 store loss 5
                // with its channel, but flow 4.
                if (loss > maxLoss)
                {
                    maxLoss = loss;
                    maxChannel = channel;
                    maxSequence = sequence;
                    // Branche la plus longue
                    maxBaseLoss = baseLoss;
                }
                if (flow > maxFlow)
                {
                    // Débit le plus élevé pour cet intervalle de temps
                    maxFlow = flow;
                }
            }
        }
        // These four grid cells are the hand-off to DistributeBalance, which reads CountGrid to
        // find the reference channel.
        settings.State.VolumeGrid[phase, side, step] = maxFlow;
        settings.State.DensityGrid[phase, side, step] = maxLoss;
        settings.State.CountGrid[phase, side, step] = maxChannel;
        settings.State.FluxGrid[phase, side, step] = maxBaseLoss;

        // For each channel, DownstreamPath gets the part of the winning sequence that comes before
        // that channel's first node.
        int current = 1;
        while (current <= settings.ChannelCount)
        {
            Channels[current].DownstreamPath = "";
            int position = 0;
            // Split yields one empty item after the trailing separator, so stopping at Length - 2
            // visits only node numbers. Example: nodes 3, 7 and 9 give four items and positions 0
            // to 2; if the channel's NodePath starts with 7, DownstreamPath becomes 3 followed by
            // the separator, and if it starts with a node that is absent the whole sequence is
            // copied.
            while (position <= (maxSequence.Split(Strings.Lookup(17093))).Length - 2)
            {
                if (ConversionHelper.ConvertOrDefault<int>(maxSequence.Split(Strings.Lookup(17093))[position], 0) != ConversionHelper.ConvertOrDefault<int>(Channels[current].NodePath.Split(Strings.Lookup(17093))[0], 0))
                {
                    Channels[current].DownstreamPath = Channels[current].DownstreamPath + maxSequence.Split(Strings.Lookup(17093))[position] + Strings.Lookup(17093);
                    position = position + 1;
                }
                else
                {
                    break;
                }
            }
            current = current + 1;
        }
    }

    public void ResetEntry(int phase, int side)
    {
    }

    /// <summary>
    /// Fits y = quadratic·x² + linear·x + constant through three points by elimination. Example:
    /// points (0,1), (1,2) and (2,5) give quadratic 1, linear 0 and constant 1, that is y = x² + 1.
    /// </summary>
    public void SolveQuadraticCoefficients(double x1, double y1, double x2, double y2, double x3, double y3, ref double quadratic, ref double linear, ref double constant)
    {
        // The three x values must be distinct; if x3 equals x1, or all three are collinear in x²,
        // the double division gives infinity or NaN instead of throwing.
        quadratic = ((y3 - y1) * (x2 - x3) / (x3 - x1) + y3 - y2) / (Math.Pow(x3, 2d) - Math.Pow(x2, 2d) - (Math.Pow(x1, 2d) - Math.Pow(x3, 2d)) * (x2 - x3) / (x3 - x1));
        linear = (quadratic * (Math.Pow(x1, 2d) - Math.Pow(x3, 2d)) + y3 - y1) / (x3 - x1);
        constant = y3 - quadratic * Math.Pow(x3, 2d) - linear * x3;
    }

    /// <summary>
    /// Returns the q that solves quadratic·q² + linear·q + constant = target. When several roots
    /// exist it prefers a positive root no larger than target, and then the one nearest previous.
    /// </summary>
    public double SolveRoot(double target, double quadratic, double linear, double constant, double previous, double reference)
    {
        double root;
        // With no quadratic term the equation is linear; linear must then be nonzero, or the
        // result is infinity or NaN.
        if (quadratic == 0d)
        {
            // Transformation en système linéaire
            root = (target - constant) / linear;
        }
        else
        {
            // The target is moved onto the constant side, so the roots are those of quadratic·q² +
            // linear·q + (constant − target) = 0.
            double discriminant = Math.Pow(linear, 2d) - 4d * quadratic * (constant - target);
            if (discriminant < 0d)
            {
                // With no real root, previous is scaled by the ratio of the new target to
                // reference. Example: previous 2, target 6 and reference 4 give 3, and a reference
                // of 0 gives 0.
                if (reference == 0d)
                {
                    root = 0d;
                }
                else
                {
                    root = previous * target / reference;
                }
            }
            else
            {
                // The names follow the sign of the square root; when quadratic is negative, lower
                // is actually the larger root.
                double lower = (-linear - Sqrt(discriminant)) / (2d * quadratic);
                double upper = (-linear + Sqrt(discriminant)) / (2d * quadratic);
                // In C#, & binds tighter than |, so each test reads as "root ≤ 0 or (root > target
                // and target > 0)". Example: quadratic 1, linear 0, constant 0 and target 4 give
                // roots −2 and 2; −2 is rejected, so 2 is returned.
                if (lower <= 0d & upper < 0d)
                {
                    root = 0d;
                }
                else if (lower <= 0d | lower > target & target > 0d)
                {
                    root = upper;
                }
                else if (upper <= 0d | upper > target & target > 0d)
                {
                    root = lower;
                }
                else
                {
                    // Choisir la solution la plus proche
                    if (Abs(lower - previous) > Abs(upper - previous))
                    {
                        root = upper;
                    }
                    else
                    {
                        root = lower;
                    }
                }
            }
        }
        return root;
    }

    /// <summary>
    /// Builds the coefficients of A(q) − B(flow − q), where A and B are the two fitted quadratics.
    /// Expanding B(flow − q) gives the 2·quadratic2·flow term in linear and the −quadratic2·flow²
    /// and −linear2·flow terms in constant.
    /// </summary>
    public void ComputeCoefficients(double quadratic1, double linear1, double constant1, double quadratic2, double linear2, double constant2, double flow, ref double quadratic, ref double linear, ref double constant)
    {
        quadratic = quadratic1 - quadratic2;
        linear = linear1 + 2d * quadratic2 * flow + linear2;
        constant = constant1 - quadratic2 * Math.Pow(flow, 2d) - linear2 * flow - constant2;
    }

    /// <summary>
    /// Splits total between the channels for one side and step. Every channel except the reference
    /// gets a share from SolveRoot, and the reference channel receives whatever is left. When
    /// channel is 0, the reference is the one stored in CountGrid by ComputeBestPath; otherwise it
    /// is channel itself, which also selects the Parameters entry used.
    /// </summary>
    public void DistributeBalance(double total, int channel, int side, int step, double reference)
    {
        double quadraticA = 0d;
        double linearA = 0d;
        double constantA = 0d;
        double quadraticB = 0d;
        double linearB = 0d;
        double constantB = 0d;
        double quadratic = 0d;
        double linear = 0d;
        double constant = 0d;
        double remaining = total;
        // Runs from the highest channel number down to 1, so later channels in the loop work from
        // coefficient variables that earlier iterations may have left set.
        for (int index = settings.ChannelCount; index >= 1; index += -1)
        {
            // The empty branch skips the reference channel: the loop goes on only when index is
            // not the CountGrid channel (for channel 0) or not channel itself (for any other
            // value).
            if (!(channel == 0 & !(index == settings.State.CountGrid[0, side, step]) | !(channel == 0) & !(index == channel)))
            {
            }
            else if (side == 1)
            {
                // Channels whose current share is exactly 0 are left out and take nothing from
                // remaining.
                if (Channels[index].Parameters[channel].Epsilon != 0d)
                {
                    Channels[index].Parameters[channel].Eta = Channels[index].Parameters[channel].Epsilon;
                    // For channel above 0, the coefficients cached in Parameters[0] slot 1 are
                    // reused as they stand, so a call with channel 0 must have filled them first
                    // for that side.
                    if (channel > 0)
                    {
                        quadratic = Channels[index].Parameters[0].Limits[1];
                        linear = Channels[index].Parameters[0].MinBounds[1];
                        constant = Channels[index].Parameters[0].MaxBounds[1];
                    }
                    else
                    {
                        // Both curves are fitted through the three stored sample points, combined
                        // for this total, and cached in Parameters[0] slot 1 for later calls.
                        SolveQuadraticCoefficients(Channels[index].Parameters[channel].Coefficients[1], Channels[index].Parameters[channel].Multipliers[1], Channels[index].Parameters[channel].Coefficients[2], Channels[index].Parameters[channel].Multipliers[2], Channels[index].Parameters[channel].Coefficients[3], Channels[index].Parameters[channel].Multipliers[3], ref quadraticA, ref linearA, ref constantA);
                        SolveQuadraticCoefficients(Channels[index].Parameters[channel].Offsets[1], Channels[index].Parameters[channel].Scales[1], Channels[index].Parameters[channel].Offsets[2], Channels[index].Parameters[channel].Scales[2], Channels[index].Parameters[channel].Offsets[3], Channels[index].Parameters[channel].Scales[3], ref quadraticB, ref linearB, ref constantB);
                        ComputeCoefficients(quadraticA, linearA, constantA, quadraticB, linearB, constantB, total, ref quadratic, ref linear, ref constant);
                        Channels[index].Parameters[0].Limits[1] = quadratic;
                        Channels[index].Parameters[0].MinBounds[1] = linear;
                        Channels[index].Parameters[0].MaxBounds[1] = constant;
                    }
                    Channels[index].Parameters[channel].Epsilon = SolveRoot(total, quadratic, linear, constant, Channels[index].Parameters[channel].Epsilon, reference);
                    // Holds each share strictly above Alpha, by 0.00001; on this side a share
                    // equal to Alpha is raised too.
                    if (Channels[index].Parameters[channel].Epsilon <= Channels[index].Parameters[channel].Alpha)
                        Channels[index].Parameters[channel].Epsilon = Channels[index].Parameters[channel].Alpha + 0.00001d;
                    remaining = remaining - Channels[index].Parameters[channel].Epsilon;
                }
            }
            else if ((Channels[index].Parameters[channel].Zeta != 0d))
            {
                Channels[index].Parameters[channel].Theta = Channels[index].Parameters[channel].Zeta;
                if (channel > 0)
                {
                    // This side caches its coefficients in slot 2 of Parameters[0], apart from the
                    // slot 1 used for side 1.
                    quadratic = Channels[index].Parameters[0].Limits[2];
                    linear = Channels[index].Parameters[0].MinBounds[2];
                    constant = Channels[index].Parameters[0].MaxBounds[2];
                }
                else
                {
                    SolveQuadraticCoefficients(Channels[index].Parameters[channel].Coefficients[1], Channels[index].Parameters[channel].Multipliers[1], Channels[index].Parameters[channel].Coefficients[2], Channels[index].Parameters[channel].Multipliers[2], Channels[index].Parameters[channel].Coefficients[3], Channels[index].Parameters[channel].Multipliers[3], ref quadraticA, ref linearA, ref constantA);
                    SolveQuadraticCoefficients(Channels[index].Parameters[channel].Offsets[1], Channels[index].Parameters[channel].Scales[1], Channels[index].Parameters[channel].Offsets[2], Channels[index].Parameters[channel].Scales[2], Channels[index].Parameters[channel].Offsets[3], Channels[index].Parameters[channel].Scales[3], ref quadraticB, ref linearB, ref constantB);
                    ComputeCoefficients(quadraticA, linearA, constantA, quadraticB, linearB, constantB, total, ref quadratic, ref linear, ref constant);
                    Channels[index].Parameters[0].Limits[2] = quadratic;
                    Channels[index].Parameters[0].MinBounds[2] = linear;
                    Channels[index].Parameters[0].MaxBounds[2] = constant;
                }
                Channels[index].Parameters[channel].Zeta = SolveRoot(total, quadratic, linear, constant, Channels[index].Parameters[channel].Zeta, reference);
                // This side raises a share only when it is strictly below Beta, so a share equal
                // to Beta stays unchanged.
                if (Channels[index].Parameters[channel].Zeta < Channels[index].Parameters[channel].Beta)
                    Channels[index].Parameters[channel].Zeta = Channels[index].Parameters[channel].Beta + 0.00001d;
                remaining = remaining - Channels[index].Parameters[channel].Zeta;
            }
        }

        // The reference channel saves its previous share in Eta or Theta and then takes the
        // remainder, so all shares add back up to total. Example: total 10 with two other channels
        // solved at 3 and 4 leaves 3 for the reference.
        if (side == 1)
        {
            if (channel == 0)
            {
                Channels[settings.State.CountGrid[0, side, step]].Parameters[channel].Eta = Channels[settings.State.CountGrid[channel, side, step]].Parameters[channel].Epsilon;
                Channels[settings.State.CountGrid[0, side, step]].Parameters[channel].Epsilon = remaining;
            }
            else
            {
                Channels[channel].Parameters[channel].Eta = Channels[channel].Parameters[channel].Epsilon;
                Channels[channel].Parameters[channel].Epsilon = remaining;
            }
        }
        else if ((channel == 0))
        {
            Channels[settings.State.CountGrid[0, side, step]].Parameters[channel].Theta = Channels[settings.State.CountGrid[channel, side, step]].Parameters[channel].Zeta;
            Channels[settings.State.CountGrid[0, side, step]].Parameters[channel].Zeta = remaining;
        }
        else
        {
            Channels[channel].Parameters[channel].Theta = Channels[channel].Parameters[channel].Zeta;
            Channels[channel].Parameters[channel].Zeta = remaining;
        }
    }

    /// <summary>
    /// Keeps values[1..3] in ascending order and returns the slot that now holds value. Before the
    /// new value is written, the per-channel Coefficients, Multipliers, Offsets and Scales entries
    /// are shifted the same way, so the caller must fill the returned slot for each channel
    /// afterwards. Example: values 10, 20, 30 with 15 inserted copies slot 2 to slot 3 and gives
    /// 10, 15, 20, returning 2.
    /// </summary>
    public int InsertSortedValue(ref double[] values, double value, int parameterIndex)
    {
        int position;
        double candidate = value;
        double first = values[1];
        // A new smallest value pushes both older slots up one place, and the old third point is
        // dropped.
        if (candidate < first)
        {
            int index = 1;
            while (index <= settings.ChannelCount)
            {
                Channels[index].Parameters[parameterIndex].Coefficients[3] = Channels[index].Parameters[parameterIndex].Coefficients[2];
                Channels[index].Parameters[parameterIndex].Multipliers[3] = Channels[index].Parameters[parameterIndex].Multipliers[2];
                Channels[index].Parameters[parameterIndex].Offsets[3] = Channels[index].Parameters[parameterIndex].Offsets[2];
                Channels[index].Parameters[parameterIndex].Scales[3] = Channels[index].Parameters[parameterIndex].Scales[2];
                Channels[index].Parameters[parameterIndex].Coefficients[2] = Channels[index].Parameters[parameterIndex].Coefficients[1];
                Channels[index].Parameters[parameterIndex].Multipliers[2] = Channels[index].Parameters[parameterIndex].Multipliers[1];
                Channels[index].Parameters[parameterIndex].Offsets[2] = Channels[index].Parameters[parameterIndex].Offsets[1];
                Channels[index].Parameters[parameterIndex].Scales[2] = Channels[index].Parameters[parameterIndex].Scales[1];
                index++;
            }
            values[3] = values[2];
            values[2] = values[1];
            position = 1;
        }
        else if (value == values[1])
        {
            position = 1;
        }
        else if (value < values[2])
        {
            int index = 1;
            while (index <= settings.ChannelCount)
            {
                Channels[index].Parameters[parameterIndex].Coefficients[3] = Channels[index].Parameters[parameterIndex].Coefficients[2];
                Channels[index].Parameters[parameterIndex].Offsets[3] = Channels[index].Parameters[parameterIndex].Offsets[2];
                Channels[index].Parameters[parameterIndex].Multipliers[3] = Channels[index].Parameters[parameterIndex].Multipliers[2];
                Channels[index].Parameters[parameterIndex].Scales[3] = Channels[index].Parameters[parameterIndex].Scales[2];
                index += 1;
            }
            values[3] = values[2];
            position = 2;
        }
        else if (value == values[2])
        {
            position = 2;
        }
        else
        {
            // A value above values[2] replaces slot 3 outright, with no shifting.
            position = 3;
        }
        values[position] = value;
        return position;
    }

    /// <summary>
    /// Picks a coefficient from channel 1 and returns a temperature that decays exponentially from
    /// inlet toward outlet, computed in Kelvin and converted back.
    /// </summary>
    public double ComputeDepth(double inletTemperature, double offset, double scale, double divisor, double exponent, double weight, double outletTemperature)
    {
        double inletKelvin, depth, ratio;
        double viscosityFactor = 0d;
        double correction = 0d;
        double viscosity = 0d;
        double outletKelvin = 0d;
        // StateMode 1 uses the fixed coefficient; otherwise the nominal one is used, and when it
        // is 0 EvaluateCoefficient computes it from the atmosphere index and nominal flow.
        if (Channels[1].StateMode == 1)
        {
            viscosity = Channels[1].FixedCoefficient;
        }
        else
        {
            viscosity = Channels[1].CoefficientNominal;
            if (viscosity == 0d)
            {
                viscosity = EvaluateCoefficient(settings.AtmosphereIndex, Channels[1].FlowNominal, Channels[1].CoefficientIndex);
            }
        }
        inletKelvin = CelsiusToKelvin(inletTemperature);
        outletKelvin = CelsiusToKelvin(outletTemperature);
        viscosityFactor = CalculateCorrectedViscosity(inletTemperature, viscosity);
        correction = CalculateQuarticCorrection(outletTemperature);
        ratio = scale * viscosityFactor / (divisor * correction);
        depth = ((2d - exponent) * (2d - weight) * inletKelvin - 2d * exponent * (ratio * inletKelvin - 2d * outletKelvin + weight * offset)) / ((2d + exponent) * (2d - weight) - 2d * exponent * ratio);
        // In Kelvin, exponent 0 returns inletKelvin, and a growing exponent moves the result
        // toward outletKelvin.
        depth = outletKelvin + (inletKelvin - outletKelvin) * Exp(-exponent);
        return KelvinToCelsius(depth);
    }

    public double SelectValue(double first, double second, double third, double fourth, double fifth, double sixth, double seventh, double eighth, int mode)
    {
        CelsiusToKelvin(second);
        CelsiusToKelvin(third);
        CelsiusToKelvin(first);
        return first;
    }

    public double PassThrough(double first, double second, double third, double fourth, double fifth, double sixth, double seventh, double eighth)
    {
        CelsiusToKelvin(second);
        CelsiusToKelvin(third);
        CelsiusToKelvin(first);
        return first;
    }

    /// <summary>
    /// Combines three terms in series as reciprocals: the stage output, a local loss from gap and
    /// lossCoefficient, and a wall term from the hydraulic diameter. The reciprocal of their sum is
    /// then scaled by perimeter·totalFlow/(divisor·correctedViscosity). Both correctedViscosity and
    /// stageOutput are returned through ref.
    /// </summary>
    public double ComputeChannelResult(double width, double height, double innerSize, double outerSize, double depth, double flowA, double flowB, double gap, double lossCoefficient, double temperature, double density, double divisor, double pressure, double viscosity, int mode, ref double stageOutput, ref double correctedViscosity, ref double auxiliaryA, ref double auxiliaryB, double factor)
    {
        double result;
        double perimeter;
        double totalFlow;
        double hydraulic = 0d;
        double wetted = 0d;
        double localLoss = 0d;
        double innerPerimeter = 0d;
        double outerPerimeter = 0d;
        double area = 0d;
        double hydraulicDiameter = 0d;
        double quartic = 0d;
        totalFlow = flowA + flowB;
        perimeter = ComputePerimeter(width, height);
        wetted = innerSize + 2d * gap;
        innerPerimeter = ComputePerimeter(outerSize, 0d);
        outerPerimeter = ComputePerimeter(wetted, 0d);
        area = ComputeAreaDifference(innerSize, outerSize, depth, gap);
        correctedViscosity = CalculateCorrectedViscosity(temperature, viscosity);
        quartic = CalculateQuarticCorrection(auxiliaryB);
        stageOutput = ComputeStageOutput(innerSize, pressure, temperature, density, totalFlow, correctedViscosity, viscosity);
        // Diamètre hydraulique
        hydraulicDiameter = 4d * area / (outerPerimeter + innerPerimeter);
        hydraulic = ComputeTertiaryStage(hydraulicDiameter, wetted, auxiliaryA, auxiliaryB, factor, totalFlow, quartic);
        // Because & binds before |, a gap of 0 always gives zero local loss, even with the −99
        // marker; the marker selects LookupFactor with gap multiplied by 1000.
        if (lossCoefficient <= 1e-13d & !(lossCoefficient == -99d) | gap == 0d)
        {
            localLoss = 0d;
        }
        else if ((lossCoefficient == -99d))
        {
            localLoss = LookupFactor(gap * 1000d, temperature);
        }
        else
        {
            localLoss = gap / lossCoefficient;
        }
        // Each term adds in series. Example: with stageOutput 2, localLoss 0.5 and a wall term of
        // 0.5, result = 1/(0.5 + 0.5 + 0.5) ≈ 0.667.
        result = 1d / (1d / stageOutput + localLoss + innerSize / (wetted * hydraulic * settings.FlowScale));
        return perimeter * result * totalFlow / (divisor * correctedViscosity);
    }

    /// <summary>
    /// Works like ComputeChannelResult, but here the outer section comes from width and height, the
    /// series wall term is wetted/(span·combined), and the scaling uses the quartic correction
    /// instead of a corrected viscosity.
    /// </summary>
    public double ComputeSectionResult(double innerSize, double width, double height, double scale, double flowA, double flowB, double gap, double lossCoefficient, double temperature, double density, double pressure, double divisor, double reference, int mode, ref double stageOutput, ref double quartic)
    {
        double result, outerPerimeter, innerPerimeter;
        double area = 0d;
        double wetted = 0d;
        double hydraulicDiameter = 0d;
        double size = 0d;
        double totalFlow = 0d;
        double combined = 0d;
        double localLoss = 0d;
        double span = 0d;
        wetted = innerSize + 2d * gap;
        outerPerimeter = ComputePerimeter(wetted, 0d);
        innerPerimeter = ComputePerimeter(width, height);
        area = ComputeAreaDifference(innerSize, width, height, gap);
        hydraulicDiameter = 4d * area / (innerPerimeter + outerPerimeter);
        size = innerSize;
        span = width;
        totalFlow = flowA + flowB;
        quartic = CalculateQuarticCorrection(temperature);
        stageOutput = ComputeSecondaryStage(hydraulicDiameter, wetted, size, reference, temperature, density, pressure, totalFlow, quartic);
        combined = ComputeCombinedFactor(flowA, flowB);
        // Same local-loss rule as in ComputeChannelResult: a zero gap gives zero, −99 uses the
        // table, and otherwise gap is divided by the coefficient.
        if (lossCoefficient <= 1e-13d & !(lossCoefficient == -99d) | gap == 0d)
        {
            localLoss = 0d;
        }
        else if ((lossCoefficient == -99d))
        {
            localLoss = LookupFactor(gap * 1000d, temperature);
        }
        else
        {
            localLoss = gap / lossCoefficient;
        }

        result = 1d / (1d / stageOutput + localLoss + wetted / (span * combined));
        return scale * result * totalFlow / (divisor * quartic);
    }

    /// <summary>
    /// A height of 0 means a circle whose diameter is width; otherwise the shape is a rectangle.
    /// Example: width 100 gives about 314.16, and 20 by 30 gives 100.
    /// </summary>
    public double ComputePerimeter(double width, double height)
    {
        double perimeter;
        if (height == 0d)
        {
            perimeter = 3.141592653589793d * width;
        }
        else
        {
            perimeter = 2d * (width + height);
        }
        return perimeter;
    }

    /// <summary>
    /// Takes the outer section's area minus the area of the inner size grown by the gap on both
    /// sides, which leaves the space between them.
    /// </summary>
    public double ComputeAreaDifference(double width, double outerWidth, double outerHeight, double gap)
    {
        double inner = ComputeFlowArea(width + 2d * gap, 0d, 0d);
        double outer = ComputeFlowArea(outerWidth, outerHeight, 0d);
        return outer - inner;
    }

    /// <summary>
    /// Returns 0 when the sum is 0, first when second is 0, and otherwise 2ab/(a+b). Example: 2 and
    /// 6 give 24/8 = 3, and first 0 with second 5 gives 0.
    /// </summary>
    public double ComputeHarmonicMean(double first, double second)
    {
        double sum = first + second;
        double mean = 0d;
        if (sum != 0d)
        {
            if (second == 0d)
            {
                mean = first;
            }
            else
            {
                mean = 2d * first * second / (first + second);
            }
        }
        return mean;
    }

    /// <summary>
    /// The first segment always counts, while segments 2 and 3 count only when their length is
    /// nonzero. Example: lengths 2000 and 1000 with diameters 0.05 and 0.02 give 40 + 50 = 90, with
    /// totalLength 3000.
    /// </summary>
    public double AccumulateTotal(double length1, double diameter1, double length2, double diameter2, double length3, double diameter3, ref double totalLength)
    {
        double ratio = length1 / 1000d / diameter1;
        totalLength = length1;
        if (length2 != 0d)
        {
            ratio += length2 / 1000d / diameter2;
            totalLength = totalLength + length2;
        }
        if (length3 != 0d)
        {
            ratio += length3 / 1000d / diameter3;
            totalLength = totalLength + length3;
        }
        return ratio;
    }

    /// <summary>
    /// Returns 1.5·flow²/(2·density·area²), where area is the circle of the diameter divided by
    /// 1000. Example: diameter 100 gives area ≈ 0.007854, and flow 0.01 with density 1000 gives
    /// about 0.00122.
    /// </summary>
    public double ComputeEffectiveRatio(double flow, double diameter, double density)
    {
        double factor = 1.5d;
        // Section du tube [m2]
        double area = 3.141592653589793d * Math.Pow(diameter / 1000d, 2d) / 4d;
        return Math.Pow(flow, 2d) / (2d * density * Math.Pow(area, 2d)) * factor;
    }

    /// <summary>
    /// Interpolates bilinearly in a fixed 4 by 5 table, whose rows are keyed by diameters and
    /// columns by flows; index 0 of each array is never used.
    /// </summary>
    public double LookupFactor(double flow, double diameter)
    {
        double[,] table = new double[5, 6];
        int row1, row2, column1;
        int column2 = 0;
        double value11, value12, value21, value22;
        double[] diameters = new double[5];
        double[] flows = new double[6];
        table[1, 1] = 0.123d;
        table[1, 2] = 0.147d;
        table[1, 3] = 0.153d;
        table[1, 4] = 0.152d;
        table[1, 5] = 0.15d;
        table[2, 1] = 0.087d;
        table[2, 2] = 0.101d;
        table[2, 3] = 0.101d;
        table[2, 4] = 0.1d;
        table[2, 5] = 0.099d;
        table[3, 1] = 0.065d;
        table[3, 2] = 0.075d;
        table[3, 3] = 0.075d;
        table[3, 4] = 0.074d;
        table[3, 5] = 0.074d;
        table[4, 1] = 0.05d;
        table[4, 2] = 0.055d;
        table[4, 3] = 0.055d;
        table[4, 4] = 0.055d;
        table[4, 5] = 0.054d;
        diameters[1] = 40d;
        diameters[2] = 100d;
        diameters[3] = 150d;
        diameters[4] = 200d;
        flows[1] = 10d;
        flows[2] = 20d;
        flows[3] = 30d;
        flows[4] = 40d;
        flows[5] = 50d;
        // Flows at or below 10 use column 1 alone, and flows above 50 use column 5 alone, so
        // values outside that range are held flat.
        if (flow <= 10d)
        {
            column1 = 1;
            column2 = 1;
        }
        else if (flow > 10d & flow <= 20d)
        {
            column1 = 1;
            column2 = 2;
        }
        else if (flow > 20d & flow <= 30d)
        {
            column1 = 2;
            column2 = 3;
        }
        else if (flow > 30d & flow <= 40d)
        {
            column1 = 3;
            column2 = 4;
        }
        else if (flow > 40d & flow <= 50d)
        {
            column1 = 4;
            column2 = 5;
        }
        else
        {
            column1 = 5;
            column2 = 5;
        }

        // Diameters above 200 use row 4 alone, so the result is held flat beyond the last row.
        if (diameter <= 40d)
        {
            row1 = 1;
            row2 = 2;
        }
        else if (diameter > 40d & diameter <= 100d)
        {
            row1 = 1;
            row2 = 2;
        }
        else if (diameter > 100d & diameter <= 150d)
        {
            row1 = 2;
            row2 = 3;
        }
        else if (diameter > 150d & diameter <= 200d)
        {
            row1 = 3;
            row2 = 4;
        }
        else
        {
            row1 = 4;
            row2 = 4;
        }

        value11 = table[row1, column1];
        value12 = table[row1, column2];
        double lower;
        // Example: flow 15 and diameter 120 use columns 1 and 2 and rows 2 and 3, giving 0.094 on
        // row 2 and 0.070 on row 3, and then 0.094 − 0.024·0.4 = 0.0844.
        if (column1 == column2)
        {
            lower = value11;
        }
        else
        {
            lower = value11 + (value12 - value11) * (flow - flows[column1]) / (flows[column2] - flows[column1]);
        }
        value21 = table[row2, column1];
        value22 = table[row2, column2];
        double upper;
        if (column1 == column2)
        {
            upper = value21;
        }
        else
        {
            upper = value21 + (value22 - value21) * (flow - flows[column1]) / (flows[column2] - flows[column1]);
        }
        double result;
        if (row1 == row2)
        {
            result = lower;
        }
        else
        {
            result = lower + (upper - lower) * (diameter - diameters[row1]) / (diameters[row2] - diameters[row1]);
        }
        return result;
    }

    private T GetValue<T>(string name, T defaultValue = default(T))
    {
        // Reads from the document root; a name that is missing comes back as defaultValue and is
        // recorded in Labels.
        return ReadValue<T>(RootElement, name, defaultValue);
    }

    private string GetString(XElement element, string name, string defaultValue = null)
    {
        return ReadValue<string>(element, name, defaultValue);
    }

    private string GetStringFromRoot(string name, string defaultValue = null)
    {
        return GetString(RootElement, name, defaultValue);
    }

    /// <summary>
    /// A found element's text goes to ConversionHelper.ConvertOrDefault with the same default. A
    /// missing element returns the default and adds its name to Labels only if the name is not
    /// there yet.
    /// </summary>
    private T ReadValue<T>(XElement parent, string name, T defaultValue = default(T))
    {
        XElement element = ConversionHelper.FindElement(parent, name);
        if (element != null)
        {
            return ConversionHelper.ConvertOrDefault<T>(element.Value, defaultValue);
        }
        if (!Labels.Contains(name))
        {
            Labels.Add(name);
        }
        return defaultValue;
    }

    private string FormatDouble(double value)
    {
        // NaN is written as a fixed text instead of a number. The number format is one of the
        // hidden strings, which the stand-in table does not hold, so numbers are written in the
        // invariant culture.
        if (!double.IsNaN(value))
        {
            // The invariant culture keeps the decimal point fixed whatever the thread culture is,
            // so 1.5 is written as 1.5 and never as 1,5.
            return value.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
        return Strings.Lookup(17211);
    }

    private string FormatInt(int value)
    {
        // Uses the current culture, unlike FormatDouble.
        return value.ToString();
    }
}
