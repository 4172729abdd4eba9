/*
 * Exposes the host's static failure services through IControlledApplicationStatic. Public static
 * methods do the work, and explicit interface members only delegate to them, so an instance built
 * with the empty constructor reaches the same static calls.
 */
using System.Runtime.CompilerServices;
using BRW=BriraLin.RvtWrapper;
using BRWC=BriraLin.RvtWrapper.Core;
using BRWCA=BriraLin.RvtWrapper.Core.ApplicationServices;

namespace BriraLin.RvtWrapper.ApplicationServices
{
    public class ControlledApplicationStatic : BRWCA.IControlledApplicationStatic
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static BRWC.DB.IFailureDefinitionRegistry GetFailureDefinitionRegistry()
        {
            // A new registry wrapper is made on each call.
            return new BRW.DB.FailureDefinitionRegistry(Autodesk.Revit.ApplicationServices.Application.GetFailureDefinitionRegistry());
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        BRWC.DB.IFailureDefinitionRegistry BRWCA.IControlledApplicationStatic.GetFailureDefinitionRegistry()
        {
            return GetFailureDefinitionRegistry();
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        public static void RegisterFailuresProcessor(BRWC.DB.IFailuresProcessor processor)
        {
			// Only the processor's ProcessFailures method goes into the FailuresProcessor wrapper
			// registered with the host; a null processor throws here before anything is
			// registered.
			var selector = new BRW.DB.FailuresProcessor(processor.ProcessFailures);
			Autodesk.Revit.ApplicationServices.Application.RegisterFailuresProcessor(selector);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void BRWCA.IControlledApplicationStatic.RegisterFailuresProcessor(BRWC.DB.IFailuresProcessor processor)
        {
            RegisterFailuresProcessor(processor);
        }

		/// <summary>
		///  dummy constructor
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public ControlledApplicationStatic()
        {
        }
    }
}
