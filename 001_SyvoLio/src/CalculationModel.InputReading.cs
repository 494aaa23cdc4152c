using System;
using System.Xml.Linq;
using System.Collections.Generic;

#pragma warning disable 0219

internal partial class CalculationModel
{
    /// <summary>
    /// Reads the whole model from the document held in RootElement and replaces settings, Project, the
    /// Channels and nodes entries, nodeCount and Ambient. Every value that is absent comes back
    /// as the default passed in, so zero is the "not given" marker throughout, and the fallbacks
    /// below test for zero rather than for absence.
    /// </summary>
    private void LoadModel()
    {
        Labels = new List<string>();
        settings = new ModelSettings();
        settings.Altitude = GetValue<double>(Strings.Lookup(17209), 0d);
        settings.AtmosphereIndex = GetValue<int>(Strings.Lookup(17164), 0);
        settings.Metric03 = GetValue<int>(Strings.Lookup(17234), 0);
        settings.Metric04 = GetValue<int>(Strings.Lookup(17315), 0);
        settings.Metric05 = GetValue<int>(Strings.Lookup(17397), 0);
        settings.PressureMode = GetValue<int>(Strings.Lookup(17346), 0);
        settings.ReferenceTemperature = GetValue<double>(Strings.Lookup(17434), 0d);
        settings.MediumType = GetValue<int>(Strings.Lookup(17512), 0);
        settings.Metric11 = GetValue<double>(Strings.Lookup(17593), 0d);
        // This second read of ReferenceTemperature overwrites the value read a few lines above, so that earlier key
        // has no effect on the result. Only this key, with its default of 15, reaches State.Density.
        settings.ReferenceTemperature = GetValue<double>(Strings.Lookup(17551), 0d);
        // A stored zero cannot be told apart from a missing value, so an explicit zero also
        // becomes 15.
        if (settings.ReferenceTemperature == 0d)
        {
            settings.ReferenceTemperature = 15d;
        }
        // The copy into State is taken after the default is applied, so State.Density is never zero.
        settings.State.Density = settings.ReferenceTemperature;
        settings.StageTemperature2 = GetValue<double>(Strings.Lookup(17604), 0d);
        if (settings.StageTemperature2 == 0d)
        {
            settings.StageTemperature2 = 20d;
        }
        settings.State.Velocity = settings.StageTemperature2;
        settings.StageTemperature3 = GetValue<double>(Strings.Lookup(17689), 0d);
        settings.State.Energy = settings.StageTemperature3;
        settings.Metric46 = GetValue<int>(Strings.Lookup(17734), 0);
        settings.CoefficientD = GetValue<double>(Strings.Lookup(17819), 0d);
        settings.OperatingMode = GetValue<int>(Strings.Lookup(17899), 0);
        settings.FlowScale = GetValue<double>(Strings.Lookup(17959), 0d);
        // FlowScale and Metric51 fall back to 1 when zero, so code that divides or scales by them never sees
        // zero from this loader.
        if (settings.FlowScale == 0d)
        {
            settings.FlowScale = 1d;
        }
        settings.Metric51 = GetValue<double>(Strings.Lookup(17930), 0d);
        if (settings.Metric51 == 0d)
        {
            settings.Metric51 = 1d;
        }
        settings.TemperatureInput = GetValue<double>(Strings.Lookup(18015), 0d);
        settings.LiftFactor = GetValue<double>(Strings.Lookup(18092), 0d);
        settings.BaseTemperature = GetValue<double>(Strings.Lookup(18173), 0d);
        settings.LowTemperature = GetValue<double>(Strings.Lookup(18122), 0d);
        settings.SupplyFactor = GetValue<double>(Strings.Lookup(18203), 0d);
        settings.ReturnFactor = GetValue<double>(Strings.Lookup(18280), 0d);
        settings.Metric22 = GetValue<int>(Strings.Lookup(18361), 0);
        settings.HeadAllowance = GetValue<double>(Strings.Lookup(18317), 0d);
        settings.Metric25 = GetValue<int>(Strings.Lookup(18398), 0);
        settings.FixedTemperature = GetValue<double>(Strings.Lookup(18465), 0d);
        settings.RateOverride = GetValue<double>(Strings.Lookup(18548), 0d);
        settings.CoefficientA = GetValue<double>(Strings.Lookup(18523), 0d);
        settings.CoefficientB = GetValue<double>(Strings.Lookup(18605), 0d);
        settings.Metric30 = GetValue<int>(Strings.Lookup(18687), 0);
        settings.Metric31 = GetValue<int>(Strings.Lookup(18625), 0);
        settings.Metric32 = GetValue<int>(Strings.Lookup(18707), 0);
        settings.Metric33 = GetValue<int>(Strings.Lookup(18789), 0);
        settings.Metric34 = GetValue<int>(Strings.Lookup(18871), 0);
        settings.Metric35 = GetValue<int>(Strings.Lookup(18841), 0);
        settings.Metric36 = GetValue<int>(Strings.Lookup(18923), 0);
        settings.Metric24 = GetValue<int>(Strings.Lookup(19006), 0);
        settings.Metric37 = GetValue<int>(Strings.Lookup(18956), 0);
        settings.Metric38 = GetValue<int>(Strings.Lookup(19027), 0);
        settings.Metric39 = GetValue<int>(Strings.Lookup(19104), 0);
        settings.Metric41 = GetValue<int>(Strings.Lookup(19185), 0);
        settings.Metric42 = GetValue<int>(Strings.Lookup(19143), 0);
        settings.Metric43 = GetValue<int>(Strings.Lookup(19245), 0);
        // RefineSegments is read from the same key as OperatingMode above, but as an int, so both hold the same
        // setting.
        settings.RefineSegments = GetValue<int>(Strings.Lookup(17899), 0);
        settings.Metric44 = GetValue<int>(Strings.Lookup(19324), 0);
        settings.CoefficientC = GetValue<double>(Strings.Lookup(19382), 0d);
        settings.Metric40 = GetValue<int>(Strings.Lookup(19347), 0);

        // The configuration is built fully before it is assigned to Project, so Project never holds a
        // half-read configuration.
        XElement configurationElement = ConversionHelper.FindElement(RootElement, Strings.Lookup(19453));
        Configuration configuration = new Configuration();
        configuration.LimitMode = ReadValue<int>(configurationElement, Strings.Lookup(19408), 0);
        configuration.FixedLimit = ReadValue<double>(configurationElement, Strings.Lookup(19398), 0d);
        configuration.LimitOption = ReadValue<int>(configurationElement, Strings.Lookup(19404), 0);
        configuration.AdditionalLoss = ReadValue<int>(configurationElement, Strings.Lookup(19505), 0);
        // Segments are stored from index 1 upward in document order, so slot 0 of Sections is never
        // written here.
        int segmentIndex = 1;
        SegmentData segment;
        // FindElements gives null rather than an empty list when the configuration element itself is
        // missing, and that case reads as no segments.
        foreach (XElement segmentElement in ConversionHelper.FindElements(configurationElement, Strings.Lookup(19489)) ?? new List<XElement>())
        {
            segment = new SegmentData();
            segment.Length = ReadValue<double>(segmentElement, Strings.Lookup(19476), 0d);
            segment.Width = ReadValue<double>(segmentElement, Strings.Lookup(19480), 0d);
            segment.Height = ReadValue<double>(segmentElement, Strings.Lookup(19457), 0d);
            segment.Diameter = ReadValue<double>(segmentElement, Strings.Lookup(19574), 0d);
            // When the value is missing, it is derived from Width and Height. An explicit zero is
            // treated the same as a missing value.
            if (segment.Diameter == 0d)
            {
                segment.Diameter = ComputeHarmonicMean(segment.Width, segment.Height);
            }
            segment.Value05 = ReadValue<double>(segmentElement, Strings.Lookup(19554), 0d);
            segment.FirstFittingCount = ReadValue<int>(segmentElement, Strings.Lookup(19542), 0);
            segment.FirstFittingLoss = ReadValue<double>(segmentElement, Strings.Lookup(19524), 0d);
            segment.SecondFittingCount = ReadValue<int>(segmentElement, Strings.Lookup(19637), 0);
            segment.SecondFittingLoss = ReadValue<double>(segmentElement, Strings.Lookup(19619), 0d);
            segment.ThirdFittingCount = ReadValue<int>(segmentElement, Strings.Lookup(19600), 0);
            segment.ThirdFittingLoss = ReadValue<double>(segmentElement, Strings.Lookup(19598), 0d);
            segment.FourthFittingCount = ReadValue<int>(segmentElement, Strings.Lookup(19711), 0);
            segment.FourthFittingLoss = ReadValue<double>(segmentElement, Strings.Lookup(19693), 0d);
            segment.FifthFittingCount = ReadValue<int>(segmentElement, Strings.Lookup(19674), 0);
            segment.FifthFittingLoss = ReadValue<double>(segmentElement, Strings.Lookup(19656), 0d);
            segment.ExtraLoss = ReadValue<double>(segmentElement, Strings.Lookup(19769), 0d);
            segment.End = ReadValue<double>(segmentElement, Strings.Lookup(19758), 0d);
            segment.ParallelCount = ReadValue<double>(segmentElement, Strings.Lookup(19717), 0d);
            // Assigning by index relies on Sections accepting index segmentIndex. A document with more
            // segments than Sections can hold will fail here.
            configuration.Sections[segmentIndex] = segment;
            segmentIndex++;
        }
        configuration.InletArea = ReadValue<double>(configurationElement, Strings.Lookup(19828), 0d);
        configuration.InletLoss = ReadValue<double>(configurationElement, Strings.Lookup(19811), 0d);
        configuration.OutletArea = ReadValue<double>(configurationElement, Strings.Lookup(19803), 0d);
        configuration.OutletLoss = ReadValue<double>(configurationElement, Strings.Lookup(19894), 0d);
        Project = configuration;

        settings.PressureLimit = GetValue<double>(Strings.Lookup(19886), 0d);
        settings.CustomParameter05 = GetValue<double>(Strings.Lookup(19943), 0d);
        settings.CustomParameter06 = GetValue<double>(Strings.Lookup(20017), 0d);
        settings.CustomParameter07 = GetValue<double>(Strings.Lookup(20084), 0d);
        settings.CustomParameter08 = GetValue<double>(Strings.Lookup(20045), 0d);
        settings.CustomParameter09 = GetValue<double>(Strings.Lookup(20101), 0d);
        settings.CustomParameter10 = GetValue<double>(Strings.Lookup(20187), 0d);
        settings.CustomCategory = GetValue<double>(Strings.Lookup(20241), 0d);
        settings.CustomParameter12 = GetValue<double>(Strings.Lookup(20328), 0d);
        settings.CustomParameter14 = GetValue<double>(Strings.Lookup(20387), 0d);
        settings.CustomParameter13 = GetValue<double>(Strings.Lookup(20453), 0d);
        settings.CustomParameter15 = GetValue<double>(Strings.Lookup(20519), 0d);
        settings.CustomParameter16 = GetValue<double>(Strings.Lookup(20606), 0d);
        settings.CustomParameter17 = GetValue<double>(Strings.Lookup(20553), 0d);
        settings.CustomParameter01 = GetValue<double>(Strings.Lookup(20608), 0d);
        settings.CustomParameter02 = GetValue<double>(Strings.Lookup(20699), 0d);
        settings.CustomUpperLapseRate = GetValue<double>(Strings.Lookup(20757), 0d);
        settings.CustomLapseRate = GetValue<double>(Strings.Lookup(20844), 0d);
        // The key read first takes precedence. The second key is consulted only when the first
        // gives zero.
        if (settings.CustomLapseRate == 0d)
        {
            settings.CustomLapseRate = GetValue<double>(Strings.Lookup(20903), 0d);
        }
        settings.CustomParameter11 = GetValue<double>(Strings.Lookup(20991), 0d);
        // CustomName is the only string setting here. It stays null when the key is absent.
        settings.CustomName = GetValue<string>(Strings.Lookup(20937), null);
        settings.MeasuredParameter10 = GetValue<double>(Strings.Lookup(21004), 0d);
        settings.MeasuredParameter11 = GetValue<double>(Strings.Lookup(21062), 0d);
        settings.MeasuredParameter01 = GetValue<double>(Strings.Lookup(21137), 0d);
        settings.MeasuredParameter02 = GetValue<double>(Strings.Lookup(21224), 0d);
        settings.CustomTemperature = GetValue<double>(Strings.Lookup(21283), 0d);
        settings.Metric76 = GetValue<double>(Strings.Lookup(21370), 0d);
        settings.Metric77 = GetValue<double>(Strings.Lookup(21428), 0d);
        settings.MeasuredParameter09 = GetValue<double>(Strings.Lookup(21390), 0d);

        // channelIndex counts every channel element, including those placed by an explicit slot.
        // As a result ChannelCount ends up as the number of channel elements, not the highest slot used.
        int channelIndex = 1;
        Channel channel;
        int slot;
        foreach (XElement channelElement in ConversionHelper.FindElements(RootElement, Strings.Lookup(21467)))
        {
            channel = new Channel();
            // slot is read for placement only and is not stored on the channel.
            slot = ReadValue<int>(channelElement, Strings.Lookup(21545), 0);
            channel.StateMode = ReadValue<int>(channelElement, Strings.Lookup(21531), 0);
            channel.Diameter = ReadValue<double>(channelElement, Strings.Lookup(21515), 0d);
            channel.FlowNominal = ReadValue<double>(channelElement, Strings.Lookup(21617), 0d);
            channel.FlowReduced = ReadValue<double>(channelElement, Strings.Lookup(21628), 0d);
            channel.TemperatureNominal = ReadValue<double>(channelElement, Strings.Lookup(21625), 0d);
            channel.TemperatureReduced = ReadValue<double>(channelElement, Strings.Lookup(21605), 0d);
            channel.PrimaryLoss = ReadValue<double>(channelElement, Strings.Lookup(21615), 0d);
            channel.SecondaryLoss = ReadValue<double>(channelElement, Strings.Lookup(21611), 0d);
            channel.FactorNominal = ReadValue<double>(channelElement, Strings.Lookup(21589), 0d);
            channel.FactorReduced = ReadValue<double>(channelElement, Strings.Lookup(21584), 0d);
            channel.CoefficientNominal = ReadValue<double>(channelElement, Strings.Lookup(21597), 0d);
            channel.CoefficientReduced = ReadValue<double>(channelElement, Strings.Lookup(21593), 0d);
            channel.LimitNominal = ReadValue<double>(channelElement, Strings.Lookup(21582), 0d);
            channel.LimitReduced = ReadValue<double>(channelElement, Strings.Lookup(21667), 0d);
            channel.MinimumLimit = ReadValue<double>(channelElement, Strings.Lookup(21636), 0d);
            channel.CoefficientA = ReadValue<double>(channelElement, Strings.Lookup(21646), 0d);
            channel.CoefficientB = ReadValue<double>(channelElement, Strings.Lookup(21749), 0d);
            channel.CoefficientC = ReadValue<double>(channelElement, Strings.Lookup(21752), 0d);
            channel.CoefficientD = ReadValue<double>(channelElement, Strings.Lookup(21731), 0d);
            channel.FixedCoefficient = ReadValue<double>(channelElement, Strings.Lookup(21723), 0d);
            // These three defaults (1, 80 and 0.9) replace both missing values and explicit zeros.
            if (channel.FixedCoefficient == 0d)
            {
                channel.FixedCoefficient = 1d;
            }
            channel.FixedTemperature = ReadValue<double>(channelElement, Strings.Lookup(21698), 0d);
            if (channel.FixedTemperature == 0d)
            {
                channel.FixedTemperature = 80d;
            }
            channel.AuxiliaryValue = ReadValue<double>(channelElement, Strings.Lookup(21709), 0d);
            channel.Factor11 = ReadValue<double>(channelElement, Strings.Lookup(21810), 0d);
            if (channel.Factor11 == 0d)
            {
                channel.Factor11 = 0.9;
            }
            channel.CoefficientIndex = 1;
            // The value read for Constant is always overwritten on the next line, so every channel ends
            // with Constant = 50 whatever the document says.
            channel.Constant = ReadValue<double>(channelElement, Strings.Lookup(21805), 0d);
            channel.Constant = 50d;
            // A positive slot places the channel at that index. Otherwise the channel goes at its
            // position in document order. If a later element falls into the same index, it
            // replaces the earlier one.
            if (slot > 0)
            {
                Channels[slot] = channel;
            }
            else
            {
                Channels[channelIndex] = channel;
            }
            channelIndex++;
        }
        // Example: three channel elements give ChannelCount = 3. If there are none, ChannelCount = 0.
        settings.ChannelCount = channelIndex - 1;

        int nodeIndex = 1;
        Node node;
        foreach (XElement nodeElement in ConversionHelper.FindElements(RootElement, Strings.Lookup(21801)))
        {
            node = new Node();
            // Name stays null when the element lacks this value.
            node.Name = ReadValue<string>(nodeElement, Strings.Lookup(21769), null);
            node.ChannelIndex = ReadValue<int>(nodeElement, Strings.Lookup(21887), 0);
            node.SegmentLength = ReadValue<double>(nodeElement, Strings.Lookup(21857), 0d);
            node.Beta = ReadValue<double>(nodeElement, Strings.Lookup(21846), 0d);
            node.Dimension1 = ReadValue<double>(nodeElement, Strings.Lookup(21828), 0d);
            node.Dimension2 = ReadValue<double>(nodeElement, Strings.Lookup(21835), 0d);
            node.Diameter = ReadValue<double>(nodeElement, Strings.Lookup(21950), 0d);
            node.ShapeFactor = ReadValue<double>(nodeElement, Strings.Lookup(21931), 0d);
            // ShapeFactor is read before this fallback. The fallback uses only Dimension1 and Dimension2, so reading in
            // this order does not change the result.
            if (node.Diameter == 0d)
            {
                node.Diameter = ComputeHarmonicMean(node.Dimension1, node.Dimension2);
            }
            node.Alpha = ReadValue<double>(nodeElement, Strings.Lookup(21895), 0d);
            node.WallThickness = ReadValue<double>(nodeElement, Strings.Lookup(21900), 0d);
            node.Conductivity = ReadValue<double>(nodeElement, Strings.Lookup(22002), 0d);
            node.TerminalFlag = ReadValue<int>(nodeElement, Strings.Lookup(22013), 0);
            node.Quantity = ReadValue<int>(nodeElement, Strings.Lookup(21986), 0);
            node.Count3 = ReadValue<int>(nodeElement, Strings.Lookup(21995), 0);
            node.Count4 = ReadValue<int>(nodeElement, Strings.Lookup(21968), 0);
            node.Count5 = ReadValue<int>(nodeElement, Strings.Lookup(21977), 0);
            node.Count6 = ReadValue<int>(nodeElement, Strings.Lookup(21966), 0);
            // The node per-index values reuse the same keys as the segment fields FirstFittingCount through FifthFittingLoss,
            // so nodes and segments share that part of the schema.
            node.FittingCount1 = ReadValue<int>(nodeElement, Strings.Lookup(19542), 0);
            node.FittingLoss1 = ReadValue<double>(nodeElement, Strings.Lookup(19524), 0d);
            node.FittingCount2 = ReadValue<int>(nodeElement, Strings.Lookup(19637), 0);
            node.FittingLoss2 = ReadValue<double>(nodeElement, Strings.Lookup(19619), 0d);
            node.FittingCount3 = ReadValue<int>(nodeElement, Strings.Lookup(19600), 0);
            node.FittingLoss3 = ReadValue<double>(nodeElement, Strings.Lookup(19598), 0d);
            node.FittingCount4 = ReadValue<int>(nodeElement, Strings.Lookup(19711), 0);
            node.FittingLoss4 = ReadValue<double>(nodeElement, Strings.Lookup(19693), 0d);
            node.FittingCount5 = ReadValue<int>(nodeElement, Strings.Lookup(19674), 0);
            node.FittingLoss5 = ReadValue<double>(nodeElement, Strings.Lookup(19656), 0d);
            node.AdditionalLoss = ReadValue<double>(nodeElement, Strings.Lookup(22071), 0d);
            node.EndLoss = ReadValue<double>(nodeElement, Strings.Lookup(22063), 0d);
            node.Steps = ReadValue<int>(nodeElement, Strings.Lookup(22033), 0);
            node.Rounds = ReadValue<int>(nodeElement, Strings.Lookup(22022), 0);
            node.Cycles = ReadValue<int>(nodeElement, Strings.Lookup(22024), 0);
            node.Ticks = ReadValue<int>(nodeElement, Strings.Lookup(22139), 0);
            // When OperatingMode is zero, these node values are forced to zero and the document's values are
            // ignored. Zeta is left at whatever a new Node holds, because it is set only in the
            // other branch.
            if (settings.OperatingMode == 0)
            {
                node.Gamma = 0d;
                node.Delta = 0d;
                node.Epsilon = 0d;
                node.Iota = 0d;
                node.Eta = 0d;
                node.Theta = 0d;
            }
            else
            {
                node.Gamma = ReadValue<double>(nodeElement, Strings.Lookup(22122), 0d);
                node.Delta = ReadValue<double>(nodeElement, Strings.Lookup(22109), 0d);
                node.Epsilon = ReadValue<double>(nodeElement, Strings.Lookup(22092), 0d);
                node.Zeta = ReadValue<double>(nodeElement, Strings.Lookup(22181), 0d);
                // Epsilon falls back to the harmonic mean of Gamma and Delta only when OperatingMode is
                // non-zero.
                if (node.Epsilon == 0d)
                {
                    node.Epsilon = ComputeHarmonicMean(node.Gamma, node.Delta);
                }
                node.Iota = ReadValue<double>(nodeElement, Strings.Lookup(22173), 0d);
                node.Eta = ReadValue<double>(nodeElement, Strings.Lookup(22158), 0d);
                node.Theta = ReadValue<double>(nodeElement, Strings.Lookup(22256), 0d);
            }
            // The group is created from the node element.
            node.Kernel = CreateEmptyGroup(nodeElement);
            // Nodes are stored from index 1 in document order. Unlike channels, nodes have no slot
            // override, so nodeCount equals the number of node elements.
            nodes[nodeIndex] = node;
            nodeIndex++;
        }
        nodeCount = nodeIndex - 1;
        // This runs only after all nodes are stored and nodeCount is set, so it sees the complete node
        // list.
        CopyNodeLinks();

        XElement geometryElement = ConversionHelper.FindElement(RootElement, Strings.Lookup(22247));
        Ambient.Index = ReadValue<int>(geometryElement, Strings.Lookup(22212), 0);
        Ambient.Offset = ReadValue<double>(geometryElement, Strings.Lookup(22217), 0d);
        // The geometry element reuses some node keys, so the same attribute names carry these
        // values here.
        Ambient.Scale = ReadValue<double>(geometryElement, Strings.Lookup(21835), 0d);
        Ambient.Threshold = ReadValue<double>(geometryElement, Strings.Lookup(21950), 0d);
        if (Ambient.Threshold == 0d)
        {
            Ambient.Threshold = ComputeHarmonicMean(Ambient.Offset, Ambient.Scale);
        }
        Ambient.Gain = ReadValue<double>(geometryElement, Strings.Lookup(21931), 0d);
        Ambient.Bias = ReadValue<double>(geometryElement, Strings.Lookup(21895), 0d);
        Ambient.Minimum = ReadValue<double>(geometryElement, Strings.Lookup(21900), 0d);
        Ambient.Start = ReadValue<double>(geometryElement, Strings.Lookup(22334), 0d);
        Ambient.Step = ReadValue<double>(geometryElement, Strings.Lookup(22309), 0d);
        Ambient.Height = ReadValue<double>(geometryElement, Strings.Lookup(22312), 0d);
        Ambient.Depth = ReadValue<double>(geometryElement, Strings.Lookup(22274), 0d);
        Ambient.Margin = ReadValue<double>(geometryElement, Strings.Lookup(22396), 0d);
        Ambient.Padding = ReadValue<double>(geometryElement, Strings.Lookup(22380), 0d);
        Ambient.Radius = ReadValue<double>(geometryElement, Strings.Lookup(22363), 0d);
        Ambient.Count = ReadValue<int>(geometryElement, Strings.Lookup(22348), 0);
        Ambient.Rate = ReadValue<double>(geometryElement, Strings.Lookup(22459), 0d);
        Ambient.Slot = ReadValue<int>(geometryElement, Strings.Lookup(22441), 0);
        Ambient.Delay = ReadValue<double>(geometryElement, Strings.Lookup(22404), 0d);
        Ambient.Round = ReadValue<int>(geometryElement, Strings.Lookup(22514), 0);
        Ambient.Volume = ReadValue<double>(geometryElement, Strings.Lookup(22497), 0d);
        Ambient.Mark = ReadValue<int>(geometryElement, Strings.Lookup(22495), 0);
        Ambient.Energy = ReadValue<double>(geometryElement, Strings.Lookup(22474), 0d);
        Ambient.Cursor = ReadValue<int>(geometryElement, Strings.Lookup(22584), 0);
        Ambient.Pressure = ReadValue<double>(geometryElement, Strings.Lookup(22551), 0d);
        Ambient.Flag = ReadValue<int>(geometryElement, Strings.Lookup(22533), 0);
        Ambient.Sequence = ReadValue<int>(geometryElement, Strings.Lookup(22644), 0);
        Ambient.Layer = ReadValue<int>(geometryElement, Strings.Lookup(22631), 0);
        Ambient.Temperature = ReadValue<double>(geometryElement, Strings.Lookup(22614), 0d);
        Ambient.Density = ReadValue<double>(geometryElement, Strings.Lookup(22595), 0d);
        Ambient.Maximum = ReadValue<double>(geometryElement, Strings.Lookup(22716), 0d);
        // Maximum, Finish and Width each try a primary key, then a second key, and finally fall
        // back to 1e-13. None of them is ever left at zero, which keeps later division by them
        // finite.
        if (Ambient.Maximum == 0d)
        {
            Ambient.Maximum = ReadValue<double>(geometryElement, Strings.Lookup(22002), 0d);
        }
        if (Ambient.Maximum == 0d)
        {
            Ambient.Maximum = 1e-13;
        }
        Ambient.Finish = ReadValue<double>(geometryElement, Strings.Lookup(22695), 0d);
        if (Ambient.Finish == 0d)
        {
            Ambient.Finish = ReadValue<double>(geometryElement, Strings.Lookup(22703), 0d);
        }
        if (Ambient.Finish == 0d)
        {
            Ambient.Finish = 1e-13;
        }
        Ambient.Width = ReadValue<double>(geometryElement, Strings.Lookup(22679), 0d);
        if (Ambient.Width == 0d)
        {
            Ambient.Width = ReadValue<double>(geometryElement, Strings.Lookup(22687), 0d);
        }
        if (Ambient.Width == 0d)
        {
            Ambient.Width = 1e-13;
        }
        // When OperatingMode is zero, Pulse is first set to zero and then to 1e-13, so it still ends up
        // non-zero. Velocity and Accel are not set in this branch.
        if (settings.OperatingMode == 0)
        {
            Ambient.Mass = 0d;
            Ambient.Torque = 0d;
            Ambient.Force = 0d;
            Ambient.Speed = 0d;
            Ambient.Pulse = 0d;
            Ambient.Pulse = 1e-13;
        }
        else
        {
            Ambient.Mass = ReadValue<double>(geometryElement, Strings.Lookup(22663), 0d);
            Ambient.Speed = ReadValue<double>(geometryElement, Strings.Lookup(22109), 0d);
            Ambient.Velocity = ReadValue<double>(geometryElement, Strings.Lookup(22092), 0d);
            Ambient.Accel = ReadValue<double>(geometryElement, Strings.Lookup(22181), 0d);
            // Velocity falls back to the harmonic mean of Mass and Speed. It is read before Torque
            // and Force, but it does not depend on them.
            if (Ambient.Velocity == 0d)
            {
                Ambient.Velocity = ComputeHarmonicMean(Ambient.Mass, Ambient.Speed);
            }
            Ambient.Torque = ReadValue<double>(geometryElement, Strings.Lookup(22173), 0d);
            Ambient.Force = ReadValue<double>(geometryElement, Strings.Lookup(22158), 0d);
            Ambient.Pulse = ReadValue<double>(geometryElement, Strings.Lookup(22664), 0d);
            if (Ambient.Pulse == 0d)
            {
                Ambient.Pulse = 1e-13;
            }
        }
        Ambient.Phase = ReadValue<double>(geometryElement, Strings.Lookup(22783), 0d);
        Ambient.Angle = ReadValue<double>(geometryElement, Strings.Lookup(22762), 0d);
    }

    /// <summary>
    /// Builds a display label for a channel. labelIndex selects one of three suffixes: index 0 is
    /// the empty string, and indexes 1 and 2 are looked-up strings. Any labelIndex outside 0..2
    /// throws ArgumentOutOfRangeException.
    /// </summary>
    private string FormatChannelLabel(int channel, int labelIndex)
    {
        List<string> labels = new List<string>();
        labels.Add("");
        labels.Add(Strings.Lookup(22745));
        labels.Add(Strings.Lookup(22721));
        string label = null;
        // With exactly one channel, the channel number is left out of the label. The same happens
        // when channel is 0.
        if (settings.ChannelCount == 1)
        {
            label = string.Format(Strings.Lookup(22729), labels[labelIndex]);
        }
        else if (channel == 0)
        {
            label = string.Format(Strings.Lookup(22806), labels[labelIndex]);
        }
        else
        {
            // Only this format receives the channel number, as format argument {0}, with the
            // suffix as {1}.
            label = string.Format(Strings.Lookup(22911), channel, labels[labelIndex]);
        }
        return label;
    }
}
#pragma warning restore 0219
