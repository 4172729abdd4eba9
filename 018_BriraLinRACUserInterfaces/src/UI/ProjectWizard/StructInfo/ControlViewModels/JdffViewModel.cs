/*
 * Backs an editable table of JiaoDaoFangFaViewModel rows that the imported JdffDataService
 * supplies through its DataLoaded event, which replaces JDList. Add, delete and save are passed to
 * the service. Delete and a successful save are followed by ReloadData so the table is refreshed
 * from the service. Initialize creates three commands for picking components, layers and construct
 * types for the selected row. Clear detaches from the service and empties the list.
 */
namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.ControlViewModels
{
  using System.Collections.ObjectModel;
  using System.ComponentModel.Composition;
  using System.Windows.Input;

  using Microsoft.Practices.Prism.Commands;
  using Microsoft.Practices.Prism.ViewModel;

  using UI.ProjectWizard.StructInfo.DataServices;
  using UI.ProjectWizard.StructInfo.ViewModels;
  using System.Windows;
  using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.Views;

  /// <summary>
  /// NonShared makes MEF create a new instance for each import, so each view gets its own list,
  /// selection and event subscription.
  /// </summary>
  [Export, PartCreationPolicy(CreationPolicy.NonShared)]
  public class JdffViewModel : NotificationObject
  {
    #region Annotations

    private ObservableCollection<JiaoDaoFangFaViewModel> jdList;
    private JiaoDaoFangFaViewModel selectedJdff;

    private JdffDataService jdffDataService;

    private ICommand showComponentWindowCommand;
    private ICommand showLevelWindowCommand;
    private ICommand showComponentFeatureWindowCommand;

    #endregion


    public ObservableCollection<JiaoDaoFangFaViewModel> JDList {
      get {
        return this.jdList;
      }
      set {
        this.jdList = value;

        RaisePropertyChanged(() => this.JDList);
      }
    }


    public JiaoDaoFangFaViewModel SelectedJdff {
      get {
        return this.selectedJdff;
      }
      set {
        this.selectedJdff = value;
        RaisePropertyChanged(() => this.SelectedJdff);
      }
    }

    /// <summary>
    /// MEF assigns this during composition, and the setter hooks DataLoaded so later loads reach
    /// OnDataLoaded; assigning null, as Clear does, subscribes nothing.
    /// </summary>
    [Import]
    public JdffDataService JdffDataService {
      get {
        return this.jdffDataService;
      }
      set {
        this.jdffDataService = value;

        if (this.jdffDataService != null)
          this.jdffDataService.DataLoaded += this.OnDataLoaded;
      }
    }


    /// <summary>
    /// The private setters raise no change notification, so Initialize must run before the view
    /// binds to these commands.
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

    public ICommand ShowComponentFeatureWindowCommand {
      get {
        return this.showComponentFeatureWindowCommand;
      }
      private set {
        this.showComponentFeatureWindowCommand = value;
      }
    }


    /// <summary>
    /// A null list from the service is ignored and the current rows stay; otherwise the whole
    /// collection is replaced, and the JDList setter announces the change.
    /// </summary>
    private void OnDataLoaded(ObservableCollection<JiaoDaoFangFaViewModel> jList) {
      if (jList == null)
        return;

      this.JDList = jList;
    }

    private void ShowComponentWindow() {
      if (this.SelectedJdff == null)
        return;

      // The chosen component classes become the selected row's; Save writes them.
      this.SelectedJdff.Components = StructRowPicker.PickComponents(this.SelectedJdff.Components);
    }

    private void ShowLevelWindow() {
      if (this.SelectedJdff == null)
        return;
      this.SelectedJdff.Layers = StructRowPicker.PickLayers(this.SelectedJdff.Layers);
    }

    /// <summary>
    /// Unlike the other pickers, this one also receives the row's components along with its current
    /// construct types.
    /// </summary>
    private void ShowComponentFeatureWindow() {
      if (this.SelectedJdff == null)
        return;

      // The chosen construct types become the selected row's only.
      this.SelectedJdff.ConstructTypes = StructRowPicker.PickConstructTypes(this.SelectedJdff.Components, this.SelectedJdff.ConstructTypes);
    }


    public void Initialize() {
      this.ShowComponentWindowCommand = new DelegateCommand(this.ShowComponentWindow);
      this.ShowLevelWindowCommand = new DelegateCommand(this.ShowLevelWindow);
      this.ShowComponentFeatureWindowCommand = new DelegateCommand(this.ShowComponentFeatureWindow);
    }


    public void AddJdff() {
      if (this.JdffDataService == null)
        return;

      // A new empty row in the list, edited in the table; Save writes it.
      this.JdffDataService.Add();
    }

    public void DeleteQtcl() {
      if (this.JdffDataService == null)
        return;

      if (this.SelectedJdff == null)
        return;

      // Only OK continues; Cancel or closing the box leaves the row in place.
      if (MessageBox.Show("确定要删除所选内容吗？", "提示", MessageBoxButton.OKCancel, MessageBoxImage.Question) != MessageBoxResult.OK)
        return;

      this.JdffDataService.Delete(this.SelectedJdff.Model);
      this.JdffDataService.ReloadData();

      // The old selection refers to a removed row, so it is dropped to keep the commands from
      // editing it.
      this.SelectedJdff = null;
    }

    public void SaveData() {
      if (this.JdffDataService == null)
        return;

      // Only a true result counts as success and triggers a reload; on failure the table keeps its
      // edited rows.
      if (this.JdffDataService.Save() == true) {
        MessageBox.Show("保存成功", "提示");
        this.JdffDataService.ReloadData();
      }
      else {
        MessageBox.Show("保存失败", "提示");
      }
    }

    /// <summary>
    /// Unsubscribes before dropping the service so a later load on that service no longer refills
    /// this cleared view.
    /// </summary>
    public void Clear() {
      this.JDList = null;
      if (this.JdffDataService != null) {
        this.JdffDataService.DataLoaded -= this.OnDataLoaded;
        this.JdffDataService = null;
      }
    }
  }
}
