/*
 * Limits structural framing and walls where they run into other elements, and gives each element
 * they meet its own component type and instance in the model service's records. ComponentImprove
 * does the work, and only when no transaction is already open. A first transaction lets the
 * subclass split location curves. It then collects, per line member, the elements its copies are
 * obstructed by into the shared LineComponentBreakDatas list, and it is rolled back when that list
 * is empty. A second transaction reads the list three times, in a fixed order: it creates types
 * and instances for the crossing elements, limits each member against them, and then deletes the
 * records found under those elements' unique ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using BriraLin.RAC.Common;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using Autodesk.Revit.UI;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentEditCommands.ModelImprove.BaseCommands
{
    /// <summary>
    /// Subclasses supply BreakLocationCurve and may override GetLimitTransform; the transactions
    /// and the order of the steps are fixed here.
    /// </summary>
    public abstract class LineComponentToColumn
        :ModelImproveBaseCommand
    {
        readonly IList<ComponentType> checkComponentTypes;
        /// <summary>
        /// Only elements in these two categories are examined as line members in the calculation
        /// step.
        /// </summary>
        readonly IList<BuiltInCategory> checkCategories = new List<BuiltInCategory> { BuiltInCategory.OST_StructuralFraming, BuiltInCategory.OST_Walls };

        /// <summary>
        /// Rebuilt from empty at each calculation; all three steps of the second transaction
        /// iterate it, so it must be filled before they run.
        /// </summary>
        protected IList<LineComponentBreakData> LineComponentBreakDatas;

        protected override Result ExecuteInternal(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            this.Initialize(commandData);
            // A true project check cancels the command before any transaction is opened.
            if (this.Document.CheckProject())
                return Result.Cancelled;
            this.ComponentImprove(this.Report);
            return Result.Succeeded;
        }


        public override void ComponentImprove(Action<int, int, string> report)
        {
            try
            {


                // When the document is already modifiable, a transaction is open elsewhere, and
                // the run returns without change instead of opening its own.
                if (this.Document.IsModifiable)
                    return;
                using (var transaction = new Transaction(this.Document,"计算构件"))
                {
                    transaction.Start();
                    this.BreakLocationCurve();
                    //计算打断线构件
                    this.caculateLineComponentBreak(report);

                    // Rolling back also discards the subclass's curve splitting, so an empty
                    // result leaves the document untouched while the list stays set and empty.
                    if (this.LineComponentBreakDatas.Count == 0)
                    {
                        transaction.RollBack();
                        return;       
                    }
                    transaction.Commit();
                
                }

                // Runs only when the first transaction recorded at least one member; records are
                // created before members are limited and before records are deleted.
                using (var transaction =  new Transaction(this.Document,"批处理构件"))
                {

                    transaction.Start();

                    //创建打断柱
                    this.CreateLineComponentBreakColumn();


                    //删除打断线构件
                    this.DeleteLineComponentBreak();

                    //修改共享构件参数
                    this.ChangeComonentInstanceProperty();


                    transaction.Commit();
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
           


         
        }





        /// <summary>
        /// 修改构件属性
        /// </summary>
        void ChangeComonentInstanceProperty( )
        {

            var linecomponentbreakDatas = this.LineComponentBreakDatas;


            // Returns at once when nothing was collected.
            if (linecomponentbreakDatas == null || linecomponentbreakDatas.Count <= 0)
                return;
            var done = new HashSet<int>();
            foreach (var linecomponentbreak in linecomponentbreakDatas)
            {
                // Each crossing element once, though several line members meet it.
                foreach (var athangoneElement in linecomponentbreak.ZhuElements.Where(z => done.Add(z.Id.IntegerValue)))
                {
                    // Elements with no record found under their unique id are passed over; a found
                    // record is rebuilt under its client id before it is deleted.
                    var found = this.BaseModelService.Instances.TryGetTargetModelInstance(athangoneElement.UniqueId);
                    if (found !=null)
                    {
                        var modeInstance = new ModelInstance(found.ClientId, found);
                        this.BaseModelService.Instances.DeleteInstance(modeInstance);
                    }


           
                }
            }
            
            
            
        }





        void caculateLineComponentBreak(Action<int, int, string> report)
        {
            // A new list is assigned here, so data from an earlier run is not carried over.
            this.LineComponentBreakDatas = new List<LineComponentBreakData>();

            foreach (var component in this.Document.ModelElements().Where(q =>checkCategories.Contains(q.Category.GetBuiltInCategory())))
            {
                var lineElement = component;

                if (lineElement == null)
                    continue;

                // Called for every framing or wall element, including those skipped by the checks
                // below.
                this.ModelExtension.ComponentsException.RemoveComponentByLocationCurve(lineElement);


                var compoenntType = this.BaseModelService.Types.GetComponentTypeByElement(lineElement);

                // Members without a component type in the model service are not considered.
                if (compoenntType == null)
                    continue;

                var lineComponentBreakData = new LineComponentBreakData(lineElement);




                var locationCurve = lineElement.Location as LocationCurve;

                // Elements without a location curve are skipped before any copy is made.
                if (locationCurve == null)
                    continue;
                    
                
                // The copies stand where the member stands (no translation). They exist only to test
                // for obstructions and are deleted in both branches below.
                var copyElementIds = ElementTransformUtils.CopyElements(this.Document, new List<ElementId>()
                    {
                        lineElement.Id
                    }, XYZ.Zero);

             
                lineComponentBreakData.CurveTransform = lineElement.GetTransform();

                    
                
                // This query without a curve only decides whether to go on: a null result deletes
                // the copies and skips the member, while an empty non-null result still lets it be
                // recorded below.
                var intersectElement = this.BaseModelService.GetObstructionElements(lineElement,null);

                if (intersectElement == null)
                {
                    this.Document.Delete(copyElementIds);
                    continue;
                }
            
                var tempBreakData = lineComponentBreakData;
                // A member already in the list is merged into its entry rather than added twice.
                // Otherwise the new entry is listed even if no copy below finds an obstruction,
                // and it still counts toward the non-empty check in ComponentImprove.
                if (this.LineComponentBreakDatas.Any(q => q.LineElement.Id.Equals(lineElement.Id)))
                {

                    tempBreakData = this.LineComponentBreakDatas.First(q => q.LineElement.Id.Equals(lineElement.Id));
                            
                        
      
                        
                }
                else
                {

                    this.LineComponentBreakDatas.Add(lineComponentBreakData);
                }
                
                foreach (var copyElement in copyElementIds.Select(q => this.Document.GetElement(q)))
                {

                    var curve = copyElement.GetLocationCurve();



                    // Each copy's curve is tested on its own, and the elements found are appended
                    // without a duplicate check, so one element can appear several times in
                    // ZhuElements.
                    var cutElement = BaseModelService.GetObstructionElements(lineElement, curve);
                    if (cutElement == null || cutElement.Count <= 0)
                    {
                        this.Document.Delete(copyElement.Id);
                        continue;
                    }
                    

                    // The copy's curve is taken into the data before the copy itself is deleted.
                    tempBreakData.Curves.Add((copyElement.Location as LocationCurve).Curve);


                    
                    foreach (var athangoneElement in cutElement)
                    {
                        tempBreakData.ZhuElements.Add(athangoneElement);
                    }
                    


                    this.Document.Delete(copyElement.Id);
               
                }

            }

            // Progress is reported once, at 50 of 100, after all members are processed.
            report(50, 100, "计算打断线构件...");
        }

        /// <summary>
        /// 沿着线打断
        /// </summary>
        protected abstract void BreakLocationCurve();

        /// <summary>
        /// Where a line member meeting the crossing element ends: the element's centre (its own
        /// transform); null when neither end of the member lies in the element's box (in plan),
        /// as where the member runs past it.
        /// </summary>
        protected virtual Transform GetLimitTransform(Element lineElement, Element zhuElement)
        {
            Curve curve = lineElement.GetLocationCurve();
            BoundingBoxXYZ box = zhuElement.get_BoundingBox(null);
            // Widens the box on each side in X and Y only; Z is ignored. Example: with the box
            // running from X 0 to X 2, an endpoint at X 2.002 counts as inside, since 2.002 ≤
            // 2.00328.
            const double tolerance = 0.00328083989501312;
            Func<XYZ, bool> inBox = p => p.X >= box.Min.X - tolerance && p.X <= box.Max.X + tolerance && p.Y >= box.Min.Y - tolerance && p.Y <= box.Max.Y + tolerance;
            // The null checks run before the box test because the lambda reads the box only when
            // it is called, and the || short-circuits.
            if (curve == null || box == null || !(inBox(curve.GetEndPoint(0)) || inBox(curve.GetEndPoint(1))))
            {
                return null;
            }
            return zhuElement.GetTransform();
        }
    
      
       /// <summary>
       /// Holds, for one line member, its transform, the copy curves that met obstructions, and the
       /// elements those curves met.
       /// </summary>
       public class LineComponentBreakData
        {

        
        public Element LineElement
        {
            get; private set;
        }

        public LineComponentBreakData(Element e)
        {
            this.Curves = new List<Curve>();
            this.ZhuElements = new List<Element>();
            this.LineElement = e;
        }
      
        public Transform CurveTransform { get; set; }
        /// <summary>
        /// May hold the same element more than once when several copy curves meet it.
        /// </summary>
        public IList<Element> ZhuElements { get; private set; }

        public IList<Curve> Curves { get; private set; }
    }
        /// <summary>
        /// The loop variable holds a crossing element, grouped by integer id so that each element
        /// is handled once.
        /// </summary>
        private void CreateLineComponentBreakColumn()
        {
            // One new type and instance per crossing element, though several line members meet it.
            foreach (var lineComponentBreakData in LineComponentBreakDatas.SelectMany(q => q.ZhuElements).GroupBy(z => z.Id.IntegerValue).Select(g => g.First()))
            {

                // A new identity of the improvement's records.
                var id = BaseModelService.CreateIdentity();


                // Example: an element named C1 whose category is named Columns gets the type name
                // C1_Columns_类型.
                var typeName = string.Format("{0}_{1}_类型", lineComponentBreakData.Name, lineComponentBreakData.GetCategory().Name);
                var findType = BaseModelService.Types.CreateComponentType(BaseModelService.GetObjectTypeName(lineComponentBreakData), typeName);
            
                // The new type is created first, then the element's current type is looked up and
                // its data is copied into the new type.
                var briraLinComponent = this.BaseModelService.Types.GetComponentTypeByElement(lineComponentBreakData);

                this.BaseModelService.Types.CopyModelType(briraLinComponent,
                    findType);
       

                // The new component is of the crossing element itself.
                var componentInstance= new ModelInstance(lineComponentBreakData.UniqueId,
                    findType);
                  // The element's current instance record, under its current type, is copied into
                  // the new instance under the new type.
                  this.BaseModelService.Instances.CopyModelInstance(new ModelInstance(lineComponentBreakData.UniqueId, briraLinComponent),
                    componentInstance);
            }
        }





        /// <summary>
        /// Runs after the new records exist. Each member is limited once per entry in ZhuElements,
        /// so a repeated element limits it again.
        /// </summary>
        private void DeleteLineComponentBreak()
        {
            foreach (var lineComponentBreakData in LineComponentBreakDatas)
            {
                // Each line member is limited by the crossing elements it meets: its end in one of
                // them is brought to it (its centre, or its side). The member keeps its component.
                foreach (var zhuElement in lineComponentBreakData.ZhuElements)
                {
                    // GetLimitTransform gives null when neither end of the member lies in the
                    // element's plan box, and that null is passed on as it is.
                    lineComponentBreakData.LineElement.LimitElementBy2Normal(this.GetLimitTransform(lineComponentBreakData.LineElement, zhuElement));
                }
            }
        }
    }
}
