/*
 * Collects the element types that a component picker offers for electric components, keyed by
 * display name. GetAllElementType groups the document's types by category name and keeps one type
 * per family. The document and ModelDefine entry point reads the configured DefaultFamilyType for
 * the define's grandparent code, narrows the types to the configured Revit category or keeps all
 * of them, and hands them with the result map to the list overload. That overload matches types to
 * configured categories in parallel, files each under two names with a default first, registers
 * alias keys in the shared DefaultFamilyTypeConfig dictionary, and then adds certain unmatched
 * types to existing lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BriraLin.RAC.Common.Utilities;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.DB;
using System.Diagnostics;
using System.Collections.Concurrent;

namespace BriraLin.RAC.UserInterfaces.UI.ListOfComponent.Services
{
    /// <summary>
    /// 创建一个 BIM 构件 -- 创建构件类型
    /// </summary>
	public static class CreateComponentTypeHelp
	{
        /// <summary>
        /// 寻找 Place => Building 获取所有的族类型
        /// </summary>
        public static Dictionary<ICategory, List<IElementType>> GetAllElementType(IDocument doc)
        {
            // Keys are category objects, but lookups go by Name: the first category seen for a
            // name becomes the key, and later categories with that name share its list.
            Dictionary<ICategory, List<IElementType>> dictionary = new Dictionary<ICategory, List<IElementType>>();

            var types = doc.ElementType.GetAllElements();

            foreach (var type in types)
            {
                if (type.Category == null || type.Category.Parent == null)
                    continue;

                if (dictionary.Keys.Where(c => c.Name == type.Category.Name).Count() == 0)
                {
                    dictionary.Add(type.Category, new List<IElementType>());
                }

                var item = dictionary.Where(c => c.Key.Name == type.Category.Name).Select(c => c.Value).First();
                // Keeps only the first type per family name: types A1 and A2 of family A and B1 of
                // family B in one category give [A1, B1].
                if (item.Where(c => c.FamilyName == type.FamilyName).Count() == 0)
                {
                    item.Add(type);
                }
            }
            return dictionary;
        }

        /// <summary>
        /// 寻找需要显示的族类型
        /// </summary>
		public static Dictionary<string, List<IElementType>> FindSelectedComponentRevitFamily(IDocument doc, ModelDefine defines)
		{
            // Stays empty for any profession other than Electric.
            Dictionary<string, List<IElementType>> returnDictionary = new Dictionary<string, List<IElementType>>();

            var structrualCourse = defines.DefaultProfession.ToEnum<StructuralCourse>();

            if (structrualCourse == StructuralCourse.Electric)
            {
                // The grandparent's Code selects the configuration entry, and its Name becomes the
                // result key for the default list.
                string bimCategory = defines.Parent.Parent.Code;
                string defaultFamilyName = defines.Parent.Parent.Name;
                // A category code with no entry in the configuration falls back to showing all types.
                DefaultFamilyType familyType;
                DefaultFamilyTypeConfig.Instance.DefaultDictionary.TryGetValue(bimCategory, out familyType);     // 电气中的族类型
                if (familyType != null && familyType.LinkRevit == true)                       // 存在族类型就加载
                {
                    var dictionary = GetAllElementType(doc);            // 寻找所有的族类型
                    string revitCategory = familyType.RevitCategory.ToString();  // 根据构建类型寻找 RevitCategory 
                    // Takes the first type of each category whose Id maps to the configured
                    // RevitCategory.
                    var defaultElementTypes = dictionary.Where(c => c.Key.Id.ToEnum<BuiltInCategory>() == familyType.RevitCategory).Select(c => c.Value.First()).ToList();
                    if (defaultElementTypes.Count > 0)
                    {
                        var structualCourse = StructuralCourse.Electric;
                        Enum.TryParse<StructuralCourse>(defines.DefaultProfession, out structualCourse);
                        string electricCategory = structualCourse.GetDescription();           // 获取电力类型：通信、电气、热力、给水

                        string familyName = defaultElementTypes.First().FamilyName;           // 获取族类型名字
                        // With description D and category C this gives "D-C-"; if the first family
                        // name does not contain it, that bare prefix is used as the family name
                        // instead.
                        string emptyfamilyName = string.Format("{0}-{1}-", electricCategory, revitCategory);
                        if (!familyName.Contains(emptyfamilyName))           // 动态加载的时候族名字并不相同，那么将会新创建一个族名字的
                        {
                            familyName = emptyfamilyName;
                        }
                        
                        var elementType = defaultElementTypes.Where(or => or.FamilyName == familyName).FirstOrDefault();                // 取得默认族类型  
                        // No type has that family name, so RevitTypeManager supplies one for the
                        // configured RevitType.
                        if (elementType == null)
                        {
                            RevitTypeManager manager = RevitTypeManager.Instance;

                            // 如果没有这种默认构建格式就将会创建构建
                            elementType = manager.GetElementType(doc, familyType.RevitType, familyName);
                        }
                        // Remove does nothing when the type is absent; either way the default ends
                        // up at index 0.
                        defaultElementTypes.Remove(elementType);
                        defaultElementTypes.Insert(0, elementType);

                        returnDictionary.Add(defaultFamilyName, defaultElementTypes);
                    }
                    else
                    {
                        // The key is added even when its list is empty, so it exists for later
                        // lookups.
                        returnDictionary.Add(defaultFamilyName, defaultElementTypes);
                    }
                    // Keeps types that are grouped under a matching category but whose own
                    // category Id does not map to RevitCategory.
                    var elementTypes = dictionary.Where(c => c.Key.Id.ToEnum<BuiltInCategory>() == familyType.RevitCategory).SelectMany(c => c.Value).Where(c => c.Category.Id.ToEnum<BuiltInCategory>() != familyType.RevitCategory).ToList();
                    FindSelectedComponentRevitFamily(elementTypes, doc, returnDictionary);
                }
                else                                                  // 没有获取到就显示所有
                {
                    var dictionary = GetAllElementType(doc);
                    var elementTypes = dictionary.SelectMany(c => c.Value).ToList();
                    FindSelectedComponentRevitFamily(elementTypes, doc, returnDictionary);
                }
            }

            return returnDictionary;
		}

        public static void FindSelectedComponentRevitFamily(IList<IElementType> elementTypes, IDocument doc, Dictionary<string, List<IElementType>> returnDictionary)
        {
            // DefaultFamilyType has no Equals override, so keys compare by reference, and Distinct
            // drops a config object that is listed under several keys; this keeps Add from meeting
            // a duplicate key.
            Dictionary<DefaultFamilyType, List<IElementType>> dictionary = new Dictionary<DefaultFamilyType, List<IElementType>>();
            ConcurrentBag<IElementType> selectedElementType = new ConcurrentBag<IElementType>();

            // Iterations run concurrently: writes to dictionary are locked, selected types go into
            // a ConcurrentBag, and the order in which entries enter dictionary depends on thread
            // scheduling.
            Parallel.ForEach(DefaultFamilyTypeConfig.Instance.DefaultDictionary.Values.Distinct(), familyType =>
            {
                if (familyType.LinkRevit == true)
                {
                    // 族类型和族名相关指针
                    var newElementTypes = elementTypes.Where(etype =>
                    {
                        // Matches only when the category Id string equals the enum member's name.
                        return etype.Category.Id == familyType.RevitCategory.ToString();
                    }).ToList();

                    if (newElementTypes.Count() > 0)
                    {
                        lock (dictionary)
                        {
                            dictionary.Add(familyType, newElementTypes);
                        }
                        foreach (var type in newElementTypes)
                        {
                            selectedElementType.Add(type);
                        }
                    }
                }
            });
            // 没有名字就显示缺省的族名字，以及在其父行族对象中创建的族名
            foreach (var key in dictionary.Keys)
            {
                // The type's position within this entry's list, used as the suffix of alias keys.
                int inm = 0;
                var value = dictionary[key];
                foreach (var familyEtype in value)
                {
                    // 显示的名字
                    var detailName = familyEtype.GetParameter("族名和类型名").AsString();
                    var typeName = familyEtype.GetParameter("族").AsString();
                    // An empty name parameter falls back to the entry's BimCategory. An empty
                    // family parameter falls back to a formatted name: description D, category C
                    // and BimCategory B give "D：C - B".
                    if (string.IsNullOrWhiteSpace(detailName))
                    {
                        detailName = key.BimCategory;
                    }

                    if (string.IsNullOrWhiteSpace(typeName))
                    {
                        typeName = string.Format("{0}：{1} - {2}", StructuralCourse.Electric.GetDescription(), key.RevitCategory.ToString(), key.BimCategory);
                    }

                    // 倒数第二层需要给结合面族
                    if (key.RevitType == RevitType.Family)
                    {
                        //添加族名称
                        DefaultFamilyType defaultFamilyType = DefaultFamilyTypeConfig.Instance.GetDefaultType(key.BimCategory + inm.ToString());
                        // For family entries, when the config holds an entry under BimCategory
                        // plus index, the same object is also registered under detailName plus
                        // index. With BimCategory B, detailName N and the second type (index 1),
                        // the code looks up "B1" and adds "N1". This writes to the shared config
                        // singleton, so later lookups see the alias.
                        if (defaultFamilyType != null)
                        {
                            DefaultFamilyType defaultFamilyType1 = DefaultFamilyTypeConfig.Instance.GetDefaultType(detailName + inm.ToString());
                            if (defaultFamilyType1 == null)
                            {
                                DefaultFamilyTypeConfig.Instance.DefaultDictionary.Add(detailName + inm.ToString(), defaultFamilyType);
                            }
                        }
                    }

                    // 解析添加返回
                    if (returnDictionary.Keys.Where(c => c == detailName).Count() == 0)
                    {
                        returnDictionary.Add(detailName, new List<IElementType>());
                    }
                    if (returnDictionary.Keys.Where(c => c == typeName).Count() == 0)
                    {
                        returnDictionary.Add(typeName, new List<IElementType>());
                    }
                    // 取得默认族
                    var detaultElementType = returnDictionary.Where(c => c.Key == detailName).Select(c => c.Value.Count == 0 ? null : c.Value.First()).First();
                    var otherElementType = returnDictionary.Where(c => c.Key == detailName).Select(c => c.Value).First(); ;   // 其他构建构件
                    if (detaultElementType == null)
                    {
                        detaultElementType = familyEtype;
                    }
                    else
                    {
                        Debug.WriteLine("-------------------------------------");
                    }

                    var detaultElementTypeModel = returnDictionary.Where(c => c.Key == typeName).Select(c => c.Value.Count == 0 ? null : c.Value.First()).First();
                    var otherElementTypeModel = returnDictionary.Where(c => c.Key == typeName).Select(c => c.Value).First(); ;   // 其他构建构件
                    if (detaultElementTypeModel == null)
                    {
                        detaultElementTypeModel = familyEtype;
                    }
                    else
                    {
                        Debug.WriteLine("-------------------------------------");
                    }

                    // 取得默认族类型
                    otherElementType.RemoveAll(c => c.Id.IntegerValue == familyEtype.Id.IntegerValue || c.Id.IntegerValue == detaultElementType.Id.IntegerValue);
                    otherElementType.Insert(0, detaultElementType);
                    if (detaultElementType.Id.IntegerValue != familyEtype.Id.IntegerValue)
                    {
                        otherElementType.Add(familyEtype);
                    }
                    // Same ordering for the family-name list; when both names are equal, this
                    // repeats on the same list with the same result.
                    otherElementTypeModel.RemoveAll(c => c.Id.IntegerValue == familyEtype.Id.IntegerValue || c.Id.IntegerValue == detaultElementTypeModel.Id.IntegerValue);
                    otherElementTypeModel.Insert(0, detaultElementTypeModel);
                    if (detaultElementTypeModel.Id.IntegerValue != familyEtype.Id.IntegerValue)
                    {
                        otherElementTypeModel.Add(familyEtype);
                    }

                    inm += 1;
                }
            }

            // 余下没有获取到的族. 会显示实体（先这样），
            var awaitToolElementTypes = elementTypes.Where(or => !selectedElementType.Any(sse => sse.Id.IntegerValue == or.Id.IntegerValue)).ToList();
            Parallel.ForEach(awaitToolElementTypes, awaitToolElementType =>
            {
                //施工给我们的判断条件BIM构件的父节点属性判断是否给管道管件
                ModelDefine def = DataCache.BimComponents.Where(c => c.IsGroup == awaitToolElementType.FamilyName.Contains("碳钢无缝钢管-连接件")).FirstOrDefault();
                // Work only happens when def is non-null and the category name matches; a null def
                // passes this test but fails the inner one.
                if (def == null || awaitToolElementType.Category.Name == "管道类型")
                {
                    if (def != null && awaitToolElementType.Category.Name == "管道类型")
                    {
                        string dataValue = null;
                        try
                        {
                            // A missing entry, or any other failure, leaves dataValue null.
                            dataValue = def.Parameters.Parameters[awaitToolElementType.Name].Value;
                        }
                        catch (Exception)
                        {
                        }
                        // A type name with no parameter entry, or a stored value that is not
                        // numeric, skips this type.
                        int connectionIndexValue;
                        if (!int.TryParse(dataValue, out connectionIndexValue))
                        {
                            // This return ends only the current element's iteration.
                            return;
                        }

                        // Only types with a nonzero Foreign_Element and a parameter value of 0 are
                        // filed.
                        if (awaitToolElementType.Foreign_Element != 0 && connectionIndexValue.Equals(0))
                        {
                            ICategory currentCategory = awaitToolElementType.Category;
                            List<IElementType> currentList = null;
                            string dataTypeValue = def.Parameters.Parameters["属性数据类型"].Value;
                            // int.Parse throws on a non-numeric value, and inside Parallel.ForEach
                            // the exception reaches the caller wrapped in an AggregateException.
                            int dataType = int.Parse(dataTypeValue);
                            int propertyDataType = (int)PropertyDataType.Disabled;
                            // The target list must already exist under its key, or the indexer
                            // throws KeyNotFoundException. A non-matching category whose data type
                            // is not above Disabled gets no list and is skipped.
                            if (currentCategory != null && currentCategory.BuiltInCategory.Contains("族"))
                            {
                                currentList = returnDictionary["实体"];
                            }
                            else
                            {
                                if (dataType > propertyDataType)
                                {
                                    currentList = returnDictionary[StructuralCourse.Electric.GetDescription()];
                                }

                            }
                            // The lock makes the duplicate check and the Add one step across
                            // parallel iterations, so this loop adds a type at most once.
                            lock (returnDictionary)
                            {
                                if (currentList != null && currentList.Where(or => or.Id.IntegerValue == awaitToolElementType.Id.IntegerValue).Count() == 0)
                                {
                                    currentList.Add(awaitToolElementType);
                                }
                            }
                        }
                    }
                }
            });
        }
	}
}
