/*
 * Carries output details as plain get/set values: a project name, a unit, a code, a conversion
 * string and a list of basic conversion items. No value is validated and no change is notified.
 */
using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Common;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodData
{
    public class OutputInfo
    {
        private string oldPName;
        private string oldUnit;
        private string oldCode;
        private string oldDeConversion;
        private List<BasicConversionItem> basicConversionItems;

        public string ProjectName
        {
            get { return oldPName; }
            set { oldPName = value; }
        }

        public string Unit
        {
            get { return oldUnit; }
            set { oldUnit = value; }
        }

        public string Code
        {
            get { return oldCode; }
            set { oldCode = value; }
        }

        public string DeConversion
        {
            get { return oldDeConversion; }
            set { oldDeConversion = value; }
        }

        /// <summary>
        /// Keeps the list reference it is given, so a change made through either reference is seen
        /// through both.
        /// </summary>
        public List<BasicConversionItem> BasicConversionItems
        {
            get { return basicConversionItems; }
            set { basicConversionItems = value; }
        }
    }
}
