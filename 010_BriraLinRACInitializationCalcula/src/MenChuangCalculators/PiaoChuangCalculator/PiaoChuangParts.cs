using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry.Core.MenChuangGeometries;

namespace BriraLin.RAC.InitializationCalculators.MenChuangCalculators.PiaoChuangCalculator
{
    /// <summary>
    /// A part of a bay window, its values read from the component's parameters by its calculator; the design it was
    /// drawn with (DesignApp). A part of no size adds nothing to its result.
    /// </summary>
    public class PiaoChuangPart
    {
        public string DesignApp { get; set; }

        public virtual InterResult Calculate(InterResult result)
        {
            return result;
        }
    }

    /// <summary>
    /// A part of a width and a height: its quantity is its area (width × height).
    /// </summary>
    public class SizedPiaoChuangPart : PiaoChuangPart
    {
        public double Kuandu { get; set; }

        public double Gaodu { get; set; }

        public override InterResult Calculate(InterResult result)
        {
            result.Value = Kuandu * Gaodu;
            return result;
        }
    }

    /// <summary>
    /// Another bay window: its product number and size text.
    /// </summary>
    public class QiTaPiaoChuang : PiaoChuangPart
    {
        public string QtCpqh { get; set; }

        public string QtCc { get; set; }
    }

    /// <summary>
    /// A louvred bay window: its form, opening, board thickness and louvre boards.
    /// </summary>
    public class PiaoChuangVb : SizedPiaoChuangPart
    {
        public PiaoChuangType PiaoChuangType { get; set; }

        public double VbPbghd { get; set; }

        public int VbCxfs { get; set; }

        public double LoubanKd { get; set; }

        public double LoubanHd { get; set; }

        public double LoubanGd { get; set; }
    }

    /// <summary>
    /// A bay window with louvres: its form, opening, louvre boards and the height it stands at (Ydgd).
    /// </summary>
    public class UdsPiaoChuang : SizedPiaoChuangPart
    {
        public PiaoChuangType PiaoChuangType { get; set; }

        public int UdsCxfs { get; set; }

        public double LoubanKd { get; set; }

        public double LoubanGd { get; set; }

        public double LoubanHd { get; set; }

        public double Ydgd { get; set; }
    }

    /// <summary>
    /// A top-hung or bottom-hung top window (DkNumType 1, 2; 3 for another).
    /// </summary>
    public class DingKongChuang2 : SizedPiaoChuangPart
    {
        public int DkCxfs { get; set; }

        public int DkNumType { get; set; }
    }

    /// <summary>
    /// The values of the sashes configured in a bay window door (none configured: empty results).
    /// </summary>
    public class PeizhishanCanshu
    {
        public PeizhishanCanshu()
        {
            PzsUseResult = new InterResult();
            PzsResult = new InterResult();
        }

        public InterResult PzsUseResult { get; private set; }

        public InterResult PzsResult { get; private set; }
    }

    /// <summary>
    /// A bay window sliding door (Pzfs 1: aluminium tracks, 2: steel tracks).
    /// </summary>
    public class ShuangSuoChuangMen : PiaoChuangPart
    {
        public ShuangSuoChuangMen()
        {
            PeizhishanCanshu = new PeizhishanCanshu();
        }

        public int Pzfs { get; set; }

        public PeizhishanCanshu PeizhishanCanshu { get; private set; }
    }

    /// <summary>
    /// A bay window double door (Pzfs 0: sashes on the left, 1: on the right).
    /// </summary>
    public class ShuangXiangChuangMen : PiaoChuangPart
    {
        public ShuangXiangChuangMen()
        {
            PeizhishanCanshu = new PeizhishanCanshu();
        }

        public int Pzfs { get; set; }

        public PeizhishanCanshu PeizhishanCanshu { get; private set; }
    }

    /// <summary>
    /// A bay window's side light (glass in a frame, HasSD where the host's upper bead is glass): its frame's and
    /// sash's materials and sizes, its frame kind and position, its glass area and kind and its thickness.
    /// </summary>
    public class PiaoBianGuang : SizedPiaoChuangPart
    {
        public bool HasSD { get; set; }

        public string HdMaterial { get; set; }

        public string ZzMaterial { get; set; }

        public int PbgXkjz { get; set; }

        public int PbgZkjz { get; set; }

        public string Gzfl { get; set; }

        public string Gzwz { get; set; }

        public double Hdmj { get; set; }

        public int Hdhblx { get; set; }

        public double Houdu { get; set; }
    }

    /// <summary>
    /// A top window (DkNumType 1: top-hung, 2: bottom-hung, 3: another) in its host: its opening, least area
    /// (Maxmj), whether its glass area counts in the host's (IsHdmjltgs) and the back board lines laid in it.
    /// </summary>
    public class DingKongChuang : SizedPiaoChuangPart
    {
        public DingKongChuang()
        {
            BeiBanXianData = new BeiBanXianData();
        }

        public ModelInstance Host { get; set; }

        public int DkCxfs { get; set; }

        public int DkNumType { get; set; }

        public double Maxmj { get; set; }

        public bool IsHdmjltgs { get; set; }

        public BeiBanXianData BeiBanXianData { get; private set; }
    }

    /// <summary>
    /// The back board lines of a top window: their lengths and widths, and the parts laid along each kind of line
    /// (none laid: empty).
    /// </summary>
    public class BeiBanXianData
    {
        public BeiBanXianData()
        {
            BanXianLengthList = new List<List<double>>();
            BanXianWitdhList = new List<List<double>>();
            BanXianLengthTypeDic = new Dictionary<int, List<string>>();
            BanXianWitdhTypeDic = new Dictionary<int, List<string>>();
        }

        public List<List<double>> BanXianLengthList { get; private set; }

        public List<List<double>> BanXianWitdhList { get; private set; }

        public Dictionary<int, List<string>> BanXianLengthTypeDic { get; private set; }

        public Dictionary<int, List<string>> BanXianWitdhTypeDic { get; private set; }
    }
}
