/*
 * Manages a dialog that previews an element's solids in the open Revit views and tracks which
 * group member is selected. Initialize must run first: it stores the document, element and member
 * list, creates both commands and derives SelectedInstance. CommandLoaded, given the hosting
 * ContentControl, fills the preview grid and then calls InitializePreviewControl, which gets
 * solids from SolidsUtil and places them as DirectShapes. The ids of those shapes are kept in
 * _createdShapeIds, so that DeleteCashElements removes only them, both before a new preview is
 * drawn and from Clear. SelectedChanged later recomputes SelectedInstance from SelectedIndex.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using BriraLin.RAC.UserInterfaces.UI.PropertyChecked.Commands;
using BriraLin.RAC.UserInterfaces.UI.PropertyChecked.Models;
using BriraLin.RvtWrapper.Core.DB;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows.Controls;
using Grid = System.Windows.Controls.Grid;
using BuiltInCategory = Autodesk.Revit.DB.BuiltInCategory;
using XYZ = Autodesk.Revit.DB.XYZ;

namespace BriraLin.RAC.UserInterfaces.UI.PropertyChecked.ViewModels
{
    /// <summary>
    /// NonShared gives each MEF import its own instance, so the list of created shape ids and the
    /// selection belong to one dialog.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    public class CombinationComponentShowViewModel : NotificationObject
    {
        public PropertyCheckedPaneViewModel PropertyCheckedPaneViewModel { get; set; }
        public IList<DisplayerInstance> GroupInstanceMembers { get; private set; }

        /// <summary>
        /// -1 means no selection; Initialize leaves it there when msg is not in the list, and Clear
        /// resets it.
        /// </summary>
        int _SelectedIndex = -1;

        /// <summary>
        /// Filled by SetPreviewControl and emptied by DeleteCashElements; it lets the dialog delete
        /// its own DirectShapes without touching others in the model.
        /// </summary>
        private readonly List<ElementId> _createdShapeIds = new List<ElementId>();

        public int SelectedIndex
        {
            get
            {
                return _SelectedIndex;
            }
            set
            {
                _SelectedIndex = value;
            }
        }



        #region Commands

        public DelegateCommand CommandSelectedChanged { get; private set; }
        public DelegateCommand<ContentControl> CommandLoaded { get; private set; }

        void SelectedChanged()
        {
            // Skips an empty list and leaves SelectedInstance unchanged.
            if (GroupInstanceMembers.Count == 0) return;

            // The candidate sequence keeps a member only if its Instance id is the current
            // element's id or appears in some member's ListInstance. SelectedIndex is the list's
            // position in GroupInstanceMembers; the member there is taken only if it is a
            // candidate.
            DisplayerInstance instance = GroupInstanceMembers.Where(i => GroupInstanceMembers.Where(m => m.Instance.Id == Element.Id).Select(li => li.Instance.Id).ToList().Union(
                                                                            GroupInstanceMembers.SelectMany(me => me.ListInstance.Select(m => m.Id))
                                                                        ).Contains(i.Instance.Id)).FirstOrDefault();

            // The two branches cover every SelectedIndex, so the FirstOrDefault above is always
            // replaced: -1 yields null, and any other index yields the member at that index or
            // null if it is not a candidate.
            if (SelectedIndex == -1) { instance = null; }
            if (SelectedIndex != -1)
            {
                instance = GroupInstanceMembers.Where(i => GroupInstanceMembers.Where(m => m.Instance.Id == Element.Id).Select(li => li.Instance.Id).ToList().Union(
                                                                           GroupInstanceMembers.SelectMany(me => me.ListInstance.Select(m => m.Id))
                                                                       ).Contains(i.Instance.Id)).FirstOrDefault(i => i == GroupInstanceMembers[SelectedIndex]);
            }
            SelectedInstance = instance;
        }

        CombinationComponentShowWindow _ShowWindow;
        public CombinationComponentShowWindow ShowWindow
        {
            get
            {
                return _ShowWindow;
            }
            set
            {
                _ShowWindow = value;
                RaisePropertyChanged("ShowWindow");
            }
        }

        /// <summary>
        /// Works only when the ContentControl holds a PreviewPlaceControl; any other content
        /// returns before anything is built.
        /// </summary>
        void Loaded(ContentControl cc)
        {

            PreviewPlaceControl placeControl = cc.Content as PreviewPlaceControl;

            if (placeControl == null) return;

            // Grid背景设置
            placeControl.grid.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 240, 240, 240));

            // Builds six rows, one per pass, each a new Grid in row i of the outer grid holding
            // one PreviewPlaceItemControl.
            for (int i = 0; i < 6; i++)
            {

                if (i < placeControl.grid.Children.Count)
                {
                    // A PreviewPlaceItemControl found at position i is removed before a new row is
                    // added; the removal shifts later children down by one.
                    if (placeControl.grid.Children[i] as PreviewPlaceItemControl != null) { placeControl.grid.Children.RemoveAt(i); }
                }

                // Set on every pass, so PropertyChanged for ShowWindow is raised six times with
                // the same window.
                ShowWindow = placeControl.ParentWindow;
                ParentWindowParamers paramers = new ParentWindowParamers();
                paramers.ElementId = Element.Id;
                PreviewPlaceItemControl previewPlaceItemControl = new PreviewPlaceItemControl();


                previewPlaceItemControl.DataContext = paramers;

                // The columns split the inner grid 1:6; the item control gets no column, so it
                // sits in column 0, taking 1/7 of the width.
                Grid grid = new Grid();

                grid.SetValue(Grid.RowProperty, i);
                grid.SetValue(Grid.ColumnProperty, 0);
                grid.SetValue(Grid.ColumnSpanProperty, 1);

                ColumnDefinition c1 = new ColumnDefinition();
                ColumnDefinition c2 = new ColumnDefinition();
                RowDefinition row = new RowDefinition();

                c1.Width = new System.Windows.GridLength(1, System.Windows.GridUnitType.Star);
                c2.Width = new System.Windows.GridLength(6, System.Windows.GridUnitType.Star);
                // Row 0 gets a 19-star height and rows 1 to 5 get 15-star; these are set on each
                // inner grid's own single row.
                if (i == 0)
                {
                    row.Height = new System.Windows.GridLength(19, System.Windows.GridUnitType.Star);
                }
                else
                {
                    row.Height = new System.Windows.GridLength(15, System.Windows.GridUnitType.Star);
                }

                grid.ColumnDefinitions.Add(c1);
                grid.ColumnDefinitions.Add(c2);
                grid.RowDefinitions.Add(row);

                grid.Children.Add(previewPlaceItemControl);

                placeControl.grid.Children.Add(grid);
            }

            // The preview is drawn only after the rows exist, and always for Element, not for
            // SelectedInstance.
            InitializePreviewControl();
        }

        #endregion

        public Document Document { get; private set; }
        public IElement Element { get; private set; }
        public DisplayerInstance SelectedInstance { get; private set; }

        /// <summary>
        /// Document, element and instances must be non-null; msg selects the starting index.
        /// </summary>
        public void Initialize(Document document, IElement element, IList<DisplayerInstance> instances, DisplayerInstance msg)
        {
            this.Document = document;
            this.Element = element;
            this.GroupInstanceMembers = instances;
            // msg对象为选择项绑定对象

            if (instances.Contains(msg))
            {
                // The index is the bound item's position in the list the view shows.
                this.SelectedIndex = instances.IndexOf(msg);
            }

            // The commands are created before the empty-list return, so the view can bind them
            // even when there are no members.
            this.CommandSelectedChanged = new DelegateCommand(SelectedChanged);
            this.CommandLoaded = new DelegateCommand<ContentControl>(Loaded);

            // An empty list leaves SelectedInstance unchanged, which is null for a new instance.
            if (instances.Count() == 0) { return; }
            // Unlike SelectedChanged, a candidate here must have its Instance id in some member's
            // ListInstance; the current element's id is not added.
            DisplayerInstance instance = instances.Where(i => instances.SelectMany(m => m.ListInstance.Select(li => li.Id)).Contains(i.Instance.Id)).FirstOrDefault();

            // As in SelectedChanged, -1 yields null and any other index yields that member only if
            // it is a candidate.
            if (SelectedIndex == -1) { instance = null; }
            if (SelectedIndex != -1)
            {
                instance = instances.Where(i => instances.SelectMany(m => m.ListInstance.Select(li => li.Id)).Contains(i.Instance.Id)).FirstOrDefault(i => i == instances[SelectedIndex]);
            }
            SelectedInstance = instance;
        }

        public void InitializePreviewControl()
        {
            IElement element = this.Element;

            ChangeParameter(element);
        }

        private void ChangeParameter(IElement element)
        {
            IList<Solid> solids = GetSolidPaneViewModel(element);

            SetPreviewControl(solids);
        }

        /// <summary>
        /// A new SolidsUtil is created on each call; its result is passed straight to
        /// SetPreviewControl.
        /// </summary>
        private IList<Solid> GetSolidPaneViewModel(IElement element)
        {
            SolidsUtil solidsUtil = new SolidsUtil();

            return solidsUtil.GetSolid(element);
        }

        /// <summary>
        /// num is not read in the body.
        /// </summary>
        private void SetPreviewControl(IList<Solid> originSolids, int num = -1)
        {
            Document document = this.Document;
            // Resolves to null when Element is not the wrapper Element type.
            Element element = (this.Element as BriraLin.RvtWrapper.DB.Element)?.RvtElement;

            // Only the DirectShapes this dialog created are deleted. Only one set of preview
            // shapes is shown at a time.
            DeleteCashElements();

            try
            {
                // The loop runs once per face of the first solid with nonzero area, and all solids
                // are placed on every pass: a solid with six such faces yields six DirectShapes.
                foreach (Face face in originSolids[0].Faces)
                {
                    if (face.Area == 0) { continue; }
                    // The height is the Z of the point the face reaches at the minimum corner of
                    // its UV bounding box.
                    double height = face.Evaluate(face.GetBoundingBox().Min).Z;

                    foreach (Solid solid in originSolids)
                    {
                        using (Transaction trans = new Transaction(document))
                        {
                            trans.Start("create solid");
                            // Each solid goes into its own committed transaction as a Generic
                            // Models DirectShape, and its id is recorded right away so that
                            // DeleteCashElements can later find it.
                            DirectShape ds = DirectShape.CreateElement(document, new ElementId(BuiltInCategory.OST_GenericModel));
                            ds.SetShape(new GeometryObject[] { solid });
                            _createdShapeIds.Add(ds.Id);
                            trans.Commit();//必须commit才会在视图中显示，并且是叠加形式显示
                        }
                    }

                    if (document != null)
                    {
                        using (Transaction trans = new Transaction(document))
                        {
                            trans.Start("Change View");

                            // Every open UI view gets a horizontal sketch plane at the current
                            // face's height, so after the loop the plane of the last face remains.
                            foreach (UIView openView in new UIDocument(document).GetOpenUIViews())
                            {
                                View view = document.GetElement(openView.ViewId) as View;

                                SketchPlane sp1 = view.SketchPlane;

                                // Both branches create a new plane at the same height; the
                                // existing plane only decides whether CropBoxVisible is also
                                // cleared inside the branch.
                                if (sp1 == null)
                                {
                                    // The plane is horizontal at Z = h. For h = 3.0, it passes
                                    // through (0, 0, 3).
                                    sp1 = SketchPlane.Create(document, Plane.CreateByNormalAndOrigin(XYZ.BasisZ, new XYZ(0, 0, height)));

                                    view.SketchPlane = sp1;
                                    view.ShowActiveWorkPlane();
                                }
                                else
                                {
                                    sp1 = SketchPlane.Create(document, Plane.CreateByNormalAndOrigin(XYZ.BasisZ, new XYZ(0, 0, height)));
                                    view.SketchPlane = sp1;
                                    view.ShowActiveWorkPlane();
                                    view.CropBoxVisible = false;
                                }

                                view.CropBoxVisible = false;
                                // Every element type the view-scoped collector returns is hidden,
                                // except one whose id equals the element's id, which is unhidden.
                                foreach (Element item in new FilteredElementCollector(document, view.Id).WhereElementIsElementType())
                                {
                                    if (item.Id == element.Id)
                                    {
                                        view.UnhideElements(new ElementId[] { element.Id });
                                    }
                                    else
                                    {
                                        view.HideElements(new ElementId[] { item.Id });
                                    }
                                }
                            }

                            trans.Commit();
                        }
                    }
                }
            }
            catch (Exception e) { }
        }

        /// <summary>
        /// Deletes only DirectShape instances whose ids this dialog recorded; shapes from other
        /// sources stay.
        /// </summary>
        private void DeleteCashElements()
        {
            Document document = this.Document;
            ICollection<ElementId> collects = new FilteredElementCollector(document)
                .OfClass(typeof(DirectShape))
                .WhereElementIsNotElementType().ToElementIds()
                .Where(id => _createdShapeIds.Contains(id)).ToList();

            // The list is cleared before the delete, so ids no longer found in the document are
            // dropped as well.
            _createdShapeIds.Clear();
            // With nothing to delete, no transaction is opened.
            if (collects.Count() <= 0) { return; }

            // The delete runs in one transaction inside a group, both committed in turn.
            using (TransactionGroup trGroup = new TransactionGroup(document))
            {
                trGroup.Start("Delete Cash Element");

                using (Transaction trans = new Transaction(document))
                {
                    trans.Start("Delete Cash Element");
                    document.Delete(collects);
                    trans.Commit();
                }
                trGroup.Commit();
            }
        }

        /// <summary>
        /// The shapes must be deleted before Document is set to null, because DeleteCashElements
        /// reads Document.
        /// </summary>
        public void Clear()
        {
            // The preview shapes this dialog made are deleted when it closes.
            if (_createdShapeIds.Count > 0) { DeleteCashElements(); }
            this.Document = null;
            this.Element = null;
            this.PropertyCheckedPaneViewModel = null;
            this.SelectedIndex = -1;
        }
    }
}
