/*
 * Wraps a Revit host application object behind the IApplication interface, forwarding each member
 * to the held host object and wrapping what comes back. Document, set, definition-file and
 * creation results are wrapped in new wrapper objects on every call. DocumentOpened is bridged
 * through EventBridge so subscribers get wrapper event args holding a wrapped document. The
 * constructor also caches the host's short-curve tolerance in a static field, and internal static
 * helpers convert geometry and element values through BimTypesAndRevitTypesMatcher.
 */
using System;
using System.Runtime.CompilerServices;
using BRW=BriraLin.RvtWrapper;
using BRWC=BriraLin.RvtWrapper.Core;
using BRWCA=BriraLin.RvtWrapper.Core.ApplicationServices;

namespace BriraLin.RvtWrapper.ApplicationServices
{
	public class Application : BRWCA.IApplication, IDisposable
	{
		private Autodesk.Revit.ApplicationServices.Application app;
		/// <summary>
		/// Static, so one value is shared by all instances: it holds the tolerance of the last
		/// instance built with a non-null host, and stays 0 if none has been.
		/// </summary>
		private static double shortCurveTolerance;

		public Autodesk.Revit.ApplicationServices.Application RvtApplication
		{
		    [MethodImpl(MethodImplOptions.NoInlining)]get
			{
				return this.app;
			}
			// The private setter is only called from the constructor, so the wrapped host object
			// cannot be swapped afterwards.
			[MethodImpl(MethodImplOptions.NoInlining)]private set
			{
				this.app = value;
			}
		}

