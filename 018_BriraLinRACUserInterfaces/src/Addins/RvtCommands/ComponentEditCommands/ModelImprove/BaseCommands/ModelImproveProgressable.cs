/*
 * Adapts a ModelImproveBaseCommand to the progress-bar interface: cancelling sets the command's
 * flag, IsCanceled reads it back, and WorkCompleted hands out the command's CmdFinished. DoWork
 * runs in two transactions. The first computes the base location lines, then prepares the
 * element-join transforms, applies them and commits. The second, for each transformed element,
 * finds an intersecting FamilyInstance, then prepares and unions their geometry. Progress messages
 * are raised through ProgressChangedEvent.
 */
using System;
using System.ComponentModel;
using Autodesk.Revit.DB;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentEditCommands.ModelImprove.BaseCommands
{
	#region

	using System.Linq;
	using BriraLin.RAC.UserInterfaces.Common.ProgressBar;

	#endregion

	internal class ModelImproveProgressable : IProgressable
	{
		private readonly ModelImproveBaseCommand command;

		public ModelImproveProgressable( ModelImproveBaseCommand modelImproveCommand )
		{
			command = modelImproveCommand;
		}

		public void Cancel()
		{
			command.IsCanceled = true;
		}

		public void DoWork()
		{
			command.IsBusy = true;
			var count = command.View.IntersectsElements.Count;
			// With no intersecting elements, a single message is reported and no transaction is
			// started.
			if ( count == 0 )
			{
				ReportProgress( 0, 0, "没有可执行操作的构件" );
				return;
			}

			command.CalcBaseLocationLines();
			command.StartTransaction( "模型识别_框架结构_模型优化_" + command.GetType().Name );
			ReportProgress( 0, 100, "计算并调整模型位置" );
			var transforms = command.PrepareElementJoin();
			command.ApplyElementJoin( transforms );
			// The moves are committed before the second transaction opens, so the intersection
			// search below runs on the adjusted positions.
			command.Commit();
			command.StartTransaction( "模型识别_框架结构_模型优化_" + command.GetType().Name );
			ReportProgress( 0, 100, "执行构件连接" );
			foreach ( var baseElement in transforms.Keys.ToList() )
			{
				// Only the first FamilyInstance that intersects the base element is joined;
				// elements with no such instance are skipped.
				var intersectedElement = new FilteredElementCollector( command.Document.Document )
					.WherePasses( new ElementIntersectsElementFilter( baseElement ) )
					.OfType<FamilyInstance>()
					.FirstOrDefault();
				if ( intersectedElement == null )
				{
					continue;
				}

				command.PrepareJoinElementGeometry( transforms[baseElement], intersectedElement );
				command.UnionJoinElements( transforms[baseElement], intersectedElement );
			}

			command.Commit();
		}

		private void ReportProgress( int current, int total, string message )
		{
			if ( ProgressChangedEvent != null )
			{
				// A total of zero reports 0 instead of dividing by zero; current 0 with total 100
				// gives 0 * 100 / 100 = 0.
				ProgressChangedEvent( this, new ProgressChangedEventArgs( total == 0 ? 0 : ( int ) ( current * 100f / total ), message ) );
			}
		}

		public bool IsCanceled
		{
			get
			{
				return command.IsCanceled;
			}
		}

		public event EventHandler<ProgressChangedEventArgs> ProgressChangedEvent;

		public System.Action WorkCompleted
		{
			get
			{
				return command.CmdFinished;
			}
		}
	}
}
