/*
 * FlexGrid cell factory for the model-check grid that leaves one cell empty, puts a red label in
 * the colIrregular cell of group rows, and hands every other cell to the default content.
 */
using System.Windows.Controls;
using C1.WPF.FlexGrid;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ModelCheck.Models
{
    //自定义修改模型检验单元格样式
    public class ModelCheckCellFactory : CellFactory
    {
        public override void CreateCellContent(C1FlexGrid grid, Border element, CellRange rng)
        {
            ControlTempleApply(grid, element, rng);
        }

        private void ControlTempleApply(C1FlexGrid grid, Border element, CellRange rng)
        {
            // For the row whose Index is 1, the colConstructName cell gets no content at all,
            // because the base content creation is skipped.
            if (grid.Rows[rng.Row].Index == 1 && grid.Columns[rng.Column].Name == "colConstructName") return;
            // Group rows show a fixed red label in colIrregular instead of the base content; their
            // other cells, and all cells of non-group rows, use the base rendering.
            if (grid.Rows[rng.Row] is GroupRow)
            {
                switch (grid.Columns[rng.Column].Name)
                {
                    case "colIrregular":
                        {
                            element.Child = new TextBlock { Text = "Irregular", Foreground = System.Windows.Media.Brushes.Red };
                            break;
                        }
                    default:
                        {
                            base.CreateCellContent(grid, element, rng);
                            break;
                        }
                }
            }
            else
            {
                base.CreateCellContent(grid, element, rng);
            }
        }
    }
}
