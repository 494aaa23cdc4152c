using System;
using System.Xml.Linq;
using System.Collections.Generic;

#pragma warning disable 0219

internal partial class CalculationModel
{
    /// <summary>
    /// Reads the whole model from the document held in bq and replaces ModelOptions, bf, the
    /// NodeList and SegmentList entries, bl and ModelState. Every value that is absent comes back
    /// as the default passed in, so zero is the "not given" marker throughout, and the fallbacks
    /// below test for zero rather than for absence.
    /// </summary>
    private void LoadModel()
    {
        bp = new List<string>();
        ModelOptions = new ModelSettings();
        ModelOptions.bju = GetValue<double>(Strings.Lookup(17209), 0d);
        ModelOptions.bjv = GetValue<int>(Strings.Lookup(17164), 0);
        ModelOptions.bjw = GetValue<int>(Strings.Lookup(17234), 0);
        ModelOptions.bjx = GetValue<int>(Strings.Lookup(17315), 0);
        ModelOptions.bjy = GetValue<int>(Strings.Lookup(17397), 0);
        ModelOptions.bkb = GetValue<int>(Strings.Lookup(17346), 0);
        ModelOptions.bjz = GetValue<double>(Strings.Lookup(17434), 0d);
        ModelOptions.bkd = GetValue<int>(Strings.Lookup(17512), 0);
        ModelOptions.bke = GetValue<double>(Strings.Lookup(17593), 0d);
        // This second read of bjz overwrites the value read a few lines above, so that earlier key
        // has no effect on the result. Only this key, with its default of 15, reaches bmv.Density.
        ModelOptions.bjz = GetValue<double>(Strings.Lookup(17551), 0d);
        // A stored zero cannot be told apart from a missing value, so an explicit zero also
        // becomes 15.
        if (ModelOptions.bjz == 0d)
        {
            ModelOptions.bjz = 15d;
        }
        // The copy into bmv is taken after the default is applied, so bmv.Density is never zero.
        ModelOptions.bmv.Density = ModelOptions.bjz;
        ModelOptions.bkf = GetValue<double>(Strings.Lookup(17604), 0d);
        if (ModelOptions.bkf == 0d)
        {
            ModelOptions.bkf = 20d;
        }
        ModelOptions.bmv.Velocity = ModelOptions.bkf;
        ModelOptions.bkg = GetValue<double>(Strings.Lookup(17689), 0d);
        ModelOptions.bmv.Energy = ModelOptions.bkg;
        ModelOptions.bln = GetValue<int>(Strings.Lookup(17734), 0);
        ModelOptions.blp = GetValue<double>(Strings.Lookup(17819), 0d);
        ModelOptions.blq = GetValue<int>(Strings.Lookup(17899), 0);
        ModelOptions.blr = GetValue<double>(Strings.Lookup(17959), 0d);
        // blr and bls fall back to 1 when zero, so code that divides or scales by them never sees
        // zero from this loader.
        if (ModelOptions.blr == 0d)
        {
            ModelOptions.blr = 1d;
        }
        ModelOptions.bls = GetValue<double>(Strings.Lookup(17930), 0d);
        if (ModelOptions.bls == 0d)
        {
            ModelOptions.bls = 1d;
        }
        ModelOptions.bkj = GetValue<double>(Strings.Lookup(18015), 0d);
        ModelOptions.bkk = GetValue<double>(Strings.Lookup(18092), 0d);
        ModelOptions.bkl = GetValue<double>(Strings.Lookup(18173), 0d);
        ModelOptions.bkm = GetValue<double>(Strings.Lookup(18122), 0d);
        ModelOptions.bkn = GetValue<double>(Strings.Lookup(18203), 0d);
        ModelOptions.bko = GetValue<double>(Strings.Lookup(18280), 0d);
        ModelOptions.bkp = GetValue<int>(Strings.Lookup(18361), 0);
        ModelOptions.bkq = GetValue<double>(Strings.Lookup(18317), 0d);
        ModelOptions.bks = GetValue<int>(Strings.Lookup(18398), 0);
        ModelOptions.bkt = GetValue<double>(Strings.Lookup(18465), 0d);
        ModelOptions.bku = GetValue<double>(Strings.Lookup(18548), 0d);
        ModelOptions.bkv = GetValue<double>(Strings.Lookup(18523), 0d);
        ModelOptions.bkw = GetValue<double>(Strings.Lookup(18605), 0d);
        ModelOptions.bkx = GetValue<int>(Strings.Lookup(18687), 0);
        ModelOptions.bky = GetValue<int>(Strings.Lookup(18625), 0);
        ModelOptions.bkz = GetValue<int>(Strings.Lookup(18707), 0);
        ModelOptions.bla = GetValue<int>(Strings.Lookup(18789), 0);
        ModelOptions.blb = GetValue<int>(Strings.Lookup(18871), 0);
        ModelOptions.blc = GetValue<int>(Strings.Lookup(18841), 0);
        ModelOptions.bld = GetValue<int>(Strings.Lookup(18923), 0);
        ModelOptions.bkr = GetValue<int>(Strings.Lookup(19006), 0);
        ModelOptions.ble = GetValue<int>(Strings.Lookup(18956), 0);
        ModelOptions.blf = GetValue<int>(Strings.Lookup(19027), 0);
        ModelOptions.blg = GetValue<int>(Strings.Lookup(19104), 0);
        ModelOptions.bli = GetValue<int>(Strings.Lookup(19185), 0);
        ModelOptions.blj = GetValue<int>(Strings.Lookup(19143), 0);
        ModelOptions.blk = GetValue<int>(Strings.Lookup(19245), 0);
        // blo is read from the same key as blq above, but as an int, so both hold the same
        // setting.
        ModelOptions.blo = GetValue<int>(Strings.Lookup(17899), 0);
        ModelOptions.bll = GetValue<int>(Strings.Lookup(19324), 0);
        ModelOptions.blm = GetValue<double>(Strings.Lookup(19382), 0d);
        ModelOptions.blh = GetValue<int>(Strings.Lookup(19347), 0);

        // The configuration is built fully before it is assigned to bf, so bf never holds a
        // half-read configuration.
        XElement configurationElement = ConversionHelper.FindElement(bq, Strings.Lookup(19453));
        Configuration configuration = new Configuration();
        configuration.bno = ReadValue<int>(configurationElement, Strings.Lookup(19408), 0);
        configuration.bnp = ReadValue<double>(configurationElement, Strings.Lookup(19398), 0d);
        configuration.bnq = ReadValue<int>(configurationElement, Strings.Lookup(19404), 0);
        configuration.bnv = ReadValue<int>(configurationElement, Strings.Lookup(19505), 0);
        // Segments are stored from index 1 upward in document order, so slot 0 of agl is never
        // written here.
        int segmentIndex = 1;
        SegmentData segment;
        foreach (XElement segmentElement in ConversionHelper.FindElements(configurationElement, Strings.Lookup(19489)))
        {
            segment = new SegmentData();
            segment.bmw = ReadValue<double>(segmentElement, Strings.Lookup(19476), 0d);
            segment.bmx = ReadValue<double>(segmentElement, Strings.Lookup(19480), 0d);
            segment.bmy = ReadValue<double>(segmentElement, Strings.Lookup(19457), 0d);
            segment.bmz = ReadValue<double>(segmentElement, Strings.Lookup(19574), 0d);
            // When the value is missing, it is derived from bmx and bmy. An explicit zero is
            // treated the same as a missing value.
            if (segment.bmz == 0d)
            {
                segment.bmz = ComputeHarmonicMean(segment.bmx, segment.bmy);
            }
            segment.bna = ReadValue<double>(segmentElement, Strings.Lookup(19554), 0d);
            segment.bnb = ReadValue<int>(segmentElement, Strings.Lookup(19542), 0);
            segment.bnc = ReadValue<double>(segmentElement, Strings.Lookup(19524), 0d);
            segment.bnd = ReadValue<int>(segmentElement, Strings.Lookup(19637), 0);
            segment.bne = ReadValue<double>(segmentElement, Strings.Lookup(19619), 0d);
            segment.bnf = ReadValue<int>(segmentElement, Strings.Lookup(19600), 0);
            segment.bng = ReadValue<double>(segmentElement, Strings.Lookup(19598), 0d);
            segment.bnh = ReadValue<int>(segmentElement, Strings.Lookup(19711), 0);
            segment.bni = ReadValue<double>(segmentElement, Strings.Lookup(19693), 0d);
            segment.bnj = ReadValue<int>(segmentElement, Strings.Lookup(19674), 0);
            segment.bnk = ReadValue<double>(segmentElement, Strings.Lookup(19656), 0d);
            segment.bnl = ReadValue<double>(segmentElement, Strings.Lookup(19769), 0d);
            segment.bnm = ReadValue<double>(segmentElement, Strings.Lookup(19758), 0d);
            segment.bnn = ReadValue<double>(segmentElement, Strings.Lookup(19717), 0d);
            // Assigning by index relies on agl accepting index segmentIndex. A document with more
            // segments than agl can hold will fail here.
            configuration.agl[segmentIndex] = segment;
            segmentIndex++;
        }
        configuration.bnr = ReadValue<double>(configurationElement, Strings.Lookup(19828), 0d);
        configuration.bns = ReadValue<double>(configurationElement, Strings.Lookup(19811), 0d);
        configuration.bnt = ReadValue<double>(configurationElement, Strings.Lookup(19803), 0d);
        configuration.bnu = ReadValue<double>(configurationElement, Strings.Lookup(19894), 0d);
        bf = configuration;

        ModelOptions.bkc = GetValue<double>(Strings.Lookup(19886), 0d);
        ModelOptions.bmg = GetValue<double>(Strings.Lookup(19943), 0d);
        ModelOptions.bmh = GetValue<double>(Strings.Lookup(20017), 0d);
        ModelOptions.bmi = GetValue<double>(Strings.Lookup(20084), 0d);
        ModelOptions.bmj = GetValue<double>(Strings.Lookup(20045), 0d);
        ModelOptions.bmk = GetValue<double>(Strings.Lookup(20101), 0d);
        ModelOptions.bml = GetValue<double>(Strings.Lookup(20187), 0d);
        ModelOptions.blv = GetValue<double>(Strings.Lookup(20241), 0d);
        ModelOptions.blw = GetValue<double>(Strings.Lookup(20328), 0d);
        ModelOptions.bly = GetValue<double>(Strings.Lookup(20387), 0d);
        ModelOptions.blx = GetValue<double>(Strings.Lookup(20453), 0d);
        ModelOptions.blz = GetValue<double>(Strings.Lookup(20519), 0d);
        ModelOptions.bma = GetValue<double>(Strings.Lookup(20606), 0d);
        ModelOptions.bmb = GetValue<double>(Strings.Lookup(20553), 0d);
        ModelOptions.bmc = GetValue<double>(Strings.Lookup(20608), 0d);
        ModelOptions.bmd = GetValue<double>(Strings.Lookup(20699), 0d);
        ModelOptions.bme = GetValue<double>(Strings.Lookup(20757), 0d);
        ModelOptions.bmf = GetValue<double>(Strings.Lookup(20844), 0d);
        // The key read first takes precedence. The second key is consulted only when the first
        // gives zero.
        if (ModelOptions.bmf == 0d)
        {
            ModelOptions.bmf = GetValue<double>(Strings.Lookup(20903), 0d);
        }
        ModelOptions.bmm = GetValue<double>(Strings.Lookup(20991), 0d);
        // blu is the only string setting here. It stays null when the key is absent.
        ModelOptions.blu = GetValue<string>(Strings.Lookup(20937), null);
        ModelOptions.bmo = GetValue<double>(Strings.Lookup(21004), 0d);
        ModelOptions.bmp = GetValue<double>(Strings.Lookup(21062), 0d);
        ModelOptions.bmq = GetValue<double>(Strings.Lookup(21137), 0d);
        ModelOptions.bmr = GetValue<double>(Strings.Lookup(21224), 0d);
        ModelOptions.bms = GetValue<double>(Strings.Lookup(21283), 0d);
        ModelOptions.bmt = GetValue<double>(Strings.Lookup(21370), 0d);
        ModelOptions.bmu = GetValue<double>(Strings.Lookup(21428), 0d);
        ModelOptions.bmn = GetValue<double>(Strings.Lookup(21390), 0d);

        // channelIndex counts every channel element, including those placed by an explicit slot.
        // As a result bka ends up as the number of channel elements, not the highest slot used.
        int channelIndex = 1;
        Channel channel;
        int slot;
        foreach (XElement channelElement in ConversionHelper.FindElements(bq, Strings.Lookup(21467)))
        {
            channel = new Channel();
            // slot is read for placement only and is not stored on the channel.
            slot = ReadValue<int>(channelElement, Strings.Lookup(21545), 0);
            channel.bnw = ReadValue<int>(channelElement, Strings.Lookup(21531), 0);
            channel.bob = ReadValue<double>(channelElement, Strings.Lookup(21515), 0d);
            channel.bnx = ReadValue<double>(channelElement, Strings.Lookup(21617), 0d);
            channel.bny = ReadValue<double>(channelElement, Strings.Lookup(21628), 0d);
            channel.bnz = ReadValue<double>(channelElement, Strings.Lookup(21625), 0d);
            channel.boa = ReadValue<double>(channelElement, Strings.Lookup(21605), 0d);
            channel.boc = ReadValue<double>(channelElement, Strings.Lookup(21615), 0d);
            channel.bod = ReadValue<double>(channelElement, Strings.Lookup(21611), 0d);
            channel.boe = ReadValue<double>(channelElement, Strings.Lookup(21589), 0d);
            channel.bof = ReadValue<double>(channelElement, Strings.Lookup(21584), 0d);
            channel.bog = ReadValue<double>(channelElement, Strings.Lookup(21597), 0d);
            channel.boh = ReadValue<double>(channelElement, Strings.Lookup(21593), 0d);
            channel.bok = ReadValue<double>(channelElement, Strings.Lookup(21582), 0d);
            channel.bol = ReadValue<double>(channelElement, Strings.Lookup(21667), 0d);
            channel.bom = ReadValue<double>(channelElement, Strings.Lookup(21636), 0d);
            channel.bon = ReadValue<double>(channelElement, Strings.Lookup(21646), 0d);
            channel.boo = ReadValue<double>(channelElement, Strings.Lookup(21749), 0d);
            channel.bop = ReadValue<double>(channelElement, Strings.Lookup(21752), 0d);
            channel.boq = ReadValue<double>(channelElement, Strings.Lookup(21731), 0d);
            channel.bor = ReadValue<double>(channelElement, Strings.Lookup(21723), 0d);
            // These three defaults (1, 80 and 0.9) replace both missing values and explicit zeros.
            if (channel.bor == 0d)
            {
                channel.bor = 1d;
            }
            channel.bos = ReadValue<double>(channelElement, Strings.Lookup(21698), 0d);
            if (channel.bos == 0d)
            {
                channel.bos = 80d;
            }
            channel.bot = ReadValue<double>(channelElement, Strings.Lookup(21709), 0d);
            channel.bou = ReadValue<double>(channelElement, Strings.Lookup(21810), 0d);
            if (channel.bou == 0d)
            {
                channel.bou = 0.9;
            }
            channel.boj = 1;
            // The value read for boi is always overwritten on the next line, so every channel ends
            // with boi = 50 whatever the document says.
            channel.boi = ReadValue<double>(channelElement, Strings.Lookup(21805), 0d);
            channel.boi = 50d;
            // A positive slot places the channel at that index. Otherwise the channel goes at its
            // position in document order. If a later element falls into the same index, it
            // replaces the earlier one.
            if (slot > 0)
            {
                NodeList[slot] = channel;
            }
            else
            {
                NodeList[channelIndex] = channel;
            }
            channelIndex++;
        }
        // Example: three channel elements give bka = 3. If there are none, bka = 0.
        ModelOptions.bka = channelIndex - 1;

        int nodeIndex = 1;
        Node node;
        foreach (XElement nodeElement in ConversionHelper.FindElements(bq, Strings.Lookup(21801)))
        {
            node = new Node();
            // bpx stays null when the element lacks this value.
            node.bpx = ReadValue<string>(nodeElement, Strings.Lookup(21769), null);
            node.bqx = ReadValue<int>(nodeElement, Strings.Lookup(21887), 0);
            node.bpy = ReadValue<double>(nodeElement, Strings.Lookup(21857), 0d);
            node.Beta = ReadValue<double>(nodeElement, Strings.Lookup(21846), 0d);
            node.bpz = ReadValue<double>(nodeElement, Strings.Lookup(21828), 0d);
            node.bqa = ReadValue<double>(nodeElement, Strings.Lookup(21835), 0d);
            node.bqb = ReadValue<double>(nodeElement, Strings.Lookup(21950), 0d);
            node.bqc = ReadValue<double>(nodeElement, Strings.Lookup(21931), 0d);
            // bqc is read before this fallback. The fallback uses only bpz and bqa, so reading in
            // this order does not change the result.
            if (node.bqb == 0d)
            {
                node.bqb = ComputeHarmonicMean(node.bpz, node.bqa);
            }
            node.Alpha = ReadValue<double>(nodeElement, Strings.Lookup(21895), 0d);
            node.bqd = ReadValue<double>(nodeElement, Strings.Lookup(21900), 0d);
            node.bqe = ReadValue<double>(nodeElement, Strings.Lookup(22002), 0d);
            node.bqf = ReadValue<int>(nodeElement, Strings.Lookup(22013), 0);
            node.bqg = ReadValue<int>(nodeElement, Strings.Lookup(21986), 0);
            node.bqh = ReadValue<int>(nodeElement, Strings.Lookup(21995), 0);
            node.bqi = ReadValue<int>(nodeElement, Strings.Lookup(21968), 0);
            node.bqj = ReadValue<int>(nodeElement, Strings.Lookup(21977), 0);
            node.bqk = ReadValue<int>(nodeElement, Strings.Lookup(21966), 0);
            // The node per-index values reuse the same keys as the segment fields bnb through bnk,
            // so nodes and segments share that part of the schema.
            node.bql = ReadValue<int>(nodeElement, Strings.Lookup(19542), 0);
            node.bqm = ReadValue<double>(nodeElement, Strings.Lookup(19524), 0d);
            node.bqn = ReadValue<int>(nodeElement, Strings.Lookup(19637), 0);
            node.bqo = ReadValue<double>(nodeElement, Strings.Lookup(19619), 0d);
            node.bqp = ReadValue<int>(nodeElement, Strings.Lookup(19600), 0);
            node.bqq = ReadValue<double>(nodeElement, Strings.Lookup(19598), 0d);
            node.bqr = ReadValue<int>(nodeElement, Strings.Lookup(19711), 0);
            node.bqs = ReadValue<double>(nodeElement, Strings.Lookup(19693), 0d);
            node.bqt = ReadValue<int>(nodeElement, Strings.Lookup(19674), 0);
            node.bqu = ReadValue<double>(nodeElement, Strings.Lookup(19656), 0d);
            node.bqv = ReadValue<double>(nodeElement, Strings.Lookup(22071), 0d);
            node.bqw = ReadValue<double>(nodeElement, Strings.Lookup(22063), 0d);
            node.Steps = ReadValue<int>(nodeElement, Strings.Lookup(22033), 0);
            node.Rounds = ReadValue<int>(nodeElement, Strings.Lookup(22022), 0);
            node.Cycles = ReadValue<int>(nodeElement, Strings.Lookup(22024), 0);
            node.Ticks = ReadValue<int>(nodeElement, Strings.Lookup(22139), 0);
            // When blq is zero, these node values are forced to zero and the document's values are
            // ignored. Zeta is left at whatever a new Node holds, because it is set only in the
            // other branch.
            if (ModelOptions.blq == 0)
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
                // Epsilon falls back to the harmonic mean of Gamma and Delta only when blq is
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
            // override, so bl equals the number of node elements.
            SegmentList[nodeIndex] = node;
            nodeIndex++;
        }
        bl = nodeIndex - 1;
        // This runs only after all nodes are stored and bl is set, so it sees the complete node
        // list.
        CopyNodeLinks();

        XElement geometryElement = ConversionHelper.FindElement(bq, Strings.Lookup(22247));
        ModelState.Index = ReadValue<int>(geometryElement, Strings.Lookup(22212), 0);
        ModelState.Offset = ReadValue<double>(geometryElement, Strings.Lookup(22217), 0d);
        // The geometry element reuses some node keys, so the same attribute names carry these
        // values here.
        ModelState.Scale = ReadValue<double>(geometryElement, Strings.Lookup(21835), 0d);
        ModelState.Threshold = ReadValue<double>(geometryElement, Strings.Lookup(21950), 0d);
        if (ModelState.Threshold == 0d)
        {
            ModelState.Threshold = ComputeHarmonicMean(ModelState.Offset, ModelState.Scale);
        }
        ModelState.Gain = ReadValue<double>(geometryElement, Strings.Lookup(21931), 0d);
        ModelState.Bias = ReadValue<double>(geometryElement, Strings.Lookup(21895), 0d);
        ModelState.Minimum = ReadValue<double>(geometryElement, Strings.Lookup(21900), 0d);
        ModelState.Start = ReadValue<double>(geometryElement, Strings.Lookup(22334), 0d);
        ModelState.Step = ReadValue<double>(geometryElement, Strings.Lookup(22309), 0d);
        ModelState.Height = ReadValue<double>(geometryElement, Strings.Lookup(22312), 0d);
        ModelState.Depth = ReadValue<double>(geometryElement, Strings.Lookup(22274), 0d);
        ModelState.Margin = ReadValue<double>(geometryElement, Strings.Lookup(22396), 0d);
        ModelState.Padding = ReadValue<double>(geometryElement, Strings.Lookup(22380), 0d);
        ModelState.Radius = ReadValue<double>(geometryElement, Strings.Lookup(22363), 0d);
        ModelState.Count = ReadValue<int>(geometryElement, Strings.Lookup(22348), 0);
        ModelState.Rate = ReadValue<double>(geometryElement, Strings.Lookup(22459), 0d);
        ModelState.Slot = ReadValue<int>(geometryElement, Strings.Lookup(22441), 0);
        ModelState.Delay = ReadValue<double>(geometryElement, Strings.Lookup(22404), 0d);
        ModelState.Round = ReadValue<int>(geometryElement, Strings.Lookup(22514), 0);
        ModelState.Volume = ReadValue<double>(geometryElement, Strings.Lookup(22497), 0d);
        ModelState.Mark = ReadValue<int>(geometryElement, Strings.Lookup(22495), 0);
        ModelState.Energy = ReadValue<double>(geometryElement, Strings.Lookup(22474), 0d);
        ModelState.Cursor = ReadValue<int>(geometryElement, Strings.Lookup(22584), 0);
        ModelState.Pressure = ReadValue<double>(geometryElement, Strings.Lookup(22551), 0d);
        ModelState.Flag = ReadValue<int>(geometryElement, Strings.Lookup(22533), 0);
        ModelState.Sequence = ReadValue<int>(geometryElement, Strings.Lookup(22644), 0);
        ModelState.Layer = ReadValue<int>(geometryElement, Strings.Lookup(22631), 0);
        ModelState.Temperature = ReadValue<double>(geometryElement, Strings.Lookup(22614), 0d);
        ModelState.Density = ReadValue<double>(geometryElement, Strings.Lookup(22595), 0d);
        ModelState.Maximum = ReadValue<double>(geometryElement, Strings.Lookup(22716), 0d);
        // Maximum, Finish and Width each try a primary key, then a second key, and finally fall
        // back to 1e-13. None of them is ever left at zero, which keeps later division by them
        // finite.
        if (ModelState.Maximum == 0d)
        {
            ModelState.Maximum = ReadValue<double>(geometryElement, Strings.Lookup(22002), 0d);
        }
        if (ModelState.Maximum == 0d)
        {
            ModelState.Maximum = 1e-13;
        }
        ModelState.Finish = ReadValue<double>(geometryElement, Strings.Lookup(22695), 0d);
        if (ModelState.Finish == 0d)
        {
            ModelState.Finish = ReadValue<double>(geometryElement, Strings.Lookup(22703), 0d);
        }
        if (ModelState.Finish == 0d)
        {
            ModelState.Finish = 1e-13;
        }
        ModelState.Width = ReadValue<double>(geometryElement, Strings.Lookup(22679), 0d);
        if (ModelState.Width == 0d)
        {
            ModelState.Width = ReadValue<double>(geometryElement, Strings.Lookup(22687), 0d);
        }
        if (ModelState.Width == 0d)
        {
            ModelState.Width = 1e-13;
        }
        // When blq is zero, Pulse is first set to zero and then to 1e-13, so it still ends up
        // non-zero. Velocity and Accel are not set in this branch.
        if (ModelOptions.blq == 0)
        {
            ModelState.Mass = 0d;
            ModelState.Torque = 0d;
            ModelState.Force = 0d;
            ModelState.Speed = 0d;
            ModelState.Pulse = 0d;
            ModelState.Pulse = 1e-13;
        }
        else
        {
            ModelState.Mass = ReadValue<double>(geometryElement, Strings.Lookup(22663), 0d);
            ModelState.Speed = ReadValue<double>(geometryElement, Strings.Lookup(22109), 0d);
            ModelState.Velocity = ReadValue<double>(geometryElement, Strings.Lookup(22092), 0d);
            ModelState.Accel = ReadValue<double>(geometryElement, Strings.Lookup(22181), 0d);
            // Velocity falls back to the harmonic mean of Mass and Speed. It is read before Torque
            // and Force, but it does not depend on them.
            if (ModelState.Velocity == 0d)
            {
                ModelState.Velocity = ComputeHarmonicMean(ModelState.Mass, ModelState.Speed);
            }
            ModelState.Torque = ReadValue<double>(geometryElement, Strings.Lookup(22173), 0d);
            ModelState.Force = ReadValue<double>(geometryElement, Strings.Lookup(22158), 0d);
            ModelState.Pulse = ReadValue<double>(geometryElement, Strings.Lookup(22664), 0d);
            if (ModelState.Pulse == 0d)
            {
                ModelState.Pulse = 1e-13;
            }
        }
        ModelState.Phase = ReadValue<double>(geometryElement, Strings.Lookup(22783), 0d);
        ModelState.Angle = ReadValue<double>(geometryElement, Strings.Lookup(22762), 0d);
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
        if (ModelOptions.bka == 1)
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
