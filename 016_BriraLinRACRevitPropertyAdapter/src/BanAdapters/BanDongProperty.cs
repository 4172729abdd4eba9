using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.RevitPropertyAdapter.BanAdapters
{
    /// <summary>
    /// The readings of a slab opening: the element, its slab thickness (mm) and, once GetDHData has
    /// run, the volume of its solids (mm³).
    /// </summary>
    public partial class BanDongProperty
    {
        private const double MillimetresPerFoot = 304.8;

        public BanDongProperty(IElement element)
        {
            Element = element;
            Banhd = BasePropAdapter.GetThickness(element) * MillimetresPerFoot;
        }

        public IElement Element { get; private set; }

        /// <summary>板厚 (mm).</summary>
        public double Banhd { get; private set; }

        /// <summary>体积 (mm³); 0 until GetDHData has run.</summary>
        public double Dgdtji { get; private set; }

        /// <summary>Reads the opening's volume.</summary>
        public void GetDHData()
        {
            Dgdtji = PubFunc.GetSumOfMaterialVolume(Element) * MillimetresPerFoot * MillimetresPerFoot * MillimetresPerFoot;
        }
    }
}
