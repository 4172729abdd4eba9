/*
 * Keeps the structure settings and three construct lists in one MEF-exported Shared instance, so
 * every importer of IStructureSettingManager in a container works on the same objects.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Core.StructureSettingManager;
using BriraLin.RAC.Core.DB.ProjectDataEntity;

namespace BriraLin.RAC.Impl.DataManager.StructureSettingManager
{
    [Export(typeof(IStructureSettingManager))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class StructureSetManager : IStructureSettingManager
    {
        #region IObjectManager 成员

        /// <summary>
        /// Each list is created when the instance is built and cannot be replaced from outside, so
        /// callers can expect it to be non-null and change it in place.
        /// </summary>
        public IList<ConstructCl> ClList
        {
            get;
            private set;
        } = new List<ConstructCl>();

        public IList<ConstructJdff> JdffList
        {
            get;
            private set;
        } = new List<ConstructJdff>();
        public IList<ConstructKz> KzList
        {
            get;
            private set;
        } = new List<ConstructKz>();
         
        /// <summary>
        /// Also created with the instance, so importers get a settings object they can read or
        /// change without a null check.
        /// </summary>
        public StructureSetting StructureSetting
        {
            get;
            private set;
        } = new StructureSetting();

        public void Clear()
        {
        }
        #endregion
    }
}
