// Stand-in for Prism 4's Microsoft.Practices.Prism.MefExtensions.MefServiceLocatorAdapter (no
// vendor source recalled): the service locator over a MEF container that the add-in's start
// hands to ServiceLocator.SetLocatorProvider.
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using Microsoft.Practices.ServiceLocation;

namespace Microsoft.Practices.Prism.MefExtensions
{
    public class MefServiceLocatorAdapter : ServiceLocatorImplBase
    {
        readonly CompositionContainer compositionContainer;

        public MefServiceLocatorAdapter(CompositionContainer compositionContainer)
        {
            this.compositionContainer = compositionContainer;
        }

        protected override object DoGetInstance(Type serviceType, string key)
        {
            var exports = this.compositionContainer.GetExportedValues<object>(key ?? AttributedModelServices.GetContractName(serviceType)).ToList();
            if (exports.Count > 0) return exports[0];
            throw new ActivationException(string.Format("No export of {0} was found.", key ?? serviceType.FullName), null);
        }

    }
}
