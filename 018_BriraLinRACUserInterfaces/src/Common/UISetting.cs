/*
 * Holds settings shared across the UI assembly: ids and titles for dockable panes, fixed names for
 * views, families and transactions, component paths to XAML and PNG resources, and a few global
 * flags. The static readonly fields can only be assigned while the class is being initialized, so
 * they stay fixed after first use. Each icon property builds an ImageSource on demand by passing a
 * component path to GetImageSource. FindDependFile finds helper files either beside this assembly
 * or under DependRevitFolder. Several flags read other flags in the class, so changing any one of
 * them can change the others.
 */
using System;
using System.IO;
using System.Windows;
using BriraLin.RAC.Common;
using System.Windows.Media;
using System.Diagnostics;
using System.Linq;
using BriraLin.Services;
using BriraLin.Framework;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Xml.Serialization;
using System.Runtime.InteropServices;
using System.Net.NetworkInformation;
using System.Management;
using System.Security.Cryptography;
using System.Reflection;
using System.Runtime.CompilerServices;
using Autodesk.Revit.UI.Selection;

namespace BriraLin.RAC.UserInterfaces.Common
{
    ///<summary>
    /// 提供全局配置信息
    /// </summary>
    public static partial class UISetting
    {
        #region 公共变量
        /// <summary>
        /// 依赖文件目录，从文件夹路径地址中得到
        /// </summary>
        public readonly static string DependRevitFolder;

        /// <summary>
        /// 属性查询窗口Id
        /// </summary>
        public readonly static Guid ShuXingChaXunDockableWindowIdentityGuid;
        /// <summary>
        /// 属性查询窗口标题
        /// </summary>
        public readonly static string ShuXingChaXunDockableWindowTitle;

        /// <summary>
        /// 构件显示Pane窗口Id
        /// </summary>
        public readonly static Guid ComponentShowPaneGuid; 
        /// <summary>
        /// 构件显示Pane窗口标题
        /// </summary>
        public readonly static string ComponentShowPaneTitle; 

        /// <summary>
        /// 增值业务Pane窗口Id
        /// </summary>
        public readonly static Guid AddedValuePaneGuid; 
        /// <summary>
        /// 增值业务Pane窗口标题
        /// </summary>
        public readonly static string AddedValuePaneTitle;

        /// <summary>
        /// 测试面板Pane窗口Id
        /// </summary>
        public readonly static Guid TestPanelGuid;  
        /// <summary>
        /// 测试面板Pane窗口标题
        /// </summary>
        public readonly static string TestPanelTitle;

        /// <summary>
        /// 进度构件选择Pane窗口Id
        /// </summary>
        public readonly static Guid TimeManagerSelectComponentsGuid;
        /// <summary>
        /// 进度构件选择Pane窗口标题
        /// </summary>
        public readonly static string TimeManagerSelectComponentsTitle;

        /// <summary>
        /// 选择集Pane窗口Id
        /// </summary>
        public readonly static Guid ChoiceSetGuid;
        /// <summary>
        /// 选择集Pane窗口标题
        /// </summary>
        public readonly static string ChoiceSetTitle;
        #endregion

        #region 常量
        /// <summary>
        /// 临时三维视图名称
        /// </summary>
        public const string TempViewName = "临时BIM3D视图";
        /// <summary>
        /// 预览构件视图名称
        /// </summary>
        public const string PreviewSolidViewName = "预览构件视图";
        /// <summary>
        /// 布尔运算失败视图名称
        /// </summary>
        public const string BooleanFailedViewName = "布尔运算失败Solid视图";

        /// <summary>
        /// 族名称：构造柱
        /// </summary>
        public const string GouZaoZhuFamilyName = "BIMC构造柱";
        /// <summary>
        /// 族名称：过梁
        /// </summary>
        public const string GuoLiangFamilyName = "BIMC过梁";
        /// <summary>
        /// 族名称：压顶
        /// </summary>
        public const string YaDingFamilyName = "BIMC压顶";
        /// <summary>
        /// 族名称：圈梁
        /// </summary>
        public const string QuanLiangFamilyName = "BIMC圈梁";
        /// <summary>
        /// 族名称：脚手架（直线）
        /// </summary>
        public const string JiaoShouJiaFamilyName_Line = "BIMC脚手架_直线";
        /// <summary>
        /// 族名称：脚手架（弧线）
        /// </summary>
        public const string JiaoShouJiaFamilyName_Arc = "BIMC脚手架_弧线";
        /// <summary>
        /// 族名称：砖模
        /// </summary>
        public const string ZhuanMoFamilyName = "BIMC砖模";
        /// <summary>
        /// 族名称：面积标记
        /// </summary>
        public const string AreaFlagFamilyName = "BIMC标记_面积";

        /// <summary>
        /// 默认资源字典地址
        /// </summary>
        public const string DefaultResourceOriginalString = "/BriraLin.RAC.UserInterfaces;component/Common/Themes/DefaultResourceDictionary.xaml";
        /// <summary>
        /// 展开图标地址
        /// </summary>
        public const string ExpandedImageString = "/BriraLin.RAC.UserInterfaces;component/Common/Themes/Images/Expanded.png";
        /// <summary>
        /// 折叠图标地址
        /// </summary>
        public const string CollapsedImageString = "/BriraLin.RAC.UserInterfaces;component/Common/Themes/Images/Collapsed.png";

