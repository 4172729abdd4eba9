/*
 * Lets the user box-select elements, then builds a new 3D view limited to the combined bounds of
 * the selected model elements. A cancelled pick ends the command with a localized message. The
 * surviving model elements feed a retry loop that reuses one Transaction across several Start and
 * Commit cycles. Each pass deletes the "自定义" 3D views other than "{3D}", creates and names the new
 * view, and probes for a name clash with a throwaway isometric view. On success it hands every
 * element to ChangeComponentViewIds and sets the section box, orientation and crop box.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.Attributes;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentEditCommands.ViewCommands
{
    /// <summary>
    /// 框选构件生成新的三维视图
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    public class KuanXuanComponentTo3DViewCommand : BaseCommand
    {
        /// <summary>
        /// Returns Failed when the pick is cancelled or a later step throws, and Succeeded only
        /// after the naming loop breaks out; other selection errors are rethrown.
        /// </summary>
        protected override Autodesk.Revit.UI.Result ExecuteInternal(Autodesk.Revit.UI.ExternalCommandData commandData, ref string message, Autodesk.Revit.DB.ElementSet elements)
        {
            var uiDoc = commandData.Application.ActiveUIDocument; var Document = uiDoc.Document;
            App.MainWindow.IsEnabled = false;
            IList<ElementId> selectIdSet;
            try
            {
                
                //获取选择的构建集合
                var reference = uiDoc.Selection.PickObjects(Autodesk.Revit.UI.Selection.ObjectType.Element, "请选择一个或多个构件");
                // Only the ids are kept and the elements are looked up again below, so an id whose
                // element is gone yields null there and is filtered out.
                selectIdSet = reference.Select(r => r.ElementId).ToList();
            }
            catch (Autodesk.Revit.Exceptions.OperationCanceledException e)
            {
                // Esc during PickObjects lands here; the language test is an exact, case-sensitive
                // match against "zh-cn", so any other value gets the English text.
                if (GlobalConfig.Language.Equals("zh-cn"))
                {
                    System.Windows.MessageBox.Show("框选静构件失败。");
                }
                else
                {
                    System.Windows.MessageBox.Show("Failed to select elements.");
                }
                App.MainWindow.IsEnabled = true;
                return Autodesk.Revit.UI.Result.Failed;
            }
            catch
            {
                // Any other selection error re-enables the window before rethrowing, because the
                // finally block below only covers the second try.
                App.MainWindow.IsEnabled = true;
                throw;
            }
            try
            {
                //筛选构建集中的Model构建（过滤已删除）
                var elementSet = selectIdSet.Select(id => Document.GetElement(id)).Where(r => r != null && r.Category.CategoryType == CategoryType.Model).ToList();
                // On each retry the counter is appended to this prefix rather than replacing it:
                // the first retry gives "自定义3D1", the second "自定义3D12".
                var viewFristName = "自定义3D";
                View3D vi = null;
                var i = 0;
                // Leaves only through the break after the final commit or the return in the
                // general catch; an ArgumentException or a "*" name starts another pass.
                while (true)
                {
                    try
                    {
                        // Disposing the transaction while it is still started rolls back the work
                        // done since its last Start, so a failed pass keeps only what earlier
                        // commits saved.
                        using (var ts = new Transaction(Document, "框选构件"))
                        {
                            IFailuresPreprocessor failuresPreprocessor = new WarningProcessor(null, null, false);
                            ts.SetFailuresPreprocessor(failuresPreprocessor);
                            TransactionStatus transsact = ts.Start();
                            // Braces are swapped for square brackets, so an active view named
                            // "{3D}" gives the new view the name "自定义3D[3D]".
                            var viewName = Document.ActiveView.Name;
                            viewName = viewName.Replace("{", "[");
                            viewName = viewName.Replace("}", "]");

                            //获取所有三维视图
                            List<View3D> all3DView = Document.LookupViews(ViewType.ThreeD).Cast<View3D>().ToList();

                            //删除自定义三维视图
                            foreach (View3D viewBox in all3DView)
                            {
                                // The default "{3D}" view is never removed; every other 3D view
                                // whose name contains "自定义", including ones the layer display
                                // commands create, is deleted, and one that cannot be deleted is
                                // skipped.
                                if (viewBox.Name != "{3D}")
                                {
                                    if (viewBox.Name.Contains("自定义"))
                                    {
                                        try
                                        {
                                            Document.Delete(viewBox.Id);
                                            
                                        }
                                        catch (Exception e)
                                        {
                                            continue;
                                        }
                                    }
                                }
                            }

                            //创建新的三维视图
                            vi = CustomView3D.Create(Document, Document.ActiveView, true);
                            vi.Name = viewFristName + viewName;
                            ts.Commit();

                            // Takes the first view family type of the three-dimensional family; if
                            // there is none, the Id access below throws and the general catch ends
                            // the command.
                            ViewFamilyType vft3DThreeD = Document.LookupElements<ViewFamilyType>().ToList().FirstOrDefault(vft => vft.ViewFamily == ViewFamily.ThreeDimensional);

                            ts.Start();
                            //为了得到绑定到项目中的三维视图构建所以将三维视图删除
                            //创建新的三维视图，并将选择的构建绑定到视图
                            View3D v1 = View3D.CreateIsometric(Document, vft3DThreeD.Id);

                            //将包含有*号则说明视图名重复，重复删除并创建新视图
                            if (v1.Name.Contains("*") || vi.Name.Contains("*"))
                            {
                                //重新建立视图名，并创建
                                ++i;
                                // A "*" in either the probe's name or the new view's name counts
                                // as a clash: the prefix is extended, another view is created,
                                // named and committed, and the loop starts over, deleting the
                                // "自定义" views again.
                                viewFristName += i;
                                vi = CustomView3D.Create(Document, Document.ActiveView, true);
                                vi.Name = viewFristName + viewName;
                                ts.Commit();
                                continue;
                            }
                            else
                            {
                                // No clash: the probe's creation is committed and the probe is
                                // then deleted in a fresh Start, so only the new view remains.
                                ts.Commit();
                                ts.Start();
                                Document.Delete(v1.Id);
                                // Seeds the running box with the first element's box in the active
                                // view; the loop then revisits that element with no change.
                                // Example: boxes (0,0,0)-(2,2,3) and (1,-1,0)-(4,1,2) end as
                                // x0,y0,z0 = 0,-1,0 and x1,y1,z1 = 4,2,3.
                                var boundingBoxXYZ = Document.GetElement(elementSet[0].Id).get_BoundingBox(Document.ActiveView);
                                var min = boundingBoxXYZ.Min;
                                var max = boundingBoxXYZ.Max;
                                double x0, y0, z0;
                                double x1, y1, z1;
                                x0 = min.X;
                                y0 = min.Y;
                                z0 = min.Z;
                                x1 = max.X;
                                y1 = max.Y;
                                z1 = max.Z;
                                foreach (Element element in elementSet)
                                {
                                    //获取当前构建的最大坐标
                                    boundingBoxXYZ = Document.GetElement(element.Id).get_BoundingBox(Document.ActiveView);
                                    max = boundingBoxXYZ.Max;
                                    min = boundingBoxXYZ.Min;

                                    //构建的x的最小值小于此集合的x的最小值，则点集合x的最小值为构建x最小值
                                    if (min.X < x0)
                                        x0 = min.X;
                                    //构建的y的最小值小于此集合的Y的最小值，则点集合y的最小值为构建y最小值
                                    if (min.Y < y0)
                                        y0 = min.Y;
                                    //构建的z的最小值小于此集合的Z的最小值，则点集合z的最小值为构建z最小值
                                    if (min.Z < z0)
                                        z0 = min.Z;

                                    if (max.X > x1)
                                        x1 = max.X;
                                    if (max.Y > y1)
                                        y1 = max.Y;
                                    if (max.Z > z1)
                                        z1 = max.Z;


                                    // Called once per element, each time with a one-element list,
                                    // null as the second argument, and the new view's id.
                                    Document.Editor().ChangeComponentViewIds(new List<Element>() { element }, null, vi.Id);
                                }
                                vi.SetSectionBox(new XYZ(x0, y0, z0), new XYZ(x1, y1, z1));

                                // Eye direction (1,-1,1), up direction Z, and forward
                                // direction (1,1,0) give an isometric-style orientation.
                                vi.SetOrientation(new ViewOrientation3D(new XYZ(1, -1, 1), new XYZ(0, 0, 1), new XYZ(1, 1, 0)));  //是isoview 
                                // The crop box uses the same corners after LeaveNoNum with the
                                // configured DecimalPlaceValue, whereas the section box above
                                // takes them unchanged; the crop is turned on but kept hidden.
                                var leaveNo = GlobalConfig.DecimalPlaceValue;
                                vi.CropBox = new BoundingBoxXYZ { Min = new XYZ(x0.LeaveNoNum(leaveNo), y0.LeaveNoNum(leaveNo), z0.LeaveNoNum(leaveNo)), Max = new XYZ(x1.LeaveNoNum(leaveNo), y1.LeaveNoNum(leaveNo), z1.LeaveNoNum(leaveNo)) };
                                vi.CropBoxActive = true;
                                vi.CropBoxVisible = false;
                                ts.Commit();
                                break;
                            }
                        }
                    }
                    catch (Autodesk.Revit.Exceptions.ArgumentException e)
                    {
                        // A Revit ArgumentException, such as one from assigning a view name
                        // already in use, discards this pass and retries with the extended prefix.
                        ++i;
                        viewFristName += i;
                        continue;
                    }
                    catch (Exception e)
                    {
                        // Any other error shows the full exception text and returns Failed; the
                        // finally block still re-enables the window.
                        System.Windows.MessageBox.Show(e.ToString());
                        return Autodesk.Revit.UI.Result.Failed;
                    }
                }

                return Autodesk.Revit.UI.Result.Succeeded;
            }
            catch (Exception e)
            {
                // Reached only by errors thrown outside the loop's own catches; after the message,
                // the method falls through to the final Failed.
                System.Windows.MessageBox.Show("失败原因：" + e.ToString());
            }
            finally
            {
                App.MainWindow.IsEnabled = true;
            }

            return Autodesk.Revit.UI.Result.Failed;
        }


    }
}
