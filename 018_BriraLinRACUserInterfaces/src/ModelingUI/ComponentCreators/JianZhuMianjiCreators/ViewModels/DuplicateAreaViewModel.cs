/*
 * Supplies data for a window that lists rows, each pairing the model's non-template floor plan
 * views with its gross area scheme, both read through the imported model manager. Loading adds a
 * first row, and the add and delete commands grow or shrink the observable list the view binds to.
 * LevelInformation wraps a level for a checkable list. It is either built from a live level or
 * filled through plain value properties.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;

using System.Windows.Media;
using System.Windows.Media.Imaging;

using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.JianZhuMianjiCreators.ViewModels
{
	using System.Windows;

	using BriraLin.RAC.Core.Core.RevitModel;
	using BriraLin.RvtWrapper.Core.Creation;
	using BriraLin.RvtWrapper.Core.DB;

	[Export]
	[PartCreationPolicy( CreationPolicy.NonShared )]
	public class DuplicateAreaViewModel : NotificationObject
	{
		/// <summary>
		/// MEF sets this after the constructor runs, so every row-building call below depends on
		/// the import having happened.
		/// </summary>
		[Import]
		internal IRevitModelManager RevitModelManager { get; set; }
		[Import]
		internal ICreationApplication CreationApplication { get; set; }

		public DelegateCommand LoadedCommand
		{
			get;
			private set;
		}
		public DelegateCommand<Window> ConfirmCommand
		{
			get;
			private set;
		}
		public DelegateCommand AddRowCommand
		{
			get;
			private set;
		}
		public DelegateCommand<AreaViewPlanInfo> DeleteRowCommand
		{
			get;
			private set;
		}
		public ObservableCollection<AreaViewPlanInfo> AreaViewPlanInfos
		{
			get
			{
				return _areaViewPlanInfos;
			}
		}
		/// <summary>
		/// Each read creates a new BitmapImage from a pack URI to a resource compiled into this
		/// assembly.
		/// </summary>
		public ImageSource AddIconSource
		{
			get
			{
				return new BitmapImage( new Uri( "pack://application:,,,/BriraLin.RAC.UserInterfaces;component/ModelingUI/ComponentCreators/JianZhuMianjiCreators/Resources/AddImage.png", UriKind.Absolute ) );
			}
		}
		public ImageSource DeleteIconSource
		{
			get
			{
				return new BitmapImage( new Uri( "pack://application:,,,/BriraLin.RAC.UserInterfaces;component/ModelingUI/ComponentCreators/JianZhuMianjiCreators/Resources/DeleteImage.png", UriKind.Absolute ) );
			}
		}

		private void InitCommnads()
		{
			LoadedCommand = new DelegateCommand( LoadedAction );

			ConfirmCommand = new DelegateCommand<Window>( ConfirmAction );

			AddRowCommand = new DelegateCommand( AddRowAction );
			DeleteRowCommand = new DelegateCommand<AreaViewPlanInfo>( DeleteRowAction );
		}
		public DuplicateAreaViewModel()
		{
			InitCommnads();
		}

		private void LoadedAction()
		{
			AreaViewPlanInfos.Add( new AreaViewPlanInfo( GetCurrentViewPlan(), GetCurrentAreaScheme() ) );
		}
		private void ConfirmAction( Window window )
		{
		}
		private void AddRowAction()
		{
			AreaViewPlanInfos.Add( new AreaViewPlanInfo( GetCurrentViewPlan(), GetCurrentAreaScheme() ) );
		}
		/// <summary>
		/// A null argument, or a row not in the list, leaves the list unchanged.
		/// </summary>
		private void DeleteRowAction( AreaViewPlanInfo info )
		{
			if( info == null )
			{
				return;
			}
			if( AreaViewPlanInfos.Contains( info ) )
			{
				AreaViewPlanInfos.Remove( info );
			}
		}
		private IEnumerable<IViewPlan> GetCurrentViewPlan()
		{
			// Where is deferred, so the filter runs again against the model each time the returned
			// sequence is enumerated.
			return RevitModelManager.GetAllViewPlans().Where( viewplan => viewplan.ViewType == ViewType.FloorPlan && !viewplan.IsTemplate );
		}
		private IAreaScheme GetCurrentAreaScheme()
		{
			// First throws InvalidOperationException when no scheme passes IsGrossedAreaScheme, so
			// loading or adding a row then fails.
			return RevitModelManager.GetAllAreaSchemes().Where( schema => schema.IsGrossedAreaScheme() ).First();
		}

		private readonly ObservableCollection<AreaViewPlanInfo> _areaViewPlanInfos = new ObservableCollection<AreaViewPlanInfo>();
	}
	public class LevelInformation : NotificationObject
	{
		public ILevel Level
		{
			get;
			private set;
		}
		public double Elevation
		{
			get
			{
				// A stored override wins once it is set. For example, after Elevation = 3.5 this
				// returns 3.5 whatever Level.Elevation is. Without an override, an instance made
				// with the parameterless constructor has a null Level here.
				return _elevation ?? Level.Elevation;
			}
			set
			{
				_elevation = value;
			}
		}
		public string Name
		{
			get
			{
				return Level.Name;
			}
		}
		public bool IsChecked
		{
			get
			{
				return _isChecked;
			}
			set
			{
				// Notifies only on a real change. Elevation and HasJianZhuAreaPlan raise no
				// notification, so bindings to them do not update when they are set.
				if( _isChecked == value )
				{
					return;
				}
				_isChecked = value;
				RaisePropertyChanged( () => IsChecked );
			}
		}
		public bool HasJianZhuAreaPlan
		{
			get
			{
				return _hasJianZhuAreaPlan;
			}
			set
			{
				if( _hasJianZhuAreaPlan != value )
				{
					_hasJianZhuAreaPlan = value;
				}
			}
		}

		public LevelInformation( ILevel level )
		{
			Level = level;
		}

		/// <summary>
		/// A level described by its values (the area-plan window's list).
		/// </summary>
		public LevelInformation()
		{
		}

		/// <summary>
		/// The id of the level (its element id).
		/// </summary>
		public string BcId { get; set; }

		public bool IsUnderGround { get; set; }

		public string LevelName { get; set; }

		public double MaxElevation { get; set; }

		public double MinElevation { get; set; }

		public const string PropertyNameIsChecked = "IsChecked";
		
		private bool _isChecked;
		private bool _hasJianZhuAreaPlan;
		private double? _elevation;
	}
}