        /// <summary>
        /// 事务名称：构件显示隐藏
        /// </summary>
        public const string HideShowTransactionName = "构件显示隐藏";
        /// <summary>
        /// 事务名称：设置周边构件透明度
        /// </summary>
        public const string SetTransparencyTransactionName = "设置周边构件透明度";
        #endregion

        /// <summary>
        /// 是否开启调试模式
        /// </summary>
        public static bool IsDebugMode { [MethodImpl(MethodImplOptions.NoInlining)]get; [MethodImpl(MethodImplOptions.NoInlining)]set; }
        ///<summary>
        /// 获取BriraLin系统的主键值
        /// </summary>
        public static string BriraLinSubKey
        {
            // Each read builds a new AddInId from the fixed Guid and returns that Guid as a
            // string, so callers get the same text every time.
            [MethodImpl(MethodImplOptions.NoInlining)]get { AddInId securityguid = new AddInId(new Guid("00000000-0000-0000-0000-000000000000")); return securityguid.GetGUID().ToString(); }
        }

        ///<summary>
        /// 是否启用试用功能
        /// </summary>
        public static bool IsTrailFree
        {
            // The && short-circuits, so IsTrailModeOn is read only when IsDateActivatedTrial is
            // true. The result is true only when both are true: true and false gives false, and
            // false and anything gives false.
            [MethodImpl(MethodImplOptions.NoInlining)]get { return IsDateActivatedTrial && IsTrailModeOn; }
        }

        #region BIM图标资源
        /// <summary>
        /// 资源：图标_选择集_删除
        /// </summary>
        public static System.Windows.Media.ImageSource ChoiceSetDelete
        {
            // Each icon getter calls GetImageSource again on every read with a component path
            // inside the BriraLin.RAC.UserInterfaces assembly, so renaming or moving a PNG in
            // Common/Themes/Images breaks only the getter that names it, and only when that getter
            // is read.
            [MethodImpl(MethodImplOptions.NoInlining)]get { return GetImageSource("/BriraLin.RAC.UserInterfaces;component/Common/Themes/Images/ChoiceSetDelete.png"); }
        }

        /// <summary>
        /// 资源：图标_选择集_删除
        /// </summary>
        public static System.Windows.Media.ImageSource UnChoiceSetDelete
        {
            // Has the same summary as ChoiceSetDelete but loads the separate
            // UnChoiceSetDelete.png, so both images must ship for the pair to render; the same
            // Un-prefixed pairing repeats for AddFolder, AddSet, AddAnnotation and Rename.
            [MethodImpl(MethodImplOptions.NoInlining)]get { return GetImageSource("/BriraLin.RAC.UserInterfaces;component/Common/Themes/Images/UnChoiceSetDelete.png"); }
        }

        /// <summary>
        /// 资源：图标_选择集_添加文件夹
        /// </summary>
        public static System.Windows.Media.ImageSource ChoiceSetAddFolder
        {
            // Paired with UnChoiceSetAddFolder below; each reads its own PNG.
            [MethodImpl(MethodImplOptions.NoInlining)]get { return GetImageSource("/BriraLin.RAC.UserInterfaces;component/Common/Themes/Images/ChoiceSetAddFolder.png"); }
        }

        /// <summary>
        /// 资源：图标_选择集_添加文件夹
        /// </summary>
        public static System.Windows.Media.ImageSource UnChoiceSetAddFolder
        {
            // The Un-prefixed counterpart of ChoiceSetAddFolder, reading UnChoiceSetAddFolder.png.
            [MethodImpl(MethodImplOptions.NoInlining)]get { return GetImageSource("/BriraLin.RAC.UserInterfaces;component/Common/Themes/Images/UnChoiceSetAddFolder.png"); }
        }

        /// <summary>
        /// 资源：图标_选择集_文件夹
        /// </summary>
        public static System.Windows.Media.ImageSource ChoiceSetFolder
        {
            // ChoiceSetFolder has no Un-prefixed counterpart, unlike the add, delete, annotation
            // and rename icons.
            [MethodImpl(MethodImplOptions.NoInlining)]get { return GetImageSource("/BriraLin.RAC.UserInterfaces;component/Common/Themes/Images/ChoiceSetFolder.png"); }
        }

        /// <summary>
        /// 资源：图标_选择集_添加选择集
        /// </summary>
        public static System.Windows.Media.ImageSource ChoiceSetAddSet
        {
            // Paired with UnChoiceSetAddSet; the two summaries are identical, so go by the file
            // name.
            [MethodImpl(MethodImplOptions.NoInlining)]get { return GetImageSource("/BriraLin.RAC.UserInterfaces;component/Common/Themes/Images/ChoiceSetAddSet.png"); }
        }

        /// <summary>
        /// 资源：图标_选择集_添加选择集
        /// </summary>
        public static System.Windows.Media.ImageSource UnChoiceSetAddSet
        {
            // Reads UnChoiceSetAddSet.png, the counterpart of ChoiceSetAddSet.
            [MethodImpl(MethodImplOptions.NoInlining)]get { return GetImageSource("/BriraLin.RAC.UserInterfaces;component/Common/Themes/Images/UnChoiceSetAddSet.png"); }
        }

