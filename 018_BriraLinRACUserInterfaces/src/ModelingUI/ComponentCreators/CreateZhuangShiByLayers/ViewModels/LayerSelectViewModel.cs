/*
 * Backs a layer-picking dialog. Each Layer is wrapped in a LayerSelectControlItem check-box item,
 * and items whose Id appears in the injected list start ticked. Commands tick all items, tick
 * none, or invert the ticks. Initialize must run before the commands or SelectedItems are used,
 * because the item list stays null until then. After Initialize stores the injected list, any
 * PropertyChanged from any item clears that same list object in place, so the caller's list is
 * emptied rather than kept in step.
 */
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.CreateZhuangShiByLayers.Models;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Linq;
namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.CreateZhuangShiByLayers.ViewModels
{
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LayerSelectViewModel : NotificationObject
    {
        private IList<LayerSelectControlItem> layerSelectControlItems;
        private DelegateCommand allSelectCommand;
        private DelegateCommand noneSelectCommand;
        private DelegateCommand reverseSelectCommand;
        private DelegateCommand layerCheckedCommand;
        private IList<Layer> inJectLayers;

        private LayerSelectViewModel()
        {
            // LayerCheckedCommand is not assigned here, so it stays null.
            this.AllSelectCommand = new DelegateCommand(this.AllSelect);
            this.NoneSelectCommand = new DelegateCommand(this.NoneSelect);
            this.ReverseSelectCommand = new DelegateCommand(this.ReverseSelect);
        }

        /// <summary>
        /// A later call replaces the items but does not unsubscribe the handlers on the old ones.
        /// </summary>
        public void Initialize(IEnumerable<Layer> layers, IList<Layer> injectLayers)
        {
            this.LayerSelectControlItems = new List<LayerSelectControlItem>();
            foreach (Layer l in layers)
            {
                LayerSelectControlItem item = new LayerSelectControlItem(l);
                item.PropertyChanged += this.OnPropertyChanged;
                if (injectLayers != null)
                {
                    // Matching is by Id alone. If layer 5 appears in injectLayers, however many
                    // times, the item for layer 5 starts ticked.
                    var injectRecord = injectLayers.Where(m => m.Id == l.Id).FirstOrDefault();
                    if (injectRecord != null)
                    {
                        item.IsChecked = true;
                    }
                }                
                this.LayerSelectControlItems.Add(item);
            }
            // The field is stored only after the loop. On a first call the handler still sees
            // null, so the pre-ticks above cannot clear the list they were read from.
            this.inJectLayers = injectLayers;
        }

        #region 属性值

        /// <summary>
        /// The handler ignores which item changed and which property changed. Any notification,
        /// including one from the tick commands, empties the whole injected list.
        /// </summary>
        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (inJectLayers != null)
            {
                inJectLayers.Clear();
            }          
        }
        #endregion

        #region 层选择区域绑定属性

        public IList<LayerSelectControlItem> LayerSelectControlItems
        {
            get
            {
                return this.layerSelectControlItems;
            }
            set
            {
                this.layerSelectControlItems = value;
            }
        }

        public IList<LayerSelectControlItem> SelectedItems
        {
            get
            {
                // IsChecked is a nullable bool, so items whose value is null count as unticked.
                // With ticks true, null and false, only the first item is returned. Each read
                // builds a new list.
                return this.LayerSelectControlItems.Where(l => l.IsChecked == true).ToList();
            }
        }

        public DelegateCommand AllSelectCommand
        {
            get
            {
                return this.allSelectCommand;
            }
            set
            {
                this.allSelectCommand = value;
            }
        }

        public DelegateCommand NoneSelectCommand
        {
            get
            {
                return this.noneSelectCommand;
            }
            set
            {
                this.noneSelectCommand = value;
            }
        }

        public DelegateCommand ReverseSelectCommand
        {
            get
            {
                return this.reverseSelectCommand;
            }
            set
            {
                this.reverseSelectCommand = value;
            }
        }

        public DelegateCommand LayerCheckedCommand
        {
            get
            {
                return this.layerCheckedCommand;
            }
            set
            {
                this.layerCheckedCommand = value;
            }
        }

        private void AllSelect()
        {                      
            // Each assignment may raise PropertyChanged on the item and so clear the injected
            // list.
            foreach (LayerSelectControlItem item in this.LayerSelectControlItems)
            {
                item.IsChecked = true;
            }            
        }

        private void NoneSelect()
        {
            foreach (LayerSelectControlItem item in this.LayerSelectControlItems)
            {
                item.IsChecked = false;
            }            
        }

        private void ReverseSelect()
        {
            foreach (LayerSelectControlItem item in this.LayerSelectControlItems)
            {
                // Each item's tick is flipped independently. Ticks true, false, true become false,
                // true, false.
                if (item.IsChecked.Value)
                {
                    item.IsChecked = false;
                }
                else
                {
                    item.IsChecked = true;
                }
            }
        }

        #endregion

        /// <summary>
        /// The storeys ticked (those SelectedItems holds).
        /// </summary>
        public IList<LayerSelectControlItem> SelectedLayers
        {
            get { return SelectedItems; }
        }

        /// <summary>
        /// The storey a new define is made for: the first ticked one, else the first one.
        /// </summary>
        public LayerSelectControlItem GetLevelSelectControlItem()
        {
            // With items 2 and 3 ticked, item 2 is returned. With nothing ticked, item 1 is
            // returned. With an empty list, the result is null.
            return SelectedItems.FirstOrDefault() ?? (LayerSelectControlItems == null ? null : LayerSelectControlItems.FirstOrDefault());
        }

        /// <summary>
        /// The window the storeys are chosen in.
        /// </summary>
        public System.Windows.Window Window { get; private set; }

        /// <summary>
        /// Only keeps the reference; nothing in this class uses it afterwards.
        /// </summary>
        public void LoadedWindow(System.Windows.Window window)
        {
            Window = window;
        }
    }
}
