/*
 * Extends the base profession-property map of one component with two analysis-property
 * dictionaries keyed by code and a list of ZaoJia properties per QuantityType. Every analysis
 * property goes into the profession analysis map; with isInter true it also goes into the inter
 * map, and the same flag on get, remove and clear decides whether the inter map is touched. ZaoJia
 * lists are created on first lookup of their type, so add and remove always find a list.
 */
using System;
using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.GclZaojiaAPI.DB.Enum;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Property.ZaoJia;


namespace BriraLin.RAC.Core.DB.Property
{
	/// <summary>
	/// 实例属性列表
	/// </summary>
	public class InstancePropertyMap : DefinePropertyMap
	{		
		readonly IDictionary<string, AnalysisProperty> _professionAnalysisMap;

		/// <summary>
		/// Holds only properties added with isInter true; removing with isInter false leaves its
		/// entry in place.
		/// </summary>
		readonly IDictionary<string, AnalysisProperty> _interAnalysisMap;

        /// <summary>
        /// One list per QuantityType, created on demand in GetZaoJiaProperties.
        /// </summary>
        readonly IDictionary<QuantityType, IList<ZaoJiaProperty>> _zaoJiaPropertyMap;

		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="id">构件guid</param>
		public InstancePropertyMap(Guid id)
			:base(id)
		{
			_professionAnalysisMap = new Dictionary<string, AnalysisProperty>();
			_interAnalysisMap = new Dictionary<string, AnalysisProperty>();
			_zaoJiaPropertyMap = new Dictionary<QuantityType, IList<ZaoJiaProperty>>();
		}

		/// <summary>
		/// 是否有隐性属性
		/// </summary>
		/// <returns>构件是否有隐属性标识</returns>
		/// <remarks></remarks>
		public bool HasAnalysisProperty()
		{
			// Counts only the profession map, so entries left only in the inter map don't make
			// this true.
			return _professionAnalysisMap.Count > 0;
		}
		

		/// <summary>
		/// 添加或更新隐式属性，
		/// </summary>
		/// <param name="property">隐式属性</param>
		/// <param name="isInter">是否同时作为隐含结果保存</param>
		/// <remarks></remarks>
		public void ModifyAnalysisProperty(AnalysisProperty property, bool isInter)
		{
			// The same code replaces the earlier property instead of throwing.
			_professionAnalysisMap[property.Code] = property;

			if (isInter)
			{
				_interAnalysisMap[property.Code] = property;
			}
		}


		/// <summary>
		/// 通过编码获取隐式属性
		/// </summary>
		/// <param name="string">属性编码</param>
		/// <returns>属性值</returns>
		/// <remarks></remarks>
		public AnalysisProperty GetAnalysisProperty(string code, bool isInter)
		{
			AnalysisProperty professionAnalysis;
			_professionAnalysisMap.TryGetValue(code, out professionAnalysis);

			if (!isInter)
			{
				return professionAnalysis;
			}

			// Inter map first, profession map as fallback: code A added with isInter false still
			// comes back here from the profession map.
			AnalysisProperty result;
			_interAnalysisMap.TryGetValue(code, out result);
			if (result != null)
			{
				return result;
			}

			return professionAnalysis;
		}

		/// <summary>
		/// 通过编码删除隐含属性
		/// </summary>
		/// <param name="string">属性编码</param>
		/// <returns></returns>
		/// <remarks></remarks>
		public void RemoveAnalysisProperty(string code, bool isInter)
		{
			_professionAnalysisMap.Remove(code);
			// With isInter false the inter entry stays, so GetAnalysisProperty(code, true) can
			// still return it.
			if (isInter)
			{
				_interAnalysisMap.Remove(code);
			}
		}

		/// <summary>
		/// 删除所有隐含属性
		/// </summary>
		/// <returns></returns>
		/// <remarks></remarks>
		public void ClearAnalysisProperty(bool isInter)
		{
			_professionAnalysisMap.Clear();
			if (isInter)
			{
				_interAnalysisMap.Clear();
			}
		}

		/// <summary>
		/// 获取构件所有隐含属性
		/// </summary>
		/// <param name="isInter">是否加载隐含结果</param>
		/// <returns>返回隐含属性列表</returns>
		public ICollection<AnalysisProperty> GetAnalysisProperties(bool isInter)
		{
			// Live value views: later changes to the map show through them.
			return isInter ? _interAnalysisMap.Values : _professionAnalysisMap.Values;
        }

        /// <summary>
        /// 添加告价属性
        /// </summary>
        /// <param name="zaoJiaProperty"></param>
        /// <returns></returns>
        public void AddZaoJiaProperty(ZaoJiaProperty zaoJiaProperty)
        {
            GetZaoJiaProperties(zaoJiaProperty.Type).Add(zaoJiaProperty);
            
        }

        /// <summary>
        /// 移除告价属性
        /// </summary>
        /// <param name="zaoJiaProperty"></param>
        /// <returns></returns>
        public bool RemoveZaoJiaProperty(ZaoJiaProperty zaoJiaProperty)
        {
            // For a type never seen, this creates an empty list and returns false.
            return GetZaoJiaProperties(zaoJiaProperty.Type).Remove(zaoJiaProperty);
            
        }

        /// <summary>
        /// 根据工程量类型 获取该工程量类型 下 告价属性集合
        /// </summary>
        /// <param name="quantityType"></param>
        /// <returns></returns>
        public IList<ZaoJiaProperty> GetZaoJiaProperties(QuantityType quantityType)
        {
            if(!_zaoJiaPropertyMap.ContainsKey(quantityType))
            {
                _zaoJiaPropertyMap.Add(quantityType,new List<ZaoJiaProperty>());
            }

            // The stored list itself is returned, so callers' adds and removes change this map.
            return _zaoJiaPropertyMap[quantityType];
        }

        /// <summary>
        /// 获取对象 下 告价属性集合
        /// </summary>
        /// <returns></returns>
        public IList<ZaoJiaProperty> GetZaoJiaProperties()
        {
            // A fresh flat copy in dictionary order; changing it leaves the map as is.
            IList<ZaoJiaProperty> zaoJiaProperties = new List<ZaoJiaProperty>();
            foreach (IList<ZaoJiaProperty> propertieList in _zaoJiaPropertyMap.Values)
            {
                foreach (ZaoJiaProperty zaoJiaProperty in propertieList)
                {
                    zaoJiaProperties.Add(zaoJiaProperty);
                }                
            }
            return zaoJiaProperties;
        }

        /// <summary>
        /// 清空所有告价属性
        /// </summary>
        public void ClearZaoJiaProperty()
        {
            // Lists already handed out keep their items but no longer belong to the map.
            _zaoJiaPropertyMap.Clear();
        }
      
	}
}
