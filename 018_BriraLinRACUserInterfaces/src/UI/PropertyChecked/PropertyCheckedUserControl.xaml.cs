/*
 * Lets the user edit property names and descriptions in a grid and save them through the check
 * configuration facade. A double-click on the description box unlocks it and arms saving. Enter in
 * a text box or the button then gathers grid rows from index 1 onward into a new configuration
 * collection and, after validation, passes it to the facade.
 */
using C1.WPF.FlexGrid;
using System;
using System.Linq;
using BriraLin.RAC;
using BriraLin.RAC.ConflictCheck;
using BriraLin.RAC.UserInterfaces.UI.PropertyChecked.ViewModels;
using BriraLin.Services.ConflictCheck;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MessageBox = System.Windows.Forms.MessageBox;
using MessageBoxButtons = System.Windows.Forms.MessageBoxButtons;
using MessageBoxIcon = System.Windows.Forms.MessageBoxIcon;
using MessageBoxDefaultButton = System.Windows.Forms.MessageBoxDefaultButton;
using DialogResult = System.Windows.Forms.DialogResult;


namespace BriraLin.RAC.UserInterfaces.UI.PropertyChecked
{
    public partial class PropertyCheckedUserControl : System.Windows.Controls.UserControl
                                                    
    {
        /// <summary>
        /// Set by the description box double-click and never cleared here; button_Click refuses to
        /// save while it is false.
        /// </summary>
        private bool textChanged = false;
        

        public PropertyCheckedUserControl()
        {
             InitializeComponent();

             // Selects the first list entry and installs CellFactory2 so grid cells show
             // PropertyName; the description box starts read-only until double-clicked.
             listBox1.SelectedIndex = 0;
             C1FlexGrid1.CellFactory = new CellFactory2();
             propertyDescriptinTxBox.SelectionLength = 0;
             propertyDescriptinTxBox.IsReadOnly = true;
        }

        //文本框键盘事件
        private void textInput_KeyUp(object sender, KeyEventArgs e)
        {
            // Enter reuses the save handler, passing the key event as its routed event args.
            if (e.Key == Key.Enter)
            {
                button_Click(sender, e);
            }
        }
       
        /// <summary>
        /// 保存属性检查
        /// </summary>
        /// 
        //按钮的Click事件
        private void button_Click(object sender, RoutedEventArgs e)
        {
            if (!textChanged)
            {
                MessageBox.Show(@"请先双击文本框。", CommonValues.MessageBoxTitle);
                return;
            }
            var checkConfigurationFacade = CheckConfigurationFacade.Instance;
            var propertyDescription = string.Empty;

            var collection = checkConfigurationFacade.CreatePropertyCheckConfigurationCollection();
            PublicRoutine pub = new PublicRoutine();

            foreach (var line in C1FlexGrid1.Rows)
            {
                // Row 0 is skipped; for each later row, column 2 holds the name and column 3 the
                // description, both read as formatted text.
                if (line.Index >= 1)
                {
                    //如果第一列或第二列有任何一行为空列，则提示用户。最后输出的集合剔除该为空行
                    var colums = C1FlexGrid1.GetCellData(line.Index, 2, true).ToString();
                    var rows = C1FlexGrid1.GetCellData(line.Index, 3, true).ToString();

                    // A row that passes either check is added once, checked on the name first and
                    // on the description otherwise.
                    if (pub.JuageSepRepeat(colums))
                    {
                        var propertyCheckConfiguration =new  PropertyCheckConfiguration()
                        {
                            PropertyName = colums,
                            PropertyDescription = rows
                        };
                        collection.Add(propertyCheckConfiguration);
                        // Descriptions of added rows are concatenated only to test whether any
                        // non-blank text was collected; for rows named A and B with descriptions x
                        // and y it becomes xy.
                        propertyDescription += rows;
                    }

                    else if (pub.JuageSepRepeat(rows))
                    {
                        var propertyCheckConfiguration1 = new PropertyCheckConfiguration()
                        {
                            PropertyName = colums,
                            PropertyDescription = rows
                        };
                        collection.Add(propertyCheckConfiguration1);
                        propertyDescription += rows;
                    }
                }
            }

            // Blank concatenated descriptions stop the save with a prompt to enter property names.
            if (string.IsNullOrWhiteSpace(propertyDescription))
            {
                MessageBox.Show(@"请输入属性名称。", CommonValues.MessageBoxTitle);
                return;
            }

            if (collection.Count <= 0)
            {
                // Button2 makes Cancel the default, so pressing Enter abandons an update that has
                // no configurations.
                var result = MessageBox.Show(@"没有属性检查配置，是否继续更新?", 
                    CommonValues.MessageBoxTitle, 
                    MessageBoxButtons.OKCancel, 
                    MessageBoxIcon.Question, 
                    MessageBoxDefaultButton.Button2);
                if (result == DialogResult.Cancel)
                {
                    return;
                }
            }

            // The success message is shown before the facade receives the collection.
            MessageBox.Show("更新成功");
            checkConfigurationFacade.UpdatePropertyCheckConfigurations(collection);
        }

        // textbox的点击事件
        private void propertyDescriptinTxBox_MouseDoubleClick(object sender, MouseEventArgs e)
       {
               // Double-clicking both arms saving and makes the description box editable.
               textChanged = true;
               propertyDescriptinTxBox.IsReadOnly = false;
        }
     }
    }
