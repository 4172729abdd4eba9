/*
 * Declares a disposable host application session that can create, open and list documents, open
 * the shared parameter file, and report host language, product and user name. It also exposes a
 * creation factory. One event reports documents after they open.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using BriraLin.RvtWrapper.Core.Creation;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.Core.ApplicationServices
{
	public interface IApplication : IDisposable
	{
		/// <summary>
		/// Raised after the host has opened a document.
		/// </summary>
		event EventHandler<DocumentOpenedEventArgs> DocumentOpened;

		IDocument NewFamilyDocument(string templateFileName);

		IDocument NewProjectDocument(string templateFileName);

		IDocument OpenDocumentFile(string filename);

		IDocument OpenIFCDocument(string filename);

		IDefinitionFile OpenSharedParameterFile();

		IDocumentSet Documents
		{
			get;
		}

		string FamilyTemplatePath
		{
			get;
		}

		LanguageType Language
		{
			get;
		}

		ProductType Product
		{
			get;
		}

		ICreationApplication Create
		{
			get;
		}

		string Username
		{
			get;
		}

		string SharedParametersFilename
		{
			get;
			set;
		}
	}
}
