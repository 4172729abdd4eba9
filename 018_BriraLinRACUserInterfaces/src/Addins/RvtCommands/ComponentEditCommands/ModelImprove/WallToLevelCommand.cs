/*
 * Edits the walls collected from the active document inside one transaction group. It first clears
 * an integer flag and forces a height-type string on each distinct wall type. Then, for each wall,
 * it reads the top level through a reflected wrapper property and resets the type string; for
 * basic or curtain walls with no must-sync entry it also writes back the top level and top offset.
 * Each edit runs in its own transaction, which is committed only when the value reads back as set.
 * ComponentImprove reports through a callback and balloon tips.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using BriraLin.Framework;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.Addins.RvtCommands;
using BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentEditCommands.ModelImprove;
using BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentEditCommands.ModelImprove.BaseCommands;
using BriraLin.RvtWrapper;
using BriraLin.RvtWrapper.Core;
using BriraLin.RvtWrapper.Extensions;
using RevitElement = Autodesk.Revit.DB.Element;
using RevitProducts = BriraLin.RvtWrapper.RevitProducts;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentEditCommands.ModelImprove
{
	[Regeneration(RegenerationOption.Manual)]
	[Transaction(TransactionMode.Manual)]
	public class WallToLevelCommand : ModelImproveBaseCommand
	{
		readonly IList<BuiltInCategory> intersectsCategories;
		/// <summary>
		/// Distinct wall types of the collected walls; both type-level loops use this list before
		/// any wall instance is edited.
		/// </summary>
		IList<Autodesk.Revit.DB.Element> familyTypes;

		protected override string TransactionName => "修正墙顶到标高";
		protected override IList<ComponentType> IntersectsComponentTypes => null;

		protected override IList<BuiltInCategory> IntersectsCategories => this.intersectsCategories;

		protected override Result ExecuteInternal(ExternalCommandData revit, ref string message, ElementSet elements)
		{
			this.Initialize(revit);
			var uiapp = this.RevitApplication;
			var doc = this.RevitDocument;
			var transactionGroup = new TransactionGroup(doc);


			// Every transaction below runs inside this group until Assimilate merges them into one
			// undo entry named TransactionName.
			transactionGroup.Start(TransactionName);
			var wallInstanceIds = doc.GetElementsByType((typeof(Wall)), false)
				.Select(x => x.Id)
				.ToList();
			familyTypes = doc.GetElementIds(wallInstanceIds.ToArray())
				.Select(x =>
				{
					var element = doc.GetElement(x);
					if (RevitProducts.V2016Upper)
						return doc.GetElement(element.GetTypeId());
					return (element as Wall).WallType;
				})
				.Distinct()
				.ToList();

			//取消“允许墙被垂直功能包络自动连接至顶部和底部”参数的选中
			var transaction = new Transaction(doc);
			foreach (var wallType in familyTypes)
			{
				var parameter = wallType.LookupParameter("允许墙自动连至包络体");
				if (parameter != null)
				{
					if (parameter.StorageType == StorageType.Integer)
					{
						// Only a flag stored as 1 is cleared, so types already at 0 start no
						// transaction.
						if (parameter.AsInteger() == 1)
						{
							transaction.Start("Check Wall Parameters");
							parameter.Set(0);
							if (transaction.Commit() != TransactionStatus.Committed)
								transaction.RollBack();
						}
					}
				}
			}

			//确保可以修改墙顶LevelTop的所有的墙族
			foreach (var wallType in familyTypes)
			{
				var heightTypeParameter = wallType.LookupParameter("高度类型"); // 结构中指定的参数名
															  // 检查当前族类型是否参数可修改--------------------
				if (heightTypeParameter != null && heightTypeParameter.GetValueString() != "修改墙顶部高度")
				{
					Transaction heightTypeTransaction = new Transaction(doc);
					heightTypeTransaction.Start("Check Wall " + heightTypeParameter.GetValueString());
					heightTypeParameter.SetValueString("修改墙顶部高度");

					if (heightTypeParameter.GetValueString() == "修改墙顶部高度")
					{
						heightTypeTransaction.Commit();
					}
					else
					{
						heightTypeTransaction.RollBack();
					}
				}
			}
			//主要逻辑代码========================================
			var wallInstances = doc.GetElementsAndTheirIds(wallInstanceIds);

			foreach (var keyValuePair in wallInstances)
			{
				var wallInstance = keyValuePair.Value as Wall;

				// Parameters
				var heightTypeParameter = wallInstance.WallType.LookupParameter("高度类型"); // 结构中指定的参数名（墙类型的）
				var topOffsetParameter = wallInstance.LookupParameter("顶部偏移"); // 墙的顶部偏移

				// The constraint property is located by name through reflection on the wall's
				// wrapper and read as the wall's top level.
				var wallWrapper = new BriraLin.RvtWrapper.DB.Wall(wallInstance);
				var constrainProperty = typeof(BriraLin.RvtWrapper.DB.Wall)
					.GetProperties()
					.FirstOrDefault(x => x.Name == "WallInstanceParameterGeometryConstrain");
				// If the wrapper type has no property by this name, the wall is skipped before any
				// transaction starts; a value that is not a Level skips it too.
				if (constrainProperty == null) continue;

				var levelTop = constrainProperty.GetValue(wallWrapper, null) as Level;
				if (levelTop == null) continue;

				/**** WallInstanceParameterGeometryConstrain.LevelTop ****/
				// 1.1.调整指定"高度类型"参数为"修改墙顶部高度"
				var transaction1 = new Transaction(doc);
				transaction1.Start("Fix Wall Height Type");
				heightTypeParameter?.SetValueString("修改墙顶部高度");

				if (heightTypeParameter != null && heightTypeParameter.GetValueString() == "修改墙顶部高度")
				{
					transaction1.Commit();
				}
				else
				{
					transaction1.RollBack();
				}

				// 1.2获取墙顶LevelTop偏移值“顶偏移”
				var topLevelHeight = levelTop.Elevation;
				var topOffsetHeight = topOffsetParameter.AsDouble();
				// Absolute top height: a level elevation of 10 with an offset of 2 gives 12, both
				// in the document's internal units.
				var levelNewHeight = topLevelHeight + topOffsetHeight;
				// The type-string transaction has already run, so walls of other kinds keep that
				// change and skip only the level and offset edits.
				if (!(wallInstance.WallType.Kind == WallKind.Basic
					 || wallInstance.WallType.Kind == WallKind.Curtain))
					continue;

				// 2.1 Check if mustSync Attribute == true
				var mustSync = false;
				var element = keyValuePair.Value;
				var parameter = element.GetParameterSyncEntities();
				// Only the first sync entry is inspected; an empty sequence leaves mustSync false
				// and the wall is edited.
				if (parameter.Any() && parameter.First().MustSync)
					mustSync = true;

				if (mustSync == false)  // 不是结构件
				{

					// 2.2. Modify the ConstrainProperty to current Level
					var topLevelTransaction = new Transaction(doc);
					topLevelTransaction.Start("Fix Wall " + constrainProperty.Name);
					// Writes the level back through reflection, then compares Ids via ConvertToId
					// to choose commit or rollback.
					constrainProperty.SetValue(wallWrapper, levelTop, null);

					if (levelTop.Id == ConvertToId(constrainProperty.GetValue(wallWrapper, null)))
					{
						topLevelTransaction.Commit();
					}
					else
					{
						topLevelTransaction.RollBack();
					}

					// 2.3. 修改墙顶的顶偏移高度
					var topOffsetTransaction = new Transaction(doc);
					topOffsetTransaction.Start("Modify Wall Offset Height");
					// With elevation 10 and offset 2, levelNewHeight is 12 and the value written
					// is 12 − 10 = 2; the exact double comparison below decides commit.
					topOffsetParameter.Set(levelNewHeight - levelTop.Elevation);
					if (topOffsetParameter.AsDouble() == levelNewHeight - levelTop.Elevation)
					{
						topOffsetTransaction.Commit();
					}
					else
					{
						topOffsetTransaction.RollBack();
					}
				}
				else
				{
					// Walls with a must-sync entry are not edited; a balloon tip names the element
					// Id instead.
					LogWriter.ShowBalloonTip("墙体[" + keyValuePair.Value.Id + @"]错误！", "该构件可能不是墙体，跳过此构件错误处理！");
					continue;
				}
			}

			transactionGroup.Assimilate();

			// The number placed in message is the count of all entries in wallInstances, whatever
			// happened to each.
			var numInvalidWallType = wallInstances.Count;
			message = string.Format(@"共有{0}面墙不能正确识别", numInvalidWallType);
			return Result.Succeeded;
		}

		public override void ComponentImprove(Action<int, int, string> onResult)
		{
			const Result result = Result.Succeeded;
			var message = "墙顶";
			var elementSet = new ElementSet();
			if (result != Result.Succeeded)
			{
				var info = string.Format(@"错误：[{0}]. ", message.IsTrimedNotEmpty()
					? message
					: @"出现未知错误，命令返回代码被设置为Failed, 但SDK没有返回任何具体的错误提示");
				UIThreadInvoke.Invoke<String, String>(this.ShowBalloonTip, @"修正失败，未知原因", info);
				return;
			}

			const int count = 0;
			var total = 0;
			foreach (Element element in elementSet)
			{
				// For each element in elementSet the callback gets the incremented total, the
				// count and a fixed label.
				onResult(++total, count, "墙顶");
			}

			// The balloon text is chosen by count: zero gets the no-fix message, any other value
			// reports the number handled.
			if (count == 0)
				UIThreadInvoke.Invoke<String, String>(this.ShowBalloonTip, "处理了0面墙", "没有需要修正的墙");
			else
				UIThreadInvoke.Invoke<String, String>(this.ShowBalloonTip, "处理了" + count + "面墙", "该命令已执行完成");
		}
	}
}
