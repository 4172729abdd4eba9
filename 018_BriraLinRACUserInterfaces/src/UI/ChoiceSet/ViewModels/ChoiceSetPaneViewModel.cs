/*
 * Backs a Revit dockable pane that keeps a tree of choice-set folders and sets, and a grid of the
 * components in the selected node. The tree commands (add folder, add set, delete, rename, add
 * filter) open modal edit windows, read the entered name from the window's view model, and then
 * update both the bound tree collections and the Revit side through the selected node. Setting
 * SelectedNode raises a property change that this class handles itself: it refreshes the four
 * button-state properties and picks the grid's source. InitDatas must run once after composition,
 * because it creates every command and subscribes to the Revit view-activated, idling and
 * document-closed events. Those handlers then keep the selection manager, SelectedComponentIds and
 * the grid in step with the active document.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using BriraLin.RAC.Core.Core.RevitModel;
using System.Collections.Specialized;
using Microsoft.Practices.Prism.Commands;
using BriraLin.RAC.Core.DB.ChoiceSet;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.ChoiceSet.Datas;
using BriraLin.RAC.UserInterfaces.UI.ChoiceSet.ViewModelDatas;
using BriraLin.RAC.UserInterfaces.UI.ChoiceSet.Views;
using System.Windows.Media;
using Microsoft.Practices.Prism.ViewModel;
using System.Windows.Threading;
using BriraLin.RAC.UserInterfaces.Utils;
using Document = Autodesk.Revit.DB.Document;
using TextBox = System.Windows.Controls.TextBox;
using System.Collections;

namespace BriraLin.RAC.UserInterfaces.UI.ChoiceSet.ViewModels {
	/// <summary>
	/// 选择集面板viewmodel
	/// </summary>
	[Export]
	[PartCreationPolicy( CreationPolicy.Shared )]
	public partial class ChoiceSetPaneViewModel : NotificationObject {

		#region 依赖

		/// <summary>
		/// Revit模型管理器对象
		/// </summary>
		[Import]
		IRevitModelManager RevitModelManager { get; set; }

		/// <summary>
		/// 选择管理器对象
		/// </summary>
		[Import]
		SelectionManager SelectionManager { get; set; }

		/// <summary>
		/// view子面板对象
		/// </summary>
		[Import]
		ChoiceSetPane ChoiceSetPane { get; set; }

		private UIApplication _uiApp {
			get;
			set;
		}
		#endregion

		/// <summary>
		/// 编辑窗口类型
		/// </summary>
		public ChoiceSetEditEnum ChoiceSetEditEnum { get; set; }

		private ChoiceSetTreeViewModelData selectedNode;

		/// <summary>
		/// 选择节点
		/// </summary>
		public ChoiceSetTreeViewModelData SelectedNode {
			get { return selectedNode; }
			// The setter raises the notification even when the same node is assigned again, so
			// OnPropertyChanged re-evaluates the buttons and the grid source on every assignment.
			set {
				selectedNode = value;
				RaisePropertyChanged( "SelectedNode" );
			}
		}

		/// <summary>
		/// 是否被统计
		/// </summary>
		private bool IsStatistic = false;

		/// <summary>
		/// revit应用程序
		/// </summary>
		private UIControlledApplication revitApp;

		/// <summary>
		/// 保存当前所有打开的文件
		/// </summary>
		private IList<Document> currentDocuments;

		/// <summary>
		/// 被选中的构件的集合
		/// </summary>
		public IList<string> SelectedComponentIds { get; set; }


		#region 绑定
		/// <summary>
		/// 右键菜单
		/// </summary>
		public ContextMenu TreeViewContextMenu { get; private set; }

		/// <summary>
		/// 根节点集合
		/// </summary>
		public ObservableCollection<ChoiceSetTreeViewModelData> ChoiceSetTreeViewModelDatas { get; set; }

		/// <summary>
		/// 添加新集合按钮是否可用(根文件夹可用)
		/// </summary>
		public bool AddNewSetButtonIsEnable {
			// With nothing selected a new set may be added, but delete, add-filter and rename are
			// disabled; otherwise each flag comes from the node, as set when the node was created.
			get { return SelectedNode == null ? true : SelectedNode.AddNewSetButtonIsEnable; }
		}

		/// <summary>
		/// 删除按钮是否可用(非根文件夹可用)
		/// </summary>
		public bool DeleteButtonIsEnabled {
			get { return SelectedNode == null ? false : SelectedNode.DeleteButtonIsEnabled; }
		}

		/// <summary>
		/// 添加标记过滤器按钮是否可用(选择文档可用)
		/// </summary>
		public bool AddAnnotationButtonIsEnabled {
			get { return SelectedNode == null ? false : SelectedNode.AddAnnotationButtonIsEnabled; }
		}

		/// <summary>
		/// 重命名按钮是否可用
		/// </summary>
		public bool RenamButtonIsEnabled {
			get { return SelectedNode == null ? false : SelectedNode.RenameButtonIsEnabled; }
		}

		/// <summary>
		/// 删除按钮图标
		/// </summary>
		public ImageSource DeleteImage {
			get {
				return Utils.ControlHelper.GetImage( "pack://application:,,,/RevitIntegration;Component/UI/ChoiceSet/Images/Delete.png" );
			}
		}

		/// <summary>
		/// 添加新文件区按钮图片
		/// </summary>
		public ImageSource AddFolderImage {
			get {
				return Utils.ControlHelper.GetImage( "pack://application:,,,/RevitIntegration;Component/UI/ChoiceSet/Images/AddFolder.png" );
			}
		}

		/// <summary>
		/// 添加新集合按钮图标
		/// </summary>
		public ImageSource AddSetImage {
			get {
				return Utils.ControlHelper.GetImage( "pack://application:,,,/RevitIntegration;Component/UI/ChoiceSet/Images/AddSet.png" );
			}
		}

		/// <summary>
		/// 添加标记过滤器按钮图标
		/// </summary>
		public ImageSource AddAnnotationImage {
			get {
				return Utils.ControlHelper.GetImage( "pack://application:,,,/RevitIntegration;Component/UI/ChoiceSet/Images/AddAnnotation.png" );
			}
		}

		/// <summary>
		/// 重命名按钮图标
		/// </summary>
		public ImageSource RenameImage {
			get {
				return Utils.ControlHelper.GetImage( "pack://application:,,,/RevitIntegration;Component/UI/ChoiceSet/Images/Rename.png" );
			}
		}


		/// <summary>
		/// 添加新文件夹命令
		/// </summary>
		public DelegateCommand AddNewFolderCommand { get; set; }

		/// <summary>
		/// 添加新集合命令
		/// </summary>
		public DelegateCommand AddNewSetCommand { get; set; }

		/// <summary>
		/// 删除命令
		/// </summary>
		public DelegateCommand DeleteCommand { get; set; }

		/// <summary>
		/// 添加标记过滤器命令
		/// </summary>
		public DelegateCommand AddAnnotationCommand { get; set; }

		/// <summary>
		/// 重命名命令
		/// </summary>
		public DelegateCommand RenameCommand { get; set; }

		/// <summary>
		/// 节点选择更改命令
		/// </summary>
		public DelegateCommand TreeSelectedChangedCommand { get; set; }
		#endregion

		/// <summary>
		/// 添加新文件夹
		/// </summary>
		private void addNewFolderExecute() {
			StackPanel stackPanel = new StackPanel() {
				Orientation = Orientation.Horizontal
			};
			TextBox textBox = new TextBox() {
				ToolTip = "输入名称"
			};
			stackPanel.Children.Add( textBox );
			ChoiceSetEditWindow window = new ChoiceSetEditWindow( "新建文件夹", "新文件夹", "保存", 25, stackPanel ) {

			};
			// ShowDialog blocks until the window closes; a null or empty Name afterwards means no
			// folder is created.
			window.ShowDialog();
			string choiceSetFolderName = (window.DataContext as ChoiceSetEditWindowViewModel).Name;
			if( !string.IsNullOrEmpty( choiceSetFolderName ) ) {
				//判断是文件夹还是集合，如果是文件夹
				ChoiceSetTreeViewModelData data = new ChoiceSetTreeViewModelData() {
					Name = choiceSetFolderName,
					AddNewSetButtonIsEnable = true,
					RenameButtonIsEnabled = true,
					DeleteButtonIsEnabled = true,
					AddAnnotationButtonIsEnabled = false,
					Items = new ObservableCollection<SelectableTreeNode>(),
				};
				// Every node holds the same root collection, so any node can reach the top of the
				// tree.
				data.ChoiceSetTreeViewModelDatas = ChoiceSetTreeViewModelDatas;
				// With no selection the folder becomes a root; otherwise it is nested under the
				// selected node, with its Parent set so delete can later find the collection to
				// remove it from.
				if( SelectedNode == null ) {
					ChoiceSetTreeViewModelDatas.Add( data );
				} else {
					if( data.Parent == null ) {
						SelectedNode.Items.Add( data );
						data.Parent = SelectedNode;
					}
				}
				// The folder is kept in the project's choice sets, as sets are.
				KeepFolder( data );
			}
		}

		/// <summary>
		/// 添加新集合
		/// </summary>
		private void addNewSetExecute() {
			StackPanel stackPanel = new StackPanel() {
				Orientation = Orientation.Horizontal
			};
			TextBox textBox = new TextBox() {
				ToolTip = "输入名称"
			};
			stackPanel.Children.Add( textBox );
			ChoiceSetEditWindow window = new ChoiceSetEditWindow( "新建过滤器", "新过滤器", "保存",80, stackPanel ) {
			};
			window.ShowDialog();
			string choiceSetName = ( window.DataContext as ChoiceSetEditWindowViewModel ).Name;
			// A set needs a parent node, so without a selection the entered name is dropped.
			if( !string.IsNullOrEmpty( choiceSetName ) && SelectedNode != null ) {
				ChoiceSetTreeViewModelData data = new ChoiceSetTreeViewModelData() {
					Name = choiceSetName,
					AddNewSetButtonIsEnable = false,
					RenameButtonIsEnabled = true,
					DeleteButtonIsEnabled = true,
					AddAnnotationButtonIsEnabled = true,
					Items = new ObservableCollection<SelectableTreeNode>(),
				};
				data.ChoiceSetTreeViewModelDatas = ChoiceSetTreeViewModelDatas;
				data.Parent = SelectedNode;
				SelectedNode.Items.Add( data );
				// The new set is added to the tree first, then written through its parent node,
				// and finally the selected node updates its data with the root collection in
				// context.
				SelectedNode.AddToRevit( data );
				UpdateChoiceSetTreeViewModelData();
			}
		}

		/// <summary>
		/// 删除选择集合
		/// </summary>
		private void deleteSelectedChoiceSetExecute() {
			ChoiceSetPaneViewModelContext choiceSetPaneViewModelContext = new ChoiceSetPaneViewModelContext() {
				ChoiceSetTreeViewModelDatas = ChoiceSetTreeViewModelDatas,
			};
			// With no selection this does nothing, not even the Revit call.
			if( SelectedNode != null ) {
				SelectedNode.ChoiceSetPaneViewModelContext = choiceSetPaneViewModelContext;
				// The node is removed from the Revit model before it leaves the tree. Roots have
				// no Parent and sit directly in the top-level collection; nested nodes are taken
				// out of their parent's Items.
				SelectedNode.DeleteNodeFromRevitModel( revitApp );
				if( SelectedNode.Parent == null ) {
					ChoiceSetTreeViewModelDatas.Remove( SelectedNode );
				} else {
					SelectedNode.Parent.Items.Remove( SelectedNode );
				}
				UpdateChoiceSetTreeViewModelData();
			}
		}

		/// <summary>
		/// 获取当前选择节点集合的名称
		/// </summary>
		public IList<string> GetRootNames( IEnumerable<SelectableTreeNode> selectableTreeNodes ) {
			// Every item must be a ChoiceSetTreeViewModelData; any other node becomes null through
			// the as-cast, and reading its Name then throws.
			List<string> list = new List<string>();
			foreach( SelectableTreeNode item in selectableTreeNodes ) {
				list.Add( ( item as ChoiceSetTreeViewModelData ).Name );
			}
			return list;
		}

		/// <summary>
		/// 添加过滤集合
		/// </summary>
		public void AddFilterChoiceSet( string name, IList<string> categories ) {
			ChoiceSetTreeViewModelData data = new ChoiceSetTreeViewModelData() {
				Name = name,
				Categories = categories,
				AddNewSetButtonIsEnable = false,
				RenameButtonIsEnabled = true,
				DeleteButtonIsEnabled = true,
				AddAnnotationButtonIsEnabled = false,
				Items = new ObservableCollection<SelectableTreeNode>(),
			};
			data.ChoiceSetTreeViewModelDatas = ChoiceSetTreeViewModelDatas;
			data.Parent = SelectedNode;
			SelectedNode.Items.Add( data );
			SelectedNode.AddToRevit( data );
			UpdateChoiceSetTreeViewModelData();
		}

		/// <summary>
		/// 判断名称是否已存在
		/// </summary>
		public bool IsNodeNameExited( string name, ChoiceSetEditEnum choiceSetEditEnum ) {
			// Returns false when the name already exists at the level the action targets, and true
			// when it is free. The private overload shows the duplicate message itself.
			if( choiceSetEditEnum == ChoiceSetEditEnum.AddChoiceFolder ) {//判断文件夹名
				if( SelectedNode == null ) {
					if( !IsNodeNameExited( name, ChoiceSetTreeViewModelDatas ) ) {
						return false;
					}
				} else {
					if( !IsNodeNameExited( name, SelectedNode.Items ) ) {
						return false;
					}
				}
			} else if( choiceSetEditEnum == ChoiceSetEditEnum.AddChoiceSet ) {//判断集合名
				// Adding a set with nothing selected is reported as a clash, so no set can be
				// created at the root.
				if( SelectedNode == null ) {
					return false;
				} else {
					if( !IsNodeNameExited( name, SelectedNode.Items ) ) {
						return false;
					}
				}
			} else if( choiceSetEditEnum == ChoiceSetEditEnum.Rename ) { //判断重命名
				if( SelectedNode == null ) {
					if( !IsNodeNameExited( name, ChoiceSetTreeViewModelDatas ) ) {
						return false;
					}
				} else {
					// For a rename the node is taken out of its parent's Items (or out of the
					// roots) while the check runs, so its own current name does not count as a
					// clash. It is added back on both paths, which places it last among its
					// siblings.
					ChoiceSetTreeViewModelData choiceSetTreeViewModelData = FindParentNode( SelectedNode.Name );
					if( choiceSetTreeViewModelData != null ) {
						choiceSetTreeViewModelData.Items.Remove( SelectedNode );
						if( !IsNodeNameExited( name, choiceSetTreeViewModelData.Items ) ) {
							choiceSetTreeViewModelData.Items.Add( SelectedNode );
							return false;
						}
						choiceSetTreeViewModelData.Items.Add( SelectedNode );
					} else {
						ChoiceSetTreeViewModelDatas.Remove( SelectedNode );
						if( !IsNodeNameExited( name, ChoiceSetTreeViewModelDatas ) ) {
							ChoiceSetTreeViewModelDatas.Add( SelectedNode );
							return false;
						}
						ChoiceSetTreeViewModelDatas.Add( SelectedNode );
					}
				}
			}
			return true;
		}

		/// <summary>
		/// 判断名称是否已存在
		/// </summary>
		public bool IsNodeNameExited( string name ) {
			// Checks the level a new child would go into: the roots when nothing is selected,
			// otherwise the selected node's Items.
			if( SelectedNode == null ) {
				if( !IsNodeNameExited( name, ChoiceSetTreeViewModelDatas ) ) {
					return false;
				}
			} else {
				if( !IsNodeNameExited( name, SelectedNode.Items ) ) {
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// 判断名称是否已存在
		/// </summary>
		private bool IsNodeNameExited( string name, IEnumerable<SelectableTreeNode> items ) {
			// Names are compared ignoring case, so "Walls" clashes with "walls". Only
			// ChoiceSetTreeViewModelData nodes are compared, and a null collection counts as free.
			if( items != null ) {
				foreach( SelectableTreeNode node in items ) {
					if( node is ChoiceSetTreeViewModelData ) {//选择集类型
						if( string.Compare( ( node as ChoiceSetTreeViewModelData ).Name, name, true ) == 0 ) {
							// The message is always the set variant, whatever action is being
							// checked.
							IsShowMessage( ChoiceSetEditEnum.AddChoiceSet );
							return false;
						}
					}
				}
			}
			return true;
		}

		/// <summary>
		/// 寻找父亲节点
		/// </summary>
		private ChoiceSetTreeViewModelData FindParentNode( string name ) {
			return FindParentNode( name, ChoiceSetTreeViewModelDatas );
		}

		/// <summary>
		/// 更改重命名以后，集合对于的修改
		/// </summary>
		private void UpdateChoiceSetTreeViewModelData() {
			// A new context wrapping the root collection is handed to the selected node before it
			// updates itself; without a selection nothing happens.
			ChoiceSetPaneViewModelContext choiceSetPaneViewModelContext = new ChoiceSetPaneViewModelContext() {
				ChoiceSetTreeViewModelDatas = ChoiceSetTreeViewModelDatas
			};
			if( SelectedNode != null ) {
				SelectedNode.ChoiceSetPaneViewModelContext = choiceSetPaneViewModelContext;
				SelectedNode.UpdateChoiceSetTreeViewModelData();
			}
		}

		/// <summary>
		/// 寻找父亲节点
		/// </summary>
		private ChoiceSetTreeViewModelData FindParentNode( string name, IEnumerable<SelectableTreeNode> choiceSetTreeViewModelDatas ) {
			if( choiceSetTreeViewModelDatas != null ) {
				// Depth-first search by reference: it returns the first node whose Items directly
				// contains SelectedNode. Null means SelectedNode is a root or is not in the tree.
				foreach( ChoiceSetTreeViewModelData node in choiceSetTreeViewModelDatas.OfType<ChoiceSetTreeViewModelData>() ) {
					if( node.Items.Contains( SelectedNode ) ) {
						return node;
					} else {
						ChoiceSetTreeViewModelData choiceSetTreeViewModelData = FindParentNode( name, node.Items );
						if( choiceSetTreeViewModelData != null ) {
							return choiceSetTreeViewModelData;
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// 进行重命名
		/// </summary>
		private void renameExecute() {
			if( SelectedNode != null ) {
				// Folders and sets differ only by whether Children is null; each gets its own
				// rename icon before the same rename dialog opens.
				IsBack = true;
				if( SelectedNode.Children != null ) {//是文件夹类型
					SelectedNode.RenameImage = Utils.ControlHelper.GetImage( "pack://application:,,,/RevitIntegration;Component/UI/ChoiceSet/Images/Rename.png" );
					CreateReanmeStackPanel();
				} else if( SelectedNode.Children == null ) {//是选择集类型
					SelectedNode.RenameImage = Utils.ControlHelper.GetImage( "pack://application:,,,/RevitIntegration;Component/UI/ChoiceSet/Images/RenameRefValue.png" );
					CreateReanmeStackPanel();
				}
			}
		}

		/// <summary>
		/// 获取显示内容
		/// </summary>
		private string GetValueValue( ChoiceSetEditEnum choiceSetEditEnum ) {
			// Gives the duplicate-name message for each edit kind, and null for any other value.
			if( choiceSetEditEnum == ChoiceSetEditEnum.AddChoiceFolder ) {
				return "该层集合文件夹名已存在，请重新命名。";
			} else if( choiceSetEditEnum == ChoiceSetEditEnum.AddChoiceSet ) {
				return "该层集合名已存在，请重新命名";

			} else if( choiceSetEditEnum == ChoiceSetEditEnum.Rename ) {
				return "该层名称已存在，请重新命名";
			}
			return null;
		}

		/// <summary>
		/// 获取对应层的集合
		/// </summary>
		private  ObservableCollection<ChoiceSetTreeViewModelData> GetChoiceSetTreeViewModelDatas( ChoiceSetEditEnum choiceSetEditEnum ) {
			// Picks the sibling collection an edit applies to. A rename first checks, with the
			// node taken out, whether a sibling already holds the pending name; null is returned
			// when nothing clashes.
			if( choiceSetEditEnum == ChoiceSetEditEnum.AddChoiceFolder ) {//判断文件夹名
				if( SelectedNode == null ) {
					return ChoiceSetTreeViewModelDatas;
				} else {
					return GetChoiceSetTreeViewModelDatas( SelectedNode.Items );
				}
			} else if( choiceSetEditEnum == ChoiceSetEditEnum.AddChoiceSet ) {//判断集合名
				return GetChoiceSetTreeViewModelDatas( SelectedNode.Items );
			} else if( choiceSetEditEnum == ChoiceSetEditEnum.Rename ) { //判断重命名
				if( SelectedNode == null ) {
					return ChoiceSetTreeViewModelDatas;
				} else {
					ChoiceSetTreeViewModelData choiceSetTreeViewModelData = FindParentNode( SelectedNode.Name );
					if( choiceSetTreeViewModelData != null ) {
						// As in IsNodeNameExited, removing the node stops its own name from
						// matching, and it is re-added at the end whatever the result.
						choiceSetTreeViewModelData.Items.Remove( SelectedNode );
						if( IsDirectExistName( choiceSetTreeViewModelData.Items ) ) {
							choiceSetTreeViewModelData.Items.Add( SelectedNode );
							return GetChoiceSetTreeViewModelDatas( choiceSetTreeViewModelData.Items );
						} else {
							choiceSetTreeViewModelData.Items.Add( SelectedNode );
						}
					} else {
						ChoiceSetTreeViewModelDatas.Remove( SelectedNode );
						if( IsDirectExistName( ChoiceSetTreeViewModelDatas ) ) {
							ChoiceSetTreeViewModelDatas.Add( SelectedNode );
							return GetChoiceSetTreeViewModelDatas( ChoiceSetTreeViewModelDatas );
						}
						ChoiceSetTreeViewModelDatas.Add( SelectedNode );
					}
				}
			}
			return null;
		}

		/// <summary>
		/// 判断是否存在当前文件夹名称
		/// </summary>
		private void IsExsitCreateFolder( IEnumerable<SelectableTreeNode> items ) {
			if( items != null ) {
				foreach( SelectableTreeNode node in items ) {
					if( node is ChoiceSetTreeViewModelData ) {//选择集类型
						// Only the first node whose name matches the pending folder name exactly
						// is notified; this comparison is case-sensitive, unlike IsNodeNameExited.
						if( string.Equals( ( node as ChoiceSetTreeViewModelData ).Name, ChoiceSetPaneViewModelContext.CreatFolderName ) ) {
							node.ExsitCreatFolder();
							return;
						}
					}
				}
			}
		}

		/// <summary>
		/// 确认更改后的名称是否被该层集合不包含
		/// </summary>
		private bool IsDirectExistName( IEnumerable<SelectableTreeNode> items ) {
			if( items != null ) {
				foreach( SelectableTreeNode node in items ) {
					if( node is ChoiceSetTreeViewModelData ) {//选择集类型
						// Both pending names in the shared context may be checked for each node;
						// the rename name is tested before the create name, and the first exact,
						// case-sensitive match is notified and ends the search.
						if( ChoiceSetPaneViewModelContext.IsRename ) {
							if( string.Equals( ( node as ChoiceSetTreeViewModelData ).Name, ChoiceSetPaneViewModelContext.Rename ) ) {
								node.ExsitCreatFolder();
								return true;
							}
						}
						if( ChoiceSetPaneViewModelContext.IsCreate ) {
							if( string.Equals( ( node as ChoiceSetTreeViewModelData ).Name, ChoiceSetPaneViewModelContext.CreatChoiceSetName ) ) {
								node.ExsitCreatChoiceSet();
								return true;
							}
						}
					}
				}
			}
			return false;
		}
		/// <summary>
		/// 创建重命名stackPanel
		/// </summary>
		private void CreateReanmeStackPanel() {
			StackPanel stackPanel = new StackPanel() {
				Orientation = Orientation.Horizontal
			};
			// The text box starts with the node's current name; an empty result leaves the name
			// unchanged.
			TextBox textBox = new TextBox() {
				ToolTip = "输入名称",
				Text = SelectedNode.Name
			};
			stackPanel.Children.Add( textBox );
			ChoiceSetEditWindow window = new ChoiceSetEditWindow( "重命名", "重命名", "重命名", 33, stackPanel );
			window.ShowDialog();
			string choiceSetFolderName = (window.DataContext as ChoiceSetEditWindowViewModel).Name;
			if( !string.IsNullOrEmpty( choiceSetFolderName ) ) {
				SelectedNode.Name = choiceSetFolderName;
			}
		}

		/// <summary>
		/// 节点选择更改命令响应方法
		/// </summary>
		private void TreeSelectedChanged() {
			// Each of these four properties is computed from SelectedNode, so all are re-announced
			// whenever the selection changes.
			RaisePropertyChanged( "AddAnnotationButtonIsEnabled" );
			RaisePropertyChanged( "RenamButtonIsEnabled" );
			RaisePropertyChanged( "DeleteButtonIsEnabled" );
			RaisePropertyChanged( "AddNewSetButtonIsEnable" );
		}

		/// <summary>
		/// 添加标记过滤器
		/// </summary>
		private void addAnnotationExecute() {
			// The filter window returns both a name and the categories to filter; null categories
			// mean nothing further happens.
			ChoiceSetEditWindow window = new ChoiceSetEditWindow( "添加过滤器", null, "添加" );
			window.ShowDialog();
			IList<string> filterNames = ( window.DataContext as ChoiceSetEditWindowViewModel ).CategoriesToFilter;
			if( filterNames != null ) {
				ChoiceSetTreeWindowViewModel choiceSetTreeWindowViewModel = new ChoiceSetTreeWindowViewModel( filterNames );
				// The tree window gets the same list reference that OnIdling last stored, which
				// may be null when nothing is selected.
				choiceSetTreeWindowViewModel.SelectedComponentIds = SelectedComponentIds;
				choiceSetTreeWindowViewModel.Name = ( window.DataContext as ChoiceSetEditWindowViewModel ).Name;
				ChoiceSetTreeWindow choiceSetTreeWindow = new ChoiceSetTreeWindow( choiceSetTreeWindowViewModel );
				choiceSetTreeWindow.ShowDialog();
			}
		}

		/// <summary>
		/// 闲置事件对象
		/// </summary>
		private void OnIdling(object sender, IdlingEventArgs e) {
			// The grid layout is applied again on every idle pass: two frozen rows using the
			// "HeaderStyle" entry.
			ChoiceSetPane.ElementItemsGrid.FrozenRowsCount = 2;
			ChoiceSetPane.ElementItemsGrid.AboveFrozenRowCellStyle = this.Tables["HeaderStyle"];
			ChoiceSetPane.ElementItemsGrid.FrozenRowCellStyle = this.Tables["HeaderStyle"];
			DynamicSelectionManager selectionManager = SelectionManager as DynamicSelectionManager;
			// The refresh runs only for a dynamic selection manager whose static flag is set, and
			// is skipped while one of the two frozen rows (index 0 or 1) is selected. The flag is
			// cleared either way, so one request causes at most one refresh.
			if( selectionManager != null && DynamicSelectionManager.UpdataItemsElement ) {
				if( ChoiceSetPane.ElementItemsGrid.SelectedIndex != 0 && ChoiceSetPane.ElementItemsGrid.SelectedIndex != 1 ) {
					selectionManager.UpdataSelectedItemsElement();
					ChoiceSetPane.UpdataComponentData();
				}
				DynamicSelectionManager.UpdataItemsElement = false;
			}
			if( SelectionManager == null || SelectionManager.Selection == null ) {
				return;
			}
			// For an empty but non-null selection both branches run, so the second assignment
			// decides the final value; only a null collection leaves SelectedComponentIds null.
			if( SelectionManager.Selection.SelectedComponents == null || SelectionManager.Selection.SelectedComponents.Count == 0 ) {
				SelectedComponentIds = null;
			}
			if( SelectionManager.Selection.SelectedComponents != null ) {
				SelectedComponentIds = SelectionManager.Selection.SelectedComponentIds;
			}
		}
		
		/// <summary>
		/// 视图激活事件对象
		/// </summary>
		private void OnViewActivated(object sender, ViewActivatedEventArgs e) {
			if( e.Document != null ) {
				// Before a new view's selection manager is taken, the old one is detached from the
				// pane's Selected handler and the grid is emptied. Without this, handlers would
				// pile up across view switches.
				if( SelectionManager != null && SelectionManager.Selection != null ) {
					StatisticCommand = null;
					ChoiceSetPane.ElementItemsGrid.ItemsSource = null;
					ChoiceSetPane.ElementItemsGrid.RowGroups.Clear();
					SelectionManager.Selection.DSelected -= ChoiceSetPane.Selected;
					SelectionManager = null;
				}
                ChoiceSetPane.viewActivated = 1;
                // The selection manager is always read again from the current UI application
                // whenever a view opens in a document.
                SelectionManager = (SelectionManager)ChoiceSetPaneDCA.UserContext.UIApplication.SelectionManager;
				SelectionManager.Selection.DSelected += ChoiceSetPane.Selected;
				// The tree shows the choice sets of the project the view belongs to.
				LoadChoiceSets();
			}
		}

		/// <summary>
		/// 文档关闭事件对象
		/// </summary>
		private void OnDocumentClose(object sender, DocumentClosedEventArgs e) {
			if( SelectionManager != null && SelectionManager.Selection != null ) {
				Document closedDocument = SelectionManager.Selection.RevitDocument;
				// Revit marks a closed document as no longer valid, so this tells whether the
				// document behind the current selection is the one that closed.
				if( closedDocument != null && !closedDocument.IsValidObject ) {
					IList<Document> list = new List<Autodesk.Revit.DB.Document>();
					// Matching cache entries are collected first and removed afterwards, so the
					// cache is not changed while RevitModelCaches is being enumerated.
					foreach( var doc in RevitModelManager.RevitModelCaches() ) {
						if( doc.RevitDocument == closedDocument ) {
							list.Add( doc.RevitDocument );
						}
					}
					foreach( var doc in list ) {
						RevitModelManager.Remove( doc );
					}
					list.Clear();
					SelectionManager = null;
				}
			}
		}

		/// <summary>
		/// 属性改变事件对象
		/// </summary>
		private void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) {
			// Only the SelectedNode change is handled, matched ignoring case. Changed-component
			// rows are shown only when statistics are on and the node reports changes; otherwise
			// the node's Items fill the grid.
			if( string.Equals( e.PropertyName, "SelectedNode", StringComparison.InvariantCultureIgnoreCase ) ) {
				TreeSelectedChanged();
				if( SelectedNode != null ) {
					if( SelectedNode.IsHasChangeComponents && IsStatistic ) {
						GeneratedChangeComponentIdBySelectedNode();
						ChoiceSetPane.ElementItemsGrid.ItemsSource = SelectedNode.ExecutionChangeElementItems;
					} else {
						ChoiceSetPane.ElementItemsGrid.ItemsSource = SelectedNode.Items;
					}
				} else {
					ChoiceSetPane.ElementItemsGrid.ItemsSource = null;
				}
			}
		}

		/// <summary>
		/// 进行节点集合变动
		/// </summary>
		private void OnCollectionChanged( object sender, NotifyCollectionChangedEventArgs e ) {
		}

		/// <summary>
		/// 统计命令
		/// </summary>
		public ICommand StatisticCommand { get; private set;}


		/// <summary>
		/// 统计事件
		/// </summary>
		private void Statistic() {
			// The dialog opens with the current statistics state, and whatever it returns becomes
			// the new state. Both grid source properties are then pointed at the filtered rows or
			// at the plain items.
			StatisticDialog statisticDialog = new StatisticDialog( IsStatistic ) {
				Owner = Application.Current.MainWindow
			};
			statisticDialog.ShowDialog();
			IsStatistic = statisticDialog.IsStatistic;
			if( statisticDialog.IsStatistic ) {
				GeneratedChangeComponentIdBySelectedNode();
				ChoiceSetPane.ElementItemsGrid.ItemsSource = SelectedNode != null ? SelectedNode.ExecutionChangeElementItems : null;
				ChoiceSetPane.ElementItemsGrid.ItemSource = SelectedNode != null ? SelectedNode.ExecutionChangeElementItems : null;
			} else {
				ChoiceSetPane.ElementItemsGrid.ItemsSource = SelectedNode != null ? SelectedNode.Items : null;
				ChoiceSetPane.ElementItemsGrid.ItemSource = SelectedNode != null ? SelectedNode.Items : null;
			}
		}

		/// <summary>
		/// 根据对应的选择节点得到增删改构件Id集合
		/// </summary>
		private void GeneratedChangeComponentIdBySelectedNode() {
			if( SelectedNode == null ) {
				return;
			}
			// Rebuilds the filtered rows from scratch: each pane row whose ComponentId is in the
			// node's PreviousComponentIds is kept, in the pane's order. For rows with ids A, B, C
			// and previous ids {C, A}, the result is A then C.
			SelectedNode.ExecutionChangeElementItems.Clear();
			if( ChoiceSetPane.ElementItems != null ) {
				foreach( var item in ChoiceSetPane.ElementItems ) {
					if( SelectedNode.PreviousComponentIds != null ) {
						foreach( var previousComponentId in SelectedNode.PreviousComponentIds ) {
							if( item.ComponentId == previousComponentId ) {
								SelectedNode.ExecutionChangeElementItems.Add( item );
								// The break adds each row at most once, even when its id appears
								// more than once in PreviousComponentIds.
								break;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// 初始化数据
		/// </summary>
		public void InitDatas( UIControlledApplication remvitUIApplication ) {
			// Everything below depends on revitApp, so it is stored first. Calling InitDatas twice
			// would subscribe each Revit handler twice.
			this.revitApp = remvitUIApplication;
			AddNewFolderCommand = new DelegateCommand( addNewFolderExecute );
			AddNewSetCommand = new DelegateCommand( addNewSetExecute );
			DeleteCommand = new DelegateCommand( deleteSelectedChoiceSetExecute );
			AddAnnotationCommand = new DelegateCommand( addAnnotationExecute );
			RenameCommand = new DelegateCommand( renameExecute );
			TreeSelectedChangedCommand = new DelegateCommand( TreeSelectedChanged );
			//窗口节点以及节点集合窗口条件更改处理方法
			PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler( OnPropertyChanged );
			StatisticCommand = new DelegateCommand( Statistic );
            // Keeps the pane's own document list by reference.
            currentDocuments = ChoiceSetPane.Documents;

			// Revit raises these events on its own; from here on, the idle handler runs repeatedly
			// while Revit is idle.
			revitApp.ViewActivated += OnViewActivated;
			revitApp.Idling += OnIdling;
			revitApp.ControlledApplication.DocumentClosed += OnDocumentClose;
		}

        /// <summary>
        /// ChoiceSetPaneViewModel构造方法
        /// </summary>
        public ChoiceSetPaneViewModel() {
            // The resource dictionary is loaded from a relative component URI in this assembly; it
            // must load as a ResourceDictionary for the later steps to work.
            Uri uri = new Uri("/BriraLin.RAC.UserInterfaces;component/Contents/UI/ChoiceSet/Resources/ChoiceSetResource.xaml", System.UriKind.Relative);
            ResourceDictionary res = System.Windows.Application.LoadComponent(uri) as ResourceDictionary;
            KeepStyles(res);
            // Inside Revit no WPF application holds shared resources: the pane keeps the styles itself.
            if (System.Windows.Application.Current != null)
            System.Windows.Application.Current.Resources.MergedDictionaries.Add(res);
        }
	}
}
