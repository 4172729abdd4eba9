/*
 * Builds the checklist of project layers for the component filter and turns the user's ticks back
 * into a comma-separated string. The constructor takes the layer manager from the model manager,
 * and InitLayerDataList then reads all layers through it. It expands each matched start/end layer
 * pair into one entry per storey number in range, drops NotSet layers and sorts the entries by
 * name. The select-all, clear, invert and confirm commands act on that list, and confirm writes
 * LayerNames and sets DialogResult for the hosting window to read.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.Core.ProjectManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.UserInterfaces.UI.ComponentFilter.Models;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.UI.ComponentFilter.ViewModels
{
    /// <summary>
    ///     构件筛选图层选择界面ViewModel
    /// </summary>
    [Export, PartCreationPolicy(CreationPolicy.NonShared)]
    public class LayerSelectViewModel : NotificationObject
    {
        /// <summary>
        ///     构件筛选图层选择界面ViewModel构造函数
        /// </summary>
        /// <param name="modelManager">模型管理器</param>
        [ImportingConstructor]
        public LayerSelectViewModel(IRevitModelManager modelManager)
        {
            // 获取构件筛选管理器
            this.ProjLayerManager = modelManager.GetProjLayerManager();
            // The manager must be set first because GetLayers reads it. LayerNames has not been
            // assigned yet, so it is null here and the list starts with nothing ticked.
            this.InitLayerDataList(this.LayerNames);

            this.SelectAllCommand = new DelegateCommand(SelectAllCommandExecute);
            this.ClearAllCommand = new DelegateCommand(ClearAllCommandExecute);
            this.ReverseSelectCommand = new DelegateCommand(ReverseSelectCommandExecute);
            this.SureButtonCommand = new DelegateCommand(SureButtonCommandExecute);
        }

        /// <summary>
        ///     图层选择管理器
        /// </summary>
        public IProjLayerManager ProjLayerManager{ get; set; }

        /// <summary>
        ///     上次选择的图层名
        /// </summary>
        public string LayerNames{ get; private set; }

        /// <summary>
        ///     图层数据列表
        /// </summary>
        public IList<LayerSelectItem> LayerDataList{ get; set; }

        /// <summary>
        ///     界面处理结果:yes为已提交，no为已取消
        /// </summary>
        public bool? DialogResult{ get; set; }

        /// <summary>
        ///     全选命令
        /// </summary>
        public DelegateCommand SelectAllCommand{ get; set; }

        /// <summary>
        ///     全不选命令
        /// </summary>
        public DelegateCommand ClearAllCommand{ get; set; }

        /// <summary>
        ///     反选命令
        /// </summary>
        public DelegateCommand ReverseSelectCommand{ get; set; }

        /// <summary>
        ///     确定命令
        /// </summary>
        public DelegateCommand SureButtonCommand{ get; set; }

        /// <summary>
        ///     全选命令
        /// </summary>
        private void SelectAllCommandExecute()
        {
            // 遍历列表全选
            LayerDataList.ToList().ForEach(item => item.IsSelected = true);
        }

        /// <summary>
        ///     全不选命令
        /// </summary>
        private void ClearAllCommandExecute()
        {
            // 遍历列表全不选
            LayerDataList.ToList().ForEach(item => item.IsSelected = false);
        }

        /// <summary>
        ///     反选命令
        /// </summary>
        private void ReverseSelectCommandExecute()
        {
            // 遍历列表反选
            LayerDataList.ToList().ForEach(item => item.IsSelected = item.IsSelected != true);
        }

        /// <summary>
        ///     确定命令执行
        /// </summary>
        public void SureButtonCommandExecute()
        {
            // 获取选择的图层名
            var layerNames = LayerDataList.Where(item => item.IsSelected == true).Select(item => item.Name).ToList();
            // 记录选择的图层名
            this.LayerNames = this.JoinLayerNames(layerNames);
            // Within this class DialogResult is only ever set to true, and it stays null until the
            // user confirms.
            this.DialogResult = true;
        }

        /// <summary>
        ///     初始化图层列表
        /// </summary>
        /// <param name="currentLayerNames">当前选择图层</param>
        public void InitLayerDataList(string currentLayerNames)
        {
            // 拆分当前图层
            var layerList = this.SplitLayerNames(currentLayerNames);
            // 获取全部图层
            var allHybrid = this.GetLayers();
            // 获取起始结束图层
            var startHybrid = allHybrid.Where(item => item.Name.Contains("起始")).ToList();
            // A layer counts as a start or end marker purely by these substrings anywhere in its
            // name. Marker layers without a partner never reach the final list, because they are
            // removed from allHybrid below and only matched pairs add names.
            var endHybrid = allHybrid.Where(item => item.Name.Contains("结束")).ToList();

            // 排除起始结束图层
            allHybrid = allHybrid.Except(startHybrid).Except(endHybrid).ToList();

            // 发生变化的起始与结束图层
            var startAndEndNames = new List<string>();

            // 遍历起始图层
            foreach (var layer in startHybrid)
            {
                // 获取去除起始的图层名
                var layerName = layer.Name.Replace("_起始", "");
                // 查找结束图层
                var endLayer = endHybrid.FirstOrDefault(item => item.Name.Replace("_结束", "") == layerName);
                // 如果对应图层名匹配成功
                if (endLayer != null)
                {
                    // 获取最大最小编号
                    var startNumber = this.GetNumberStr(layer.StandardLayer.ToString());
                    // Numbers come from the layers' standard-storey numbers, not their names; one without
                    // digits yields -1.
                    var endNumber = this.GetNumberStr(endLayer.StandardLayer.ToString());
                    // Sorting the two values into min and max lets the range work whichever end
                    // has the higher number, so start 5 and end 2 give the range 2 to 5.
                    var maxNumber = startNumber < endNumber ? endNumber : startNumber;
                    var minNumber = startNumber > endNumber ? endNumber : startNumber;

                    var numbers = new List<int>();
                    // The bounds are inclusive, so equal numbers give a single entry. A standard
                    // layer with no digits gives -1, which stretches the range down to -1.
                    for (var i = minNumber; i <= maxNumber; i++)
                    {
                        numbers.Add(i);
                    }

                    // 生成连续编号
                    var numberStr = this.GetNumbersStr(numbers);

                    // 替换去除起始图层名，添加连续编号
                    foreach (var number in numberStr.Split(','))
                    {
                        // Each number replaces the start marker in the start layer's name, so a
                        // start layer named X_起始 with numbers 1 to 3 adds X_01, X_02 and X_03.
                        startAndEndNames.Add(layer.Name.Replace("起始", number));
                    }
                }
            }

            // 排除NotSet图层
            var notSetLayer = allHybrid.Where(a => !a.Name.Contains("NotSet"));

            this.LayerDataList = new List<LayerSelectItem>();
            // The NotSet filter applies only to ordinary layers; names generated from start/end
            // pairs are added afterwards and are not checked against it.
            foreach (var item in notSetLayer)
            {
                // A layer starts ticked only when its exact name appears in the saved list, so a
                // name that differs in case or spacing stays unticked.
                this.LayerDataList.Add(new LayerSelectItem()
                {
                    Name = item.Name,
                    IsSelected = layerList.Contains(item.Name)
                });
            }

            // 添加起始与结束之间的图层
            foreach (var name in startAndEndNames)
            {
                // Generated names pass the same exact-name check, so a saved generated storey name
                // is ticked again when the list is rebuilt from LayerNames.
                this.LayerDataList.Add(new LayerSelectItem()
                {
                    Name = name,
                    IsSelected = layerList.Contains(name)
                });
            }

            // 排序
            var layers = this.LayerDataList.OrderBy(a => a.Name).ToList();
            // 设置列表
            this.LayerDataList = layers;
        }

        /// <summary>
        ///     拆分图层名字
        /// </summary>
        /// <param name="layerNames"></param>
        /// <returns></returns>
        private IList<string> SplitLayerNames(string layerNames)
        {
            if (string.IsNullOrEmpty(layerNames))
            {
                // Null or empty input means there is no saved selection, so nothing is ticked.
                return new List<string>();
            }

            // Empty pieces from doubled or trailing commas are dropped, but pieces are not
            // trimmed, so 'A, B' yields 'A' and ' B'.
            return layerNames.Split(new[] {","}, System.StringSplitOptions.RemoveEmptyEntries).ToList();
        }

        /// <summary>
        ///     合并图层名字
        /// </summary>
        /// <param name="layerNames">图层名</param>
        /// <returns>以逗号分隔的图层名</returns>
        private string JoinLayerNames(IList<string> layerNames)
        {
            // Names are joined in list order, which is the sorted display order. An empty
            // selection gives an empty string.
            return string.Join(",", layerNames);
        }

        /// <summary>
        ///     获取数字字符串
        /// </summary>
        /// <param name="str">字符串</param>
        /// <returns>数字</returns>
        private int GetNumberStr(string str)
        {
            // 转换数字
            var result = str.Where(item => item >= '0' && item <= '9').ToList();
            // 获取数字
            int number;
            // Every ASCII digit in the string is joined in order and parsed as one number, so
            // 'a1b2' gives 12. Text with no digits, or with too many digits to fit an int, gives
            // -1.
            if (result.Count > 0 && int.TryParse(new string(result.ToArray()), out number))
            {
                return number;
            }

            return -1;
        }

        /// <summary>
        ///     获取连续编号字符串
        /// </summary>
        /// <param name="numbers">数字列表</param>
        /// <returns>以逗号分隔的编号</returns>
        private string GetNumbersStr(IList<int> numbers)
        {
            // The numbers are sorted ascending and each is formatted by the int overload below, so
            // 1, 2 and 3 give '01,02,03', which the caller splits again on commas.
            return string.Join(",", numbers.OrderBy(number => number).Select(number => this.GetNumberStr(number)));
        }

        /// <summary>
        ///     获取数字字符串
        /// </summary>
        /// <param name="number">数字</param>
        /// <returns>字符串</returns>
        private string GetNumberStr(int number)
        {
            // The '00' format pads to at least two digits, so 2 becomes '02' and sorts before '10'
            // as text. -1 becomes '-01' and 100 stays '100'.
            return number.ToString("00");
        }

        /// <summary>
        ///     获取全部图层
        /// </summary>
        /// <returns>图层列表</returns>
        public IList<Layer> GetLayers()
        {
            // ToList returns a separate list, so excluding items from it does not change the
            // sequence the manager returned.
            return this.ProjLayerManager.GetLayers().ToList();
        }
    }
}
