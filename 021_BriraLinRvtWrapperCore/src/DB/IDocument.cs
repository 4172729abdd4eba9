using BriraLin.RvtWrapper.Core.ApplicationServices;
using BriraLin.RvtWrapper.Core.Creation;
using BriraLin.RvtWrapper.Core.DB;
using System;
using System.Collections.Generic;

namespace BriraLin.RvtWrapper.Core.DB
{
	/// <summary>
	/// Document contract covering element access, deletion, import, export, saving and family
	/// editing.
	/// </summary>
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
		/// <summary>
		/// The flag chooses whether to save before closing.
		/// </summary>
		bool Close(bool bSave);
		/// <summary>
		/// Elements can be found by id, by unique-id string or by reference.
		/// </summary>
		IElement GetElement(IElementId p0);
		IElement GetElement(string p0);
		IElement GetElement(IReference p0);
		ICollection<IElement> GetAllElements();
		ICollection<IElementId> Delete(IElementId p0);
		/// <summary>
		/// Returns every id removed, which may include ids beyond those passed in.
		/// </summary>
		ICollection<IElementId> Delete(ICollection<IElementId> p0);
		void Regenerate();
		bool IsEqual(IDocument p0);
		bool Export(string p0, string p1, IIFCExportOptions p2);
		bool Export(string p0, string p1, ICollection<IElementId> p2, ISATExportOptions p3);
		IElementId Import(string p0, ISATImportOptions p1, IView p2);
		void SaveAs(string p0);
		void Save();
		bool LoadFamily(string p0, out IFamily p1);
		bool LoadFamilySymbol(string p0, string p1);
		IPlanTopology get_PlanTopology(ILevel p0);
		IDocument EditFamily(IFamily p0);
	}
}
