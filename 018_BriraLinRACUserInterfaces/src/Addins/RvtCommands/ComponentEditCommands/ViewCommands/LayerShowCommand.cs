/*
 * In an active 3D view, shows the layer display dialog in 显示 mode. If the user confirms, it
 * replaces the earlier "自定义" 3D views with a new one built from the chosen categories. A single
 * Transaction is started before the dialog and restarted several times inside a naming loop like
 * the box-select command's. That loop deletes the old custom views, creates and names the view,
 * and probes for a "*" name clash. It then applies a view template, gathers the categories'
 * elements into the view and fits the section and crop boxes to them. Each GlobalConfig.Dictionary
 * entry then asks for a sample pick whose color and alpha go to the entry's listed elements,
 * before the new view is activated and the transaction committed.
 */
using System;
using Autodesk.Revit.DB;
using Autodesk.Revit.Attributes;
using System.Windows;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.UserInterfaces.Common;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentEditCommands.ViewCommands
{
    /// <summary>
    /// 构件层次显示
    /// </summary>
    [Regeneration(RegenerationOption.Manual), Transaction(TransactionMode.Manual)]
    public partial class LayerShowCommand : BaseCommand
    {
        /// <summary>
        /// Throws when the active view is not 3D and returns Cancelled for errors caught inside the
        /// loop or at the bottom. An OperationCanceledException raised outside the loop is rethrown
        /// after temporary isolation is cleared. Otherwise it returns Succeeded, including when the
        /// dialog is dismissed.
        /// </summary>
        protected override Autodesk.Revit.UI.Result ExecuteInternal(Autodesk.Revit.UI.ExternalCommandData commandData, ref string message, Autodesk.Revit.DB.ElementSet elements)
        {
            var uiDoc = commandData.Application.ActiveUIDocument;
            var doc = commandData.Application.ActiveUIDocument.Document;
            var app = commandData.Application;
            doc.IsTemporaryDeletedElement(doc.ActiveView.Id); //判断当前视图中是否被临时删除的对象
            if (doc.ActiveView is View3D) //判断当前视图是否为三维视图
            {
                App.MainWindow.IsEnabled = false;
                try
                {
                    using (var transaction = new Transaction(doc, "构件层次显示"))
                    {
                        // Started before the dialog, so a dismissed dialog just commits the empty
                        // transaction at the end.
                        var transactionStatus = transaction.Start();
                        View3D new3DView = null;
                        var layerShowSetting = new LayerShowWindow(doc, LayerShowMode.显示);
                        // ShowDialog yields a nullable bool; only true continues, while false goes
                        // straight to the commit.
                        if ((bool)layerShowSetting.ShowDialog())
                        {
                            doc.HideElements(doc.GetHiddenElements(doc.ActiveView)); //临时隐藏
                            var view = doc.ActiveView;
                            var dicCate = layerShowSetting.Dic;
                            var viewFristName = "自定义3D";

                            var viewName = doc.ActiveView.Name;
                            viewName = viewName.Replace("{", "[");
                            viewName = viewName.Replace("}", "]");

                            //获取所有三维视图
                            var all3DView = doc.LookupViews(ViewType.ThreeD).Cast<View3D>().ToList();
                            View3D vi;
                            var i = 0;
                            while (true)
                            {
                                try
                                {
                                    // The list of 3D views is captured once before the loop, so
                                    // every pass works from that same list. Unlike the box-select
                                    // command, a failed deletion is not skipped here; it ends the
                                    // pass through the catches below.
                                    foreach (var viewBox in all3DView.Where(r => r.Name != "{3D}" && r.Name.Contains("自定义")))
                                    {
                                        doc.Delete(viewBox.Id);
                                    }
                                    vi = CustomView3D.Create(doc, doc.ActiveView, true);
                                    vi.Name = viewFristName + viewName;
                                    // Commits the deletions and the named view before the probe is
                                    // created.
                                    transaction.Commit();

                                    var vft3DThreeD =
                                        doc.LookupElements<ViewFamilyType>()
                                           .ToList()
                                           .FirstOrDefault(
                                               vft =>
                                               vft.ViewFamily ==ViewFamily.ThreeDimensional);

                                    transaction.Start();
                                    var probeView = View3D.CreateIsometric(doc, vft3DThreeD.Id);

                                    //判断是否已经有相同的名字
                                    if (probeView.Name.Contains("*") || vi.Name.Contains("*"))
                                    {
                                        //重新建立视图名，并创建
                                        ++i;
                                        // A "*" in either name counts as a clash: the counter is
                                        // appended to the prefix (first "自定义3D1", then "自定义3D12"),
                                        // another view is created, named and committed, and the
                                        // pass restarts.
                                        viewFristName += i;
                                        vi = CustomView3D.Create(doc, doc.ActiveView, true);
                                        vi.Name = viewFristName + viewName;
                                        transaction.Commit();
                                        continue;
                                    }
                                    // No clash: the probe is committed and then deleted after a
                                    // new Start; everything from here on stays uncommitted until
                                    // the commit at the end of the method.
                                    transaction.Commit();
                                    transaction.Start();
                                    doc.Delete(probeView.Id);
                                    // Kept for AddTransDic after the loop.
                                    new3DView = vi;

                                    //设置视图模板
                                    var cat = doc.LookupElements(BuiltInCategory.OST_Views).ToList();
                                    // With no template chosen in the dialog, the second element
                                    // found in the OST_Views category becomes the template; if
                                    // there is no such element, the general catch returns
                                    // Cancelled.
                                    if (layerShowSetting.cmbViewTemplate.SelectedItem == null)
                                        vi.ViewTemplateId = cat[1].Id;
                                    else
                                        vi.ViewTemplateId = ((View) layerShowSetting.cmbViewTemplate.SelectedItem).Id;
                                    #region 在缩放设置组件剖分框以及将没有设置组件的颜色设置为背景色
                                    // The box is folded with Math.Min and Math.Max, starting from
                                    // the configured MinDouble and MaxDouble corners. It therefore
                                    // always spans at least from the MinDouble corner to the
                                    // MaxDouble corner, widened by any element that reaches past
                                    // them.
                                    var minBox = new XYZ(GlobalConfig.MinDouble, GlobalConfig.MinDouble,
                                                         GlobalConfig.MinDouble);
                                    var maxBox = new XYZ(GlobalConfig.MaxDouble, GlobalConfig.MaxDouble,
                                                         GlobalConfig.MaxDouble);
                                    // Dialog keys are compared with each element's category id, so
                                    // only elements from GetChangedActiveElements in a chosen
                                    // category are measured and passed to ChangeComponentViewIds.
                                    foreach (var eleId in dicCate.Keys.ToList())
                                    {
                                        var eleElements =
                                            doc.GetChangedActiveElements().Where(r => r.Category.Id == eleId).ToList();
                                        foreach (var eleElement in eleElements)
                                        {
                                            var boundingBoxXYZ = eleElement.get_BoundingBox(doc.ActiveView);  //获取构件的三维视图的边框
                                            minBox = new XYZ(Math.Min(minBox.X, boundingBoxXYZ.Min.X), Math.Min(minBox.Y, boundingBoxXYZ.Min.Y), Math.Min(minBox.Z, boundingBoxXYZ.Min.Z));
                                            maxBox = new XYZ(Math.Max(maxBox.X, boundingBoxXYZ.Max.X), Math.Max(maxBox.Y, boundingBoxXYZ.Max.Y), Math.Max(maxBox.Z, boundingBoxXYZ.Max.Z));


                                            //更改组件在vi视图中所在的的构件id
                                            doc.Editor().ChangeComponentViewIds(new List<Element>() { eleElement }, null, vi.Id);
                                        }
                                    }
                                    vi.SetSectionBox(minBox, maxBox);//=设置剖面框
                                    // Eye direction (1,-1,1), up Z and forward (1,1,0), the same
                                    // orientation the box-select command sets.
                                    vi.SetOrientation(new ViewOrientation3D(new XYZ(1, -1, 1), new XYZ(0, 0, 1), new XYZ(1, 1, 0)));  //是isoview
                                    var leaveNo = GlobalConfig.DecimalPlaceValue;
                                    // The crop box uses the same corners after LeaveNoNum with the
                                    // configured DecimalPlaceValue, built through an Outline; it
                                    // is switched on but left hidden.
                                    var cropBox = new Outline(new XYZ(minBox.X.LeaveNoNum(leaveNo), minBox.Y.LeaveNoNum(leaveNo), minBox.Z.LeaveNoNum(leaveNo)),
                                                              new XYZ(maxBox.X.LeaveNoNum(leaveNo), maxBox.Y.LeaveNoNum(leaveNo), maxBox.Z.LeaveNoNum(leaveNo)));
                                    vi.CropBox = new BoundingBoxXYZ { Min = cropBox.MinimumPoint, Max = cropBox.MaximumPoint };
                                    vi.CropBoxActive = true;
                                    vi.CropBoxVisible = false;
                                    #endregion

                                    #region 在这里实现ThinComponentTransparentWithin功能
                                    Reference pickObjectTemp = null;
                                    foreach (var th in GlobalConfig.Dictionary.Keys)
                                    {
                                        // Each key is converted to a bool, and that bool then
                                        // indexes the same dictionary.
                                        var c = Convert.ToBoolean(th);
                                        var des = GlobalConfig.Dictionary[c];
                                        // The value is cut to the text after the first "(" and
                                        // before its last character, then split on ';' into
                                        // integer ids: "Walls(101;102)" gives 101 and 102. With no
                                        // "(", IndexOf returns -1 and nothing is removed from the
                                        // front. A non-numeric piece makes int.Parse throw, which
                                        // the general catch turns into Cancelled.
                                        des = des.Remove(0, des.IndexOf("(", StringComparison.Ordinal) + 1);
                                        var lstEleId = des.Remove(des.Length - 1).Split(';').Select(int.Parse).ToList();
                                        var stEle =
                                            lstEleId.Select(r => new ElementId(r)).Select(r => doc.GetElement(r)).ToList();
                                        // A sample is picked only when the first listed element's
                                        // category has a material, and the Selector limits the
                                        // pick to the listed elements. Cancelling that pick is
                                        // caught by the loop's general catch, which returns
                                        // Cancelled.
                                        if (stEle[0].Category.Material != null)//材质如果为空不进行透明度设置
                                        {
                                            var pickObjectTempOpn = app.ActiveUIDocument.Selection.PickObject(Autodesk.Revit.UI.Selection.ObjectType.Element,
                                                                                                          new Selector<Element>(stEle), "选择当前类型的族参考");
                                            if (pickObjectTempOpn != null)
                                            {
                                                pickObjectTemp = pickObjectTempOpn;
                                                //将选择的族构件保存起来，方便更新的时候在进行筛选
                                                var alphaSamp =
                                                    app.ActiveUIDocument.Document.GetElement(pickObjectTemp.ElementId).
                                                        CurrentColorAndAlpha(view.Id);
                                                // The sample's color and alpha are read in the
                                                // original active view, not the new one. Each listed
                                                // id is then handled alone: it is marked transparent
                                                // and given the sample's alpha with HALF, and both
                                                // calls receive the original view.
                                                foreach (var ids in lstEleId)
                                                {
                                                    var lstE = new List<Element>();
                                                    lstE.Add(doc.GetElement(new ElementId(ids)));
                                                    SetElementTransparent(lstE, true, doc, view,
                                                                          Convert.ToString(Environment.NewLine + "transparent=\"true\""));
                                                    SetElementTransparentValue(lstE, view, alphaSamp, Convert.ToString(Environment.NewLine + "alpha=\"" + alphaSamp + "\""), GlobalConfig.Distinguish.HALF);

                                                }

                                            }
                                        }
                                    }
                                    #endregion
                                    // Leaves the loop with the transaction still open from the
                                    // Start after the probe; it is committed after the steps
                                    // below.
                                    break;
                                }
                                catch (Autodesk.Revit.Exceptions.ArgumentException e)
                                {
                                    //重新创建新的视图
                                    ++i;
                                    // A Revit ArgumentException runs another pass with the counter
                                    // appended to the prefix.
                                    viewFristName += i;
                                    continue;
                                }
                                catch (Exception e)
                                {
                                    // Any other error shows the full text only when the language
                                    // is "zh-cn" and returns Cancelled. Disposing the transaction
                                    // then rolls back any uncommitted work.
                                    if (GlobalConfig.Language.Equals("zh-cn"))
                                    {
                                        System.Windows.MessageBox.Show(e.ToString());
                                    }
                                    else
                                    {
                                        System.Windows.MessageBox.Show("Operation failed.");
                                    }
                                    return Autodesk.Revit.UI.Result.Cancelled;
                                }
                            }
                            // The new view becomes active before AddTransDic receives the
                            // document's active view and the new view.
                            uiDoc.ActiveView = vi;//新建的三维视图设置为活动视图
                            doc.Editor().AddTransDic(doc.ActiveView, new3DView);//根据字典添加转换渠道

                            //islevelview函数判断是否属于平面图，如果是则执行if循环体
                            if (doc.ActiveView.IsLevelView())
                            {
                                //区分条件后进行平面转三维视图
                                var viewBoxNew = new ViewBox(doc, new3DView);
                                // The ViewBox dialog opens for the new view only when IsLevelView
                                // is true for the active view.
                                viewBoxNew.ShowDialog();
                            }
                            System.Windows.MessageBox.Show("成功");
                        }
                        transaction.Commit();
                    }
                }
                catch (Autodesk.Revit.Exceptions.OperationCanceledException e)
                {
                    // Clears temporary isolation in the active view by passing an empty list, then
                    // lets the cancellation reach the caller.
                    doc.ActiveView.IsolateElementsTemporary(new List<ElementId>());
                    throw;
                }
                catch (Exception e)
                {
                    if (GlobalConfig.Language.Equals("zh-cn"))
                    {
                        System.Windows.MessageBox.Show(e.ToString());
                    }
                    else
                    {
                        System.Windows.MessageBox.Show("Operation failed.");
                    }
                    return Autodesk.Revit.UI.Result.Cancelled;
                }
                finally
                {
                    App.MainWindow.IsEnabled = true;
                }
            }
            else
            {
                // A non-3D active view is rejected with an exception here, whereas the dark
                // display command only shows a message.
                throw new Exception("三维视图中才能进行层次显示");
            }
            return Autodesk.Revit.UI.Result.Succeeded;
        }
    }
}
