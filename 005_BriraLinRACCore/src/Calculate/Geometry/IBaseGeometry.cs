using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Core.Calculate.Geometry
{
    public interface IBaseGeometry
    {
        ModelInstance CurrentModelInstance { get; }

        void AnalysisGeometryItself();

        ISolid GetOriginalSolid();

        int GetShapeId();

        ModelInstance GetParent();

        ISolid CloneOriginalSolid();
        
        /// <summary>
        /// Calculated solids are looked up per operatorFamilyName, and isWantModifing is passed on
        /// both get and modify.
        /// </summary>
        ISolid GetCalculatedSolid(string operatorFamilyName, bool isWantModifing);

        void ModifyCalculatedSolid(string operatorFamilyName, ISolid solid, bool isWantModifing);

        /// <summary>
        /// Drops what the analysis calculated (the calculated solids); the geometry itself stays.
        /// </summary>
        void Clear();
    }
}
