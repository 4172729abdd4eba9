using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host Document and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.Document), typeof(IDocument), typeof(Document))]
    public class Document : IDocument
    {
        public DB.Document RvtDocument { get; private set; }

        public Document(DB.Document document)
        {
            RvtDocument = document;
        }

        /// <summary>The host document under the names the other wrappers read it by.</summary>
        public DB.Document ARvtDocument => RvtDocument;
        public DB.Document Owner => RvtDocument;
        public DB.Document file => RvtDocument;

        /// <summary>Wrappers of one host document are equal.</summary>
        public override bool Equals(object obj) => obj is Document other && ReferenceEquals(RvtDocument, other.RvtDocument);

        public override int GetHashCode() => RvtDocument == null ? 0 : RvtDocument.GetHashCode();

        public Core.ApplicationServices.IApplication Application => Utils.Wrap<Core.ApplicationServices.IApplication>(RvtDocument.Application);

        public IView ActiveView => Utils.Wrap<IView>(RvtDocument.ActiveView);

        public string PathName => RvtDocument.PathName;

        public string Title => RvtDocument.Title;

        public bool IsFamilyDocument => RvtDocument.IsFamilyDocument;

        public ISettings Settings => Utils.Wrap<ISettings>(RvtDocument.Settings);

        public Core.Creation.ICreationDocument Create => Utils.Wrap<Core.Creation.ICreationDocument>(RvtDocument.Create);

        public Core.Creation.IFamilyItemFactory FamilyCreate => Utils.Wrap<Core.Creation.IFamilyItemFactory>(RvtDocument.FamilyCreate);

        public IBindingMap ParameterBindings => Utils.Wrap<IBindingMap>(RvtDocument.ParameterBindings);

        public DisplayUnit DisplayUnitSystem => (DisplayUnit)RvtDocument.DisplayUnitSystem;

        public bool Close() => RvtDocument.Close();

        public bool Close(bool bSave) => RvtDocument.Close(bSave);

        public IElement GetElement(IElementId p0) => Utils.Wrap<IElement>(RvtDocument.GetElement(Convert.getRevitObject(p0) as DB.ElementId));

        public IElement GetElement(string p0) => Utils.Wrap<IElement>(RvtDocument.GetElement(p0));

        public IElement GetElement(IReference p0) => Utils.Wrap<IElement>(RvtDocument.GetElement(Convert.getRevitObject(p0) as DB.Reference));

        /// <summary>
        /// Every element of the document: its types and its instances.
        /// </summary>
        public ICollection<IElement> GetAllElements() => new DB.FilteredElementCollector(RvtDocument).WhereElementIsElementType()
            .UnionWith(new DB.FilteredElementCollector(RvtDocument).WhereElementIsNotElementType()).ToElements().Select(x => Utils.Wrap<IElement>(x)).ToList();

        public ICollection<IElementId> Delete(IElementId p0) => RvtDocument.Delete(Convert.getRevitObject(p0) as DB.ElementId).Select(x => Utils.Wrap<IElementId>(x)).ToList();

        public ICollection<IElementId> Delete(ICollection<IElementId> p0) => RvtDocument.Delete(p0.Select(x => Convert.getRevitObject(x) as DB.ElementId).ToList()).Select(x => Utils.Wrap<IElementId>(x)).ToList();

        public void Regenerate() => RvtDocument.Regenerate();

        public bool IsEqual(IDocument p0) => ReferenceEquals(RvtDocument, Convert.getRevitObject(p0));

        public bool Export(string p0, string p1, IIFCExportOptions p2) => RvtDocument.Export(p0, p1, Convert.getRevitObject(p2) as DB.IFCExportOptions);

        public bool Export(string p0, string p1, ICollection<IElementId> p2, ISATExportOptions p3) => RvtDocument.Export(p0, p1, p2.Select(x => Convert.getRevitObject(x) as DB.ElementId).ToList(), Convert.getRevitObject(p3) as DB.SATExportOptions);

        public IElementId Import(string p0, ISATImportOptions p1, IView p2) => Utils.Wrap<IElementId>(RvtDocument.Import(p0, Convert.getRevitObject(p1) as DB.SATImportOptions, Convert.getRevitObject(p2) as DB.View));

        public void SaveAs(string p0) => RvtDocument.SaveAs(p0);

        public void Save() => RvtDocument.Save();

        public bool LoadFamily(string p0, out IFamily p1)
        {
            var result = RvtDocument.LoadFamily(p0, out var rvtp1);
            p1 = Utils.Wrap<IFamily>(rvtp1);
            return result;
        }

        public bool LoadFamilySymbol(string p0, string p1) => RvtDocument.LoadFamilySymbol(p0, p1);

        public IPlanTopology get_PlanTopology(ILevel p0) => Utils.Wrap<IPlanTopology>(RvtDocument.get_PlanTopology(Convert.getRevitObject(p0) as DB.Level));

        public IDocument EditFamily(IFamily p0) => Utils.Wrap<IDocument>(RvtDocument.EditFamily(Convert.getRevitObject(p0) as DB.Family));

        public void Dispose() => RvtDocument.Dispose();
    }
}
