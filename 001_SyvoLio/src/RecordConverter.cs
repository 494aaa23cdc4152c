using System.Xml.Linq;

/// <summary>
/// The unit record view that CalculationModel.FindUnitByName hands back: it wraps the unit element
/// found (or null), and names the unit kinds that MapKindToCategory sorts.
/// </summary>
internal static class RecordConverter
{
    internal class RecordView
    {
        public enum ItemKind
        {
            Pump,
            Compressor,
            Blower,
            HeatExchanger,
            Cooler,
            Heater,
            Furnace,
            Column,
            Absorber,
            Stripper,
            Mixer,
            Splitter,
            Separator,
            Stream,
            ReactorStoichiometric,
            ReactorEquilibrium,
            ReactorGibbs,
            ReactorKinetic,
            ReactorBatch,
            ReactorPlug,
            ReactorStirred
        }

        private readonly XElement element;

        public RecordView(XElement element)
        {
            this.element = element;
        }
    }
}
