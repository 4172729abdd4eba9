/*
 * Writes the project's in-memory method-template data from _model into the project database
 * through _dbOperator, one parameterized statement at a time. Each Save method except
 * SaveGuoLiangChuangTaiRuleData first deletes every row of its table and then inserts one row per
 * current object, so the tables end up mirroring _model rather than being merged with earlier
 * contents. Qd templates fill a template table plus three child tables (items, De items,
 * features), and De templates fill a template table plus one child table. The child rows are found
 * by walking each template's Ids and asking the MethodTemplateManager for the matching objects.
 * Each template row stores those Ids as a comma-separated lstId string.
 */
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using BriraLin.Framework.Database;
using BriraLin.RAC.Core.AutoLayoutDatas;
using BriraLin.RAC.Core.Core.IO;
using BriraLin.RAC.Core.Core.MethodOfWorkManager;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.De;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.Qd;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;

namespace BriraLin.RAC.IOServices.ProjectService.ProjectDataService
{
	public partial class ProjectDataService : IProjectDataService
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SaveGuoLiangChuangTaiRuleData(IEnumerable<GuoLiangChuangTaiRuleData> datas, string createSql, string insertSql)
		{
			// Runs createSql once, with no parameters, before any insert, so whatever it sets up
			// is in place before rows are added to it.
			_dbOperator.ExecuteSQL(createSql, (IDbDataParameter[])null);
			foreach (GuoLiangChuangTaiRuleData data in datas)
			{
				// A fresh parameter array is built for every item because each ExecuteSQL call
				// receives its own values. The names must match the placeholders in insertSql.
				IDbDataParameter[] parameters = new IDbDataParameter[9]
				{
					_dbOperator.ParameterCreator.GetParameter("bh", data.BianHao),
					_dbOperator.ParameterCreator.GetParameter("material", data.Material),
					_dbOperator.ParameterCreator.GetParameter("wallThickMore", data.WallThickMore),
					_dbOperator.ParameterCreator.GetParameter("wallThickLess", data.WallThickLess),
					_dbOperator.ParameterCreator.GetParameter("openingWideMore", data.OpeningWideMore),
					_dbOperator.ParameterCreator.GetParameter("openingWideLess", data.OpeningWideLess),
					_dbOperator.ParameterCreator.GetParameter("height", data.Height),
					_dbOperator.ParameterCreator.GetParameter("length", data.Length),
					_dbOperator.ParameterCreator.GetParameter("isSelected", data.IsSelected)
				};
				_dbOperator.ExecuteSQL(insertSql, parameters);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SaveUserQdMethodTemplate()
		{
			IMethodTemplateManager methodTemplateManager = _model.MethodTemplateManager;
			// Clearing the whole table first makes the save a full replace, so repeated saves do
			// not pile up duplicate template rows.
			_dbOperator.ExecuteSQL("delete from RevitModel_UserQdMethodTemplate ", (IDbDataParameter[])null);
			IList<QdMethodTemplate> allQdMethodTemplates = methodTemplateManager.GetAllQdMethodTemplates();
			foreach (QdMethodTemplate template in allQdMethodTemplates)
			{
				// Joins the template's Ids into a comma-separated string. For example, Ids 3, 7,
				// 12 go "3" → "3,7" → "3,7,12". An empty Ids list leaves the string empty.
				string idList = string.Empty;
				foreach (int id in template.Ids)
				{
					if (!string.IsNullOrEmpty(idList))
					{
						idList = string.Format("{0},{1}", idList, id);
					}
					else
					{
						idList = id.ToString();
					}
				}
				// The array order differs from the column order in the insert below; each value
				// reaches its column through the matching @name in the statement.
				IDbDataParameter[] parameters = new IDbDataParameter[9]
				{
					_dbOperator.ParameterCreator.GetParameter("techDescription", template.Description),
					_dbOperator.ParameterCreator.GetParameter("component", template.ComponentName),
					_dbOperator.ParameterCreator.GetParameter("createdDate", template.CreatedDate.ToString()),
					_dbOperator.ParameterCreator.GetParameter("methodName", template.Name),
					_dbOperator.ParameterCreator.GetParameter("propType", template.PropType),
					_dbOperator.ParameterCreator.GetParameter("lstId", idList),
					_dbOperator.ParameterCreator.GetParameter("qdDb", template.QdDbName),
					_dbOperator.ParameterCreator.GetParameter("judgeCondition", template.JudgeCondition),
					_dbOperator.ParameterCreator.GetParameter("isDefault", (template.IsDefault ? 2 : template.IsParam ? 1 : 0).ToString())
				};
				_dbOperator.ExecuteSQL("insert into RevitModel_UserQdMethodTemplate(createdDate,methodName,component,lstId,judgeCondition,propType,techDescription,qdDb,isDefault) values(@createdDate,@methodName,@component,@lstId,@judgeCondition,@propType,@techDescription,@qdDb,@isDefault)", parameters);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SaveUserQdMethodQdItem()
		{
			IMethodTemplateManager methodTemplateManager = _model.MethodTemplateManager;
			// This child table is rebuilt from the same GetAllQdMethodTemplates list as the
			// template table, so its rows stay in step with the lstId strings written by
			// SaveUserQdMethodTemplate.
			_dbOperator.ExecuteSQL("delete from RevitModel_UserQdMethodQdItem ", (IDbDataParameter[])null);
			foreach (QdMethodTemplate template in methodTemplateManager.GetAllQdMethodTemplates())
			{
				foreach (int id in template.Ids)
				{
					// Exactly one item is fetched per id. If two templates list the same id, that
					// item is inserted twice, once for each template.
					QdMethodQdItem qdMethodQdItem = methodTemplateManager.GetQdMethodQdItem(id);
					IDbDataParameter[] parameters = new IDbDataParameter[8]
					{
						_dbOperator.ParameterCreator.GetParameter("methodName", qdMethodQdItem.MethodName),
						_dbOperator.ParameterCreator.GetParameter("methodItemId", qdMethodQdItem.MethodItemId.ToString()),
						_dbOperator.ParameterCreator.GetParameter("numText", qdMethodQdItem.NumberText),
						_dbOperator.ParameterCreator.GetParameter("name", qdMethodQdItem.Name),
						_dbOperator.ParameterCreator.GetParameter("unit", qdMethodQdItem.Unit),
						_dbOperator.ParameterCreator.GetParameter("info", qdMethodQdItem.Expression),
						_dbOperator.ParameterCreator.GetParameter("relatedComponent", qdMethodQdItem.RelatedComponent),
						_dbOperator.ParameterCreator.GetParameter("itType", "0")
					};
					_dbOperator.ExecuteSQL("insert into RevitModel_UserQdMethodQdItem(methodName,methodItemId,numText,name,unit,info,relatedComponent,itType) values(@methodName,@methodItemId,@numText,@name,@unit,@info,@relatedComponent,@itType)", parameters);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SaveUserQdMethodDeItem()
		{
			IMethodTemplateManager methodTemplateManager = _model.MethodTemplateManager;
			_dbOperator.ExecuteSQL("delete from RevitModel_UserQdMethodDeItem ", (IDbDataParameter[])null);
			foreach (QdMethodTemplate template in methodTemplateManager.GetAllQdMethodTemplates())
			{
				foreach (int id in template.Ids)
				{
					// A single id can yield several De items, and each becomes its own row, so the
					// row count is the sum of the list sizes over all ids of all templates.
					IList<QdMethodDeItem> qdMethodDeItems = methodTemplateManager.GetQdMethodDeItem(id);
					foreach (QdMethodDeItem deItem in qdMethodDeItems)
					{
						IDbDataParameter[] parameters = new IDbDataParameter[10]
						{
							_dbOperator.ParameterCreator.GetParameter("methodItemId", deItem.MethodItemId.ToString()),
							_dbOperator.ParameterCreator.GetParameter("relatedItemId", deItem.Id.ToString()),
							_dbOperator.ParameterCreator.GetParameter("numText", deItem.NumberText),
							_dbOperator.ParameterCreator.GetParameter("name", deItem.Name),
							_dbOperator.ParameterCreator.GetParameter("unit", deItem.Unit),
							_dbOperator.ParameterCreator.GetParameter("info", deItem.Expression),
							_dbOperator.ParameterCreator.GetParameter("codeConversions", deItem.CodeConversions),
							_dbOperator.ParameterCreator.GetParameter("assignedConversion", deItem.AssignedConversion),
							_dbOperator.ParameterCreator.GetParameter("itType", deItem.IsFromFriend ? "2" : "1"),
							_dbOperator.ParameterCreator.GetParameter("csType", deItem.IsCs ? 1.ToString() : 0.ToString())
						};
						_dbOperator.ExecuteSQL("insert into RevitModel_UserQdMethodDeItem(methodItemId,relatedItemId,numText,name,unit,info,codeConversions,assignedConversion,itType,csType) values(@methodItemId,@relatedItemId,@numText,@name,@unit,@info,@codeConversions,@assignedConversion,@itType,@csType)", parameters);
					}
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SaveUserQdMethodFeature()
		{
			IMethodTemplateManager methodTemplateManager = _model.MethodTemplateManager;
			_dbOperator.ExecuteSQL("delete from RevitModel_UserQdMethodFeature ", (IDbDataParameter[])null);
			IList<QdMethodTemplate> allQdMethodTemplates = methodTemplateManager.GetAllQdMethodTemplates();
			// The counter starts at 0 and is incremented before use, so the first feature gets id
			// 1. It runs across all templates. For example, 2 features under the first id and 3
			// under the next are written as ids 1 to 5. Because the table is cleared and
			// renumbered on every save, these ids can change between saves.
			int featureIndex = 0;
			foreach (QdMethodTemplate template in allQdMethodTemplates)
			{
				foreach (int id in template.Ids)
				{
					IList<QdMethodFeature> qdMethodFeatures = methodTemplateManager.GetQdMethodFeature(id);
					foreach (QdMethodFeature feature in qdMethodFeatures)
					{
						featureIndex++;
						IDbDataParameter[] parameters = new IDbDataParameter[8]
						{
							_dbOperator.ParameterCreator.GetParameter("id", featureIndex.ToString()),
							_dbOperator.ParameterCreator.GetParameter("methodItemId", feature.MethodItemId.ToString()),
							_dbOperator.ParameterCreator.GetParameter("itemWJZH", feature.Id.ToString()),
							_dbOperator.ParameterCreator.GetParameter("feature", feature.Feature),
							_dbOperator.ParameterCreator.GetParameter("variable", feature.Variable),
							_dbOperator.ParameterCreator.GetParameter("mergeCondition", feature.MergeCondition),
							_dbOperator.ParameterCreator.GetParameter("isOut", feature.IsOut),
							_dbOperator.ParameterCreator.GetParameter("featureId", feature.FeatureId.ToString())
						};
						_dbOperator.ExecuteSQL("insert into RevitModel_UserQdMethodFeature(id,methodItemId,itemWJZH,feature,variable,mergeCondition,isOut,featureId) values(@id,@methodItemId,@itemWJZH,@feature,@variable,@mergeCondition,@isOut,@featureId)", parameters);
					}
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SaveUserDeMethodTemplate()
		{
			IMethodTemplateManager methodTemplateManager = _model.MethodTemplateManager;
			_dbOperator.ExecuteSQL("delete from RevitModel_UserDeMethodTemplate ", (IDbDataParameter[])null);
			// Same pattern as the Qd template save, but this table has no qdDb column and adds
			// materials, reference and note.
			IList<DeMethodTemplate> allDeMethodTemplates = methodTemplateManager.GetAllDeMethodTemplates();
			foreach (DeMethodTemplate template in allDeMethodTemplates)
			{
				// Builds the same comma-separated id string as in the Qd template save, for
				// example Ids 4, 9 give "4,9".
				string idList = string.Empty;
				foreach (int id in template.Ids)
				{
					if (!string.IsNullOrEmpty(idList))
					{
						idList = string.Format("{0},{1}", idList, id);
					}
					else
					{
						idList = id.ToString();
					}
				}
				IDbDataParameter[] parameters = new IDbDataParameter[11]
				{
					_dbOperator.ParameterCreator.GetParameter("techDescription", template.Description),
					_dbOperator.ParameterCreator.GetParameter("component", template.ComponentName),
					_dbOperator.ParameterCreator.GetParameter("createdDate", template.CreatedDate.ToString()),
					_dbOperator.ParameterCreator.GetParameter("methodName", template.Name),
					_dbOperator.ParameterCreator.GetParameter("propType", template.PropType),
					_dbOperator.ParameterCreator.GetParameter("lstId", idList),
					_dbOperator.ParameterCreator.GetParameter("judgeCondition", template.JudgeCondition),
					_dbOperator.ParameterCreator.GetParameter("materials", template.Materials),
					_dbOperator.ParameterCreator.GetParameter("reference", template.Reference),
					_dbOperator.ParameterCreator.GetParameter("note", template.Note),
					_dbOperator.ParameterCreator.GetParameter("isDefault", (template.IsDefault ? 2 : template.IsParam ? 1 : 0).ToString())
				};
				_dbOperator.ExecuteSQL("insert into RevitModel_UserDeMethodTemplate(createdDate,methodName,component,lstId,judgeCondition,propType,techDescription,materials,reference,note,isDefault) values(@createdDate,@methodName,@component,@lstId,@judgeCondition,@propType,@techDescription,@materials,@reference,@note,@isDefault)", parameters);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SaveUserDeMethodDeItem()
		{
			IMethodTemplateManager methodTemplateManager = _model.MethodTemplateManager;
			_dbOperator.ExecuteSQL("delete from RevitModel_UserDeMethodDeItem ", (IDbDataParameter[])null);
			IList<DeMethodTemplate> allDeMethodTemplates = methodTemplateManager.GetAllDeMethodTemplates();
			foreach (DeMethodTemplate template in allDeMethodTemplates)
			{
				foreach (int id in template.Ids)
				{
					// One De item per id, so an id shared by several templates produces several
					// identical rows.
					DeMethodDeItem deItem = methodTemplateManager.GetDeMethodDeItem(id);
					IDbDataParameter[] parameters = new IDbDataParameter[10]
					{
						_dbOperator.ParameterCreator.GetParameter("methodItemId", deItem.MethodItemId.ToString()),
						_dbOperator.ParameterCreator.GetParameter("numText", deItem.NumberText),
						_dbOperator.ParameterCreator.GetParameter("name", deItem.Name),
						_dbOperator.ParameterCreator.GetParameter("unit", deItem.Unit),
						_dbOperator.ParameterCreator.GetParameter("info", deItem.Expression),
						_dbOperator.ParameterCreator.GetParameter("codes", deItem.CodeConversions),
						_dbOperator.ParameterCreator.GetParameter("assignedCsDef", deItem.AssignedConversion),
						_dbOperator.ParameterCreator.GetParameter("relatedComponent", deItem.RelatedComponent),
						_dbOperator.ParameterCreator.GetParameter("itType", (deItem.IsFromFriend ? "2" : ((int)deItem.Mode == 0) ? "1" : "0")),
						_dbOperator.ParameterCreator.GetParameter("csType", (deItem.IsCs ? 1.ToString() : 0.ToString()))
					};
					_dbOperator.ExecuteSQL("insert into RevitModel_UserDeMethodDeItem(methodItemId,numText,name,unit,info,codes,assignedCsDef,relatedComponent,itType,csType)values(@methodItemId,@numText,@name,@unit,@info,@codes,@assignedCsDef,@relatedComponent,@itType,@csType)", parameters);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SaveZhuangShiDefine()
		{
			// All three tables are cleared before any insert, so layer, entity and property rows
			// from an earlier save cannot linger.
			_dbOperator.ExecuteSQL("delete from RevitModel_Task_ConditionInfo_Layers ", (IDbDataParameter[])null);
			_dbOperator.ExecuteSQL("delete from RevitModel_Task_ConditionInfo_IfcEntity ", (IDbDataParameter[])null);
			_dbOperator.ExecuteSQL("delete from RevitModel_Task_ConditionInfo_Property ", (IDbDataParameter[])null);
			// Only the selected layers are written, one LayersId row each. This loop does not
			// depend on the definitions loop that follows.
			foreach (Layer layer in _model.ZhuangShiDefineManager.SelectedLayers)
			{
				IDbDataParameter[] parameters = new IDbDataParameter[1]
				{
					_dbOperator.ParameterCreator.GetParameter("id", layer.Id.ToString())
				};
				_dbOperator.ExecuteSQL("insert into RevitModel_Task_ConditionInfo_Layers (LayersId) values (@id)", parameters);
			}
			foreach (ZhuangShiDefine define in _model.ZhuangShiDefineManager.ZhuangShiDefines)
			{
				// The definition's ComponentType is stored as its integer value in text form, not
				// as its name.
				IDbDataParameter[] defineParameters = new IDbDataParameter[3]
				{
					_dbOperator.ParameterCreator.GetParameter("id", define.Id.ToString()),
					_dbOperator.ParameterCreator.GetParameter("type", ((int)define.ComponentType).ToString()),
					_dbOperator.ParameterCreator.GetParameter("name", define.Name)
				};
				_dbOperator.ExecuteSQL("insert into RevitModel_Task_ConditionInfo_IfcEntity (IfcId,IfcComponent,IfcName) values (@id,@type,@name)", defineParameters);
				// Each property row repeats its definition's Id as IfcId, and that shared value is
				// the only link back to the entity row inserted just above. A definition with no
				// properties gets an entity row and no property rows.
				foreach (ProfessionProperty property in define.ComponentProperties)
				{
					IDbDataParameter[] propertyParameters = new IDbDataParameter[5]
					{
						_dbOperator.ParameterCreator.GetParameter("id", define.Id.ToString()),
						_dbOperator.ParameterCreator.GetParameter("code", property.Code),
						_dbOperator.ParameterCreator.GetParameter("value", property.Value),
						_dbOperator.ParameterCreator.GetParameter("text", property.Text),
						_dbOperator.ParameterCreator.GetParameter("isFromText", property.IsValueFromText)
					};
					_dbOperator.ExecuteSQL("insert into RevitModel_Task_ConditionInfo_Property (IfcId,PropertyCode,PropertyValue,ValueText,IsValueFromText) values (@id,@code,@value,@text,@isFromText)", propertyParameters);
				}
			}
		}
	}
}
