/*
 * Exposes a host model document through IDocument. Each member reads the held DB.Document,
 * converts wrapper arguments back to host objects with Convert.getRevitObject, and wraps host
 * results with Utils.Wrap or Utils.Convert. GetAllElements unions an element-type collector with a
 * non-element-type collector, and between them they cover every element. Equality is by the
 * identity of the held host document, so two wrappers made for one document compare equal and
 * share a hash code.
 */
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

        /// <summary>
        /// This stays in step with Equals: wrappers over the same host object get that object's
        /// hash, and a wrapper with no host gets 0.
        /// </summary>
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

        /// <summary>
        /// The enum cast maps by underlying value, so DisplayUnit must keep the host enum's
        /// numbering.
        /// </summary>
        public DisplayUnit DisplayUnitSystem => (DisplayUnit)RvtDocument.DisplayUnitSystem;

        public bool Close() => RvtDocument.Close();

        public bool Close(bool bSave) => RvtDocument.Close(bSave);

        /// <summary>
        /// An id whose host object is not a DB.ElementId reaches the host as null through the as
        /// cast.
        /// </summary>
        public IElement GetElement(IElementId id) => Utils.Wrap<IElement>(RvtDocument.GetElement(Convert.getRevitObject(id) as DB.ElementId));

        public IElement GetElement(string uniqueId) => Utils.Wrap<IElement>(RvtDocument.GetElement(uniqueId));

        public IElement GetElement(IReference reference) => Utils.Wrap<IElement>(RvtDocument.GetElement(Convert.getRevitObject(reference) as DB.Reference));

        /// <summary>
        /// Every element of the document: its types and its instances.
        /// </summary>
        public ICollection<IElement> GetAllElements() => new DB.FilteredElementCollector(RvtDocument).WhereElementIsElementType()
            .UnionWith(new DB.FilteredElementCollector(RvtDocument).WhereElementIsNotElementType()).ToElements().Select(x => Utils.Wrap<IElement>(x)).ToList();

        /// <summary>
        /// The host returns the ids of everything it deleted, which can include elements removed
        /// along with the given one. Each of those ids is wrapped in turn.
        /// </summary>
        public ICollection<IElementId> Delete(IElementId elementId) => RvtDocument.Delete(Convert.getRevitObject(elementId) as DB.ElementId).Select(x => Utils.Wrap<IElementId>(x)).ToList();

        /// <summary>
        /// Every wrapper id is converted to a host id first, so the host deletes the whole set in
        /// one call.
        /// </summary>
        public ICollection<IElementId> Delete(ICollection<IElementId> elementIds) => RvtDocument.Delete(elementIds.Select(x => Convert.getRevitObject(x) as DB.ElementId).ToList()).Select(x => Utils.Wrap<IElementId>(x)).ToList();

        public void Regenerate() => RvtDocument.Regenerate();

        /// <summary>
        /// This compares by reference with whatever Convert.getRevitObject yields for other, which
        /// is the same identity test Equals uses.
        /// </summary>
        public bool IsEqual(IDocument other) => ReferenceEquals(RvtDocument, Convert.getRevitObject(other));

        public bool Export(string folder, string name, IIFCExportOptions options) => RvtDocument.Export(folder, name, Convert.getRevitObject(options) as DB.IFCExportOptions);

        /// <summary>
        /// The views are converted one by one to host ids before the host export runs, and the
        /// returned flag comes straight from the host.
        /// </summary>
        public bool Export(string folder, string name, ICollection<IElementId> views, ISATExportOptions options) => RvtDocument.Export(folder, name, views.Select(x => Convert.getRevitObject(x) as DB.ElementId).ToList(), Convert.getRevitObject(options) as DB.SATExportOptions);

        public IElementId Import(string file, ISATImportOptions options, IView view) => Utils.Wrap<IElementId>(RvtDocument.Import(file, Convert.getRevitObject(options) as DB.SATImportOptions, Convert.getRevitObject(view) as DB.View));

        public void SaveAs(string filepath) => RvtDocument.SaveAs(filepath);

        public void Save() => RvtDocument.Save();

        public bool LoadFamily(string filename, out IFamily family)
        {
            var result = RvtDocument.LoadFamily(filename, out var rvtFamily);
            // family is filled from the host's out value whatever the returned flag says.
            family = Utils.Wrap<IFamily>(rvtFamily);
            return result;
        }

        public bool LoadFamilySymbol(string filename, string name) => RvtDocument.LoadFamilySymbol(filename, name);

        public IPlanTopology get_PlanTopology(ILevel level) => Utils.Wrap<IPlanTopology>(RvtDocument.get_PlanTopology(Convert.getRevitObject(level) as DB.Level));

        public IDocument EditFamily(IFamily family) => Utils.Wrap<IDocument>(RvtDocument.EditFamily(Convert.getRevitObject(family) as DB.Family));

        /// <summary>
        /// Unlike the collection wrappers, which only drop their reference, this disposes the host
        /// document itself.
        /// </summary>
        public void Dispose() => RvtDocument.Dispose();
    }
}
