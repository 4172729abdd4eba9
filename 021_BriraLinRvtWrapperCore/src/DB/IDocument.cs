/*
 * A model or family document and the entry point to its contents: application, active view,
 * settings, creation factories, parameter bindings, element lookup and deletion, regeneration,
 * import and export, saving, closing, and loading or editing families.
 */
using BriraLin.RvtWrapper.Core.ApplicationServices;
using BriraLin.RvtWrapper.Core.Creation;
using BriraLin.RvtWrapper.Core.DB;
using System;
using System.Collections.Generic;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IDocument : IDisposable
	{
		IApplication Application { get; }
		IView ActiveView { get; }
		string PathName { get; }
		string Title { get; }
		bool IsFamilyDocument { get; }
		ISettings Settings { get; }
		ICreationDocument Create { get; }
		IFamilyItemFactory FamilyCreate { get; }
		IBindingMap ParameterBindings { get; }
		/// <summary>
		/// The unit system the document displays its values in.
		/// </summary>
		DisplayUnit DisplayUnitSystem { get; }
		bool Close();
		bool Close(bool bSave);
		/// <summary>
		/// An element can be fetched by element id, by unique id string or by reference.
		/// </summary>
		IElement GetElement(IElementId id);
		IElement GetElement(string uniqueId);
		IElement GetElement(IReference reference);
		ICollection<IElement> GetAllElements();
		ICollection<IElementId> Delete(IElementId elementId);
		ICollection<IElementId> Delete(ICollection<IElementId> elementIds);
		void Regenerate();
		bool IsEqual(IDocument other);
		bool Export(string folder, string name, IIFCExportOptions options);
		bool Export(string folder, string name, ICollection<IElementId> views, ISATExportOptions options);
		IElementId Import(string file, ISATImportOptions options, IView view);
		void SaveAs(string filepath);
		void Save();
		/// <summary>
		/// The loaded family is handed back through the out parameter together with the bool
		/// result.
		/// </summary>
		bool LoadFamily(string filename, out IFamily family);
		bool LoadFamilySymbol(string filename, string name);
		IPlanTopology get_PlanTopology(ILevel level);
		IDocument EditFamily(IFamily family);
	}
}
