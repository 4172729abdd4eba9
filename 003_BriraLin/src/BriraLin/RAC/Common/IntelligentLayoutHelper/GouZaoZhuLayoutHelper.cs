/*
 * Checks for and collects column family instances in walls. The public check scans the elements
 * that FindIntersectsHelper reports near a point on a wall and tests each one against the wall.
 * Private helpers read an instance's transform, pull the first solid out of its geometry, and
 * gather the structural-column instances that lie in a given wall. The class is a singleton,
 * created lazily and reached through Instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Common.IntelligentLayoutHelper
{
    /// <summary>
    /// 构造柱智能摆放功能帮助类
    /// </summary>
    public partial class GouZaoZhuLayoutHelper
    {
        #region 单例
        /// <summary>
        /// The instance is created on the first read of Instance. The protected constructor keeps
        /// outside code from creating more, although subclasses still can.
        /// </summary>
        private static GouZaoZhuLayoutHelper instance;
        protected GouZaoZhuLayoutHelper() { }
        public static GouZaoZhuLayoutHelper Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new GouZaoZhuLayoutHelper();
                }
                return GouZaoZhuLayoutHelper.instance;
            }
        }
        #endregion

        /// <summary>
        /// Returns false as soon as one nearby family instance passes three tests. Its intersection
        /// solid with the wall must be between 25% and 33% of the wall volume, its Name must equal
        /// famSym's Name, and width must almost equal the wall's width parameter. Otherwise it
        /// returns true, including when nothing is found. For example, an intersection of 3 against
        /// a wall volume of 10 gives 0.3 and is kept, while 2 against 10 gives 0.2 and is skipped.
        /// </summary>
        public bool IsExistGouZaoZhuInstance( IDocument doc, XYZ point, double width, IWall wall, IFamilySymbol famSym)
        {
            IList<IElement> ieList = FindIntersectsHelper.Instance.FindIntersects(doc, point, width, wall);
            if (ieList != null && ieList.Count > 0)
            {
                foreach (IElement element in ieList)
                {
                    if (element is IFamilyInstance)
                    {
                        IFamilyInstance familyInstance = element as IFamilyInstance;
                        ISolid intersection = PerformIntersection(familyInstance, wall);
                        if (intersection == null)
                        {
                            continue;
                        }
                        var percentage = intersection.Volume / wall.GetVolume();
                        if (percentage > 0.33 || percentage < 0.25)
                        {
                            continue;
                        }
                        // columnDepth comes from the wall, not from the instance, so this compares
                        // the caller's width with the wall thickness.
                        var columnDepth = wall.GetWallPara().Width;
                        if (familyInstance.Name.Equals(famSym.Name) && AlmostEqual(width, columnDepth))
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 获取构造柱Instance的Transform
        /// </summary>
        /// <param name="famInstance">构造柱Instance</param>
        /// <returns>构造柱Instance的Transform</returns>
        private ITransform GetGZZInstanceTransform(IFamilyInstance famInstance)
        {
            if (ReferenceEquals(famInstance, null))
            {
                throw new ArgumentNullException();
            }

            // Instances in a family document and nested instances with a SuperComponent both
            // return null. A project instance with no Transform throws. Only a top-level instance
            // in a project returns its Transform.
            if ((famInstance.Document as Document).IsFamilyDocument)
            {
                return null;
            }
            else
            {
                if (famInstance.Transform == null)
                {
                    throw new InvalidOperationException();
                }
                if (famInstance.SuperComponent != null)
                {
                    return null;
                }
                return famInstance.Transform;
            }
        }

        /// <summary>
        /// 获取几何构建的Solid
        /// </summary>
        /// <param name="geomElem">几何构建</param>
        /// <returns>Solid</returns>
        private ISolid GetSolidOfGeometryElement(IGeometryElement geomElem)
        {
            if (ReferenceEquals(geomElem, null))
            {                
                throw new ArgumentNullException();
            }

            IGeometryObjectArray array = geomElem.Objects;
            if (ReferenceEquals(array, null))
            {
                throw new InvalidOperationException();
            }

            // Searches depth-first and returns the first ISolid in object order. It descends into
            // geometry instances through their instance geometry and into nested geometry
            // elements, and returns null when no branch holds a solid.
            for (int i = 0; i < array.Size; i++)
            {                
                var obj = array.get_Item(i);
                if (obj is ISolid)
                {
                    return obj as ISolid;
                }
                else if (obj is IGeometryInstance)
                {
                    var gInst = obj as IGeometryInstance;
                    // A branch with no solid returns null and the loop moves on to the next
                    // object. A null instance geometry makes the recursive call throw
                    // ArgumentNullException.
                    var result = GetSolidOfGeometryElement(gInst.GetInstanceGeometry(true));
                    if (result != null)
                    {
                        return result;
                    }
                }
                else if (obj is IGeometryElement)
                {
                    var result = GetSolidOfGeometryElement(obj as IGeometryElement);
                    if (result != null)
                    {
                        return result;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 获取构造柱构件的Solid
        /// </summary>
        /// <param name="famInstance">构造柱构件</param>
        /// <returns>构造柱构件的Solid</returns>
        private ISolid GetArchitectureGZZInstanceSolid(IFamilyInstance famInstance)
        {
            if (ReferenceEquals(famInstance, null))
            {
                throw new ArgumentNullException();
            }

            // The geometry is read with fresh default options from the instance's own application
            // and then searched for its first solid.
            IGeometryElement geomElem = famInstance.GetGeometryElement(famInstance.Application.Create.NewGeometryOptions());
            if (ReferenceEquals(geomElem, null))
            {
                throw new InvalidOperationException();
            }

            return GetSolidOfGeometryElement(geomElem);
        }

        /// <summary>
        /// 获得特定墙的所有构造柱构件
        /// </summary>
        /// <param name="doc">当前的项目文档</param>
        /// <param name="wall">特定墙</param>
        /// <returns>特定墙的所有构造柱构件</returns>
        private IList<IFamilyInstance> GetInstanceGZZInWall(IDocument doc, IWall wall)
        {
            ElementCategoryFilter architectureColumnsFilter = new ElementCategoryFilter(BuiltInCategory.OST_StructuralColumns);
            IList<IElement> achitectureColumnsElements = doc.GetAllElements(architectureColumnsFilter);
            // Keeps only family instances in the structural column category that pass
            // Know_GouZaoZhu, then only those that IsGZZInWall places in the given wall. When none
            // match, the result is an empty list, not null.
            IList<IFamilyInstance> architectureColumnsInstance = achitectureColumnsElements.Where((elem) => elem is IFamilyInstance).Cast<IFamilyInstance>().Where((ins) => Know_GouZaoZhu(ins)).ToList();
            return architectureColumnsInstance.Where((ins) => IsGZZInWall(doc.Application,ins, wall)).ToList();
        }
    }
}
