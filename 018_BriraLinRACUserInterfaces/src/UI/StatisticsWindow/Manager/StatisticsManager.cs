/*
 * Selects the model instances whose quantities need calculating and runs the building (A) and
 * structural (B) quantity passes over them, as a single MEF-shared instance. ConfigFlags sets the
 * clear-history and method flags in memory and StoreConfig persists them; both selectors read
 * IsClearHistory, so the flags must be set before CalculateModelInstances runs.
 * CalculateModelInstances feeds each selector's list in turn into CalculatePartsModelInstances.
 * There, each pass computes quantities through a StatisticsHelper and then calls
 * StatisticsFlexGrid_ModelInstance for common-type rebar under the same RealWorkWay tag. Any step
 * returning false ends all remaining work and is passed back as false.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.Core;
using BriraLin.RAC.Core.Core.FilterManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.Common.ProgressBar;
using BriraLin.RAC.UserInterfaces.Common.Utils;

namespace BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.Manager
{
	[Export(typeof(StatisticsManager))]
	[PartCreationPolicy(CreationPolicy.Shared)]
	public partial class StatisticsManager
	{
		/// <summary>
		/// Backing field for RevitModelManager; StoreConfig, both selectors and every
		/// StatisticsHelper created here use it, so it must be non-null before they run.
		/// </summary>
		private IRevitModelManager m_revitModelManager;

		public IRevitModelManager RevitModelManager
		{
			get { return m_revitModelManager; }
		}

		/// <summary>
		/// 统计管理器
		/// </summary>
		/// <returns></returns>
		public IStatisticsFilterManager StatisticsFilterManager
		{
			get { return FilterManager.StatisticsFilterManager; }
		}

		/// <summary>
		/// 是否清除历史记录
		/// </summary>
		public bool IsClearHistory { get; private set; }

		/// <summary>
		/// 是否实物钢筋方法并存
		/// </summary>
		public bool IsRealWorkMethodBoth { get; private set; }

		/// <summary>
		/// 是否景点清单计算模式
		/// </summary>
		public bool IsQd { get; set; }

		/// <summary>
		/// Only changes the in-memory flags; StoreConfig must be called afterwards to persist them.
		/// </summary>
		public void ConfigFlags(bool newIsClearHistory, bool newIsRealWorkMethodBoth)
		{
			this.IsClearHistory = newIsClearHistory;
			this.IsRealWorkMethodBoth = newIsRealWorkMethodBoth;
		}

		/// <summary>
		/// Saves both flags under CLEAR_HISTORY and REALWORK_KIND; IsQd is not saved here.
		/// </summary>
		public void StoreConfig()
		{
			this.m_revitModelManager.SaveConfig(ConfigName.CLEAR_HISTORY, this.IsClearHistory);
			this.m_revitModelManager.SaveConfig(ConfigName.REALWORK_KIND, this.IsRealWorkMethodBoth);
		}

		/// <summary>
		/// 都计算实例的工程量
		/// </summary>
		public bool CalculateModelInstances(Action closingAction)
		{
			StepInfo.CurrentFuctionName = "实物工程量/钢筋工程量统计";
			StepInfo.ProgressMax = 8;

			#region 模型实例的计算相关工程量

			StatisticsHelper.UpdateProgressBar(closingAction);
			// Real-work candidates run first, then the list-calculation candidates. An instance in
			// both lists goes through the passes twice, and a false from the first run skips the
			// second.
			if (!this.CalculatePartsModelInstances(this.GetNeedStatisticsModelInstancesForRealWork(), closingAction))
				return false;

			StatisticsHelper.UpdateProgressBar(closingAction);
			if (!this.CalculatePartsModelInstances(this.GetNeedStatisticsModelInstancesForQdOrDe(), closingAction))
				return false;

			#endregion

			return true;
		}

		/// <summary>
		/// Returns true only when every pass for each part type present succeeded. An empty list
		/// gives an empty grouping and returns true without touching the progress bar.
		/// </summary>
		public bool CalculatePartsModelInstances(List<ModelInstance> modelInstances, Action closingAction)
		{
			#region 模型实例的计算相关工程量
			//公共类型的钢筋计算工程量
			var statisticsHelper = new StatisticsHelper(this.RevitModelManager);

			//1：建筑  2：结构
			var compontGroup = modelInstances.GroupBy(j => j.Component.PartType).ToDictionary(m => m.Key, n => n.ToList() as IList<ModelInstance>);

			#region 1：建筑

			// Grouping reads Component.PartType, so an instance with a null Component would throw
			// in GroupBy. With lists from the two selectors, which drop null Components and
			// PartType C, at most an A and a B group exist.
			if (compontGroup.ContainsKey(PartType.A))
			{
				var partA = compontGroup[PartType.A];

				//计算模型实例为：坡道、台阶、散水、场地、道路、楼梯 时的实物工程量
				StatisticsHelper.UpdateProgressBar(closingAction);
				// CalculatedByModelRealVolume gets true only in this I_1 pass; the I_3 pass reuses
				// it with false.
				if (!partA.StatisticsRealWorkByModelInstances(closingAction,
							modelInstance => statisticsHelper.CalculatedByModelRealVolume(modelInstance, true), RealWorkWay.ModelComputeResult_I_1))
					return false;
				if (!statisticsHelper.StatisticsFlexGrid_ModelInstance(closingAction, x => x.RebarType == RebarType.公共类型钢筋 && x.Component.PartType == PartType.A, x => x.Component, RealWorkWay.ModelComputeResult_I_1))
					return false;

				//计算模型实例为：差值构件时的实物工程量
				StatisticsHelper.UpdateProgressBar(closingAction);
				if (!partA.StatisticsRealWorkByModelInstances(closingAction, statisticsHelper.CalculatedSuperimposedVolume, RealWorkWay.ModelComputeResult_I_2))
					return false;
				if (!statisticsHelper.StatisticsFlexGrid_ModelInstance(closingAction, x => x.RebarType == RebarType.公共类型钢筋 && x.Component.PartType == PartType.A, x => x.Component, RealWorkWay.ModelComputeResult_I_2))
					return false;

				//计算模型实例为：其他模型实例的实物工程量
				StatisticsHelper.UpdateProgressBar(closingAction);
				if (!partA.StatisticsRealWorkByModelInstances(closingAction, modelInstance => statisticsHelper.CalculatedByModelRealVolume(modelInstance, false), RealWorkWay.ModelComputeResult_I_3))
					return false;
				if (!statisticsHelper.StatisticsFlexGrid_ModelInstance(closingAction, x => x.RebarType == RebarType.公共类型钢筋 && x.Component.PartType == PartType.A, x => x.Component, RealWorkWay.ModelComputeResult_I_3))
					return false;

				//汇总计算A类部件的实物工程量
				StatisticsHelper.UpdateProgressBar(closingAction);
				// Filters the whole input list rather than partA and is tagged RealWorkWay.None,
				// so it covers every common-type part-A instance in the list.
				if (!modelInstances.Where(x => x.RebarType == RebarType.公共类型钢筋 && x.Component.PartType == PartType.A)
													.StatisticsRealWorkByModelInstances(closingAction, modelInstance => statisticsHelper.CalculatedPartARealVolume(modelInstance), RealWorkWay.None))
					return false;
			}
			#endregion

			#region 2：结构

			if (compontGroup.ContainsKey(PartType.B))
			{
				var partB = compontGroup[PartType.B];

				//计算存在附加工程量的模型实例时的实物工程量
				StatisticsHelper.UpdateProgressBar(closingAction);
				// Part B runs five passes in the order II_1, II_2, II_3, II_5, II_4, so the
				// superimposed pass comes before the general one; unlike part A there is no
				// summary pass.
				if (!partB.StatisticsRealWorkByModelInstances(closingAction, modelInstance => statisticsHelper.CalculatedByModelAppendingRealVolume(modelInstance), RealWorkWay.ModelComputeResult_II_1))
					return false;
				if (!statisticsHelper.StatisticsFlexGrid_ModelInstance(closingAction, x => x.RebarType == RebarType.公共类型钢筋 && x.Component.PartType == PartType.B, x => x.Component, RealWorkWay.ModelComputeResult_II_1))
					return false;

				//计算模型实例为：楼板构件时的实物工程量
				StatisticsHelper.UpdateProgressBar(closingAction);
				if (!partB.StatisticsRealWorkByModelInstances(closingAction, modelInstance => statisticsHelper.CalculatedByModelFloorRealVolume(modelInstance), RealWorkWay.ModelComputeResult_II_2))
					return false;
				if (!statisticsHelper.StatisticsFlexGrid_ModelInstance(closingAction, x => x.RebarType == RebarType.公共类型钢筋 && x.Component.PartType == PartType.B, x => x.Component, RealWorkWay.ModelComputeResult_II_2))
					return false;

				//计算模型实例为：桩构件时的实物工程量
				StatisticsHelper.UpdateProgressBar(closingAction);
				if (!partB.StatisticsRealWorkByModelInstances(closingAction, modelInstance => statisticsHelper.CalculatedByModelPileRealVolume(modelInstance), RealWorkWay.ModelComputeResult_II_3))
					return false;
				if (!statisticsHelper.StatisticsFlexGrid_ModelInstance(closingAction, x => x.RebarType == RebarType.公共类型钢筋 && x.Component.PartType == PartType.B, x => x.Component, RealWorkWay.ModelComputeResult_II_3))
					return false;

				//计算模型实例为：差值构件时的实物工程量
				StatisticsHelper.UpdateProgressBar(closingAction);
				if (!partB.StatisticsRealWorkByModelInstances(closingAction, statisticsHelper.CalculatedSuperimposedVolume, RealWorkWay.ModelComputeResult_II_5))
					return false;
				if (!statisticsHelper.StatisticsFlexGrid_ModelInstance(closingAction, x => x.RebarType == RebarType.公共类型钢筋 && x.Component.PartType == PartType.B, x => x.Component, RealWorkWay.ModelComputeResult_II_5))
					return false;

				//计算模型实例为：其他模型实例的实物工程量
				StatisticsHelper.UpdateProgressBar(closingAction);
				if (!partB.StatisticsRealWorkByModelInstances(closingAction, modelInstance => statisticsHelper.CalculatedByModelRealVolume(modelInstance, false), RealWorkWay.ModelComputeResult_II_4))
					return false;
				if (!statisticsHelper.StatisticsFlexGrid_ModelInstance(closingAction, x => x.RebarType == RebarType.公共类型钢筋 && x.Component.PartType == PartType.B, x => x.Component, RealWorkWay.ModelComputeResult_II_4))
					return false;
			}
			#endregion

			#endregion

			return true;
		}

		/// <summary>
		/// 查找需要实物计算的模型实例
		/// </summary>
		/// <returns></returns>
		public List<ModelInstance> GetNeedStatisticsModelInstancesForRealWork()
		{
			// An instance qualifies when it has rebar, an addition or host rebar, and history is
			// being cleared, no real-work way is stored, the helper reports it model-calculated,
			// or its stored real volume is missing or zero. For example, with IsClearHistory
			// false, an instance with HasRebar and a stored RealVolume of 0 is selected again.
			// Instances of PartType C or ComponentType SC15, or without a Component, are dropped.
			var helper = new StatisticsHelper(this.RevitModelManager);
			//需要实物统计的模型实例
			return this.RevitModelManager.ModelInstances.Where(
															x => (x.HasRebar || x.HasAddition || x.HostHasRebar) &&
																		(this.IsClearHistory ||
																			x.RebarInfo.RealWorkWay == RealWorkWay.None ||
																			(helper.GetIsCalculatedByModel(x, false) ||
																				x.RebarInfo.VolumeAndSize == null ||
																				x.RebarInfo.VolumeAndSize.Volume == null ||
																				x.RebarInfo.VolumeAndSize.Volume.RealVolume == null ||
																				x.RebarInfo.VolumeAndSize.Volume.RealVolume.Value == 0)) &&
																		x.Component != null && x.Component.PartType != PartType.C && x.Component.ComponentType != ComponentType.SC15).ToList();
		}

		/// <summary>
		/// 查找需要清单计算的模型实例
		/// </summary>
		/// <returns></returns>
		public List<ModelInstance> GetNeedStatisticsModelInstancesForQdOrDe()
		{
			// IsEarlierEdition depends only on the Revit application, so when it is false the
			// result is empty. Otherwise an instance needs rebar, GetFromHost true, a RebarInfo
			// with DeductWay None, and clear history, no stored CalculationWay, or
			// GetIsCalculatedByHost true.
			var helper = new StatisticsHelper(this.RevitModelManager);

			//根据原构件轮廓的不同，来区分不同方式的计算
			return this.RevitModelManager.ModelInstances.Where(
															x => x.HasRebar && x.GetsFromWhere.GetFromHost() && x.RebarInfo != null && x.RebarInfo.DeductWay == DeductWay.None &&
																		helper.IsEarlierEdition(this.RevitModelManager.RevitApplication.Application) &&
																		(this.IsClearHistory || x.RebarInfo.CalculationWay == CalculationWay.None || helper.GetIsCalculatedByHost(x)) &&
																		x.Component != null && x.Component.PartType != PartType.C && x.Component.ComponentType != ComponentType.SC15).ToList();
		}
	}

}
