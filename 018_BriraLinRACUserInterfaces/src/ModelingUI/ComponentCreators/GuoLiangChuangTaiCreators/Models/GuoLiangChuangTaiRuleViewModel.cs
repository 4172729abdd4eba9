/*
 * Holds one editable rule row whose properties read and write private fields directly and raise no
 * PropertyChanged, so a bound view shows later changes only when it re-reads the row. The second
 * constructor seeds a row from an earlier one: it carries over the code, passed through
 * StringExtension.ExtensionToolString and recorded in the caller's list, along with the material
 * and the six double fields.
 */
using System.Collections.Generic;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using BriraLin.RAC.Core.Metadata;
using BriraLin.RAC.Core.DB.Meta.ComponentDataModel;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.Common;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.Services.ComponentData;
using BriraLin.RAC.UserInterfaces.Common;
using KnowledgeBaseView = BriraLin.RAC.CommonShare.View.KnowledgeBaseView.Views.KnowledgeBaseView;
using System.Windows;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RvtWrapper.Core.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using BriraLin.RAC.Core.DB.Data;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.GuoLiangChuangTaiCreators.Models
{
    public class GuoLiangChuangTaiRuleViewModel : NotificationObject
	{
        string bianHao;
        string material;
        double wallThickMore;
        double wallThickLess;
        double openingWideMore;
        double openingWideLess;
        double height;
        double length;
        bool isSelected;

        public string BianHao
        {
            get { return bianHao; }
            set { bianHao = value; }
        }

        public string Material
        {
            get { return material; }
            set { material = value; }
        }

        public double WallThickMore
        {
            get { return wallThickMore; }
            set { wallThickMore = value; }
        }

        public double WallThickLess
        {
            get { return wallThickLess; }
            set { wallThickLess = value; }
        }

        public double OpeningWideMore
        {
            get { return openingWideMore; }
            set { openingWideMore = value; }
        }

        public double OpeningWideLess
        {
            get { return openingWideLess; }
            set { openingWideLess = value; }
        }

        public double Height
        {
            get { return height; }
            set { height = value; }
        }

        public double Length
        {
            get { return length; }
            set { length = value; }
        }

        public bool IsSelected
        {
            get { return isSelected; }
            set { isSelected = value; }
        }

        /// <summary>
        /// Leaves every field at its default: null strings, 0.0 numbers and unselected.
        /// </summary>
        public GuoLiangChuangTaiRuleViewModel()
        {
        }

        /// <summary>
        /// Passing null for previousRule gives the same state as the parameterless constructor and
        /// leaves existNums untouched; IsSelected is never copied, so a row built here always
        /// starts unselected.
        /// </summary>
        public GuoLiangChuangTaiRuleViewModel(GuoLiangChuangTaiRuleViewModel previousRule, IList<string> existNums, ComponentType instanceType)
        {
            // A null, empty or whitespace code becomes null; for example, a previous code of "  "
            // gives a null BianHao while the material and numbers are still copied.
            this.BianHao = (string.IsNullOrWhiteSpace(previousRule == null ? null : previousRule.BianHao) ? null : previousRule.BianHao);
            if (!string.IsNullOrWhiteSpace(this.BianHao))
            {
                // The transformed code, not the previous one, is appended; existNums must be
                // non-null here, and nothing here checks for duplicates, so repeated calls can
                // list the same code twice.
                this.BianHao = StringExtension.ExtensionToolString(this.BianHao);
                existNums.Add(this.BianHao);
            }

            this.Material = (previousRule != null ? previousRule.Material : this.Material);
            // These fields are copied straight from the previous row's backing fields, bypassing
            // the setters; without a previous row each keeps its default of 0.0.
            this.wallThickMore = (previousRule != null ? previousRule.wallThickMore : this.wallThickMore);
            this.wallThickLess = (previousRule != null ? previousRule.wallThickLess : this.wallThickLess);
            this.openingWideMore = (previousRule != null ? previousRule.openingWideMore : this.openingWideMore);
            this.openingWideLess = (previousRule != null ? previousRule.openingWideLess : this.openingWideLess);
            this.height = (previousRule != null ? previousRule.height : this.height);
            this.length = (previousRule != null ? previousRule.length : this.length);
        }
    }
}
