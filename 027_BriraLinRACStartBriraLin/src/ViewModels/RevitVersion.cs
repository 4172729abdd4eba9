/*
 * Wraps a non-null Revit product for display, exposing the product and its name through read-only
 * properties.
 */
using System;

namespace BriraLin.RAC.StartBriraLin.ViewModels
{
    public class RevitVersion
    {
        private AddIns.RevitProduct _revitProduct;
        public AddIns.RevitProduct RevitProduct { get { return _revitProduct; } }
        public RevitVersion( AddIns.RevitProduct revitProduct )
        {
            // Rejecting null here lets DisplayName read the product's name without its own null
            // check.
            if( revitProduct == null )
            {
                throw new Exception( "RevitProduct cann't be null" );
            }

            _revitProduct = revitProduct;
        }

        public string DisplayName
        {
            get
            {
                return _revitProduct.Name;
            }
        }
    }
}
