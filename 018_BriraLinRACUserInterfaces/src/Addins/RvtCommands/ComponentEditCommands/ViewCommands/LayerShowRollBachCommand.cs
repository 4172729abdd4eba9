/*
 * In an active 3D view, shows the layer display dialog in 暗显 mode. If the user confirms, it
 * replaces the earlier "自定义" 3D views with a new one through the same naming loop as the display
 * command. With the dialog's StorageNewView box checked, the new view gets a template, the chosen
 * categories' elements, fitted section and crop boxes, and one transparency sample per
 * GlobalConfig.Dictionary entry. Otherwise each element of the chosen categories is handled by its
 * category's flag: categories flagged 隐藏 pass their stored element ids to the new view. The rest
 * are made invisible, hidden or transparent according to their kind and material. The new view is
 * then activated and the transaction, started before the dialog, is committed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.Attributes;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentEditCommands.ViewCommands
{
    /// <summary>
    /// 构件层次显示
    /// </summary>
    [Regeneration(RegenerationOption.Manual), Transaction(TransactionMode.Manual)]
    public class LayerShowRollBachCommand : BaseCommand
    {
        /// <summary>
        /// Returns Succeeded when the work completes, when the dialog is dismissed, when the active
        /// view is not 3D and when a pick is cancelled. Any other exception that leaves the naming
        /// loop is rethrown after the window is re-enabled.
        /// </summary>
        protected override Autodesk.Revit.UI.Result ExecuteInternal(Autodesk.Revit.UI.ExternalCommandData commandData, ref string message, Autodesk.Revit.DB.ElementSet elements)
        {
            var app = commandData.Application;
            var uiDoc = commandData.Application.ActiveUIDocument;
            var doc = commandData.Application.ActiveUIDocument.Document;
            if (doc.ActiveView is View3D)                                         //判断当前视图是否为三维视图
            {
                App.MainWindow.IsEnabled = false;
                try
                {
                    using (var transaction = new Transaction(doc, "构件层次显示"))
                    {
                        var transactionStatus = transaction.Start();
                        var view = doc.ActiveView as View3D;                      //获取三维视图
                        var layerShowSetting = new LayerShowWindow(doc, LayerShowMode.暗显);
                        // Dic is read before ShowDialog, whereas the display command reads it
                        // after the dialog closes.
                        var dicCate = layerShowSetting.Dic;                       //获取构件层次显示集合

                        // Dismissing the dialog skips to the commit of the still-empty
                        // transaction.
                        if ((bool)layerShowSetting.ShowDialog())                  //显示构件层次显示窗口
                        {
                            var viewFristName = "自定义3D";

                            var viewName = doc.ActiveView.Name;
                            viewName = viewName.Replace("{", "[");
                            viewName = viewName.Replace("}", "]");

                            var all3DView = doc.LookupViews(ViewType.ThreeD).Cast<View3D>().ToList(); //获取所有三维视图
                            View3D vi;
                            var i = 0;
                            while (true)
                            {
                                try
                                {
                                    //删除所有名称中包含自定义
                                    for (var index = all3DView.Count - 1; index > -1; index--)
                                    {
                                        // Walks the list from the end, deleting every 3D view
                                        // other than "{3D}" whose name contains "自定义"; a view that
                                        // cannot be deleted is skipped. The list is captured once
                                        // before the loop, so each pass tries the same views.
                                        if (all3DView[index].Name != "{3D}" && all3DView[index].Name.Contains("自定义"))
                                        {
                                            try
                                            {
                                                doc.Delete(all3DView[index].Id);
                                            }
                                            catch (Exception e)
                                            {
                                                continue;
                                            }
                                        }
                                    }
                                    //创建当前层次显示的自定义窗口
                                    vi = CustomView3D.Create(doc, doc.ActiveView, true);
                                    vi.Name = viewFristName + viewName;
                                    // Commits the deletions and the named view before the probe is
                                    // created.
                                    transaction.Commit();

                                    var vft3DThreeD = doc.LookupElements<ViewFamilyType>().ToList().FirstOrDefault(vft => vft.ViewFamily == ViewFamily.ThreeDimensional);

                                    transaction.Start();
                                    var probeView = View3D.CreateIsometric(doc, vft3DThreeD.Id);
                                    // A "*" in either name counts as a clash: the counter is
                                    // appended to the prefix ("自定义3D1", then "自定义3D12"), another
                                    // view is created, named and committed, and the pass restarts.
                                    if (probeView.Name.Contains("*") || vi.Name.Contains("*"))
                                    {
                                        //重新建立视图名，并创建
                                        ++i;
                                        viewFristName += i;
                                        vi = CustomView3D.Create(doc, doc.ActiveView, true);
                                        vi.Name = viewFristName + viewName;
                                        transaction.Commit();
                                        continue;
                                    }
                                    // No clash: the probe is committed and then deleted after a
                                    // new Start; that transaction stays open until the commit at
                                    // the end.
                                    transaction.Commit();
                                    transaction.Start();
                                    doc.Delete(probeView.Id);

                                    //如果储存到新三维视图中
                                    if (layerShowSetting.StorageNewView.IsChecked == true)
                                    {
                                        //设置视图模板
                                        var cat = doc.LookupElements(BuiltInCategory.OST_Views).ToList();
                                        // This branch runs only when StorageNewView.IsChecked is
                                        // exactly true; false and null both take the other branch.
                                        // With no template chosen, the second element found in the
                                        // OST_Views category becomes the template.
                                        if (layerShowSetting.cmbViewTemplate.SelectedItem == null)
                                            vi.ViewTemplateId = cat[1].Id;
                                        else
                                            vi.ViewTemplateId = ((View)layerShowSetting.cmbViewTemplate.SelectedItem).Id;

                                        #region 在缩放设置组件剖分框以及将没有设置组件的颜色设置为背景色
                                        // Folding starts from the configured MinDouble and
                                        // MaxDouble corners, so the result always spans at least
                                        // that range, widened by each measured element that
                                        // reaches past it.
                                        var minBox = new XYZ(GlobalConfig.MinDouble, GlobalConfig.MinDouble, GlobalConfig.MinDouble); //记录整个工程的设置组件的顶点的最小集合
                                        var maxBox = new XYZ(GlobalConfig.MaxDouble, GlobalConfig.MaxDouble, GlobalConfig.MaxDouble);//记录整个工程的设置组件的顶点的最大集合

                                        foreach (var eleId in dicCate.Keys)                                           //遍历字典
                                        {
                                            // Only elements from GetChangedActiveElements whose
                                            // category is a dialog key are measured and passed to
                                            // ChangeComponentViewIds with the new view's id.
                                            var eleElements = doc.GetChangedActiveElements().Where(r => r.Category.Id == eleId).ToList();
                                            foreach (var eleElement in eleElements)                                   //遍历构件
                                            {
                                                var boundingBoxXYZ = eleElement.get_BoundingBox(doc.ActiveView);          //获取构件的三维视图的边框
                                                minBox = new XYZ(System.Math.Min(minBox.X, boundingBoxXYZ.Min.X), System.Math.Min(minBox.Y, boundingBoxXYZ.Min.Y), System.Math.Min(minBox.Z, boundingBoxXYZ.Min.Z));//记录整个工程的设置组件的顶点
                                                maxBox = new XYZ(System.Math.Max(maxBox.X, boundingBoxXYZ.Max.X), System.Math.Max(maxBox.Y, boundingBoxXYZ.Max.Y), System.Math.Max(maxBox.Z, boundingBoxXYZ.Max.Z));//构件的三围视图的最大坐标的集合

                                                //更改组件在vi视图中所在的的构件id
                                                doc.Editor().ChangeComponentViewIds(new List<Element>() { eleElement }, null, vi.Id);
                                            }
                                        }
                                        // Unlike the display command, no orientation is set. The
                                        // section box takes the folded corners unchanged, while
                                        // the crop box below uses their LeaveNoNum-adjusted values
                                        // and stays switched on but hidden.
                                        vi.SetSectionBox(minBox, maxBox);
                                        var leaveNo = GlobalConfig.DecimalPlaceValue;
                                        var cropBox = new Outline(new XYZ(minBox.X.LeaveNoNum(leaveNo), minBox.Y.LeaveNoNum(leaveNo), minBox.Z.LeaveNoNum(leaveNo)),
                                                                  new XYZ(maxBox.X.LeaveNoNum(leaveNo), maxBox.Y.LeaveNoNum(leaveNo), maxBox.Z.LeaveNoNum(leaveNo)));

                                        vi.CropBox = new BoundingBoxXYZ { Min = cropBox.MinimumPoint, Max = cropBox.MaximumPoint };           //设置平面图的裁剪框与立面图保持一致
                                        vi.CropBoxActive = true;
                                        vi.CropBoxVisible = false;
                                        #endregion

                                        #region 检查一遍hide的族类，判断每一种族的元素的id是不是第一个。本来是将族实例一个个设置，目前改为第一个
                                        Reference pickObjectTemp = null;
                                        foreach (var th in GlobalConfig.Dictionary.Keys)
                                        {
                                            //直接在这里实现ThinComponentTransparentWithin功能
                                            var c = bool.Parse(th.ToString());
                                            // Each key's text must parse as a bool, such as
                                            // "True", and the parsed value then indexes the same
                                            // dictionary. A key that does not parse throws a
                                            // FormatException, which leaves the method.
                                            var des = GlobalConfig.Dictionary[c];
                                            // The ids are the ';'-separated integers after the
                                            // first "(" and before the last character:
                                            // "Walls(101;102)" gives 101 and 102.
                                            des = des.Remove(0, des.IndexOf("(", StringComparison.Ordinal) + 1);
                                            var lstEleId = des.Remove(des.Length - 1).Split(';').Select(int.Parse).ToList();
                                            IList<Element> stEle = lstEleId.Select(r => new ElementId(r)).Select(r => doc.GetElement(r)).ToList();
                                            // A sample is picked only when the first listed
                                            // element's category has a material, and the Selector
                                            // limits the pick to the listed elements. The naming
                                            // loop does not catch a cancelled pick, so cancelling
                                            // ends the command through the outer cancellation
                                            // catch.
                                            if (stEle[0].Category.Material != null) //材质为空则直接不调整
                                            {
                                                pickObjectTemp = app.ActiveUIDocument.Selection.PickObject(Autodesk.Revit.UI.Selection.ObjectType.Element, new Selector<Element>(stEle), "选择当前类型的族参考");
                                                if (pickObjectTemp != null)
                                                {
                                                    //将选择的族构件保存起来，方便更新的时候在进行筛选
                                                    var alphaSamp = uiDoc.Document.GetElement(pickObjectTemp.ElementId).CurrentColorAndAlpha(view.Id);

                                                    // The sample's color and alpha are read in the
                                                    // original view. Only the first listed element
                                                    // receives transparency and that alpha, and both
                                                    // Editor calls get the original view's id, not the
                                                    // new view's.
                                                    var lstEle = new List<Element>();
                                                    lstEle.Add(doc.GetElement(new ElementId(lstEleId[0])));
                                                    doc.Editor().SetComponentElementsTransparent(lstEle, view.Id, true);
                                                    doc.Editor().SetComponentElementsAlpha(lstEle, view.Id, alphaSamp);
                                                }

                                            }
                                        }

                                        #endregion


                                    }
                                    //如果原地修改三维视图
                                    else
                                    {
                                        // useableElement becomes the first element whose category
                                        // has a material with zero transparency. When one exists,
                                        // every non-embedded element outside the 隐藏 categories
                                        // goes to the transparent path below instead of being
                                        // hidden.
                                        Element useableElement = null;
                                        Reference pickObjectTemp = null;
                                        var minBox = new XYZ(GlobalConfig.MinDouble, GlobalConfig.MinDouble, GlobalConfig.MinDouble);
                                        var maxBox = new XYZ(GlobalConfig.MaxDouble, GlobalConfig.MaxDouble, GlobalConfig.MaxDouble);

                                        // Candidates come from
                                        // GetAllExtendedElements<FamilyInstance> for every dialog
                                        // category, flattened in key order.
                                        var eles = dicCate.Keys.SelectMany(r => doc.GetAllExtendedElements<FamilyInstance>(r)).Cast<Element>().ToList();
                                        foreach (var ele in eles)
                                        {
                                            if (ele.Category.Material != null && ele.Category.Material.Transparency == 0)
                                            {
                                                useableElement = ele;
                                                break;
                                            }
                                        }
                                        if (useableElement != null)
                                        {
                                            // The Selector holds only useableElement, so that one
                                            // element is the only valid pick. Cancelling ends the
                                            // command through the outer cancellation catch, and
                                            // the open transaction's uncommitted work is rolled
                                            // back on disposal.
                                            pickObjectTemp = app.ActiveUIDocument.Selection.PickObject(Autodesk.Revit.UI.Selection.ObjectType.Element, new Selector<Element>(new List<Element>() { useableElement }), "选择当前类型的族参考");
                                        }


                                        foreach (var eleId in dicCate.Keys)                                           //遍历字典
                                        {
                                            var eleElements = doc.GetChangedActiveElements().Where(r => r.Category.Id == eleId).ToList();
                                            foreach (var eleElement in eleElements)                                   //遍历构件
                                            {
                                                // Starts from the element's own color and alpha in
                                                // the original view; a picked sample replaces it
                                                // further down.
                                                var alpha = eleElement.CurrentColorAndAlpha(view.Id);
                                                if (dicCate[eleId].Flag == LayerShowMode.隐藏)     //设置为hide的类别
                                                {
                                                    try
                                                    {

                                                        // dicCate is indexed by the element's category id,
                                                        // which equals eleId because of the filter above.
                                                        // The category's stored ElementIds are used instead
                                                        // of the element at hand, and only the first stored
                                                        // element widens the box.
                                                        var lstEleId = dicCate[eleElement.Category.Id].ElementIds.Select(ee => (doc.GetElement(ee))).ToList();
                                                        if (lstEleId.Count > 0)
                                                        {


                                                            var boundingBoxXYZ = lstEleId[0].get_BoundingBox(doc.ActiveView);//获取构件的三维视图的边框
                                                            minBox = new XYZ(System.Math.Min(minBox.X, boundingBoxXYZ.Min.X), System.Math.Min(minBox.Y, boundingBoxXYZ.Min.Y), System.Math.Min(minBox.Z, boundingBoxXYZ.Min.Z));
                                                            maxBox = new XYZ(System.Math.Max(maxBox.X, boundingBoxXYZ.Max.X), System.Math.Max(maxBox.Y, boundingBoxXYZ.Max.Y), System.Math.Max(maxBox.Z, boundingBoxXYZ.Max.Z));

                                                            // Every stored id is passed to
                                                            // ChangeComponentViewIds, and this repeats for each
                                                            // element of the category: a category with 3
                                                            // elements and 5 stored ids makes 15 calls.
                                                            dicCate[eleId].ElementIds.ForEach(r => doc.Editor().ChangeComponentViewIds(new List<ElementId>() { r }, null, vi.Id));
                                                        }
                                                    }
                                                    catch (Exception e)
                                                    {
                                                        // A failure for this element is dropped and the next
                                                        // element is tried.
                                                        continue;
                                                    }
                                                }
                                                else                                            //设置为暗显的类别
                                                {
                                                    try
                                                    {

                                                        #region 在缩放设置组件剖分框以及将没有设置组件的颜色设置为背景色
                                                        var boundingBoxXYZ = eleElement.get_BoundingBox(doc.ActiveView);//获取构件的三维视图的边框
                                                        minBox = new XYZ(System.Math.Min(minBox.X, boundingBoxXYZ.Min.X), System.Math.Min(minBox.Y, boundingBoxXYZ.Min.Y), System.Math.Min(minBox.Z, boundingBoxXYZ.Min.Z));//现在构件构成的集合的最最小的绝对坐标
                                                        maxBox = new XYZ(System.Math.Max(maxBox.X, boundingBoxXYZ.Max.X), System.Math.Max(maxBox.Y, boundingBoxXYZ.Max.Y), System.Math.Max(maxBox.Z, boundingBoxXYZ.Max.Z));

                                                        //对每一个构件进行透明度设置
                                                        #region 在这里将该构件实现视图中不可见，如果已经不可见则将该构件移除，换而言之直接删除
                                                        //动态构件(类体量构件传真实构件到视图，不传三维体量）
                                                        List<Element> lstEle = new List<Element>() { eleElement };

                                                        // A FamilyInstance whose category has a parent
                                                        // category goes through SetEmbedComponentVisible
                                                        // with its element type and two false flags, and
                                                        // gets no transparency.
                                                        if (eleElement is FamilyInstance && eleElement.Category.Parent != null)
                                                        {
                                                            doc.Editor().SetEmbedComponentVisible(eleElement, new List<ElementType>() { doc.GetElement(eleElement.GetTypeId()) as ElementType }, false, false);
                                                        }
                                                        else
                                                            //材质为空则直接不调整
                                                            if ((eleElement.Category.Material == null || eleElement.Category.Material.Transparency == 0) && useableElement == null)      //分类如果透明度设置为0则不让构件在整个视图中显示
                                                            {
                                                                // Hidden in the new view only when the category has
                                                                // no material, or one with zero transparency, and no
                                                                // usable element was found. The second argument is
                                                                // whether the new view's GetPhaseStatus returns 6.
                                                                doc.Editor().SetElementsHidden(lstEle, vi.GetPhaseStatus() == 6, vi.Id, true);/*新旧状态文件，显示隐藏(排除无对象情况)*/
                                                            }
                                                            else                                             //另一种情况构件的类别透明度不为0，则对该构件分类之后绘制到视图中并设置透明度
                                                            {
                                                                // With a picked sample, the sample's alpha in the
                                                                // original view replaces the element's own; without
                                                                // one, the element keeps its own alpha.
                                                                if (pickObjectTemp != null)
                                                                {
                                                                    //将选择的族构件保存起来，方便更新的时候在进行筛选
                                                                    var alphaSamp = uiDoc.Document.GetElement(pickObjectTemp.ElementId).CurrentColorAndAlpha(view.Id);
                                                                    alpha = alphaSamp;

                                                                }
                                                                // Both calls target the new view's id, whereas the
                                                                // new-view branch uses the original view.
                                                                doc.Editor().SetComponentElementsTransparent(lstEle, vi.Id, true);					/*设置要素透明,视图中全部隐藏显示*/
                                                                doc.Editor().SetComponentElementsAlpha(lstEle, vi.Id, (short)alpha);


                                                            }
                                                        #endregion
                                                        #endregion
                                                    }
                                                    catch (Exception e)
                                                    {
                                                        // As in the 隐藏 case, a failure for one element is
                                                        // swallowed.
                                                        continue;
                                                    }
                                                }
                                            }

                                        }
                                    }
                                    // One completed pass ends the loop; only a Revit
                                    // ArgumentException sends control back for another pass.
                                    break;
                                }
                                catch (Autodesk.Revit.Exceptions.ArgumentException e)
                                {
                                    // Runs another pass with the counter appended to the prefix.
                                    ++i;
                                    viewFristName += i;
                                    continue;
                                }
                            }
                            // Activates the new view and reports success before the transaction is
                            // committed.
                            uiDoc.ActiveView = vi;
                            System.Windows.MessageBox.Show("成功");
                        }
                        transaction.Commit();
                    }

                }
                catch (Autodesk.Revit.Exceptions.OperationCanceledException e)
                {
                    // A cancelled pick clears temporary isolation in the active view and is
                    // reported as Succeeded. Disposing the transaction rolls back what was not yet
                    // committed, while views committed earlier remain.
                    doc.ActiveView.IsolateElementsTemporary(new List<ElementId>());
                    return Autodesk.Revit.UI.Result.Succeeded;
                }
                catch
                {
                    // Other exceptions pass unchanged to the caller after the finally block
                    // re-enables the window.
                    throw;
                }
                finally
                {
                    App.MainWindow.IsEnabled = true;
                }
            }
            else
            {
                // A non-3D active view only gets a message, and the method still returns
                // Succeeded.
                System.Windows.MessageBox.Show("三维视图中才能进行层次显示");
            }
            return Autodesk.Revit.UI.Result.Succeeded;
        }
    }
}
