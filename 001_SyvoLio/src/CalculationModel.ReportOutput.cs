/*
 * Builds an XML report of current settings, channels, per-case grid and node values, detail
 * results and cell results. BuildReportXml streams elements through an XmlWriter into a
 * StringBuilder, then parses that text back into an XElement, which it returns. One value,
 * lastPhase, is derived from the channel count at the start and bounds every phase loop after the
 * channel section. Alongside it sit thin Math wrappers, a kind-to-category mapping, a name lookup
 * over XML elements and a copy of node round counts. The nested Cell and DetailBlock types hold
 * plain doubles behind get/set properties.
 */
using System;
internal partial class CalculationModel
{
	/// <summary>
	/// The root element holds, in this order: a state block, a channel/case block, a grid block
	/// with per-node cells, a detail block, a cell-results block and a final text element. Each
	/// WriteStartElement is paired with a WriteEndElement. The extra brace blocks only indent the
	/// code to mirror that nesting, so moving a call across a brace changes which element a value
	/// ends up in.
	/// </summary>
	private System.Xml.Linq.XElement BuildReportXml()
	{
		System.Text.StringBuilder builder = new System.Text.StringBuilder();
		// The writer buffers into builder, so builder may hold incomplete text until the Flush
		// near the end and must not be read before that call.
		System.Xml.XmlWriter writer = System.Xml.XmlWriter.Create(builder);
		// lastPhase bounds every phase loop after the channel section. For example, ChannelCount 3
		// gives phases 0 to 3, so 4 phases × 2 sides = 8 case elements per section. ChannelCount 2
		// gives phases 0 to 2, which is 6 case elements. ChannelCount 1 is folded to 0, giving
		// phase 0 only and 2 case elements, and ChannelCount 0 also yields phase 0 only.
		int lastPhase = settings.ChannelCount;
		if (lastPhase == 1)
		{
			lastPhase = 0;
		}
		
		writer.WriteStartElement(Strings.Lookup(22872));
		{
			// Ten scalars from settings.State, each passed through FormatDouble, in a fixed order.
			writer.WriteStartElement(Strings.Lookup(22859));
			{
				writer.WriteElementString(Strings.Lookup(22969), FormatDouble(settings.State.Pressure));
				writer.WriteElementString(Strings.Lookup(22948), FormatDouble(settings.State.Temperature));
				writer.WriteElementString(Strings.Lookup(22947), FormatDouble(settings.State.Density));
				writer.WriteElementString(Strings.Lookup(22938), FormatDouble(settings.State.Velocity));
				writer.WriteElementString(Strings.Lookup(23025), FormatDouble(settings.State.Energy));
				writer.WriteElementString(Strings.Lookup(22992), FormatDouble(settings.State.Charge));
				writer.WriteElementString(Strings.Lookup(22979), FormatDouble(settings.State.Mass));
				writer.WriteElementString(Strings.Lookup(23090), FormatDouble(settings.State.Drag));
				writer.WriteElementString(Strings.Lookup(23098), FormatDouble(settings.State.Flux));
				writer.WriteElementString(Strings.Lookup(23074), FormatDouble(settings.State.Lift));
			}
			writer.WriteEndElement();
			
			// The channel element name is reused inside the case entries below and in the
			// cell-results section, so a channel element is identified by its index child rather
			// than by its position.
			writer.WriteStartElement(Strings.Lookup(23086));
			{
				// Channels is read from 1 to ChannelCount inclusive, so slot 0 is never read here,
				// and a ChannelCount of 0 writes no channel elements at all. Each channel gets two
				// sub-elements built from Parameters[0] plus the nominal and reduced temperature
				// values.
				for (int channel = 1; channel <= settings.ChannelCount; channel++)
				{
					writer.WriteStartElement(Strings.Lookup(23065));
					{
						writer.WriteElementString(Strings.Lookup(23052), channel.ToString());
						
						writer.WriteStartElement(Strings.Lookup(23166));
						{
							writer.WriteElementString(Strings.Lookup(23147), FormatDouble(Channels[channel].Parameters[0].Alpha));
							writer.WriteElementString(Strings.Lookup(21597), FormatDouble(Channels[channel].Parameters[0].Gamma));
							writer.WriteElementString(Strings.Lookup(21625), FormatDouble(Channels[channel].TemperatureNominal));
							
							// The three extra children appear only when StateMode is exactly 1.
							// Any other mode leaves this sub-element with three children.
							if (Channels[channel].StateMode == 1)
							{
								writer.WriteElementString(Strings.Lookup(23135), FormatDouble(Channels[channel].Parameters[0].Xi));
								writer.WriteElementString(Strings.Lookup(21752), FormatDouble(Channels[channel].Parameters[0].Omicron));
								writer.WriteElementString(Strings.Lookup(23129), FormatDouble(Channels[channel].AuxiliaryValue));
							}
						}
						writer.WriteEndElement();
						
						// The second sub-element reuses the first two child names of the first
						// sub-element but fills them from Beta and Delta, so readers must tell the
						// two apart by their parent element name.
						writer.WriteStartElement(Strings.Lookup(23108));
						{
							writer.WriteElementString(Strings.Lookup(23147), FormatDouble(Channels[channel].Parameters[0].Beta));
							writer.WriteElementString(Strings.Lookup(21597), FormatDouble(Channels[channel].Parameters[0].Delta));
							writer.WriteElementString(Strings.Lookup(21625), FormatDouble(Channels[channel].TemperatureReduced));
						}
						writer.WriteEndElement();
					}
					writer.WriteEndElement();
				}
				
				// This case list is fixed to phase 0 whatever lastPhase is. It therefore always
				// holds exactly two case elements, with indices 0 and 1, one per side.
				int caseIndex = 0;
				for (int phase = 0; phase <= 0; phase++)
				{
					for (int side = 1; side <= 2; side++)
					{
						// Each case element carries its running index first, then the label from
						// FormatChannelLabel for the same phase and side, then one entry per
						// channel.
						writer.WriteStartElement(Strings.Lookup(23217));
						{
							writer.WriteElementString(Strings.Lookup(23204), caseIndex.ToString());
							caseIndex++;
							
							writer.WriteElementString(Strings.Lookup(23209), FormatChannelLabel(phase, side));
							
							for (int channel = 1; channel <= settings.ChannelCount; channel++)
							{
								writer.WriteStartElement(Strings.Lookup(23065));
								{
									writer.WriteElementString(Strings.Lookup(23052), channel.ToString());
									
									// Side 1 reads Epsilon and BiasTerms[1], and side 2 reads Zeta
									// and BiasTerms[2], so BiasTerms needs at least three slots,
									// with slots 1 and 2 filled.
									if (side == 1)
									{
										writer.WriteElementString(Strings.Lookup(23175), FormatDouble(Channels[channel].Parameters[phase].Epsilon));
										writer.WriteElementString(Strings.Lookup(23283), FormatDouble(Channels[channel].Parameters[phase].BiasTerms[1]));
									}
									else
									{
										writer.WriteElementString(Strings.Lookup(23175), FormatDouble(Channels[channel].Parameters[phase].Zeta));
										writer.WriteElementString(Strings.Lookup(23283), FormatDouble(Channels[channel].Parameters[phase].BiasTerms[2]));
									}
								}
								writer.WriteEndElement();
							}
						}
						writer.WriteEndElement();
					}
				}
			}
			writer.WriteEndElement();
			
			writer.WriteStartElement(Strings.Lookup(23294));
			{
				// Each section keeps its own case counter starting at 0, so indices are local to a
				// section. Phase p and side s get index 2p + s − 1; with lastPhase 2 the indices
				// run from 0 to 5, and phase 1, side 2 is index 3.
				int gridIndex = 0;
				for (int phase = 0; phase <= lastPhase; phase++)
				{
					for (int side = 1; side <= 2; side++)
					{
						writer.WriteStartElement(Strings.Lookup(23217));
						{
							writer.WriteElementString(Strings.Lookup(23204), gridIndex.ToString());
							gridIndex++;
							
							writer.WriteElementString(Strings.Lookup(23209), FormatChannelLabel(phase, side));
							// Only level 1 of each grid is written, because the third index is
							// fixed at 1.
							writer.WriteElementString(Strings.Lookup(23270), FormatDouble(settings.State.VolumeGrid[phase, side, 1]));
							writer.WriteElementString(Strings.Lookup(23253), FormatDouble(settings.State.DensityGrid[phase, side, 1]));
							writer.WriteElementString(Strings.Lookup(23234), FormatDouble(settings.State.VelocityGrid[phase, side, 1]));
							writer.WriteElementString(Strings.Lookup(23243), FormatDouble(settings.State.EnergyGrid[phase, side, 1]));
						}
						writer.WriteEndElement();
					}
				}
				
				writer.WriteStartElement(Strings.Lookup(23344));
				{
					// nodes is read from 1 to nodeCount inclusive, in the same way as Channels; a
					// nodeCount of 0 leaves the node list element empty.
					for (int node = 1; node <= nodeCount; node++)
					{
						// The counter is reset for each node, so every node element numbers its
						// cases from 0 again, unlike the section counters, which run once per
						// section.
						int nodeCaseIndex = 0;
						
						writer.WriteStartElement(Strings.Lookup(23340));
						{
							// The name is written as text; XmlWriter escapes markup characters in
							// it, so the parse at the end still succeeds.
							writer.WriteElementString(Strings.Lookup(21769), nodes[node].Name);
							for (int phase = 0; phase <= lastPhase; phase++)
							{
								for (int side = 1; side <= 2; side++)
								{
									writer.WriteStartElement(Strings.Lookup(23217));
									{
										writer.WriteElementString(Strings.Lookup(23204), nodeCaseIndex.ToString());
										nodeCaseIndex++;
										
										writer.WriteElementString(Strings.Lookup(23209), FormatChannelLabel(phase, side));
										// The first child here reuses the element name of the
										// first metric in the detail section, and each value comes
										// from level 1 of the node's cell for this phase and side.
										writer.WriteElementString(Strings.Lookup(23316), FormatDouble(nodes[node].Cells[phase, side, 1].Diameter));
										writer.WriteElementString(Strings.Lookup(23303), FormatDouble(nodes[node].Cells[phase, side, 1].Area));
										writer.WriteElementString(Strings.Lookup(23307), FormatDouble(nodes[node].Cells[phase, side, 1].Perimeter));
										writer.WriteElementString(Strings.Lookup(23423), FormatDouble(nodes[node].Cells[phase, side, 1].Thickness));
										writer.WriteElementString(Strings.Lookup(23394), FormatDouble(nodes[node].Cells[phase, side, 1].Slope));
										writer.WriteElementString(Strings.Lookup(23402), FormatDouble(nodes[node].Cells[phase, side, 1].Offset));
									}
									writer.WriteEndElement();
								}
							}
						}
						writer.WriteEndElement();
					}
				}
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
			
			writer.WriteStartElement(Strings.Lookup(23382));
			{
				// Six totals from Ambient.Detail are written once, before the per-case list of
				// this section.
				writer.WriteElementString(Strings.Lookup(23367), FormatDouble(Ambient.Detail.TotalCost));
				writer.WriteElementString(Strings.Lookup(23363), FormatDouble(Ambient.Detail.TotalRevenue));
				writer.WriteElementString(Strings.Lookup(23375), FormatDouble(Ambient.Detail.NetCashFlow));
				writer.WriteElementString(Strings.Lookup(23371), FormatDouble(Ambient.Detail.Margin));
				writer.WriteElementString(Strings.Lookup(23479), FormatDouble(Ambient.Detail.FirstLevel));
				writer.WriteElementString(Strings.Lookup(23474), FormatDouble(Ambient.Detail.SecondLevel));
				int detailIndex = 0;
				
				for (int phase = 0; phase <= lastPhase; phase++)
				{
					for (int side = 1; side <= 2; side++)
					{
						writer.WriteStartElement(Strings.Lookup(23217));
						{
							writer.WriteElementString(Strings.Lookup(23204), detailIndex.ToString());
							detailIndex++;
							
							writer.WriteElementString(Strings.Lookup(23209), FormatChannelLabel(phase, side));
							
							// level picks the element name and the extra children that follow the
							// thirteen shared ones. Level 1 adds up to five, seven or eight more
							// depending on mode and humidity, and level 2 adds eight different
							// values.
							for (int level = 1; level <= 2; level++)
							{
								switch (level)
								{
									case 1:
										writer.WriteStartElement(Strings.Lookup(23473));
										break;
									case 2:
										writer.WriteStartElement(Strings.Lookup(23471));
										break;
									default:
										// The loop yields only 1 and 2, so this throw is reached
										// only if the loop bounds change without a matching case.
										throw new Exception(Strings.Lookup(23448));
								}
								
								{
									writer.WriteElementString(Strings.Lookup(23316), FormatDouble(Ambient.Detail.Cells[phase, side, level].Metric01));
									writer.WriteElementString(Strings.Lookup(23541), FormatDouble(Ambient.Detail.Cells[phase, side, level].Metric02));
									writer.WriteElementString(Strings.Lookup(23520), FormatDouble(Ambient.Detail.Cells[phase, side, level].Metric03));
									writer.WriteElementString(Strings.Lookup(23515), FormatDouble(Ambient.Detail.Cells[phase, side, level].Metric04));
									writer.WriteElementString(Strings.Lookup(23602), FormatDouble(Ambient.Detail.Cells[phase, side, level].Metric05));
									writer.WriteElementString(Strings.Lookup(23589), FormatDouble(Ambient.Detail.Cells[phase, side, level].Metric06));
									writer.WriteElementString(Strings.Lookup(23568), FormatDouble(Ambient.Detail.Cells[phase, side, level].Metric07));
									writer.WriteElementString(Strings.Lookup(23563), FormatDouble(Ambient.Detail.Cells[phase, side, level].Metric08));
									writer.WriteElementString(Strings.Lookup(23650), FormatDouble(Ambient.Detail.Cells[phase, side, level].Metric09));
									writer.WriteElementString(Strings.Lookup(23637), FormatDouble(Ambient.Detail.Cells[phase, side, level].Metric10));
									writer.WriteElementString(Strings.Lookup(23617), FormatDouble(Ambient.Detail.Cells[phase, side, level].Metric11));
									writer.WriteElementString(Strings.Lookup(23739), FormatDouble(Ambient.Detail.Cells[phase, side, level].Metric12));
									writer.WriteElementString(Strings.Lookup(23701), FormatDouble(Ambient.Detail.Cells[phase, side, level].Metric13));
									
									switch (level)
									{
										case 1:
											writer.WriteElementString(Strings.Lookup(23685), FormatDouble(Ambient.Detail.Cells[phase, side, level].Metric14));
											writer.WriteElementString(Strings.Lookup(23680), FormatDouble(Ambient.Detail.Cells[phase, side, level].Metric15));
											writer.WriteElementString(Strings.Lookup(23695), FormatDouble(Ambient.Detail.Cells[phase, side, level].Metric24));
											writer.WriteElementString(Strings.Lookup(23690), FormatDouble(Ambient.Detail.Cells[phase, side, level].Metric29));
											writer.WriteElementString(Strings.Lookup(23798), FormatDouble(Ambient.Detail.Cells[phase, side, level].Metric28));
											
											// PressureMode 0 writes Metric16 and Metric17, plus
											// Metric34 and Metric35 when Humidity is nonzero. Any
											// other mode, not only 1, writes Metric25 to Metric27
											// instead.
											if (settings.PressureMode == 0)
											{
												writer.WriteElementString(Strings.Lookup(23797), FormatDouble(Ambient.Detail.Cells[phase, side, level].Metric16));
												writer.WriteElementString(Strings.Lookup(23792), FormatDouble(Ambient.Detail.Cells[phase, side, level].Metric17));
												
												if (settings.State.Humidity != 0d)
												{
													writer.WriteElementString(Strings.Lookup(23804), FormatDouble(Ambient.Detail.Cells[phase, side, level].Metric34));
													writer.WriteElementString(Strings.Lookup(23782), FormatDouble(Ambient.Detail.Cells[phase, side, level].Metric35));
												}
											}
											else
											{
												writer.WriteElementString(Strings.Lookup(23777), FormatDouble(Ambient.Detail.Cells[phase, side, level].Metric25));
												writer.WriteElementString(Strings.Lookup(23789), FormatDouble(Ambient.Detail.Cells[phase, side, level].Metric26));
												writer.WriteElementString(Strings.Lookup(23766), FormatDouble(Ambient.Detail.Cells[phase, side, level].Metric27));
											}
											break;
										case 2:
											writer.WriteElementString(Strings.Lookup(23768), FormatDouble(Ambient.Detail.Cells[phase, side, level].Metric18));
											writer.WriteElementString(Strings.Lookup(23748), FormatDouble(Ambient.Detail.Cells[phase, side, level].Metric19));
											writer.WriteElementString(Strings.Lookup(23744), FormatDouble(Ambient.Detail.Cells[phase, side, level].Metric20));
											writer.WriteElementString(Strings.Lookup(23756), FormatDouble(Ambient.Detail.Cells[phase, side, level].Metric21));
											writer.WriteElementString(Strings.Lookup(23752), FormatDouble(Ambient.Detail.Cells[phase, side, level].Metric22));
											writer.WriteElementString(Strings.Lookup(23860), FormatDouble(Ambient.Detail.Cells[phase, side, level].Metric23));
											// These two reuse the element names of FirstLevel and
											// SecondLevel written at the top of this section. They
											// map in crossed order (Metric32 to the first name,
											// Metric31 to the second), so readers must tell them
											// apart by their parent level element.
											writer.WriteElementString(Strings.Lookup(23479), FormatDouble(Ambient.Detail.Cells[phase, side, level].Metric32));
											writer.WriteElementString(Strings.Lookup(23474), FormatDouble(Ambient.Detail.Cells[phase, side, level].Metric31));
											break;
									}
								}
								writer.WriteEndElement();
							}
						}
						writer.WriteEndElement();
					}
				}
			}
			writer.WriteEndElement();
			
			// Each case element here holds mode-dependent scalars from level 1 of cells, one value
			// from level 2, then one entry per channel.
			writer.WriteStartElement(Strings.Lookup(23857));
			{
				int cellIndex = 0;
				for (int phase = 0; phase <= lastPhase; phase++)
				{
					for (int side = 1; side <= 2; side++)
					{
						writer.WriteStartElement(Strings.Lookup(23217));
						{
							writer.WriteElementString(Strings.Lookup(23204), cellIndex.ToString());
							cellIndex++;
							
							writer.WriteElementString(Strings.Lookup(23209), FormatChannelLabel(phase, side));
							
							// This uses the same mode split as the detail section. Mode 0 writes
							// Minimum and Maximum, plus Gain when Humidity is nonzero; every other
							// mode writes Scale, Offset and Weight.
							if (settings.PressureMode == 0)
							{
								writer.WriteElementString(Strings.Lookup(23840), FormatDouble(cells[phase, side, 1].Minimum));
								writer.WriteElementString(Strings.Lookup(23851), FormatDouble(cells[phase, side, 1].Maximum));
								
								if (settings.State.Humidity != 0d)
								{
									writer.WriteElementString(Strings.Lookup(23829), FormatDouble(cells[phase, side, 1].Gain));
								}
							}
							else
							{
								writer.WriteElementString(Strings.Lookup(23814), FormatDouble(cells[phase, side, 1].Scale));
								writer.WriteElementString(Strings.Lookup(23823), FormatDouble(cells[phase, side, 1].Offset));
								writer.WriteElementString(Strings.Lookup(23933), FormatDouble(cells[phase, side, 1].Weight));
							}
							
							// Bias comes from level 2 of the cell while everything else in this
							// element comes from level 1, so both levels of cells must exist for
							// every phase and side up to lastPhase.
							writer.WriteElementString(Strings.Lookup(23895), FormatDouble(cells[phase, side, 2].Bias));
							
							for (int channel = 1; channel <= settings.ChannelCount; channel++)
							{
								writer.WriteStartElement(Strings.Lookup(23065));
								{
									writer.WriteElementString(Strings.Lookup(23052), channel.ToString());
									// Values, Weights and Offsets are indexed by channel from 1,
									// so each array needs a length greater than ChannelCount.
									writer.WriteElementString(Strings.Lookup(23903), FormatDouble(cells[phase, side, 1].Values[channel]));
									writer.WriteElementString(Strings.Lookup(23898), FormatDouble(cells[phase, side, 1].Weights[channel]));
									writer.WriteElementString(Strings.Lookup(23878), FormatDouble(cells[phase, side, 1].Offsets[channel]));
									
									// This child needs PressureMode to be exactly 1. A mode such
									// as 2 writes the else-branch values above but not this one.
									// The value depends only on side, so every channel element of
									// the same case repeats it.
									if (settings.PressureMode == 1)
									{
										writer.WriteElementString(Strings.Lookup(23873), FormatDouble(settings.State.Offsets[side]));
									}
								}
								writer.WriteEndElement();
							}
						}
						writer.WriteEndElement();
					}
				}
			}
			writer.WriteEndElement();
			// errorMessage2 is written as the last direct child of the root, after all sections
			// have been closed.
			writer.WriteElementString(Strings.Lookup(23881), errorMessage2);
		}
		writer.WriteEndElement();
		// Flushing pushes any buffered output into builder. Without it, the string parsed below
		// could be missing its closing elements.
		writer.Flush();
		
		// The text is parsed back into an XElement, so callers receive a tree rather than a
		// string; if the written text is not well-formed XML, the parse throws an XmlException
		// here.
		return System.Xml.Linq.XElement.Parse(builder.ToString());
	}
	
	/// <summary>
	/// These wrappers forward to System.Math unchanged, so negative inputs to Sqrt and Log give NaN
	/// and Log(0) gives negative infinity rather than throwing.
	/// </summary>
	private double Sqrt(double value)
	{
		return Math.Sqrt(value);
	}
	
	private double Log(double value)
	{
		return Math.Log(value);
	}
	
	private double Exp(double value)
	{
		return Math.Exp(value);
	}
	
	private double Abs(double value)
	{
		return Math.Abs(value);
	}
	
	private double Cos(double value)
	{
		return Math.Cos(value);
	}
	
	/// <summary>
	/// Math.Sign throws ArithmeticException for NaN, so NaN is mapped to 0 first. Other inputs give
	/// −1, 0 or 1, and −0.0 gives 0 because it compares equal to zero.
	/// </summary>
	private double SafeSign(double value)
	{
		if (double.IsNaN(value))
		{
			return 0;
		}
		return Math.Sign(value);
	}
	
	/// <summary>
	/// Returns a new default-constructed ConfigOptions on every call.
	/// </summary>
	private ConfigOptions CreateEmptyGroup(System.Xml.Linq.XElement element)
	{
		ConfigOptions group = new ConfigOptions();return group;
	}
	
	/// <summary>
	/// Scans the elements returned by ConversionHelper.FindElements and compares the text of one
	/// child with name. Each match overwrites the previous one, so the last matching unit wins, and
	/// with no match the RecordView is built around null. A null or empty name skips the scan and
	/// returns null instead of a view.
	/// </summary>
	private RecordConverter.RecordView FindUnitByName(System.Xml.Linq.XElement root, string name)
	{
		System.Xml.Linq.XElement match = null;if (!string.IsNullOrEmpty(name))
		{
			foreach (System.Xml.Linq.XElement unit in ConversionHelper.FindElements(root, Strings.Lookup(23992)))
			{
				if (unit.Element(Strings.Lookup(23968)).Value == name.ToString())
				{
					match = unit;
				}
			}
			
			return new RecordConverter.RecordView(match);
		}
		return null;
	}
	
	/// <summary>
	/// The variant is set to 1 only for reactor kinds, which map to Vessel like splitters and
	/// separators. For every other kind the variant is left as the caller passed it. Kinds not
	/// listed return Invalid.
	/// </summary>
	private CategoryCode MapKindToCategory(RecordConverter.RecordView.ItemKind kind, ref System.Nullable<int> variant)
	{
		// Several kinds share one category; for example, Pump, Compressor and Blower all give
		// Machine. Callers that need the exact kind must keep it themselves, because it cannot be
		// recovered from the category.
		CategoryCode category;switch (kind)
		{
		case RecordConverter.RecordView.ItemKind.Pump:
		case RecordConverter.RecordView.ItemKind.Compressor:
		case RecordConverter.RecordView.ItemKind.Blower:
			category = CategoryCode.Machine;
			break;
			
		case RecordConverter.RecordView.ItemKind.HeatExchanger:
		case RecordConverter.RecordView.ItemKind.Cooler:
		case RecordConverter.RecordView.ItemKind.Heater:
			category = CategoryCode.HeatTransfer;
			break;
			
		case RecordConverter.RecordView.ItemKind.Furnace:
			category = CategoryCode.Furnace;
			break;
			
		case RecordConverter.RecordView.ItemKind.Column:
		case RecordConverter.RecordView.ItemKind.Absorber:
		case RecordConverter.RecordView.ItemKind.Stripper:
			category = CategoryCode.Column;
			break;
			
		case RecordConverter.RecordView.ItemKind.Mixer:
			category = CategoryCode.Mixer;
			break;
			
		case RecordConverter.RecordView.ItemKind.Splitter:
		case RecordConverter.RecordView.ItemKind.Separator:
			category = CategoryCode.Vessel;
			break;
			
		case RecordConverter.RecordView.ItemKind.Stream:
			category = CategoryCode.Stream;
			break;
			
		case RecordConverter.RecordView.ItemKind.ReactorStoichiometric:
		case RecordConverter.RecordView.ItemKind.ReactorEquilibrium:
		case RecordConverter.RecordView.ItemKind.ReactorGibbs:
		case RecordConverter.RecordView.ItemKind.ReactorKinetic:
		case RecordConverter.RecordView.ItemKind.ReactorBatch:
		case RecordConverter.RecordView.ItemKind.ReactorPlug:
		case RecordConverter.RecordView.ItemKind.ReactorStirred:
			variant = 1;
			category = CategoryCode.Vessel;
			break;
			
		default:
			return CategoryCode.Invalid;
		}
		return category;
	}
	
	private void CopyNodeLinks()
	{
		// Copies each node's Rounds into its Kernel.Iterations for nodes 1 through nodeCount. Slot
		// 0 is not touched, and a nodeCount of 0 or less copies nothing.
		int index = 1;while (index <= nodeCount)
		{
			{
				Node node = nodes[index];
				node.Kernel.Iterations = node.Rounds;
			}
			index++;
		}
	}

	/// <summary>
	/// Holds 39 double values behind get/set properties that store whatever is assigned, with no
	/// range checks. Four five-slot arrays are created with each instance.
	/// </summary>
	public class Cell
	{
		private double metric01;
		private double metric02;
		private double metric03;
		private double metric04;
		private double metric05;
		private double metric06;
		private double metric07;
		private double metric08;
		private double metric09;
		private double metric10;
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
		private double metric22;
		private double metric23;
		private double metric24;
		private double metric25;
		private double metric26;
		private double metric27;
		private double metric28;
		private double metric29;
		private double metric30;
		private double metric31;
		private double metric32;
		private double metric33;
		private double metric34;
		private double metric35;
		private double metric36;
		private double metric37;
		private double metric38;
		private double metric39;
		
		public double Metric01
		{
			get
			{
				return metric01;
			}
			set
			{
				metric01 = value;
			}
		}
		
		public double Metric02
		{
			get
			{
				return metric02;
			}
			set
			{
				metric02 = value;
			}
		}
		
		public double Metric03
		{
			get
			{
				return metric03;
			}
			set
			{
				metric03 = value;
			}
		}
		
		public double Metric04
		{
			get
			{
				return metric04;
			}
			set
			{
				metric04 = value;
			}
		}
		
		public double Metric05
		{
			get
			{
				return metric05;
			}
			set
			{
				metric05 = value;
			}
		}
		
		public double Metric06
		{
			get
			{
				return metric06;
			}
			set
			{
				metric06 = value;
			}
		}
		
		public double Metric07
		{
			get
			{
				return metric07;
			}
			set
			{
				metric07 = value;
			}
		}
		
		public double Metric08
		{
			get
			{
				return metric08;
			}
			set
			{
				metric08 = value;
			}
		}
		
		public double Metric09
		{
			get
			{
				return metric09;
			}
			set
			{
				metric09 = value;
			}
		}
		
		public double Metric10
		{
			get
			{
				return metric10;
			}
			set
			{
				metric10 = value;
			}
		}
		
		public double Metric11
		{
			get
			{
				return metric11;
			}
			set
			{
				metric11 = value;
			}
		}
		
		public double Metric12
		{
			get
			{
				return metric12;
			}
			set
			{
				metric12 = value;
			}
		}
		
		public double Metric13
		{
			get
			{
				return metric13;
			}
			set
			{
				metric13 = value;
			}
		}
		
		public double Metric14
		{
			get
			{
				return metric14;
			}
			set
			{
				metric14 = value;
			}
		}
		
		public double Metric15
		{
			get
			{
				return metric15;
			}
			set
			{
				metric15 = value;
			}
		}
		
		public double Metric16
		{
			get
			{
				return metric16;
			}
			set
			{
				metric16 = value;
			}
		}
		
		public double Metric17
		{
			get
			{
				return metric17;
			}
			set
			{
				metric17 = value;
			}
		}
		
		public double Metric18
		{
			get
			{
				return metric18;
			}
			set
			{
				metric18 = value;
			}
		}
		
		public double Metric19
		{
			get
			{
				return metric19;
			}
			set
			{
				metric19 = value;
			}
		}
		
		public double Metric20
		{
			get
			{
				return metric20;
			}
			set
			{
				metric20 = value;
			}
		}
		
		public double Metric21
		{
			get
			{
				return metric21;
			}
			set
			{
				metric21 = value;
			}
		}
		
		public double Metric22
		{
			get
			{
				return metric22;
			}
			set
			{
				metric22 = value;
			}
		}
		
		public double Metric23
		{
			get
			{
				return metric23;
			}
			set
			{
				metric23 = value;
			}
		}
		
		public double Metric24
		{
			get
			{
				return metric24;
			}
			set
			{
				metric24 = value;
			}
		}
		
		public double Metric25
		{
			get
			{
				return metric25;
			}
			set
			{
				metric25 = value;
			}
		}
		
		public double Metric26
		{
			get
			{
				return metric26;
			}
			set
			{
				metric26 = value;
			}
		}
		
		public double Metric27
		{
			get
			{
				return metric27;
			}
			set
			{
				metric27 = value;
			}
		}
		
		public double Metric28
		{
			get
			{
				return metric28;
			}
			set
			{
				metric28 = value;
			}
		}
		
		public double Metric29
		{
			get
			{
				return metric29;
			}
			set
			{
				metric29 = value;
			}
		}
		
		public double Metric30
		{
			get
			{
				return metric30;
			}
			set
			{
				metric30 = value;
			}
		}
		
		public double Metric31
		{
			get
			{
				return metric31;
			}
			set
			{
				metric31 = value;
			}
		}
		
		public double Metric32
		{
			get
			{
				return metric32;
			}
			set
			{
				metric32 = value;
			}
		}
		
		public double Metric33
		{
			get
			{
				return metric33;
			}
			set
			{
				metric33 = value;
			}
		}
		
		public double Metric34
		{
			get
			{
				return metric34;
			}
			set
			{
				metric34 = value;
			}
		}
		
		public double Metric35
		{
			get
			{
				return metric35;
			}
			set
			{
				metric35 = value;
			}
		}
		
		public double Metric36
		{
			get
			{
				return metric36;
			}
			set
			{
				metric36 = value;
			}
		}
		
		public double Metric37
		{
			get
			{
				return metric37;
			}
			set
			{
				metric37 = value;
			}
		}
		
		public double Metric38
		{
			get
			{
				return metric38;
			}
			set
			{
				metric38 = value;
			}
		}
		
		public double Metric39
		{
			get
			{
				return metric39;
			}
			set
			{
				metric39 = value;
			}
		}
		
		/// <summary>
		/// The four arrays start zeroed with five slots each. Because they are public fields,
		/// callers can replace them with arrays of other lengths, and code indexing them must not
		/// assume five slots.
		/// </summary>
		public double[] zoneValues = new double[5];
		public double[] zoneTotals = new double[5];
		public double[] zoneCosts = new double[5];
		public double[] zoneRates = new double[5];
	}
	
	public partial class DetailBlock
	{
		/// <summary>
		/// Backing values for this part of DetailBlock. The five properties below store and return
		/// these values as assigned, with no checks, so any consistency between cost, revenue, cash
		/// flow and margin is left to the code that sets them.
		/// </summary>
		private double totalCost;
		private double totalRevenue;
		private double netCashFlow;
		private double margin;
		private double balance;
		private double auxiliaryValue6;
		private double auxiliaryValue7;
		
		public double TotalCost
		{
			get
			{
				return totalCost;
			}
			set
			{
				totalCost = value;
			}
		}
		
		public double TotalRevenue
		{
			get
			{
				return totalRevenue;
			}
			set
			{
				totalRevenue = value;
			}
		}
		
		public double NetCashFlow
		{
			get
			{
				return netCashFlow;
			}
			set
			{
				netCashFlow = value;
			}
		}
		
		public double Margin
		{
			get
			{
				return margin;
			}
			set
			{
				margin = value;
			}
		}
		
		public double Balance
		{
			get
			{
				return balance;
			}
			set
			{
				balance = value;
			}
		}
	}
}
