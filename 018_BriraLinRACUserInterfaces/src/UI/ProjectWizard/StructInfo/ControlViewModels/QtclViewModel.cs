/*
 * Backs an editable table of QiTiMaterialViewModel rows fed by the imported QtclDataService
 * through its DataLoaded event. GetData creates the commands and asks the service to reload. Each
 * loaded list is rebuilt so that rows whose XZLeiXing is "竖向构件" come before rows with "水平构件". Add
 * appends the new row straight to QTList, while delete and a successful save reload from the
 * service. Clear detaches from the service and empties the list.
 */
namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.ControlViewModels
{
  using System.Collections.ObjectModel;
  using System.ComponentModel.Composition;
  using System.Linq;
  using System.Windows;
  using System.Windows.Input;

  using Microsoft.Practices.Prism.Commands;
  using Microsoft.Practices.Prism.ViewModel;

  using UI.ProjectWizard.StructInfo.DataServices;
  using UI.ProjectWizard.StructInfo.ViewModels;
  using Views;

  [Export, PartCreationPolicy(CreationPolicy.NonShared)]
  public class QtclViewModel : NotificationObject
  {
    #region Annotations

    private ObservableCollection<QiTiMaterialViewModel> qtList;
    private QiTiMaterialViewModel selectedQtcl;

    private QtclDataService qtclDataService;

    private ICommand showComponentWindowCommand;
    private ICommand showLevelWindowCommand;

    #endregion


    public ObservableCollection<QiTiMaterialViewModel> QTList {
      get {
        return this.qtList;
      }
      set {
        this.qtList = value;

        RaisePropertyChanged(() => this.QTList);
      }
    }

    public QiTiMaterialViewModel SelectedQtcl {
      get {
        return this.selectedQtcl;
      }
      set {
        this.selectedQtcl = value;

        RaisePropertyChanged(() => this.SelectedQtcl);
      }
    }

    [Import]
    public QtclDataService QtclDataService {
      get {
        return this.qtclDataService;
      }
      set {
        this.qtclDataService = value;

        if (this.qtclDataService != null)
          this.qtclDataService.DataLoaded += this.OnDataLoaded;
      }
    }

    /// <summary>
    /// Assigned only in Initialize and without change notification, so GetData or Initialize must
    /// run before the view binds.
    /// </summary>
    public ICommand ShowComponentWindowCommand {
      get {
        return this.showComponentWindowCommand;
      }
      private set {
        this.showComponentWindowCommand = value;
      }
    }

    public ICommand ShowLevelWindowCommand {
      get {
        return this.showLevelWindowCommand;
      }
      private set {
        this.showLevelWindowCommand = value;
      }
    }


    /// <summary>
    /// Builds a new collection in two passes and leaves out rows with any other XZLeiXing value;
    /// for example [水平构件 A, another value B, 竖向构件 C] becomes [C, A].
    /// </summary>
    private void OnDataLoaded(ObservableCollection<QiTiMaterialViewModel> ltList) {
      if (ltList == null)
        return;

      var list = new ObservableCollection<QiTiMaterialViewModel>();

      foreach (var item in ltList.Where(m => m.XZLeiXing == "竖向构件")) {
        list.Add(item);
      }

      foreach (var item in ltList.Where(m => m.XZLeiXing == "水平构件")) {
        list.Add(item);
      }

      // Replacing the collection rather than editing it raises a single QTList change for the
      // view.
      this.QTList = list;
    }

    private void ShowComponentWindow() {
      if (this.SelectedQtcl == null)
        return;

      // The chosen component classes become the row's; Save writes them into the project.
      this.SelectedQtcl.Components = StructRowPicker.PickComponents(this.SelectedQtcl.Components);
    }

    private void ShowLevelWindow() {
      if (this.SelectedQtcl == null)
        return;

      // The chosen storeys become the selected row's only.
      this.SelectedQtcl.Layers = StructRowPicker.PickLayers(this.SelectedQtcl.Layers);
    }


    public void Initialize() {
      this.ShowComponentWindowCommand = new DelegateCommand(this.ShowComponentWindow);
      this.ShowLevelWindowCommand = new DelegateCommand(this.ShowLevelWindow);
    }

    /// <summary>
    /// Reads the project's 砌体 material rows into the table.
    /// </summary>
    public void GetData() {
      // Commands are created before the reload, so they exist once rows can be selected.
      this.Initialize();
      this.QtclDataService.ReloadData();
    }

    public void AddQtcl() {
      if (this.QtclDataService == null)
        return;

      // A new empty row, edited in the table; Save writes it.
      var row = this.QtclDataService.Add();
      // While no list has been loaded yet, the new row is not shown.
      if (this.QTList != null)
        this.QTList.Add(row);
    }

    public void DeleteQtcl() {
      if (this.QtclDataService == null)
        return;

      if (this.SelectedQtcl == null)
        return;

      // Only OK continues; any other answer leaves the row.
      if (MessageBox.Show("确定要删除所选内容吗？", "提示", MessageBoxButton.OKCancel, MessageBoxImage.Question) != MessageBoxResult.OK)
        return;

      this.QtclDataService.Delete(this.SelectedQtcl.Model);
      // The reload refreshes the table from the service, and then the stale selection is cleared
      // so the commands cannot act on the removed row.
      this.QtclDataService.ReloadData();

      this.SelectedQtcl = null;
    }

    public void SaveData() {
      if (this.QtclDataService == null)
        return;

      // A reload follows only a true result; after a failure the edited rows stay as they are.
      if (this.QtclDataService.Save() == true) {
        MessageBox.Show("保存成功", "提示");
        this.QtclDataService.ReloadData();
      }
      else {
        MessageBox.Show("保存失败", "提示");
      }
    }

    public void Clear() {
      this.QTList = null;
      if (this.QtclDataService != null) {
        // This order matters: once the property is null the service reference is gone and the
        // handler could no longer be removed.
        this.QtclDataService.DataLoaded -= this.OnDataLoaded;
        this.QtclDataService = null;
      }
    }
  }
}