        /// <summary>
        /// 资源：图标_选择集_选择集
        /// </summary>
        public static System.Windows.Media.ImageSource ChoiceSetSet
        {
            // Like ChoiceSetFolder, ChoiceSetSet has no Un-prefixed counterpart.
            [MethodImpl(MethodImplOptions.NoInlining)]get { return GetImageSource("/BriraLin.RAC.UserInterfaces;component/Common/Themes/Images/ChoiceSetSet.png"); }
        }

        /// <summary>
        /// 资源：图标_选择集_标注
        /// </summary>
        public static System.Windows.Media.ImageSource ChoiceSetAddAnnotation
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return GetImageSource("/BriraLin.RAC.UserInterfaces;component/Common/Themes/Images/ChoiceSetAddAnnotation.png"); }
        }

        /// <summary>
        /// 资源：图标_选择集_标注
        /// </summary>
        public static System.Windows.Media.ImageSource UnChoiceSetAddAnnotation
        {
            // Counterpart of ChoiceSetAddAnnotation, with the same summary and a separate file.
            [MethodImpl(MethodImplOptions.NoInlining)]get { return GetImageSource("/BriraLin.RAC.UserInterfaces;component/Common/Themes/Images/UnChoiceSetAddAnnotation.png"); }
        }

        /// <summary>
        /// 资源：图标_选择集_重命名
        /// </summary>
        public static System.Windows.Media.ImageSource ChoiceSetRename
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return GetImageSource("/BriraLin.RAC.UserInterfaces;component/Common/Themes/Images/ChoiceSetRename.png"); }
        }

        /// <summary>
        /// 资源：图标_选择集_重命名
        /// </summary>
        public static System.Windows.Media.ImageSource UnChoiceSetRename
        {
            // Counterpart of ChoiceSetRename; it closes the set of five Un-prefixed choice-set
            // icons.
            [MethodImpl(MethodImplOptions.NoInlining)]get { return GetImageSource("/BriraLin.RAC.UserInterfaces;component/Common/Themes/Images/UnChoiceSetRename.png"); }
        }

        /// <summary>
        /// 资源：图标_计划_添加
        /// </summary>
        public static System.Windows.Media.ImageSource AddPlanIconSource
        {
            // The property is named AddPlan but the file is MCPlanAdd.png; the four plan icons
            // here share the MCPlan prefix in their file names.
            [MethodImpl(MethodImplOptions.NoInlining)]get { return GetImageSource("/BriraLin.RAC.UserInterfaces;component/Common/Themes/Images/MCPlanAdd.png"); }
        }

        /// <summary>
        /// 资源：图标_计划_删除
        /// </summary>
        public static System.Windows.Media.ImageSource DeletePlanIconSource
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return GetImageSource("/BriraLin.RAC.UserInterfaces;component/Common/Themes/Images/MCPlanDelete.png"); }
        }

        /// <summary>
        /// 资源：图标_上移
        /// </summary>
        public static System.Windows.Media.ImageSource MoveUpIconSource
        {
            // Reads MCPlanMoveUp.png, which differs from UpIconSource below; that one reads
            // UpIcon.png even though both summaries say move up.
            [MethodImpl(MethodImplOptions.NoInlining)]get { return GetImageSource("/BriraLin.RAC.UserInterfaces;component/Common/Themes/Images/MCPlanMoveUp.png"); }
        }

        /// <summary>
        /// 资源：图标_下移
        /// </summary>
        public static System.Windows.Media.ImageSource MoveDownIconSource
        {
            // Reads MCPlanMoveDown.png, which is separate from the DownIcon.png used by
            // DownIconSource.
            [MethodImpl(MethodImplOptions.NoInlining)]get { return GetImageSource("/BriraLin.RAC.UserInterfaces;component/Common/Themes/Images/MCPlanMoveDown.png"); }
        }

        /// <summary>
        /// 资源：图标_关联构件
        /// </summary>
        public static System.Windows.Media.ImageSource AttachComponentsIconSource
        {
            // Starts the group of six icons whose files carry the TM prefix: attach, start, time
            // out, stop, next step and last step.
            [MethodImpl(MethodImplOptions.NoInlining)]get { return GetImageSource("/BriraLin.RAC.UserInterfaces;component/Common/Themes/Images/TMAttachComponents.png"); }
        }

        /// <summary>
        /// 资源：图标_开始
        /// </summary>
        public static System.Windows.Media.ImageSource StartIconSource
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return GetImageSource("/BriraLin.RAC.UserInterfaces;component/Common/Themes/Images/TMStart.png"); }
        }

        /// <summary>
        /// 资源：图标_工期调整
        /// </summary>
        public static System.Windows.Media.ImageSource TimeOutIconSource
        {
            // The property is named TimeOut and its file is TMTimeOut.png, while its summary
            // describes a schedule adjustment.
            [MethodImpl(MethodImplOptions.NoInlining)]get { return GetImageSource("/BriraLin.RAC.UserInterfaces;component/Common/Themes/Images/TMTimeOut.png"); }
        }

        /// <summary>
        /// 资源：图标_停止
        /// </summary>
        public static System.Windows.Media.ImageSource StopIconSource
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return GetImageSource("/BriraLin.RAC.UserInterfaces;component/Common/Themes/Images/TMStop.png"); }
        }

        /// <summary>
        /// 资源：图标_下一步
        /// </summary>
        public static System.Windows.Media.ImageSource NextStepIconSource
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return GetImageSource("/BriraLin.RAC.UserInterfaces;component/Common/Themes/Images/TMNextStep.png"); }
        }

        /// <summary>
        /// 资源：图标_上一步
        /// </summary>
        public static System.Windows.Media.ImageSource LastStepIconSource
        {
            // The property is named LastStep and reads TMLastStep.png; it is the counterpart of
            // NextStepIconSource.
            [MethodImpl(MethodImplOptions.NoInlining)]get { return GetImageSource("/BriraLin.RAC.UserInterfaces;component/Common/Themes/Images/TMLastStep.png"); }
        }
        

        /// <summary>
        /// 资源：图标_添加
        /// </summary>
        public static System.Windows.Media.ImageSource AddIconSource
        {
            // Three add icons read three different files: AddIcon.png, TableCalAddIconSource.png
            // and XAddIcon.png.
            [MethodImpl(MethodImplOptions.NoInlining)]get { return GetImageSource("/BriraLin.RAC.UserInterfaces;component/Common/Themes/Images/AddIcon.png"); }
        }

        /// <summary>
        /// 资源：图标_添加
        /// </summary>
        public static System.Windows.Media.ImageSource TableCalAddIconSource
        {
            // Here the file name itself ends in IconSource, unlike most of the files in this
            // folder, which end in Icon.
            [MethodImpl(MethodImplOptions.NoInlining)]get { return GetImageSource("/BriraLin.RAC.UserInterfaces;component/Common/Themes/Images/TableCalAddIconSource.png"); }
        }

        /// <summary>
        /// 资源：图标_添加参数
        /// </summary>
        public static System.Windows.Media.ImageSource XAddIconSource
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return GetImageSource("/BriraLin.RAC.UserInterfaces;component/Common/Themes/Images/XAddIcon.png"); }
        }

        /// <summary>
        /// 资源：图标_折叠
        /// </summary>
        public static System.Windows.Media.ImageSource CollapseIconSource
        {
            // Reads CollapseIcon.png, which is a different file from the Collapsed.png used by
            // CategoryCollapsed and by CollapsedImageString.
            [MethodImpl(MethodImplOptions.NoInlining)]get { return GetImageSource("/BriraLin.RAC.UserInterfaces;component/Common/Themes/Images/CollapseIcon.png"); }
        }

        /// <summary>
        /// 资源：图标_展开
        /// </summary>
        public static System.Windows.Media.ImageSource ExpandIconSource
        {
            // Reads ExpandIcon.png, which is a different file from the Expanded.png used by
            // CategoryExpanded and by ExpandedImageString.
            [MethodImpl(MethodImplOptions.NoInlining)]get { return GetImageSource("/BriraLin.RAC.UserInterfaces;component/Common/Themes/Images/ExpandIcon.png"); }
        }

        /// <summary>
        /// 资源：图标_修改
        /// </summary>
        public static System.Windows.Media.ImageSource ParamInputIconSource
        {
            // The summary says modify, while the property and file are named ParamInput.
            [MethodImpl(MethodImplOptions.NoInlining)]get { return GetImageSource("/BriraLin.RAC.UserInterfaces;component/Common/Themes/Images/ParamInputIcon.png"); }
        }

        /// <summary>
        /// 资源：图标_删除
        /// </summary>
        public static System.Windows.Media.ImageSource XDeleteIconSource
        {
            // Four delete icons share one summary but read four files: XDeleteIcon.png,
            // XLittleDeleteIcon.png, Delete.png and TableCalDeleteIconSource.png.
            [MethodImpl(MethodImplOptions.NoInlining)]get { return GetImageSource("/BriraLin.RAC.UserInterfaces;component/Common/Themes/Images/XDeleteIcon.png"); }
        }

        /// <summary>
        /// 资源：图标_删除
        /// </summary>
        public static System.Windows.Media.ImageSource XLittleDeleteIconSource
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return GetImageSource("/BriraLin.RAC.UserInterfaces;component/Common/Themes/Images/XLittleDeleteIcon.png"); }
        }

        /// <summary>
        /// 资源：图标_删除
        /// </summary>
        public static System.Windows.Media.ImageSource DeleteIconSource
        {
            // The file here is Delete.png, with no Icon suffix, unlike the other delete images.
            [MethodImpl(MethodImplOptions.NoInlining)]get { return GetImageSource("/BriraLin.RAC.UserInterfaces;component/Common/Themes/Images/Delete.png"); }
        }

        /// <summary>
        /// 资源：图标_删除
        /// </summary>
        public static System.Windows.Media.ImageSource TableCalDeleteIconSource
        {
            // Like TableCalAddIconSource, the file name carries the IconSource suffix.
            [MethodImpl(MethodImplOptions.NoInlining)]get { return GetImageSource("/BriraLin.RAC.UserInterfaces;component/Common/Themes/Images/TableCalDeleteIconSource.png"); }
        }

        /// <summary>
        /// 资源：图标_复制
        /// </summary>
        public static System.Windows.Media.ImageSource CopyIconSource
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return GetImageSource("/BriraLin.RAC.UserInterfaces;component/Common/Themes/Images/CopyIcon.png"); }
        }

        /// <summary>
        /// 资源：图标_配置(尺寸标注)
        /// </summary>
        public static System.Windows.Media.ImageSource DecorateIconSource
        {
            // The summary refers to dimension annotation configuration, while the file is
            // DecorateIcon.png.
            [MethodImpl(MethodImplOptions.NoInlining)]get { return GetImageSource("/BriraLin.RAC.UserInterfaces;component/Common/Themes/Images/DecorateIcon.png"); }
        }

        /// <summary>
        /// 资源：图标_边界创建
        /// </summary>
        public static System.Windows.Media.ImageSource BoundaryCreationIconSource
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return GetImageSource("/BriraLin.RAC.UserInterfaces;component/Common/Themes/Images/BoundaryCreationIcon.png"); }
        }

        /// <summary>
        /// 资源：图标_边界创建
        /// </summary>
        public static System.Windows.Media.ImageSource BoundaryChangeIconSourceIconSource
        {
            // The property name repeats IconSource, but the file it reads is
            // BoundaryChangeIcon.png, and its summary is the same as that of
            // BoundaryCreationIconSource.
            [MethodImpl(MethodImplOptions.NoInlining)]get { return GetImageSource("/BriraLin.RAC.UserInterfaces;component/Common/Themes/Images/BoundaryChangeIcon.png"); }
        }

        /// <summary>
        /// 资源：图标_边界镜像
        /// </summary>
        public static System.Windows.Media.ImageSource BoudnaryMirrorIconSource
        {
            // The property name spells Boudnary and the file name spells Boundary, so a search by
            // one spelling will not find the other.
            [MethodImpl(MethodImplOptions.NoInlining)]get { return GetImageSource("/BriraLin.RAC.UserInterfaces;component/Common/Themes/Images/BoundaryMirrorIcon.png"); }
        }

        /// <summary>
        /// 资源：图标_高亮
        /// </summary>
        public static System.Windows.Media.ImageSource HighLightIconSource
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return GetImageSource("/BriraLin.RAC.UserInterfaces;component/Common/Themes/Images/HighLightIcon.png"); }
        }

        /// <summary>
        /// 资源：图标_上移
        /// </summary>
        public static System.Windows.Media.ImageSource UpIconSource
        {
            // Reads UpIcon.png, separate from MoveUpIconSource's MCPlanMoveUp.png.
            [MethodImpl(MethodImplOptions.NoInlining)]get { return GetImageSource("/BriraLin.RAC.UserInterfaces;component/Common/Themes/Images/UpIcon.png"); }
        }

        /// <summary>
        /// 资源：图标_下移
        /// </summary>
        public static System.Windows.Media.ImageSource DownIconSource
        {
            // Reads DownIcon.png, separate from MoveDownIconSource's MCPlanMoveDown.png.
            [MethodImpl(MethodImplOptions.NoInlining)]get { return GetImageSource("/BriraLin.RAC.UserInterfaces;component/Common/Themes/Images/DownIcon.png"); }
        }

        /// <summary>
        /// 资源：标高
        /// </summary>
        public static System.Windows.Media.ImageSource FloorInfoIconSource
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return GetImageSource("/BriraLin.RAC.UserInterfaces;component/Common/Themes/Images/FloorInfoIcon.png"); }
        }

        /// <summary>
        /// 资源：列选择
        /// </summary>
        public static System.Windows.Media.ImageSource SelectColumnIconSource
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return GetImageSource("/BriraLin.RAC.UserInterfaces;component/Common/Themes/Images/SelectColumnIcon.png"); }
        }

        /// <summary>
        /// 资源：进度图表
        /// </summary>
        public static System.Windows.Media.ImageSource GanttIconSource
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return GetImageSource("/BriraLin.RAC.UserInterfaces;component/Common/Themes/Images/GanttIcon.png"); }
        }

        /// <summary>
        /// 资源：已选图标
        /// </summary>
        public static System.Windows.Media.ImageSource CheckedIconSource
        {
            // Checked, unchecked and partly checked each read their own PNG, giving the three
            // images a three-state check box needs.
            [MethodImpl(MethodImplOptions.NoInlining)]get { return GetImageSource("/BriraLin.RAC.UserInterfaces;component/Common/Themes/Images/CheckedIcon.png"); }
        }

        /// <summary>
        /// 资源：未选图标
        /// </summary>
        public static System.Windows.Media.ImageSource UncheckedIconSource
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return GetImageSource("/BriraLin.RAC.UserInterfaces;component/Common/Themes/Images/UncheckedIcon.png"); }
        }

        /// <summary>
        /// 资源：部分选中图标
        /// </summary>
        public static System.Windows.Media.ImageSource CheckboxNullIconSource
        {
            // The third state, partly checked, uses CheckboxNullIcon.png.
            [MethodImpl(MethodImplOptions.NoInlining)]get { return GetImageSource("/BriraLin.RAC.UserInterfaces;component/Common/Themes/Images/CheckboxNullIcon.png"); }
        }


        /// <summary>
        /// 资源：菜单图标
        /// </summary>
        public static System.Windows.Media.ImageSource MenuIconSource
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return GetImageSource("/BriraLin.RAC.UserInterfaces;component/Common/Themes/Images/MenuIcon.png"); }
        }

        /// <summary>
        /// 资源：条件过滤
        /// </summary>
        public static System.Windows.Media.ImageSource WorkFilterIconSource
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return GetImageSource("/BriraLin.RAC.UserInterfaces;component/Common/Themes/Images/WorkFilterIcon.png"); }
        }

        /// <summary>
        /// 资源：打印报表
        /// </summary>
        public static System.Windows.Media.ImageSource PrintReportIconSource
        {
            // Reads PrintReportIcon.png; the PrintReport property further down reads
            // PrintReport.png, a separate file with the same summary.
            [MethodImpl(MethodImplOptions.NoInlining)]get { return GetImageSource("/BriraLin.RAC.UserInterfaces;component/Common/Themes/Images/PrintReportIcon.png"); }
        }

        /// <summary>
        /// 资源：导出计划
        /// </summary>
        public static System.Windows.Media.ImageSource ExportProjectIconSource
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return GetImageSource("/BriraLin.RAC.UserInterfaces;component/Common/Themes/Images/ExportProjectIcon.png"); }
        }

        /// <summary>
        /// 资源：导入计划
        /// </summary>
        public static System.Windows.Media.ImageSource ImportProjectIconSource
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return GetImageSource("/BriraLin.RAC.UserInterfaces;component/Common/Themes/Images/ImportProjectIcon.png"); }
        }

        /// <summary>
        /// 资源：导出Excel
        /// </summary>
        public static System.Windows.Media.ImageSource ExportExcelIconSource
        {
            // Four export-to-Excel getters share one summary. In the file names the digit follows
            // Icon, as in ExportExcelIcon1.png, while in the property names it follows Excel, as
            // in ExportExcel1IconSource.
            [MethodImpl(MethodImplOptions.NoInlining)]get { return GetImageSource("/BriraLin.RAC.UserInterfaces;component/Common/Themes/Images/ExportExcelIcon.png"); }
        }

        /// <summary>
        /// 资源：导出Excel
        /// </summary>
        public static System.Windows.Media.ImageSource ExportExcel1IconSource
        {
            // Property ExportExcel1IconSource maps to the file ExportExcelIcon1.png.
            [MethodImpl(MethodImplOptions.NoInlining)]get { return GetImageSource("/BriraLin.RAC.UserInterfaces;component/Common/Themes/Images/ExportExcelIcon1.png"); }
        }

        /// <summary>
        /// 资源：导出Excel
        /// </summary>
        public static System.Windows.Media.ImageSource ExportExcel2IconSource
        {
            // Property ExportExcel2IconSource maps to the file ExportExcelIcon2.png.
            [MethodImpl(MethodImplOptions.NoInlining)]get { return GetImageSource("/BriraLin.RAC.UserInterfaces;component/Common/Themes/Images/ExportExcelIcon2.png"); }
        }

        /// <summary>
        /// 资源：导出Excel
        /// </summary>
        public static System.Windows.Media.ImageSource ExportExcel3IconSource
        {
            // Property ExportExcel3IconSource maps to the file ExportExcelIcon3.png.
            [MethodImpl(MethodImplOptions.NoInlining)]get { return GetImageSource("/BriraLin.RAC.UserInterfaces;component/Common/Themes/Images/ExportExcelIcon3.png"); }
        }
        
        /// <summary>
        /// 资源：工程造价
        /// </summary>
        public static System.Windows.Media.ImageSource GclZaoJiaIconSource
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return GetImageSource("/BriraLin.RAC.UserInterfaces;component/Common/Themes/Images/GclZaoJiaIcon.png"); }
        }

        /// <summary>
        /// 资源：算量提标准
        /// </summary>
        public static System.Windows.Media.ImageSource SwlZaoJiaIconSource
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return GetImageSource("/BriraLin.RAC.UserInterfaces;component/Common/Themes/Images/SwlZaoJiaIcon.png"); }
        }

        /// <summary>
        /// 资源：组法造价
        /// </summary>
        public static System.Windows.Media.ImageSource ZuoFaZaoJiaIconSource
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return GetImageSource("/BriraLin.RAC.UserInterfaces;component/Common/Themes/Images/ZuoFaZaoJiaIcon.png"); }
        }

        /// <summary>
        /// 资源：退出
        /// </summary>
        public static System.Windows.Media.ImageSource StatisticExitIconSource
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return GetImageSource("/BriraLin.RAC.UserInterfaces;component/Common/Themes/Images/StatisticExitIcon.png"); }
        }

        /// <summary>
        /// 资源：$符号
        /// </summary>
        public static System.Windows.Media.ImageSource PowIconSource
        {
            // The summary describes a symbol, while the file is PowIcon.png.
            [MethodImpl(MethodImplOptions.NoInlining)]get { return GetImageSource("/BriraLin.RAC.UserInterfaces;component/Common/Themes/Images/PowIcon.png"); }
        }

        /// <summary>
        /// 资源：>符号
        /// </summary>
        public static System.Windows.Media.ImageSource RightDirectionArrow
        {
            // The file name is lower case with an underscore, direction_arrow.png, unlike the
            // PascalCase names used elsewhere in this folder.
            [MethodImpl(MethodImplOptions.NoInlining)]get { return GetImageSource("/BriraLin.RAC.UserInterfaces;component/Common/Themes/Images/direction_arrow.png"); }
        }
        

        /// <summary>
        /// 资源：横幅
        /// </summary>
        public static System.Windows.Media.ImageSource BimBanner
        {
            // The property is BimBanner but the file is Banner.png.
            [MethodImpl(MethodImplOptions.NoInlining)]get { return GetImageSource("/BriraLin.RAC.UserInterfaces;component/Common/Themes/Images/Banner.png"); }
        }


        /// <summary>
        /// 资源：账户激活
        /// </summary>
        public static System.Windows.Media.ImageSource ActivateUp
        {
            // ActivateUp reads zhjh.png and ActivateRequestUp reads zhjh1.png; these two differ
            // only by the trailing digit.
            [MethodImpl(MethodImplOptions.NoInlining)]get { return GetImageSource("/BriraLin.RAC.UserInterfaces;component/Common/Themes/Images/zhjh.png"); }
        }


        /// <summary>
        /// 资源：账户激活
        /// </summary>
        public static System.Windows.Media.ImageSource ActivateDown
        {
            // Despite the name ActivateDown, this getter reads DisableButton.png.
            [MethodImpl(MethodImplOptions.NoInlining)]get { return GetImageSource("/BriraLin.RAC.UserInterfaces;component/Common/Themes/Images/DisableButton.png"); }
        }

        /// <summary>
        /// 资源：账户激活
        /// </summary>
        public static System.Windows.Media.ImageSource ActivateRequestUp
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return GetImageSource("/BriraLin.RAC.UserInterfaces;component/Common/Themes/Images/zhjh1.png"); }
        }

        /// <summary>
        /// 资源：账户激活成功
        /// </summary>
        public static System.Windows.Media.ImageSource ActivateSuccess
        {
            // Reads success.png, which is all lower case.
            [MethodImpl(MethodImplOptions.NoInlining)]get { return GetImageSource("/BriraLin.RAC.UserInterfaces;component/Common/Themes/Images/success.png"); }
        }

        /// <summary>
        /// 资源：试用
        /// </summary>
        public static System.Windows.Media.ImageSource ActivateStartUp
        {
            // Paired with ActivateStartDown; the two files differ only by a trailing N,
            // btnStart.png and btnStartN.png.
            [MethodImpl(MethodImplOptions.NoInlining)]get { return GetImageSource("/BriraLin.RAC.UserInterfaces;component/Common/Themes/Images/btnStart.png"); }
        }


        /// <summary>
        /// 资源：试用
        /// </summary>
        public static System.Windows.Media.ImageSource ActivateStartDown
        {
            // Reads btnStartN.png, the counterpart of btnStart.png.
            [MethodImpl(MethodImplOptions.NoInlining)]get { return GetImageSource("/BriraLin.RAC.UserInterfaces;component/Common/Themes/Images/btnStartN.png"); }
        }


        /// <summary>
        /// 资源：新建分类
        /// </summary>
        public static System.Windows.Media.ImageSource NewCategory
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return GetImageSource("/BriraLin.RAC.UserInterfaces;component/Common/Themes/Images/NewCategory.png"); }
        }


        /// <summary>
        /// 资源：删除分类
        /// </summary>
        public static System.Windows.Media.ImageSource DeleteCategory
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return GetImageSource("/BriraLin.RAC.UserInterfaces;component/Common/Themes/Images/DeleteCategory.png"); }
        }


        /// <summary>
        /// 资源：新建报表
        /// </summary>
        public static System.Windows.Media.ImageSource NewReport
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return GetImageSource("/BriraLin.RAC.UserInterfaces;component/Common/Themes/Images/NewReport.png"); }
        }


        /// <summary>
        /// 资源：删除报表
        /// </summary>
        public static System.Windows.Media.ImageSource DeleteReport
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return GetImageSource("/BriraLin.RAC.UserInterfaces;component/Common/Themes/Images/DeleteReport.png"); }
        }


        /// <summary>
        /// 资源：导入报表与分类
        /// </summary>
        public static System.Windows.Media.ImageSource ImportReport
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return GetImageSource("/BriraLin.RAC.UserInterfaces;component/Common/Themes/Images/ImportReport.png"); }
        }


        /// <summary>
        /// 资源：导出报表（Excel）
        /// </summary>
        public static System.Windows.Media.ImageSource ExportReport
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return GetImageSource("/BriraLin.RAC.UserInterfaces;component/Common/Themes/Images/ExportReport.png"); }
        }


        /// <summary>
        /// 资源：全屏预览
        /// </summary>
        public static System.Windows.Media.ImageSource FullScreen
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return GetImageSource("/BriraLin.RAC.UserInterfaces;component/Common/Themes/Images/FullScreen.png"); }
        }

        /// <summary>
        /// 资源：打印报表
        /// </summary>
        public static System.Windows.Media.ImageSource PrintReport
        {
            // Separate from PrintReportIconSource: this getter reads PrintReport.png, not
            // PrintReportIcon.png.
            [MethodImpl(MethodImplOptions.NoInlining)]get { return GetImageSource("/BriraLin.RAC.UserInterfaces;component/Common/Themes/Images/PrintReport.png"); }
        }

        /// <summary>
        /// 资源：另存为Excel
        /// </summary>
        public static System.Windows.Media.ImageSource SaveToExcel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return GetImageSource("/BriraLin.RAC.UserInterfaces;component/Common/Themes/Images/SaveToExcel.png"); }
        }

        /// <summary>
        /// 资源：报表设计
        /// </summary>
        public static System.Windows.Media.ImageSource ReportDesign
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return GetImageSource("/BriraLin.RAC.UserInterfaces;component/Common/Themes/Images/ReportDesign.png"); }
        }

        /// <summary>
        /// 资源：模型选择
        /// </summary>
        public static System.Windows.Media.ImageSource ModelFilter
        {
            // The property is ModelFilter but the file is ModelFilterIcon.png.
            [MethodImpl(MethodImplOptions.NoInlining)]get { return GetImageSource("/BriraLin.RAC.UserInterfaces;component/Common/Themes/Images/ModelFilterIcon.png"); }
        }

        /// <summary>
        /// 资源：单击新建右击修改分类
        /// </summary>
        public static System.Windows.Media.ImageSource CategoryAddChildren
        {
            // The summary says a click creates a category and a right-click modifies one, but the
            // getter only supplies the image.
            [MethodImpl(MethodImplOptions.NoInlining)]get { return GetImageSource("/BriraLin.RAC.UserInterfaces;component/Common/Themes/Images/CategoryAddChildren.png"); }
        }


        /// <summary>
        /// 资源：报表
        /// </summary>
        public static System.Windows.Media.ImageSource Report
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return GetImageSource("/BriraLin.RAC.UserInterfaces;component/Common/Themes/Images/Report.png"); }
        }

        /// <summary>
        /// 资源：报表保存
        /// </summary>
        public static System.Windows.Media.ImageSource Save
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return GetImageSource("/BriraLin.RAC.UserInterfaces;component/Common/Themes/Images/Save.png"); }
        }

        /// <summary>
        /// 资源：报表刷新
        /// </summary>
        public static System.Windows.Media.ImageSource PageRefresh
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return GetImageSource("/BriraLin.RAC.UserInterfaces;component/Common/Themes/Images/PageRefresh.png"); }
        }


        /// <summary>
        /// 分类折叠
        /// </summary>
        public static System.Windows.Media.ImageSource CategoryCollapsed
        {
            // Uses the same path string as the CollapsedImageString constant but writes it out
            // separately, so changing one does not change the other.
            [MethodImpl(MethodImplOptions.NoInlining)]get { return GetImageSource("/BriraLin.RAC.UserInterfaces;component/Common/Themes/Images/Collapsed.png"); }
        }

        /// <summary>
        /// 分类展开
        /// </summary>
        public static System.Windows.Media.ImageSource CategoryExpanded
        {
            // Uses the same path string as the ExpandedImageString constant, written out
            // separately; keep the two in step when moving Expanded.png.
            [MethodImpl(MethodImplOptions.NoInlining)]get { return GetImageSource("/BriraLin.RAC.UserInterfaces;component/Common/Themes/Images/Expanded.png"); }
        }
        #endregion

        #region 辅助方法
        /// <summary>
        /// Returns a full path for fileName in one of two folders. If BriraLin.RvtWrapper.dll sits
        /// beside this assembly, that folder is used; otherwise the "Debug 2013" subfolder of
        /// DependRevitFolder is used. The method does not check that fileName exists in the chosen
        /// folder. For example, with the assembly at C:\X\UI.dll and C:\X\BriraLin.RvtWrapper.dll
        /// present, a call with "a.xml" gives C:\X\a.xml. Without that DLL it gives
        /// DependRevitFolder\Debug 2013\a.xml.
        /// </summary>
        public static string FindDependFile(string fileName)
        {
            string revModulefolder = Path.GetDirectoryName(new System.Uri(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
            // EnumerateFiles lists only the top level of the folder, and each entry it yields is
            // the folder path joined with a file name. That is why it can be compared with
            // Path.Combine of the same folder. Contains uses plain string equality, so the match
            // is case-sensitive: a wrapper saved as briralin.rvtwrapper.dll would not match, and
            // the fallback folder would be used. The enumeration stops at the first match.
            if (!Directory.EnumerateFiles(revModulefolder).Contains(Path.Combine(revModulefolder, "BriraLin.RvtWrapper.dll")))
            {
                // This is the fallback when the wrapper DLL is absent. The subfolder name "Debug
                // 2013" is fixed here, so every fallback lookup goes to that one folder under
                // DependRevitFolder.
                revModulefolder = Path.Combine(DependRevitFolder, "Debug 2013");
                return Path.Combine(revModulefolder, fileName);
            }
            // Reached only when the wrapper DLL was found, so the file is resolved beside the
            // running assembly.
            return Path.Combine(revModulefolder, fileName);
        }
        #endregion

        /// <summary>
        /// A plain static flag with no logic; it starts false and keeps whatever value was last
        /// written, across all callers.
        /// </summary>
        public static bool RefreshDeConversion
        {
            get;
            set;
        }

        /// <summary>
        /// 是否是 Revit 2014 Update3 及之后的发行版
        /// </summary>
        public static bool IsRevit2014UpDateRelease3
        {
            // The getter does no version check of its own.
            [MethodImpl(MethodImplOptions.NoInlining)]get
            {
                // The constant false means this property reports false whatever the running
                // release.
                return false;
            }
        }

        /// <summary>
        /// Returns the current value of Activate on each read, with no caching, so it changes
        /// whenever Activate does.
        /// </summary>
        public static bool ZaoJiaCanBeUsed
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return Activate; }
        }

        /// <summary>
        /// An internal enum with a single member.
        /// </summary>
        internal enum SettingKey
        {
            /// <summary>
            /// None is given 12 explicitly, so default(SettingKey), which is 0, does not equal
            /// None; a field of this type that is never assigned holds 0, not None.
            /// </summary>
            None = 12,
        }
    }
}
