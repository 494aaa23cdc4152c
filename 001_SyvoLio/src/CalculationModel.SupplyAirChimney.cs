internal partial class CalculationModel {
/// <summary>
/// Solves one step of one load case in three stages. First it picks a gas coefficient. Then it
/// iterates, up to 100 times, a four-section chimney model coupled to a node network of appliance
/// branches and junctions. Last, it derives path losses, the draft or pressure balance and the wall
/// temperature. Results go into Ambient.Detail, the settings.State grids and cells. A channel of 0
/// processes every channel; any other value limits path walks and appliance nodes to that channel.
/// It returns 1 when the wall temperature is at or above saturation, or when step is 1 or loadCase
/// is 2, and 0 otherwise.
/// </summary>
public int SolveSegmentState(int channel, int loadCase, int stage, bool flag, int step) {
int result;
int outletNode;
double massFlow;
double inletTemperature = 0d;
double channelFactor = 0d;
int nodeIndex = 0;
int lastNode = 0;
double maxPathValue = 0d;
double pathValue = 0d;
double gasCoefficient = 0d;
double maxHeadLoss = 0d;
double headLoss = 0d;
double correctedViscosity = 0d;
// Only indices 1 to 3 are filled and read, one per possible inflow slot of a junction.
int[] childNodes = new int[4];
bool childrenReady = false;
int pendingCount = 0;
int maxChannel = 0;
double pathBase = 0d;
double maxPathBase = 0d;
double resistanceLoss = 0d;
double hydrostaticHead = 0d;
double reachOutflow = 0d;
double pathDifference = 0d;
double availableDraft = 0d;
double requiredDraft = 0d;
double ambientTemperature = 0d;
double sectionInletTemperature = 0d;
double meanTemperature = 0d;
double innerLength = 0d;
double outerLength = 0d;
double totalLength = 0d;
double flowRate = 0d;
double draftMargin = 0d;
double outletTemperature = 0d;
double ambientRatio = 0d;
double meanVelocity = 0d;
double meanRatio = 0d;
double zoneTemperature1 = 0d;
double zoneTemperature2 = 0d;
double zoneTemperature3 = 0d;
double zoneTemperature4 = 0d;
double zoneTemperature5 = 0d;
double heatTransfer = 0d;
double outletGasTemperature = 0d;
double combinedFactor = 0d;
double overallCoefficient = 0d;
double wallTemperature = 0d;
double saturationTemperature = 0d;
double inletVelocity = 0d;
double outletVelocity = 0d;
double inletRatio = 0d;
double outletRatio = 0d;
double outflowDetail = 0d;
double draftLimit = 0d;
double requiredPressure = 0d;
double pressureLimit = 0d;
double availablePressure = 0d;
double saturationKelvin = 0d;
double outflowRatio = 0d;
// The four per-section arrays are indexed 1 to 4 by section. airStart also receives index 0 when
// the downward air walk finishes section 1.
double[] gasStart = new double[5];
double[] airStart = new double[5];
double[] gasEnd = new double[5];
double[] airEnd = new double[5];
double sectionLength = 0d;
double temperatureDrop = 0d;
double channelResult = 0d;
string pathList = null;
double airTemperature = 0d;
int iteration = 0;
double quarticFactor = 0d;
double airMeanTemperature = 0d;
double sectionAirTemperature = 0d;
double sectionResult = 0d;
double sectionAirResult = 0d;
double sectionOutletTemperature = 0d;
double airResistance = 0d;
double maxLoad = 0d;
double load = 0d;
bool includeDetails = false;
double branchValue1 = 0d;
double branchValue2 = 0d;
double branchOutput = 0d;
double sectionAirOutlet = 0d;
int channelNumber = 0;
double airRatio = 0d;
double temperatureOffset = 0d;
double admittance = 0d;
double permeance = 0d;
double outletAirRatio = 0d;
double outletAirResistance = 0d;
double inletAirRatio = 0d;
double inletAirResistance = 0d;
double weightedPhase = 0d;
double netDraft = 0d;
double requiredTotal = 0d;
double stateHumidity = 0d;
double reducedHeadA;
double reducedHeadB;
double nominalHeadA;
double nominalHeadB;
// Zero means the outlet node has not been found yet. The first node whose downstream chain is
// walked sets it to the end of that chain.
outletNode = 0;
includeDetails = false;
// The coefficient comes from channel 1 only and is then used for every node and section below.
// StateMode 1 takes the fixed value. Otherwise the nominal or reduced value for this load case is
// used, and a stored zero means it must be evaluated from the flow and coefficient index.
if (loadCase==1) {
if (Channels[1].StateMode==1) {
gasCoefficient = Channels[1].FixedCoefficient;
}
else {
gasCoefficient = Channels[1].CoefficientNominal;
if (gasCoefficient==0d) {
gasCoefficient = EvaluateCoefficient(settings.AtmosphereIndex, Channels[1].FlowNominal, Channels[1].CoefficientIndex);
}
}
// Load case 1 records the coefficient in Gamma of parameter set 0. Any other load case records it
// in Delta at 128.
Channels[1].Parameters[0].Gamma = gasCoefficient;
}
else {
if (Channels[1].StateMode==1) {
gasCoefficient = Channels[1].FixedCoefficient;
}
else {
gasCoefficient = Channels[1].CoefficientReduced;
if (gasCoefficient==0d) {
gasCoefficient = EvaluateCoefficient(settings.AtmosphereIndex, Channels[1].FlowReduced, Channels[1].CoefficientIndex);
}
}
Channels[1].Parameters[0].Delta = gasCoefficient;
}
temperatureOffset = 0d;
iteration = 1;
// Each pass recomputes the chimney profile from the previous pass's chimney inlet and outlet. The
// loop leaves early at 581 on convergence, or after the first pass in operating mode 3; otherwise
// the values of the 100th pass stand.
for (; iteration <= 100; iteration ++) {
// Besides the weighted temperature, this fills the five zone temperatures through ref.
// zoneTemperature1 is later used for the wall temperature, and all five are stored as metrics.
ambientTemperature = ComputeWeightedTemperature(step, Ambient.Index, settings.MediumType, Ambient.Height, Ambient.Depth, Ambient.Margin, Ambient.Padding, ref zoneTemperature1, ref zoneTemperature2, ref zoneTemperature3, ref zoneTemperature4, ref zoneTemperature5);
// A base temperature of zero is read as not set, and 15 is used instead. The same rule is repeated
// at 493.
if (settings.BaseTemperature==0d) {
outletTemperature = 15d;
}
else {
outletTemperature = settings.BaseTemperature;
}
// The ambient ratio is taken at the base temperature, not at the weighted ambient temperature just
// computed.
ambientRatio = ComputeReducedRatio(settings.State.Pressure, outletTemperature);
// Metric02 and Metric06 hold the chimney gas inlet and outlet temperatures. On later passes they
// are those written at 569 and 571 by the previous pass, so the profile below follows the last
// solution.
temperatureDrop = Ambient.Detail.Cells[channel,loadCase,step].Metric02-Ambient.Detail.Cells[channel,loadCase,step].Metric06;
gasStart[1] = Ambient.Detail.Cells[channel,loadCase,step].Metric02;
// This builds a linear gas temperature profile, splitting the total drop over the sections by
// their share of the total length.
for (int section = 1; section<=4; section ++) {
switch (section) {
case 4:
{
sectionLength = Ambient.Padding;
break;
}
case 3:
{
sectionLength = Ambient.Margin;
break;
}
case 2:
{
sectionLength = Ambient.Depth;
break;
}
case 1:
{
sectionLength = Ambient.Height;
break;
}
}
// For example, with a drop of 40 and lengths Height 2, Depth 3, Margin 0 and Padding 5 (total 10),
// an inlet of 120 gives section ends 112, 100, 100 and 80. A zero-length section keeps its start
// temperature as its end temperature.
gasEnd[section] = gasStart[section]-temperatureDrop*sectionLength/(Ambient.Padding+Ambient.Margin+Ambient.Depth+Ambient.Height);
if (section<4) {
gasStart[section+1] = gasEnd[section];
}
}
// Air enters at the top of section 4 at the base temperature and is walked downward from section 4
// to section 1.
airStart[4] = outletTemperature;
// In operating mode 2 each section gets a fixed air temperature from settings, and there is no
// exchange within a section, so the end value equals the start value.
if (settings.OperatingMode==2) {
for (int section = 4; section>=1; section += -1) {
switch (section) {
case 4:
{
airStart[section] = outletTemperature;
break;
}
case 3:
{
airStart[section] = settings.StageTemperature3;
break;
}
case 2:
{
airStart[section] = settings.StageTemperature2;
break;
}
case 1:
{
airStart[section] = settings.ReferenceTemperature;
break;
}
}
airEnd[section] = airStart[section];
}
}
else {
// In other modes the air end temperature of each section is computed from the gas profile, and
// each section's air outlet becomes the next lower section's air inlet.
for (int section=4; section >= 1; section += -1) {
innerLength = 0d;
outerLength = 0d;
// Padding is passed as the outer length and the other three sections as inner length. Only one of
// the two is nonzero for any section.
switch (section) {
case 4:
{
outerLength = Ambient.Padding;
sectionLength = outerLength;
break;
}
case 3:
{
innerLength = Ambient.Margin;
sectionLength = innerLength;
break;
}
case 2:
{
innerLength = Ambient.Depth;
sectionLength = innerLength;
break;
}
case 1:
{
innerLength = Ambient.Height;
sectionLength = innerLength;
break;
}
}
// A zero-length section passes the air through unchanged and skips every property call.
if (sectionLength==0d) {
airEnd[section] = airStart[section];
}
else {
// Gas properties are evaluated at the mean of the section's linear gas start and end temperatures.
meanTemperature = (gasStart[section]+gasEnd[section])/2d;
meanVelocity = ComputeVelocity(settings.State.Pressure, meanTemperature, gasCoefficient, settings.MediumType);
meanRatio = Ratio(Ambient.Detail.Cells[channel,loadCase,step].Metric01, Ambient.Detail.Balance, meanVelocity);
airMeanTemperature = airStart[section];
airRatio = ComputeReducedRatio(settings.State.Pressure, airMeanTemperature);
// The air-side quantity is 0.9 times Metric01, the same product that is stored later as Metric36.
airResistance = Ratio(Ambient.Detail.Cells[channel,loadCase,step].Metric01*0.9, ComputeAreaDifference(Ambient.Offset/1000d, Ambient.Mass/1000d, Ambient.Speed/1000d, Ambient.Minimum/1000d), airRatio);
// ComputeChannelResult also updates heatTransfer, correctedViscosity, airResistance and
// airMeanTemperature through ref. correctedViscosity is then overwritten at the next line from the
// mean gas temperature.
channelResult = ComputeChannelResult(Ambient.Offset/1000d, 0d, Ambient.Offset/1000d, Ambient.Mass/1000d, Ambient.Speed/1000d, innerLength, outerLength, Ambient.Minimum/1000d, Ambient.Maximum, meanTemperature, Ambient.Bias, Ambient.Detail.Cells[channel,loadCase,step].Metric01, meanRatio, gasCoefficient, step, ref heatTransfer, ref correctedViscosity, ref airResistance, ref airMeanTemperature, Ambient.Torque);
correctedViscosity = CalculateCorrectedViscosity((gasStart[section]+gasEnd[section])/2d, gasCoefficient);
quarticFactor = CalculateQuarticCorrection(airStart[section]);
// SelectValue receives the pass number as well as the section temperatures and the channel result.
airEnd[section] = SelectValue(airStart[section], gasStart[section], gasEnd[section], channelResult, Ambient.Detail.Cells[channel,loadCase,step].Metric01, correctedViscosity, Ambient.Detail.Cells[channel,loadCase,step].Metric01*0.9, quarticFactor, iteration);
}
// When section is 1, this writes airStart[0], which the array size of 5 allows.
airStart[section-1] = airEnd[section];
}
}
// These per-zone arrays keep the gas and air profile of this pass for each section 1 to 4.
for (int section = 1; section<=4; section ++) {
Ambient.Detail.Cells[channel,loadCase,step].zoneValues[section] = gasStart[section];
Ambient.Detail.Cells[channel,loadCase,step].zoneTotals[section] = gasEnd[section];
Ambient.Detail.Cells[channel,loadCase,step].zoneCosts[section] = airStart[section];
Ambient.Detail.Cells[channel,loadCase,step].zoneRates[section] = airEnd[section];
}
// Metric37 is the air temperature at the top inlet and Metric38 the air temperature leaving
// section 1 at the bottom. Metric38 also seeds the node walk through airEnd[1] below.
Ambient.Detail.Cells[channel,loadCase,step].Metric37 = airStart[4];
Ambient.Detail.Cells[channel,loadCase,step].Metric38 = airEnd[1];
airRatio = ComputeReducedRatio(settings.State.Pressure, (airStart[4]+airStart[1])/2d);
// The chimney mean gas temperature is the average of the section 1 inlet and the section 4 outlet,
// and it feeds the hydrostatic head.
meanTemperature = (gasStart[1]+gasEnd[4])/2d;
meanVelocity = ComputeVelocity(settings.State.Pressure, meanTemperature, gasCoefficient, settings.MediumType);
totalLength = Ambient.Padding+Ambient.Margin+Ambient.Depth+Ambient.Height;
// The hydrostatic head uses the full chimney length, the ambient ratio at base temperature and the
// value ComputeVelocity returns at the mean gas temperature.
hydrostaticHead = ComputeHydrostaticHead(loadCase, totalLength, ambientRatio, meanVelocity);
for (int entry = 1; entry<=settings.ChannelCount; entry ++) {
// With channel 0 every channel's path is walked; otherwise only the matching channel's path is.
if (channel==0||channel==entry) {
// The node path and the upstream path are joined into one separator-delimited list. The walk below
// runs it from the chimney end toward the appliance.
pathList = Channels[entry].NodePath+Channels[entry].UpstreamPath;
// Air reaches the node network at the temperature it has on leaving the bottom of section 1.
airTemperature = airEnd[1];
// The path string is split on the separator string and ends with one, so the last element is
// empty and the loop starts at Length minus 2. The walk runs backwards so that the air coming down
// from the chimney reaches the appliance end last. A token that cannot be parsed becomes node 0.
for (int position = pathList.Split(Strings.Lookup(17093)).Length-2; position>=0; position += -1) {
nodeIndex = ConversionHelper.ConvertOrDefault<int>(pathList.Split(Strings.Lookup(17093))[position], 0);
// In operating mode 3 each node's air temperature is fixed by its Steps value, chosen from four
// settings. Any other Steps value keeps the temperature carried from the previous node.
if (settings.OperatingMode==3) {
switch (nodes[nodeIndex].Steps) {
case 1:
{
airTemperature = outletTemperature;
break;
}
case 3:
{
airTemperature = settings.StageTemperature3;
break;
}
case 2:
{
airTemperature = settings.StageTemperature2;
break;
}
case 0:
{
airTemperature = settings.ReferenceTemperature;
break;
}
}
// A fixed-temperature node has equal air in (Impulse) and air out (Momentum).
nodes[nodeIndex].Cells[channel,loadCase,step].Impulse = airTemperature;
nodes[nodeIndex].Cells[channel,loadCase,step].Momentum = nodes[nodeIndex].Cells[channel,loadCase,step].Impulse;
}
else {
// Impulse is the air temperature entering this node's segment, and Momentum the air temperature
// leaving it.
nodes[nodeIndex].Cells[channel,loadCase,step].Impulse = airTemperature;
// A node with zero Diameter is not recomputed. Its stored Momentum is still passed on as the air
// temperature for the next node.
if (nodes[nodeIndex].Cells[channel,loadCase,step].Diameter!=0d) {
// Area and Perimeter are the node's gas inlet and outlet temperatures from the previous pass, so
// the gas properties are taken at their mean.
meanTemperature = (nodes[nodeIndex].Cells[channel,loadCase,step].Area+nodes[nodeIndex].Cells[channel,loadCase,step].Perimeter)/2d;
meanVelocity = ComputeVelocity(settings.State.Pressure, meanTemperature, gasCoefficient, settings.MediumType);
meanRatio = Ratio(nodes[nodeIndex].Cells[channel,loadCase,step].Diameter, ComputeFlowArea(nodes[nodeIndex].Dimension1/1000d, nodes[nodeIndex].Dimension2/1000d, nodes[nodeIndex].ShapeFactor), meanVelocity);
airMeanTemperature = airTemperature;
airRatio = ComputeReducedRatio(settings.State.Pressure, airMeanTemperature);
airResistance = Ratio(nodes[nodeIndex].Cells[channel,loadCase,step].Diameter*0.9, ComputeAreaDifference(nodes[nodeIndex].Dimension1/1000d, nodes[nodeIndex].Gamma/1000d, nodes[nodeIndex].Delta/1000d, nodes[nodeIndex].WallThickness/1000d), airRatio);
// Unlike the chimney sections, a node segment always passes its length as the inner length with an
// outer length of zero.
sectionLength = nodes[nodeIndex].SegmentLength;
channelResult = ComputeChannelResult(nodes[nodeIndex].Dimension1/1000d, nodes[nodeIndex].Dimension2/1000d, nodes[nodeIndex].Diameter/1000d, nodes[nodeIndex].Gamma/1000d, nodes[nodeIndex].Delta/1000d, sectionLength, 0d, nodes[nodeIndex].WallThickness/1000d, nodes[nodeIndex].Conductivity, meanTemperature, nodes[nodeIndex].Alpha, nodes[nodeIndex].Cells[channel,loadCase,step].Diameter, meanRatio, gasCoefficient, step, ref heatTransfer, ref correctedViscosity, ref airResistance, ref airMeanTemperature, nodes[nodeIndex].Iota);
correctedViscosity = CalculateCorrectedViscosity(meanTemperature, gasCoefficient);
quarticFactor = CalculateQuarticCorrection(nodes[nodeIndex].Cells[channel,loadCase,step].Impulse);
nodes[nodeIndex].Cells[channel,loadCase,step].Momentum = SelectValue(nodes[nodeIndex].Cells[channel,loadCase,step].Impulse, nodes[nodeIndex].Cells[channel,loadCase,step].Area, nodes[nodeIndex].Cells[channel,loadCase,step].Perimeter, channelResult, nodes[nodeIndex].Cells[channel,loadCase,step].Diameter, correctedViscosity, nodes[nodeIndex].Cells[channel,loadCase,step].Diameter*0.9, quarticFactor, iteration);
}
// The air leaving this node becomes the air entering the next node along the path.
airTemperature = nodes[nodeIndex].Cells[channel,loadCase,step].Momentum;
}
}
}
}
// Appliance nodes are those with a nonzero ChannelIndex. Each gets a fresh gas-side solution here
// from its channel's nominal or reduced data.
for (int node = 1; node<=nodeCount; node ++) {
if (nodes[node].ChannelIndex!=0&&( channel==0||channel==nodes[node].ChannelIndex)) {
nodes[node].Cells[channel,loadCase,step].Momentum = nodes[node].Cells[channel,loadCase,step].Momentum-temperatureOffset;
// Load case 2 uses the reduced flow, temperature, factor, coefficient and limit, and every other
// load case uses the nominal ones. The two head values returned by ref are not used afterwards.
if (loadCase==2) {
massFlow = Channels[nodes[node].ChannelIndex].FlowReduced;
inletTemperature = Channels[nodes[node].ChannelIndex].TemperatureReduced;
channelFactor = Channels[nodes[node].ChannelIndex].FactorReduced;
reducedHeadA = 0d;
reducedHeadB = 0d;
nodes[node].Cells[channel,loadCase,step].Diameter = CalculateVelocityHeadFactor(Channels[nodes[node].ChannelIndex].StateMode, massFlow, channelFactor, Channels[nodes[node].ChannelIndex].CoefficientReduced, Channels[nodes[node].ChannelIndex].LimitReduced, Channels[nodes[node].ChannelIndex].CoefficientA, Channels[nodes[node].ChannelIndex].CoefficientB, Channels[nodes[node].ChannelIndex].CoefficientC, Channels[nodes[node].ChannelIndex].CoefficientD, ref reducedHeadA, ref reducedHeadB);
}
else {
massFlow = Channels[nodes[node].ChannelIndex].FlowNominal;
inletTemperature = Channels[nodes[node].ChannelIndex].TemperatureNominal;
channelFactor = Channels[nodes[node].ChannelIndex].FactorNominal;
nominalHeadA = 0d;
nominalHeadB = 0d;
nodes[node].Cells[channel,loadCase,step].Diameter = CalculateVelocityHeadFactor(Channels[nodes[node].ChannelIndex].StateMode, massFlow, channelFactor, Channels[nodes[node].ChannelIndex].CoefficientNominal, Channels[nodes[node].ChannelIndex].LimitNominal, Channels[nodes[node].ChannelIndex].CoefficientA, Channels[nodes[node].ChannelIndex].CoefficientB, Channels[nodes[node].ChannelIndex].CoefficientC, Channels[nodes[node].ChannelIndex].CoefficientD, ref nominalHeadA, ref nominalHeadB);
}
// Area holds the node's gas inlet temperature, taken from the channel.
nodes[node].Cells[channel,loadCase,step].Area = inletTemperature;
correctedViscosity = CalculateCorrectedViscosity(nodes[node].Cells[channel,loadCase,step].Area, gasCoefficient);
// Depth is inlet temperature times Diameter times corrected viscosity. It is the node's weighted
// inlet contribution, and when it is zero the rest of the node solution is skipped and the earlier
// values remain.
nodes[node].Cells[channel,loadCase,step].Depth = nodes[node].Cells[channel,loadCase,step].Area*nodes[node].Cells[channel,loadCase,step].Diameter*correctedViscosity;
// Torque is 0.9 times Diameter, the air-side counterpart used for the air mixing weights and
// resistance.
nodes[node].Cells[channel,loadCase,step].Torque = nodes[node].Cells[channel,loadCase,step].Diameter*0.9;
quarticFactor = CalculateQuarticCorrection(nodes[node].Cells[channel,loadCase,step].Momentum);
// Entropy is the air-inlet temperature weighted by Torque and the quartic correction, in the same
// form as Heat at 366.
nodes[node].Cells[channel,loadCase,step].Entropy = nodes[node].Cells[channel,loadCase,step].Momentum*nodes[node].Cells[channel,loadCase,step].Torque*quarticFactor;
if (nodes[node].Cells[channel,loadCase,step].Depth!=0d) {
// Mode 3 uses ComputeEffectiveDemand and ignores the air temperature. Other modes use
// ComputePipeResidual, which also takes the air temperature and Power. Power is not updated until
// 364, so the value passed here comes from the previous pass.
if (settings.OperatingMode==3) {
nodes[node].Cells[channel,loadCase,step].Thickness = ComputeEffectiveDemand(nodes[node].Cells[channel,loadCase,step].Area, gasCoefficient, nodes[node], nodes[node].Cells[channel,loadCase,step].Diameter, step);
}
else {
nodes[node].Cells[channel,loadCase,step].Thickness = ComputePipeResidual(nodes[node].Cells[channel,loadCase,step].Area, nodes[node].Cells[channel,loadCase,step].Momentum, gasCoefficient, nodes[node], nodes[node].Cells[channel,loadCase,step].Diameter, channel, loadCase, step, nodes[node].Cells[channel,loadCase,step].Power);
}
// Perimeter, the gas outlet temperature, is the inlet minus the computed Thickness. For example,
// an Area of 180 with a Thickness of 12 gives 168.
nodes[node].Cells[channel,loadCase,step].Perimeter = nodes[node].Cells[channel,loadCase,step].Area-nodes[node].Cells[channel,loadCase,step].Thickness;
correctedViscosity = CalculateCorrectedViscosity(nodes[node].Cells[channel,loadCase,step].Perimeter, gasCoefficient);
// Length is outlet temperature times Diameter times viscosity, and Span is Diameter times
// viscosity. A junction divides the summed Length by the summed Span to get a weighted mean inlet
// temperature.
nodes[node].Cells[channel,loadCase,step].Length = nodes[node].Cells[channel,loadCase,step].Perimeter*nodes[node].Cells[channel,loadCase,step].Diameter*correctedViscosity;
nodes[node].Cells[channel,loadCase,step].Span = nodes[node].Cells[channel,loadCase,step].Diameter*correctedViscosity;
// Height is the node's mean gas temperature. Width, Wavelength and Damping are the ComputeVelocity
// results at the mean, inlet and outlet temperatures, and each gets a matching Ratio with Diameter
// and Radius.
nodes[node].Cells[channel,loadCase,step].Height = (nodes[node].Cells[channel,loadCase,step].Area+nodes[node].Cells[channel,loadCase,step].Perimeter)/2d;
nodes[node].Cells[channel,loadCase,step].Width = ComputeVelocity(settings.State.Pressure, nodes[node].Cells[channel,loadCase,step].Height, gasCoefficient, settings.MediumType);
nodes[node].Cells[channel,loadCase,step].Slope = Ratio(nodes[node].Cells[channel,loadCase,step].Diameter, nodes[node].Cells[channel,loadCase,step].Radius, nodes[node].Cells[channel,loadCase,step].Width);
nodes[node].Cells[channel,loadCase,step].Wavelength = ComputeVelocity(settings.State.Pressure, nodes[node].Cells[channel,loadCase,step].Area, gasCoefficient, settings.MediumType);
nodes[node].Cells[channel,loadCase,step].Damping = ComputeVelocity(settings.State.Pressure, nodes[node].Cells[channel,loadCase,step].Perimeter, gasCoefficient, settings.MediumType);
nodes[node].Cells[channel,loadCase,step].Stiffness = Ratio(nodes[node].Cells[channel,loadCase,step].Diameter, nodes[node].Cells[channel,loadCase,step].Radius, nodes[node].Cells[channel,loadCase,step].Wavelength);
nodes[node].Cells[channel,loadCase,step].Inertia = Ratio(nodes[node].Cells[channel,loadCase,step].Diameter, nodes[node].Cells[channel,loadCase,step].Radius, nodes[node].Cells[channel,loadCase,step].Damping);
airMeanTemperature = nodes[node].Cells[channel,loadCase,step].Momentum;
airRatio = ComputeReducedRatio(settings.State.Pressure, airMeanTemperature);
// The air resistance uses Torque and the node's annular area from Diameter, Gamma, Delta and
// WallThickness, converted from millimetres to metres.
airResistance = Ratio(nodes[node].Cells[channel,loadCase,step].Torque, ComputeAreaDifference(nodes[node].Diameter/1000d, nodes[node].Gamma/1000d, nodes[node].Delta/1000d, nodes[node].WallThickness/1000d), airRatio);
channelResult = ComputeChannelResult(nodes[node].Dimension1/1000d, nodes[node].Dimension2/1000d, nodes[node].Diameter/1000d, nodes[node].Gamma/1000d, nodes[node].Delta/1000d, nodes[node].SegmentLength, 0d, nodes[node].WallThickness/1000d, nodes[node].Conductivity, nodes[node].Cells[channel,loadCase,step].Height, nodes[node].Alpha, nodes[node].Cells[channel,loadCase,step].Diameter, nodes[node].Cells[channel,loadCase,step].Slope, gasCoefficient, step, ref heatTransfer, ref correctedViscosity, ref airResistance, ref airMeanTemperature, nodes[node].Iota);
quarticFactor = CalculateQuarticCorrection(nodes[node].Cells[channel,loadCase,step].Momentum);
// Impulse is recomputed here as the air temperature leaving this node toward the appliance. It is
// derived from the air entering (Momentum) and the gas inlet and outlet.
nodes[node].Cells[channel,loadCase,step].Impulse = PassThrough(nodes[node].Cells[channel,loadCase,step].Momentum, nodes[node].Cells[channel,loadCase,step].Area, nodes[node].Cells[channel,loadCase,step].Perimeter, channelResult, nodes[node].Cells[channel,loadCase,step].Diameter, correctedViscosity, nodes[node].Cells[channel,loadCase,step].Torque, quarticFactor);
// Power is the mean of the two air temperatures and is read by ComputePipeResidual on the next
// pass.
nodes[node].Cells[channel,loadCase,step].Power = (nodes[node].Cells[channel,loadCase,step].Impulse+nodes[node].Cells[channel,loadCase,step].Momentum)/2d;
quarticFactor = CalculateQuarticCorrection(nodes[node].Cells[channel,loadCase,step].Impulse);
// Heat is the air outlet temperature times Torque times the quartic correction, and Enthalpy is
// Torque times the correction. A junction divides summed Heat by summed Enthalpy to get a weighted
// mean air temperature.
nodes[node].Cells[channel,loadCase,step].Heat = nodes[node].Cells[channel,loadCase,step].Impulse*nodes[node].Cells[channel,loadCase,step].Torque*quarticFactor;
nodes[node].Cells[channel,loadCase,step].Enthalpy = nodes[node].Cells[channel,loadCase,step].Torque*quarticFactor;
nodes[node].Cells[channel,loadCase,step].Resistance = airResistance;
}
// Kernel.Iterations is the downstream node this node flows into, with 0 meaning none. Every node,
// junctions included, registers itself in a free inflow slot of that node.
nodeIndex = nodes[node].Kernel.Iterations;
if (nodeIndex!=0) {
// A node whose Precision is 0 takes the BatchSize slot. Other nodes take Timeout first, then
// MaxDepth once Timeout is taken.
if (nodes[node].Kernel.Precision==0) {
nodes[nodeIndex].Kernel.BatchSize = node;
}
else if (nodes[nodeIndex].Kernel.Timeout!=0) {
nodes[nodeIndex].Kernel.MaxDepth = node;
}
else {
nodes[nodeIndex].Kernel.Timeout = node;
}
}
// Walking the downstream chain clears each downstream node's sums and Length, which marks it as
// not yet computed for this pass. It also resets that node's Torque from its Diameter.
lastNode = node;
while (nodeIndex!=0) {
nodes[nodeIndex].Cells[channel,loadCase,step].Torque = nodes[nodeIndex].Cells[channel,loadCase,step].Diameter*0.9;
nodes[nodeIndex].Cells[channel,loadCase,step].Depth = 0d;
nodes[nodeIndex].Cells[channel,loadCase,step].Length = 0d;
nodes[nodeIndex].Cells[channel,loadCase,step].Span = 0d;
nodes[nodeIndex].Cells[channel,loadCase,step].Entropy = 0d;
nodes[nodeIndex].Cells[channel,loadCase,step].Enthalpy = 0d;
lastNode = nodeIndex;
nodeIndex = nodes[nodeIndex].Kernel.Iterations;
}
// The outlet is the end of the first chain walked. When node 1 has no downstream link, that is
// node 1 itself.
if (nodeIndex==0&&outletNode==0) {
outletNode = lastNode;
}
}
}
// Junctions are resolved in repeated sweeps. A parent is only computed once all of its inflows
// have a nonzero Length or carry no flow, and the loop continues while any inflow is still
// pending. A cycle in the links, or an inflow that never produces a Length, would keep this loop
// running forever. A parent's sums start from zero on each sweep, so inflows that were ready in
// an earlier sweep are not added twice.
do {
// pendingCount counts inflows that were still not ready during this sweep.
pendingCount = 0;
for (int parent = 1; parent<=nodeCount; parent ++) {
// Only junction nodes, those with ChannelIndex 0, are resolved here. Their up to three inflows
// come from the slots filled at 372.
if (nodes[parent].ChannelIndex==0) {
childNodes[1] = nodes[parent].Kernel.BatchSize;
childNodes[2] = nodes[parent].Kernel.Timeout;
childNodes[3] = nodes[parent].Kernel.MaxDepth;
childrenReady = true;
// The sums are cleared before adding up the inflows so that repeated sweeps do not accumulate.
nodes[parent].Cells[channel,loadCase,step].Depth = 0d;
nodes[parent].Cells[channel,loadCase,step].Span = 0d;
nodes[parent].Cells[channel,loadCase,step].Entropy = 0d;
nodes[parent].Cells[channel,loadCase,step].Enthalpy = 0d;
for (int child = 1; child<=3; child ++) {
if (childNodes[child]!=0) {
nodeIndex = childNodes[child];
// An inflow is ready once it has a Length, or at once if it has no Diameter; a flowless inflow
// adds nothing but does not block its parent.
if (nodes[nodeIndex].Cells[channel,loadCase,step].Length!=0d||nodes[nodeIndex].Cells[channel,loadCase,step].Diameter==0d) {
// Depth and Span sum the inflows' gas weights, and Entropy and Enthalpy sum their air weights.
nodes[parent].Cells[channel,loadCase,step].Depth = nodes[parent].Cells[channel,loadCase,step].Depth+nodes[nodeIndex].Cells[channel,loadCase,step].Length;
nodes[parent].Cells[channel,loadCase,step].Span = nodes[parent].Cells[channel,loadCase,step].Span+nodes[nodeIndex].Cells[channel,loadCase,step].Span;
nodes[parent].Cells[channel,loadCase,step].Entropy = nodes[parent].Cells[channel,loadCase,step].Entropy+nodes[nodeIndex].Cells[channel,loadCase,step].Heat;
nodes[parent].Cells[channel,loadCase,step].Enthalpy = nodes[parent].Cells[channel,loadCase,step].Enthalpy+nodes[nodeIndex].Cells[channel,loadCase,step].Enthalpy;
}
else {
childrenReady = false;
pendingCount++;
}
}
}
if (childrenReady) {
// The mixed gas inlet temperature is the weighted mean. For example, inflows with outlet 100 and
// Span 1, and outlet 200 and Span 3, give (100 + 600) / 4 = 175. With no weight, both temperatures
// are set to zero.
if (nodes[parent].Cells[channel,loadCase,step].Span!=0d) {
nodes[parent].Cells[channel,loadCase,step].Area = nodes[parent].Cells[channel,loadCase,step].Depth/nodes[parent].Cells[channel,loadCase,step].Span;
nodes[parent].Cells[channel,loadCase,step].Momentum = nodes[parent].Cells[channel,loadCase,step].Entropy/nodes[parent].Cells[channel,loadCase,step].Enthalpy;
}
else {
nodes[parent].Cells[channel,loadCase,step].Area = 0d;
nodes[parent].Cells[channel,loadCase,step].Momentum = 0d;
}
// From here a ready junction is solved as a single segment with the same steps and order as an
// appliance node, and its Length and Span then feed its own downstream junction.
if (nodes[parent].Cells[channel,loadCase,step].Depth!=0d) {
if (settings.OperatingMode==3) {
nodes[parent].Cells[channel,loadCase,step].Thickness = ComputeEffectiveDemand(nodes[parent].Cells[channel,loadCase,step].Area, gasCoefficient, nodes[parent], nodes[parent].Cells[channel,loadCase,step].Diameter, step);
}
else {
nodes[parent].Cells[channel,loadCase,step].Thickness = ComputePipeResidual(nodes[parent].Cells[channel,loadCase,step].Area, nodes[parent].Cells[channel,loadCase,step].Momentum, gasCoefficient, nodes[parent], nodes[parent].Cells[channel,loadCase,step].Diameter, channel, loadCase, step, nodes[parent].Cells[channel,loadCase,step].Power);
}
nodes[parent].Cells[channel,loadCase,step].Perimeter = nodes[parent].Cells[channel,loadCase,step].Area-nodes[parent].Cells[channel,loadCase,step].Thickness;
correctedViscosity = CalculateCorrectedViscosity(nodes[parent].Cells[channel,loadCase,step].Perimeter, gasCoefficient);
nodes[parent].Cells[channel,loadCase,step].Length = nodes[parent].Cells[channel,loadCase,step].Perimeter*nodes[parent].Cells[channel,loadCase,step].Diameter*correctedViscosity;
nodes[parent].Cells[channel,loadCase,step].Span = nodes[parent].Cells[channel,loadCase,step].Diameter*correctedViscosity;
nodes[parent].Cells[channel,loadCase,step].Height = (nodes[parent].Cells[channel,loadCase,step].Area+nodes[parent].Cells[channel,loadCase,step].Perimeter)/2d;
nodes[parent].Cells[channel,loadCase,step].Width = ComputeVelocity(settings.State.Pressure, nodes[parent].Cells[channel,loadCase,step].Height, gasCoefficient, settings.MediumType);
nodes[parent].Cells[channel,loadCase,step].Wavelength = ComputeVelocity(settings.State.Pressure, nodes[parent].Cells[channel,loadCase,step].Area, gasCoefficient, settings.MediumType);
nodes[parent].Cells[channel,loadCase,step].Damping = ComputeVelocity(settings.State.Pressure, nodes[parent].Cells[channel,loadCase,step].Perimeter, gasCoefficient, settings.MediumType);
nodes[parent].Cells[channel,loadCase,step].Slope = Ratio(nodes[parent].Cells[channel,loadCase,step].Diameter, nodes[parent].Cells[channel,loadCase,step].Radius, nodes[parent].Cells[channel,loadCase,step].Width);
nodes[parent].Cells[channel,loadCase,step].Stiffness = Ratio(nodes[parent].Cells[channel,loadCase,step].Diameter, nodes[parent].Cells[channel,loadCase,step].Radius, nodes[parent].Cells[channel,loadCase,step].Wavelength);
nodes[parent].Cells[channel,loadCase,step].Inertia = Ratio(nodes[parent].Cells[channel,loadCase,step].Diameter, nodes[parent].Cells[channel,loadCase,step].Radius, nodes[parent].Cells[channel,loadCase,step].Damping);
airMeanTemperature = nodes[parent].Cells[channel,loadCase,step].Momentum;
airRatio = ComputeReducedRatio(settings.State.Pressure, airMeanTemperature);
airResistance = Ratio(nodes[parent].Cells[channel,loadCase,step].Torque, ComputeAreaDifference(nodes[parent].Diameter/1000d, nodes[parent].Gamma/1000d, nodes[parent].Delta/1000d, nodes[parent].WallThickness/1000d), airRatio);
channelResult = ComputeChannelResult(nodes[parent].Dimension1/1000d, nodes[parent].Dimension2/1000d, nodes[parent].Diameter/1000d, nodes[parent].Gamma/1000d, nodes[parent].Delta/1000d, nodes[parent].SegmentLength, 0d, nodes[parent].WallThickness/1000d, nodes[parent].Conductivity, nodes[parent].Cells[channel,loadCase,step].Height, nodes[parent].Alpha, nodes[parent].Cells[channel,loadCase,step].Diameter, nodes[parent].Cells[channel,loadCase,step].Slope, gasCoefficient, step, ref heatTransfer, ref correctedViscosity, ref airResistance, ref airMeanTemperature, nodes[parent].Iota);
quarticFactor = CalculateQuarticCorrection(nodes[parent].Cells[channel,loadCase,step].Momentum);
nodes[parent].Cells[channel,loadCase,step].Impulse = PassThrough(nodes[parent].Cells[channel,loadCase,step].Momentum, nodes[parent].Cells[channel,loadCase,step].Area, nodes[parent].Cells[channel,loadCase,step].Perimeter, channelResult, nodes[parent].Cells[channel,loadCase,step].Diameter, correctedViscosity, nodes[parent].Cells[channel,loadCase,step].Torque, quarticFactor);
nodes[parent].Cells[channel,loadCase,step].Power = (nodes[parent].Cells[channel,loadCase,step].Impulse+nodes[parent].Cells[channel,loadCase,step].Momentum)/2d;
quarticFactor = CalculateQuarticCorrection(nodes[parent].Cells[channel,loadCase,step].Impulse);
nodes[parent].Cells[channel,loadCase,step].Heat = nodes[parent].Cells[channel,loadCase,step].Impulse*nodes[parent].Cells[channel,loadCase,step].Torque*quarticFactor;
nodes[parent].Cells[channel,loadCase,step].Enthalpy = nodes[parent].Cells[channel,loadCase,step].Torque*quarticFactor;
nodes[parent].Cells[channel,loadCase,step].Resistance = airResistance;
}
}
}
}
} while(pendingCount>0);
// For each appliance node, the Thickness values from the node down to the outlet are summed, and
// the largest such chain total is kept. For example, 2 at the appliance, 3 at a junction and 1 at
// the outlet give 6.
maxHeadLoss = 0d;
for (int node = 1; node<=nodeCount; node ++) {
if (nodes[node].ChannelIndex!=0) {
headLoss = 0d;
channelNumber = nodes[node].ChannelIndex;
headLoss = headLoss+nodes[node].Cells[channel,loadCase,step].Thickness;
nodeIndex = nodes[node].Kernel.Iterations;
while (nodeIndex!=0) {
headLoss = headLoss+nodes[nodeIndex].Cells[channel,loadCase,step].Thickness;
nodeIndex = nodes[nodeIndex].Kernel.Iterations;
}
if (headLoss>maxHeadLoss) {
maxHeadLoss = headLoss;
}
}
}
// The outlet node's gas outlet temperature and its air temperature on leaving toward the
// appliances become the chimney's gas inlet and air inlet for the section model below.
settings.State.PressureGrid[channel,loadCase,step] = nodes[outletNode].Cells[channel,loadCase,step].Perimeter;
settings.State.LiftGrid[channel,loadCase,step] = nodes[outletNode].Cells[channel,loadCase,step].Impulse;
settings.State.VolumeGrid[channel,loadCase,step] = maxHeadLoss;
// This refreshes the zone temperatures, but the section model then uses the base temperature as
// its surroundings at 504.
ambientTemperature = ComputeWeightedTemperature(step, Ambient.Index, settings.MediumType, Ambient.Height, Ambient.Depth, Ambient.Margin, Ambient.Padding, ref zoneTemperature1, ref zoneTemperature2, ref zoneTemperature3, ref zoneTemperature4, ref zoneTemperature5);
if (settings.BaseTemperature==0d) {
outletTemperature = 15d;
}
else {
outletTemperature = settings.BaseTemperature;
}
ambientRatio = ComputeReducedRatio(settings.State.Pressure, outletTemperature);
// Metric01 is copied from the state's temperature grid for this cell. It is the flow-side value
// that every Ratio and ComputeChannelResult call below takes.
Ambient.Detail.Cells[channel,loadCase,step].Metric01 = settings.State.TemperatureGrid[channel,loadCase,step];
// Balance is the flow area from Offset and Scale in millimetres (converted to metres) and Gain.
Ambient.Detail.Balance = ComputeFlowArea(Ambient.Offset/1000d, Ambient.Scale/1000d, Ambient.Gain);
// The gas and air temperatures are carried upward from section 1 to section 4, each section
// starting from the previous section's outlet.
sectionInletTemperature = settings.State.PressureGrid[channel,loadCase,step];
sectionAirTemperature = settings.State.LiftGrid[channel,loadCase,step];
ambientTemperature = outletTemperature;
Ambient.Detail.Cells[channel,loadCase,step].Metric38 = sectionAirTemperature;
// Metric36 is 0.9 times Metric01, the air-side counterpart passed to ComputeSectionResult and
// ComputeDepth.
Ambient.Detail.Cells[channel,loadCase,step].Metric36 = Ambient.Detail.Cells[channel,loadCase,step].Metric01*0.9;
for (int section = 1; section<=4; section ++) {
innerLength = 0d;
outerLength = 0d;
switch (section) {
case 4:
{
outerLength = Ambient.Padding;
sectionLength = outerLength;
break;
}
case 3:
{
innerLength = Ambient.Margin;
sectionLength = innerLength;
break;
}
case 2:
{
innerLength = Ambient.Depth;
sectionLength = innerLength;
break;
}
case 1:
{
innerLength = Ambient.Height;
sectionLength = innerLength;
break;
}
}
// A zero-length section leaves both carried temperatures unchanged.
if (sectionLength!=0d) {
inletVelocity = ComputeVelocity(settings.State.Pressure, sectionInletTemperature, gasCoefficient, settings.MediumType);
inletRatio = Ratio(Ambient.Detail.Cells[channel,loadCase,step].Metric01, Ambient.Detail.Balance, inletVelocity);
meanTemperature = sectionInletTemperature;
airMeanTemperature = sectionAirTemperature;
// Three fixed passes refine the section's mean gas temperature. Each pass blends the surroundings
// and the section inlet by the latest section result; there is no convergence test.
for (int pass = 1; pass<=3; pass ++) {
meanVelocity = ComputeVelocity(settings.State.Pressure, meanTemperature, gasCoefficient, settings.MediumType);
meanRatio = Ratio(Ambient.Detail.Cells[channel,loadCase,step].Metric01, Ambient.Detail.Balance, meanVelocity);
airRatio = ComputeReducedRatio(settings.State.Pressure, airMeanTemperature);
airResistance = Ratio(Ambient.Detail.Cells[channel,loadCase,step].Metric01*0.9, ComputeAreaDifference(Ambient.Offset/1000d, Ambient.Mass/1000d, Ambient.Speed/1000d, Ambient.Minimum/1000d), airRatio);
sectionResult = ComputeChannelResult(Ambient.Offset/1000d, 0d, Ambient.Offset/1000d, Ambient.Mass/1000d, Ambient.Speed/1000d, innerLength, outerLength, Ambient.Minimum/1000d, Ambient.Maximum, meanTemperature, Ambient.Bias, Ambient.Detail.Cells[channel,loadCase,step].Metric01, meanRatio, gasCoefficient, step, ref heatTransfer, ref correctedViscosity, ref airResistance, ref airMeanTemperature, Ambient.Torque);
sectionAirResult = ComputeSectionResult(Ambient.Offset/1000d, Ambient.Mass/1000d, Ambient.Speed/1000d, ComputePerimeter(Ambient.Mass/1000d, 0d), innerLength, outerLength, Ambient.Force/1000d, Ambient.Pulse, airMeanTemperature, Ambient.Bias, Ambient.Torque, Ambient.Detail.Cells[channel,loadCase,step].Metric36, airResistance, step, ref heatTransfer, ref quarticFactor);
meanTemperature = ComputeExponentialBlend(ambientTemperature, sectionInletTemperature, sectionResult);
}
// The section's gas outlet temperature combines the gas and air sides. ComputeDepth receives the
// current Metric38.
sectionOutletTemperature = ComputeDepth(sectionInletTemperature, ambientTemperature, Ambient.Detail.Cells[channel,loadCase,step].Metric01, Ambient.Detail.Cells[channel,loadCase,step].Metric36, sectionResult, sectionAirResult, Ambient.Detail.Cells[channel,loadCase,step].Metric38);
sectionAirOutlet = PassThrough(sectionAirTemperature, sectionInletTemperature, sectionOutletTemperature, sectionResult, Ambient.Detail.Cells[channel,loadCase,step].Metric01, correctedViscosity, Ambient.Detail.Cells[channel,loadCase,step].Metric36, quarticFactor);
// These outlets become the next section's inlets; after section 4 they are the chimney top values.
sectionInletTemperature = sectionOutletTemperature;
sectionAirTemperature = sectionAirOutlet;
}
// The top of the last section that has a length is the outlet, even when section 4 has none.
if (section==4) {
outletGasTemperature = sectionInletTemperature;
Ambient.Detail.Cells[channel,loadCase,step].Metric37 = sectionAirTemperature;
}
// Metric39 keeps the air resistance from section 1.
if (section==1) {
Ambient.Detail.Cells[channel,loadCase,step].Metric39 = airResistance;
}
}
// Outlet and mean properties use the chimney top temperature and the average of the chimney inlet
// and top.
outletVelocity = ComputeVelocity(settings.State.Pressure, outletGasTemperature, gasCoefficient, settings.MediumType);
outletRatio = Ratio(Ambient.Detail.Cells[channel,loadCase,step].Metric01, Ambient.Detail.Balance, outletVelocity);
meanTemperature = (settings.State.PressureGrid[channel,loadCase,step]+outletGasTemperature)/2d;
meanVelocity = ComputeVelocity(settings.State.Pressure, meanTemperature, gasCoefficient, settings.MediumType);
meanRatio = Ratio(Ambient.Detail.Cells[channel,loadCase,step].Metric01, Ambient.Detail.Balance, meanVelocity);
// Metric02 and Metric06 are the inlet and outlet read at 141 on the next pass.
Ambient.Detail.Cells[channel,loadCase,step].Metric02 = settings.State.PressureGrid[channel,loadCase,step];
Ambient.Detail.Cells[channel,loadCase,step].Metric10 = meanTemperature;
Ambient.Detail.Cells[channel,loadCase,step].Metric06 = outletGasTemperature;
Ambient.Detail.Cells[channel,loadCase,step].Metric03 = inletVelocity;
Ambient.Detail.Cells[channel,loadCase,step].Metric07 = outletVelocity;
Ambient.Detail.Cells[channel,loadCase,step].Metric11 = meanVelocity;
Ambient.Detail.Cells[channel,loadCase,step].Metric05 = inletRatio;
Ambient.Detail.Cells[channel,loadCase,step].Metric09 = outletRatio;
Ambient.Detail.Cells[channel,loadCase,step].Metric13 = meanRatio;
// Metric04, Metric12 and Metric08 are Metric01 times the ComputeVelocity results at the inlet,
// mean and outlet temperatures.
Ambient.Detail.Cells[channel,loadCase,step].Metric04 = Ambient.Detail.Cells[channel,loadCase,step].Metric01*inletVelocity;
Ambient.Detail.Cells[channel,loadCase,step].Metric12 = Ambient.Detail.Cells[channel,loadCase,step].Metric01*meanVelocity;
Ambient.Detail.Cells[channel,loadCase,step].Metric08 = Ambient.Detail.Cells[channel,loadCase,step].Metric01*outletVelocity;
// The pass converges when Metric37 is within 1 of the base temperature, for example 15.6 against
// 15. Mode 3 always stops after one pass.
if (Abs(Ambient.Detail.Cells[channel,loadCase,step].Metric37-outletTemperature)<1d||settings.OperatingMode==3) {
break;
}
}
// The -999999 start lets the first appliance node always become the maximum. If no node has a
// channel, the grids receive -999999 and channel 0.
maxPathValue = -999999d;
maxLoad = -999999d;
for (int node = 1; node<=nodeCount; node ++) {
if (nodes[node].ChannelIndex!=0) {
// A path starts from its channel's stored primary or secondary loss when StateMode is 0. Otherwise
// it starts from an effective ratio of the node's Diameter, the channel's Diameter and the node's
// inlet-temperature Wavelength. pathBase keeps this start value.
if (loadCase==1) {
if (Channels[nodes[node].ChannelIndex].StateMode==0) {
pathValue = Channels[nodes[node].ChannelIndex].PrimaryLoss;
pathBase = Channels[nodes[node].ChannelIndex].PrimaryLoss;
}
else {
pathValue = ComputeEffectiveRatio(nodes[node].Cells[channel,loadCase,step].Diameter, Channels[nodes[node].ChannelIndex].Diameter, nodes[node].Cells[channel,loadCase,step].Wavelength);
pathBase = ComputeEffectiveRatio(nodes[node].Cells[channel,loadCase,step].Diameter, Channels[nodes[node].ChannelIndex].Diameter, nodes[node].Cells[channel,loadCase,step].Wavelength);
}
}
else {
if (Channels[nodes[node].ChannelIndex].StateMode==0) {
pathValue = Channels[nodes[node].ChannelIndex].SecondaryLoss;
pathBase = Channels[nodes[node].ChannelIndex].SecondaryLoss;
}
else {
pathValue = ComputeEffectiveRatio(nodes[node].Cells[channel,loadCase,step].Diameter, Channels[nodes[node].ChannelIndex].Diameter, nodes[node].Cells[channel,loadCase,step].Wavelength);
pathBase = ComputeEffectiveRatio(nodes[node].Cells[channel,loadCase,step].Diameter, Channels[nodes[node].ChannelIndex].Diameter, nodes[node].Cells[channel,loadCase,step].Wavelength);
}
}
channelNumber = nodes[node].ChannelIndex;
// Each node's Offset is its branch head. includeDetails is false and both branch values are zero
// here.
nodes[node].Cells[channel,loadCase,step].Offset = ComputeBranchHead(nodes, node, channel, loadCase, step, includeDetails, branchValue1, branchValue2, ref branchOutput, true);
// Mode 3 clears the load values; other modes compute the load and its resistance, admittance and
// permeance together.
if (settings.OperatingMode==3) {
nodes[node].Cells[channel,loadCase,step].Reluctance = 0d;
nodes[node].Cells[channel,loadCase,step].Resistance = 0d;
nodes[node].Cells[channel,loadCase,step].Admittance = 0d;
nodes[node].Cells[channel,loadCase,step].Permeance = 0d;
}
else {
nodes[node].Cells[channel,loadCase,step].Reluctance = ComputeTotalLoad(nodes, node, channel, loadCase, step, includeDetails, branchValue1, branchValue2, ref branchOutput, ref admittance, ref permeance, ref airResistance);
nodes[node].Cells[channel,loadCase,step].Resistance = airResistance;
nodes[node].Cells[channel,loadCase,step].Admittance = admittance;
nodes[node].Cells[channel,loadCase,step].Permeance = permeance;
}
pathValue = pathValue+nodes[node].Cells[channel,loadCase,step].Offset;
load = nodes[node].Cells[channel,loadCase,step].Reluctance;
// The walk goes down the chain to the outlet, adding each node's Offset to the path value and its
// Reluctance to the load.
nodeIndex = nodes[node].Kernel.Iterations;
while (nodeIndex!=0) {
nodes[nodeIndex].Cells[channel,loadCase,step].Offset = ComputeBranchHead(nodes, nodeIndex, channel, loadCase, step, includeDetails, branchValue1, branchValue2, ref branchOutput, true);
if (settings.OperatingMode==3) {
nodes[nodeIndex].Cells[channel,loadCase,step].Reluctance = 0d;
nodes[nodeIndex].Cells[channel,loadCase,step].Resistance = 0d;
nodes[nodeIndex].Cells[channel,loadCase,step].Admittance = 0d;
nodes[nodeIndex].Cells[channel,loadCase,step].Permeance = 0d;
}
else {
nodes[nodeIndex].Cells[channel,loadCase,step].Reluctance = ComputeTotalLoad(nodes, nodeIndex, channel, loadCase, step, includeDetails, branchValue1, branchValue2, ref branchOutput, ref admittance, ref permeance, ref airResistance);
nodes[nodeIndex].Cells[channel,loadCase,step].Resistance = airResistance;
nodes[nodeIndex].Cells[channel,loadCase,step].Admittance = admittance;
nodes[nodeIndex].Cells[channel,loadCase,step].Permeance = permeance;
}
pathValue = pathValue+nodes[nodeIndex].Cells[channel,loadCase,step].Offset;
load = load+nodes[nodeIndex].Cells[channel,loadCase,step].Reluctance;
nodeIndex = nodes[nodeIndex].Kernel.Iterations;
}
// Only a full run over every channel stores the per-channel path value and load in parameter set
// 0: Kappa and Mu for load case 1, and Iota and Lambda otherwise.
if (channel==0) {
if (loadCase==1) {
Channels[channelNumber].Parameters[channel].Kappa = pathValue;
Channels[channelNumber].Parameters[channel].Mu = load;
}
else {
Channels[channelNumber].Parameters[channel].Iota = pathValue;
Channels[channelNumber].Parameters[channel].Lambda = load;
}
}
// The path maximum and the load maximum are tracked separately, so they can come from different
// appliances. maxPathBase always belongs to the path that gave maxPathValue.
if (pathValue>maxPathValue) {
maxPathValue = pathValue;
maxChannel = channelNumber;
maxPathBase = pathBase;
}
if (load>maxLoad) {
maxLoad = load;
}
}
}
settings.State.DensityGrid[channel,loadCase,step] = maxPathValue;
if (settings.OperatingMode==3) {
// In mode 3 every Reluctance above is zero, so the drag is the limit alone.
settings.State.DragGrid[channel,loadCase,step] = ResolveLimit(channel, loadCase, step, settings.ReferenceTemperature);
}
else {
settings.State.DragGrid[channel,loadCase,step] = maxLoad+ResolveLimit(channel, loadCase, step, settings.ReferenceTemperature);
}
settings.State.CountGrid[channel,loadCase,step] = maxChannel;
settings.State.FluxGrid[channel,loadCase,step] = maxPathBase;
branchOutput = 0d;
// reachOutflow is computed from the chimney gas properties of the last pass. branchOutput is
// passed as zero.
reachOutflow = ComputeReachOutflow(includeDetails, loadCase, channel, step, totalLength, Ambient.Detail.Cells[channel,loadCase,step].Metric01, meanTemperature, meanVelocity, meanRatio, inletVelocity, inletRatio, outletVelocity, outletRatio, branchOutput, ref outflowDetail, ref outflowRatio);
// Air properties are taken at the mean of the top air inlet (Metric37) and the air leaving at the
// bottom (Metric38), and at each end separately.
airMeanTemperature = (Ambient.Detail.Cells[channel,loadCase,step].Metric37+Ambient.Detail.Cells[channel,loadCase,step].Metric38)/2d;
airRatio = ComputeReducedRatio(settings.State.Pressure, airMeanTemperature);
airResistance = Ratio(Ambient.Detail.Cells[channel,loadCase,step].Metric01*0.9, ComputeAreaDifference(Ambient.Offset/1000d, Ambient.Mass/1000d, Ambient.Speed/1000d, Ambient.Minimum/1000d), airRatio);
outletAirRatio = ComputeReducedRatio(settings.State.Pressure, Ambient.Detail.Cells[channel,loadCase,step].Metric37);
outletAirResistance = Ratio(Ambient.Detail.Cells[channel,loadCase,step].Metric01*0.9, ComputeAreaDifference(Ambient.Offset/1000d, Ambient.Mass/1000d, Ambient.Speed/1000d, Ambient.Minimum/1000d), outletAirRatio);
inletAirRatio = ComputeReducedRatio(settings.State.Pressure, Ambient.Detail.Cells[channel,loadCase,step].Metric38);
inletAirResistance = Ratio(Ambient.Detail.Cells[channel,loadCase,step].Metric01*0.9, ComputeAreaDifference(Ambient.Offset/1000d, Ambient.Mass/1000d, Ambient.Speed/1000d, Ambient.Minimum/1000d), inletAirRatio);
// Mode 2 has fixed air temperatures, so it contributes no air-side loss.
if (settings.OperatingMode==2) {
resistanceLoss = 0d;
}
else {
resistanceLoss = ComputeReachOutflowAlt(includeDetails, loadCase, channel, step, totalLength, Ambient.Detail.Cells[channel,loadCase,step].Metric36, airMeanTemperature, airRatio, airResistance, outletAirRatio, outletAirResistance, inletAirRatio, inletAirResistance, branchOutput, ref outflowDetail, ref outflowRatio);
}
// The best path is only evaluated on step 1.
if (step==1) {
ComputeBestPath(channel, loadCase, step, includeDetails, meanVelocity, meanRatio, outflowRatio, ref branchOutput);
}
// pathDifference is the worst path's summed branch heads. For example, a base of 10 with offsets
// of 3 and 2 gives a path value of 15 and a difference of 5.
pathDifference = settings.State.DensityGrid[channel,loadCase,step]-settings.State.FluxGrid[channel,loadCase,step];
// The total resistance loss adds the drag grid value, which is the largest load plus the limit.
resistanceLoss = resistanceLoss+settings.State.DragGrid[channel,loadCase,step];
stateHumidity = settings.State.Humidity;
// netDraft and requiredTotal are kept for the Gain result regardless of the pressure mode.
netDraft = hydrostaticHead-reachOutflow;
requiredTotal = stateHumidity+pathDifference+resistanceLoss;
// PressureMode 0 balances draft. Only availableDraft and requiredDraft are set there, and the
// pressure values stay zero; the other mode sets the reverse.
if (settings.PressureMode==0) {
draftLimit = Abs(settings.State.Weights[loadCase]);
availableDraft = hydrostaticHead-reachOutflow-draftMargin;
requiredDraft = draftLimit+pathDifference+resistanceLoss;
}
else {
// In pressure mode, the demand is the outflow minus the hydrostatic head, plus the losses.
requiredPressure = reachOutflow-hydrostaticHead+draftMargin;
draftLimit = requiredPressure+resistanceLoss+pathDifference;
// The demand is clamped to between 0 and the magnitude of this load case's weight. For example, a
// weight of -50 with a requiredPressure of 45, a resistance of 10 and a difference of 5 gives 60,
// clamped to 50. That leaves an availablePressure of 35, which is 10 short of 45.
if (draftLimit>Abs(settings.State.Weights[loadCase])) {
draftLimit = Abs(settings.State.Weights[loadCase]);
}
else if (draftLimit<0d) {
draftLimit = 0d;
}
// The clamped value is stored per load case in the state's Offsets.
settings.State.Offsets[loadCase] = draftLimit;
availablePressure = Abs(draftLimit)-resistanceLoss-pathDifference;
// A pressure limit of zero is read as not set, and 200 is used.
if (settings.PressureLimit==0d) {
pressureLimit = 200d;
}
else {
pressureLimit = settings.PressureLimit;
}
// A shortfall of at most 0.0001 is treated as exact, so rounding does not report a deficit.
if (availablePressure-requiredPressure<0d&&availablePressure-requiredPressure>=-0.0001) {
availablePressure = requiredPressure;
}
}
// This refreshes the zone temperatures; zoneTemperature1 is used for the wall temperature at 743.
ambientTemperature = ComputeWeightedTemperature(step, Ambient.Index, settings.MediumType, Ambient.Height, Ambient.Depth, Ambient.Margin, Ambient.Padding, ref zoneTemperature1, ref zoneTemperature2, ref zoneTemperature3, ref zoneTemperature4, ref zoneTemperature5);
innerLength = Ambient.Height+Ambient.Depth+Ambient.Margin;
outerLength = Ambient.Padding;
totalLength = innerLength+outerLength;
// weightedPhase is the length-weighted mix of Phase over the first three sections and Angle over
// Padding. For example, inner 6, outer 2, Phase 1 and Angle 0.5 give (6 + 1) / 8 = 0.875. A zero
// total length gives 0.
if (totalLength==0d) {
weightedPhase = 0d;
}
else {
weightedPhase = (Ambient.Phase*innerLength+Ambient.Angle*outerLength)/totalLength;
}
// Three fixed passes refine the mean gas temperature for the whole chimney, starting from the
// value set at 566. Each pass blends the surroundings and sectionInletTemperature by the new flow
// rate.
for (int pass = 1; pass<=3; pass ++) {
meanVelocity = ComputeVelocity(settings.State.Pressure, meanTemperature, gasCoefficient, settings.MediumType);
meanRatio = Ratio(Ambient.Detail.Cells[channel,loadCase,step].Metric01, Ambient.Detail.Balance, meanVelocity);
flowRate = ComputeFlowRate(Ambient.Offset/1000d, 0d, Ambient.Offset/1000d, Ambient.Minimum/1000d, Ambient.Maximum, Ambient.Start/1000d, Ambient.Finish, Ambient.Step/1000d, Ambient.Width, meanTemperature, Ambient.Bias, innerLength, outerLength, Ambient.Radius, Ambient.Detail.Cells[channel,loadCase,step].Metric01, meanRatio, gasCoefficient, step, weightedPhase, ref heatTransfer);
meanTemperature = ComputeExponentialBlend(ambientTemperature, sectionInletTemperature, flowRate);
}
// The final gas temperature uses an exponential decay from sectionInletTemperature as it stands
// after the section loop, toward the ambient temperature, using the flow rate from the last pass.
outletGasTemperature = ComputeExponentialDecay(ambientTemperature, sectionInletTemperature, flowRate);
outletVelocity = ComputeVelocity(settings.State.Pressure, outletGasTemperature, gasCoefficient, settings.MediumType);
outletRatio = Ratio(Ambient.Detail.Cells[channel,loadCase,step].Metric01, Ambient.Detail.Balance, outletVelocity);
combinedFactor = ComputeCombinedFactor(innerLength, outerLength);
// The overall coefficient adds three series terms and inverts the sum: the inner transfer, Minimum
// in metres over Maximum, and Offset over (Offset plus twice Minimum) times the combined length
// factor.
overallCoefficient = 1d/(1d/heatTransfer+Ambient.Minimum/1000d/Ambient.Maximum+Ambient.Offset/1000d/((Ambient.Offset+2d*Ambient.Minimum)/1000d*combinedFactor));
// The wall temperature drops from the gas temperature by the share overallCoefficient/heatTransfer
// of the gas-to-zone difference. For example, gas at 100, zone 1 at 0 and a share of 0.2 give 80.
// The conversion to kelvin and back keeps differences unchanged.
wallTemperature = KelvinToCelsius(CelsiusToKelvin(outletGasTemperature)-overallCoefficient/heatTransfer*(CelsiusToKelvin(outletGasTemperature)-CelsiusToKelvin(zoneTemperature1)));
// This returns one saturation temperature and gives a second one in kelvin through ref. Metric32
// and FirstLevel store the returned value, and Metric31 and SecondLevel store the converted ref
// value.
saturationTemperature = ComputeSaturationTemperature(settings.MediumType, gasCoefficient, settings.State.Pressure, ref saturationKelvin);
// These are surface areas of the form pi times the diameter times the length, with the diameter
// taken from millimetres to metres.
Ambient.Detail.TotalCost = 3.141592653589793*(Ambient.Offset/1000d)*Ambient.Height;
Ambient.Detail.TotalRevenue = 3.141592653589793*(Ambient.Offset/1000d)*Ambient.Depth;
Ambient.Detail.NetCashFlow = 3.141592653589793*(Ambient.Offset/1000d)*Ambient.Padding;
Ambient.Detail.Margin = 3.141592653589793*(Ambient.Offset/1000d)*Ambient.Margin;
// The zone temperatures are stored in Metric18 to Metric22, in zone order.
Ambient.Detail.Cells[channel,loadCase,step].Metric19 = zoneTemperature2;
Ambient.Detail.Cells[channel,loadCase,step].Metric20 = zoneTemperature3;
Ambient.Detail.Cells[channel,loadCase,step].Metric21 = zoneTemperature4;
Ambient.Detail.Cells[channel,loadCase,step].Metric18 = zoneTemperature1;
Ambient.Detail.Cells[channel,loadCase,step].Metric22 = zoneTemperature5;
Ambient.Detail.Cells[channel,loadCase,step].Metric30 = outletGasTemperature;
Ambient.Detail.Cells[channel,loadCase,step].Metric31 = KelvinToCelsius(saturationKelvin);
Ambient.Detail.Cells[channel,loadCase,step].Metric32 = saturationTemperature;
// These metrics record the draft and pressure balance terms, so the results in cells below can be
// derived from them.
Ambient.Detail.Cells[channel,loadCase,step].Metric15 = hydrostaticHead;
Ambient.Detail.Cells[channel,loadCase,step].Metric14 = outflowDetail;
Ambient.Detail.Cells[channel,loadCase,step].Metric16 = availableDraft;
Ambient.Detail.Cells[channel,loadCase,step].Metric17 = requiredDraft;
Ambient.Detail.Cells[channel,loadCase,step].Metric25 = requiredPressure;
Ambient.Detail.Cells[channel,loadCase,step].Metric26 = availablePressure;
Ambient.Detail.Cells[channel,loadCase,step].Metric27 = pressureLimit;
Ambient.Detail.Cells[channel,loadCase,step].Metric28 = resistanceLoss;
Ambient.Detail.Cells[channel,loadCase,step].Metric29 = pathDifference;
Ambient.Detail.Cells[channel,loadCase,step].Metric24 = reachOutflow;
Ambient.Detail.Cells[channel,loadCase,step].Metric34 = netDraft;
Ambient.Detail.Cells[channel,loadCase,step].Metric35 = requiredTotal;
Ambient.Detail.FirstLevel = saturationTemperature;
Ambient.Detail.SecondLevel = KelvinToCelsius(saturationKelvin);
Ambient.Detail.Cells[channel,loadCase,step].Metric23 = wallTemperature;
// Minimum is available minus required draft, Maximum is available draft minus resistance loss, and
// Gain is requiredTotal minus netDraft.
cells[channel,loadCase,step].Minimum = Ambient.Detail.Cells[channel,loadCase,step].Metric16-Ambient.Detail.Cells[channel,loadCase,step].Metric17;
cells[channel,loadCase,step].Maximum = Ambient.Detail.Cells[channel,loadCase,step].Metric16-Ambient.Detail.Cells[channel,loadCase,step].Metric28;
cells[channel,loadCase,step].Gain = Ambient.Detail.Cells[channel,loadCase,step].Metric35-Ambient.Detail.Cells[channel,loadCase,step].Metric34;
// Both branches give availablePressure minus requiredPressure, so Scale is negative only when
// there is a shortfall.
if (Ambient.Detail.Cells[channel,loadCase,step].Metric26>Ambient.Detail.Cells[channel,loadCase,step].Metric25) {
cells[channel,loadCase,step].Scale = Abs(Ambient.Detail.Cells[channel,loadCase,step].Metric26-Ambient.Detail.Cells[channel,loadCase,step].Metric25);
}
else {
cells[channel,loadCase,step].Scale = Ambient.Detail.Cells[channel,loadCase,step].Metric26-Ambient.Detail.Cells[channel,loadCase,step].Metric25;
}
// A shortfall of at most 0.0001 is reported as zero.
if (cells[channel,loadCase,step].Scale<0d&&cells[channel,loadCase,step].Scale>=-0.0001) {
cells[channel,loadCase,step].Scale = 0d;
}
// Offset is the margin of the pressure limit over the required pressure. Weight also subtracts the
// path difference.
cells[channel,loadCase,step].Offset = Ambient.Detail.Cells[channel,loadCase,step].Metric27-Ambient.Detail.Cells[channel,loadCase,step].Metric25;
cells[channel,loadCase,step].Weight = Ambient.Detail.Cells[channel,loadCase,step].Metric27-(Ambient.Detail.Cells[channel,loadCase,step].Metric25+Ambient.Detail.Cells[channel,loadCase,step].Metric29);
// Bias is the margin of the wall temperature above saturation, and a negative value means the wall
// is below it.
cells[channel,loadCase,step].Bias = wallTemperature-saturationTemperature;
// A wall below saturation is only reported as 0 for load case 1 at steps other than 1.
if (wallTemperature>=saturationTemperature||step==1||loadCase==2) {
result = 1;
}
else {
result = 0;
}
return result;
}
}