		public event EventHandler<BRWC.DB.DocumentOpenedEventArgs> DocumentOpened
		{
			// Subscribes to the host event whatever EventBridge.Add returns for this host, event
			// name, sender and caller handler; the lambda turns each host event args into wrapper
			// args around the wrapped document.
			add { RvtApplication.DocumentOpened += EventBridge.Add<Autodesk.Revit.DB.Events.DocumentOpenedEventArgs, BRWC.DB.DocumentOpenedEventArgs>(RvtApplication, "DocumentOpened", this, value, e => new BRWC.DB.DocumentOpenedEventArgs(Utils.Wrap<BRWC.DB.IDocument>(e.Document))); }
			// Passes the same host, event name and caller handler as add, but no converter, and
			// detaches the delegate EventBridge.Remove hands back.
			remove { RvtApplication.DocumentOpened -= EventBridge.Remove<Autodesk.Revit.DB.Events.DocumentOpenedEventArgs>(RvtApplication, "DocumentOpened", value); }
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Application(Autodesk.Revit.ApplicationServices.Application r)
		{
			this.RvtApplication = r;
			// A null host is still stored, but it leaves the shared tolerance at its previous
			// value.
			if (r != null)
			{
				shortCurveTolerance = r.ShortCurveTolerance;
			}
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
	    public void Dispose()
		{
			// Only stops finalization; the wrapped host object is neither released nor cleared.
			GC.SuppressFinalize(this);
        }

		/// <summary>
		///  Creates a new family document.
		/// </summary>
		/// <param name="familyTemplateFilename">something like _C:\ProgramData\Autodesk\RVT 2016\Family Templates\en-US\Metric Generic Model.rft_</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public BRWC.DB.IDocument NewFamilyDocument(string familyTemplateFilename)
		{
            // No null check: whatever document the host returns is passed to a new wrapper.
            return new BRW.DB.Document(this.RvtApplication.NewFamilyDocument(familyTemplateFilename));
		}

		/// <summary>
		///  create a new project from the template file
		/// </summary>
		/// <param name="templateFile"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public BRWC.DB.IDocument NewProjectDocument(string templateFile)
		{
            return new BRW.DB.Document(this.RvtApplication.NewProjectDocument(templateFile));
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public BRWC.DB.IDocument OpenDocumentFile(string filePath)
		{
			return new BRW.DB.Document(this.RvtApplication.OpenDocumentFile(filePath));
		}
				
		[MethodImpl(MethodImplOptions.NoInlining)]
		public BRWC.DB.IDocument OpenIFCDocument(string filePath)
		{
			return new BRW.DB.Document(this.RvtApplication.OpenIFCDocument(filePath));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        public BRWC.DB.IDefinitionFile OpenSharedParameterFile()
		{
			try
			{
				Autodesk.Revit.DB.DefinitionFile file = this.RvtApplication.OpenSharedParameterFile();
				// A null result from the host and any thrown exception both come back as null, so
				// callers cannot tell "no file" from a failure.
				return file == null ? null : new BRW.DB.DefinitionFile(file);
			}
			catch
			{
				return null;
			}
		}

		public BRWCA.LanguageType Language
		{
		    [MethodImpl(MethodImplOptions.NoInlining)]get
			{
				// Converts by underlying numeric value, so the wrapper enum members must share the
				// host enum's numbers.
				return (BRWCA.LanguageType)this.RvtApplication.Language;
			}
		}

        /// <summary>
        /// Static and read from the cache filled by the constructor, so it needs no instance but
        /// reads 0 until one is built with a non-null host.
        /// </summary>
        public static double ShortCurveTolerance
		{
		    [MethodImpl(MethodImplOptions.NoInlining)]get
			{
                return shortCurveTolerance;
            }
		}

		public BRWCA.ProductType Product
		{
		    [MethodImpl(MethodImplOptions.NoInlining)]get
			{
				return (BRWCA.ProductType)this.RvtApplication.Product;
			}
		}

		public BRWC.Creation.ICreationApplication Create
		{
		    [MethodImpl(MethodImplOptions.NoInlining)]get
			{
				// Builds a new creation wrapper on each read; two reads give two distinct objects.
				return new BRW.Creation.CreationApplication(this.RvtApplication.Create);
			}
		}
				
		public BRWC.DB.IDocumentSet Documents
		{
		    [MethodImpl(MethodImplOptions.NoInlining)]get
			{
				return new BRW.DB.DocumentSet(this.RvtApplication.Documents);
			}
		}

		public string FamilyTemplatePath
		{
		    [MethodImpl(MethodImplOptions.NoInlining)]get
			{
				return this.RvtApplication.FamilyTemplatePath;
			}
		}
		
		public string Username
		{
		    [MethodImpl(MethodImplOptions.NoInlining)]get
			{
				return this.RvtApplication.Username;
			}
		}

		public string SharedParametersFilename
		{
		    [MethodImpl(MethodImplOptions.NoInlining)]get
			{
				return this.RvtApplication.SharedParametersFilename;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]set
			{
				// Writes straight through to the host; nothing is cached on this side.
				this.RvtApplication.SharedParametersFilename = value;
			}
		}
	

		/// <summary>
		/// Host values to wrappers and back, for the wrappers that convert through the
		/// application; BimTypesAndRevitTypesMatcher does the work.
		/// </summary>
		internal static BRWC.DB.XYZ WrapXYZ(Autodesk.Revit.DB.XYZ xyz) { return (BRWC.DB.XYZ)BimTypesAndRevitTypesMatcher.NewObject(xyz); }
		/// <summary>
		/// The UnWrap helpers use an explicit cast on the matcher's result, which throws
		/// InvalidCastException if the matcher returns a different host type.
		/// </summary>
		internal static Autodesk.Revit.DB.XYZ UnWrapXYZ(BRWC.DB.XYZ xyz) { return (Autodesk.Revit.DB.XYZ)BimTypesAndRevitTypesMatcher.GetRevitObject(xyz); }
		internal static BRWC.DB.ICurve WrapCurve(Autodesk.Revit.DB.Curve curve) { return (BRWC.DB.ICurve)BimTypesAndRevitTypesMatcher.NewObject(curve); }
		internal static Autodesk.Revit.DB.Curve UnWrapCurve(BRWC.DB.ICurve curve) { return (Autodesk.Revit.DB.Curve)BimTypesAndRevitTypesMatcher.GetRevitObject(curve); }
		internal static BRWC.DB.IElementArray WrapElementArray(Autodesk.Revit.DB.ElementArray elements) { return (BRWC.DB.IElementArray)BimTypesAndRevitTypesMatcher.NewObject(elements); }
		internal static BRWC.DB.IConnectorManager WrapConnectorManager(Autodesk.Revit.DB.ConnectorManager manager) { return (BRWC.DB.IConnectorManager)BimTypesAndRevitTypesMatcher.NewObject(manager); }
		internal static BRWC.DB.IMEPSystem WrapMEPSystem(Autodesk.Revit.DB.MEPSystem system) { return (BRWC.DB.IMEPSystem)BimTypesAndRevitTypesMatcher.NewObject(system); }
		internal static BRWC.DB.ILevel WrapLevel(Autodesk.Revit.DB.Level level) { return (BRWC.DB.ILevel)BimTypesAndRevitTypesMatcher.NewObject(level); }
		internal static Autodesk.Revit.DB.Level UnWrapLevel(BRWC.DB.ILevel level) { return (Autodesk.Revit.DB.Level)BimTypesAndRevitTypesMatcher.GetRevitObject(level); }
	}
}
