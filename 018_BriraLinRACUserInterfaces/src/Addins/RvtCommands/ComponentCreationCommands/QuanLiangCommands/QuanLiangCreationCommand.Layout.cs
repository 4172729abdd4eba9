using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Input;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.QuanLiangCreators.Models;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.QuanLiangCreators.ViewModels;
using IFamilyInstance = BriraLin.RvtWrapper.Core.DB.IFamilyInstance;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands.QuanLiangCommands
{
    /// <summary>
    /// The ring-beam command's handlers of the layout screen and what they lay out with.
    /// </summary>
    public partial class QuanLiangCreationCommand
    {
        /// <summary>
        /// Lays the ring beams out on all the walls (整体布置) and shows them.
        /// </summary>
        private void OnThrowWallsTogetherButtonClick(Transaction trans, QuanLiangLayoutViewModel viewModel)
        {
            viewModel.SelectWallLayoutCommand.Execute(null);
            OnOkButtonClick(trans, layoutInfos: viewModel.InstanceInfos);
        }

        /// <summary>
        /// Makes the beams of the layout (in the open transaction when there is one).
        /// </summary>
        private void OnOkButtonClick(Transaction trans, IList<QuanLiangLayoutInfo> layoutInfos)
        {
            if (layoutInfos == null)
            {
                return;
            }
            var service = QuanLiangLayoutThreadService.GetInstence();
            foreach (QuanLiangLayoutInfo layoutInfo in layoutInfos)
            {
                HashSet<IBoundedObject> walls;
                service.QueueWall(layoutInfo, out walls);
            }
            service.ShouldCreateFamilyTypes();
            service.TriggerStartEvent();
        }

        /// <summary>
        /// Undoes what the screen laid out in the open transaction.
        /// </summary>
        private void OnCancelButtonClick(Transaction trans, QuanLiangLayoutViewModel viewModel)
        {
            viewModel.IsCancelAutoLayouting = false;
            if (trans != null && trans.HasStarted() && !trans.HasEnded())
            {
                trans.RollBack();
            }
        }

        /// <summary>
        /// Deletes the ring beams this layout made.
        /// </summary>
        private void DeleteAllQuanLiang()
        {
            QuanLiangLayoutThreadService.GetInstence().DeleteCreated();
        }

        /// <summary>
        /// Keeps the 整体布置 button enabled while the layout covers walls.
        /// </summary>
        private void AttachEventForThrowWallsTogetherButton(Transaction trans, QuanLiangLayoutViewModel viewModel)
        {
            viewModel.PropertyChanged += (s, a) => quanliangView.ThrowWallsTogetherButton.IsEnabled = viewModel.WallsInfo.Count > 0;
        }

        /// <summary>
        /// Removes the ring beams laid out before on walls (the ring-beam components that are a
        /// wall's children, and their beams), so that a new layout replaces them.
        /// </summary>
        private void RemoveAllQuanLiangFamily()
        {
            var service = QuanLiangLayoutThreadService.GetInstence();
            service.ClearCreated();
            if (_modelComponentManager == null || UIDocument == null)
            {
                return;
            }
            var laidOut = _modelComponentManager.GetComponentInstances(ComponentType.QuanLiang).Where(b => b.ParentId != Guid.Empty).ToList();
            if (laidOut.Count == 0)
            {
                return;
            }
            using (var transaction = new Transaction(UIDocument.Document, "清除圈梁"))
            {
                transaction.Start();
                var ids = laidOut.Select(b => UIDocument.Document.GetElement(b.RvtId ?? string.Empty)).Where(e => e != null).Select(e => e.Id).ToList();
                if (ids.Count > 0)
                {
                    UIDocument.Document.Delete(ids);
                }
                transaction.Commit();
            }
            foreach (ModelInstance beam in laidOut)
            {
                service.Remove(beam);
            }
        }

        /// <summary>
        /// Files the layout under the level of its wall.
        /// </summary>
        private void AddToDictionary(IDictionary<string, IList<IFamilyInstance>> dictionary, QuanLiangLayoutInfo layoutInfo)
        {
            var level = layoutInfo.Parent == null || layoutInfo.Parent.Instance == null ? null
                : layoutInfo.Parent.Instance.Document.GetElement(layoutInfo.Parent.Instance.LevelId);
            string key = level == null ? string.Empty : level.Name;
            if (!dictionary.ContainsKey(key))
            {
                dictionary.Add(key, new List<IFamilyInstance>());
            }
        }

        /// <summary>
        /// Whether the element is a ring beam: one the project has as a ring-beam component, or of a
        /// type the ring-beam layout made.
        /// </summary>
        private bool IsQuanLiang(Element element)
        {
            if (_modelComponentManager != null && _modelComponentManager.GetModelInstances(element.UniqueId).Any(i => i.ComponentType == ComponentType.QuanLiang))
            {
                return true;
            }
            var type = element.Document.GetElement(element.GetTypeId());
            return type != null && type.Name.StartsWith("圈梁 ");
        }

        /// <summary>
        /// Whether a ring beam rests on the element (a wall).
        /// </summary>
        private static bool IsAbutmentElement(Element element)
        {
            return element is Wall;
        }

        /// <summary>
        /// The names of the beam types of the ring beams laid out in those modes (the types the
        /// layout makes are named 圈梁 width x height).
        /// </summary>
        private IList<string> FamilyNameToTagType(IList<QuanLiangLayoutMode> modes)
        {
            if (modes == null || modes.Count == 0 || UIDocument == null)
            {
                return new List<string>();
            }
            return new FilteredElementCollector(UIDocument.Document).OfClass(typeof(FamilySymbol)).ToElements()
                .Where(s => s.Name.StartsWith("圈梁 ")).Select(s => s.Name).Distinct().ToList();
        }
    }

    /// <summary>
    /// The ring-beam layout screen the command works with.
    /// </summary>
    public class LayoutSettingsModel
    {
        private static readonly LayoutSettingsModel singleton = new LayoutSettingsModel();

        public static LayoutSettingsModel Singleton
        {
            get { return singleton; }
        }

        public QuanLiangLayoutViewModel ViewModel { get; set; }
    }

    /// <summary>
    /// The text the command reports what it removed in: code, status, message, details and the
    /// ids of the elements, as a JSON object.
    /// </summary>
    public class QuanLiangCreationCommandJStr
    {
        private static readonly QuanLiangCreationCommandJStr instance = new QuanLiangCreationCommandJStr();

        public static QuanLiangCreationCommandJStr GetInstence()
        {
            return instance;
        }

        public string CreateJStr(string code, string status, string message, string detail, string elementIds)
        {
            return "{" + string.Join(",", new[]
            {
                Pair("code", code), Pair("status", status), Pair("message", message), Pair("detail", detail), Pair("elementIds", elementIds),
            }) + "}";
        }

        /// <summary>
        /// Succeeded for a report of code 1 and status 0, else Failed.
        /// </summary>
        public Result CheckJStr(string jStr)
        {
            return jStr != null && jStr.Contains(Pair("code", "1")) && jStr.Contains(Pair("status", "0")) ? Result.Succeeded : Result.Failed;
        }

        private static string Pair(string name, string value)
        {
            return "\"" + name + "\":\"" + (value ?? string.Empty).Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
        }
    }

    /// <summary>
    /// A command of the layout screen that the ring-beam command handles: execute(sender, argument)
    /// runs when canExecute(sender, argument) allows (always without one).
    /// </summary>
    public class DelegateCommand : ICommand
    {
        private readonly Action<object, object> _execute;
        private readonly Func<object, object, bool> _canExecute;

        public DelegateCommand(Action<object, object> execute, Func<object, object, bool> canExecute = null)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return _canExecute == null || _canExecute(this, parameter);
        }

        public void Execute(object parameter)
        {
            _execute(this, parameter);
        }
    }

    /// <summary>
    /// The slanted walls of a host that has them; this host has none.
    /// </summary>
    public sealed class SlantedWall
    {
        private SlantedWall()
        {
        }
    }

    public static class QuanLiangCommandExtensions
    {
        /// <summary>
        /// The name of the property the expression reads.
        /// </summary>
        public static string GetPropertyName<TOwner, TProperty>(this TOwner owner, Expression<Func<TProperty>> property)
        {
            var member = property.Body as MemberExpression;
            return member == null ? null : member.Member.Name;
        }

        /// <summary>
        /// The host element behind the wrapper.
        /// </summary>
        public static Element UnderlyingObject(this BriraLin.RvtWrapper.Core.DB.IElement element)
        {
            var wrapper = element as BriraLin.RvtWrapper.DB.Element;
            return wrapper == null ? null : wrapper.RvtElement;
        }

        /// <summary>
        /// The family instance the element is a part of (its super component); null for none.
        /// </summary>
        public static IFamilyInstance Parent(this BriraLin.RvtWrapper.Core.DB.IElement element)
        {
            var instance = element as IFamilyInstance;
            return instance == null ? null : instance.SuperComponent as IFamilyInstance;
        }
    }
}
