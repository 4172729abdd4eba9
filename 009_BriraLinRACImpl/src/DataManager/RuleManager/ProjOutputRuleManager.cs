/*
 * Keeps the project's output rules in memory: two lazily built quantity combinations, each seeded
 * with six operator items, and one lazily built basic conversion list. Rule lookups flatten the
 * groups in a collection's Items, keep items that are not Deleted and are IsValid, and match
 * TypeCode against a code that ComponentTypeCodeLocator derives from the component type. The qtll
 * lookup is used when isQd is true and the qdll lookup otherwise. All rule lookups, edits and
 * deletions read and write DeQuantitiesCombination, and basic conversion edits go to
 * BasicConversion. Edits reject a Code already held by another item, deleted ones included.
 * Deletions only set Deleted, and first throw ApplicationException while anything live still
 * refers to the target.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.Core.RuleManager;
using BriraLin.RAC.Core.DB.Common;
using BriraLin.RAC.Core.DB;
using ComponentDefineType = BriraLin.RAC.Core.DB.Component.Types.ComponentType;

namespace BriraLin.RAC.Impl.DataManager.RuleManager
{
    /// <summary>
    /// Output rules live in in-memory groups of items, filled and saved by the project data service.
    /// </summary>
    public class ProjOutputRuleManager : IProjOutputRuleManager
    {
        /// <summary>
        /// Backing field for QdQuantitiesCombination. It is null until the getter first runs, or
        /// after the private setter stores null; the getter then builds the default operator set
        /// again.
        /// </summary>
        private QuantitiesCombination m_QuantitiesCombination;
        /// <summary>
        /// Backing field for DeQuantitiesCombination, the combination that every rule lookup, edit
        /// and deletion in this class reads and writes.
        /// </summary>
        private QuantitiesCombination m_deQuantitiesCombination;
        /// <summary>
        /// Backing field for BasicConversion, created on first read.
        /// </summary>
        private BasicConversion m_basicConversion;

        public QuantitiesCombination QdQuantitiesCombination
        {
            get
            {
                // The set is built once, on the first read. Later reads return the same instance,
                // so changes made through the returned object stay in it.
                if (m_QuantitiesCombination == null)
                {
                    QuantitiesCombination temp = new QuantitiesCombination();
                    temp.Title = "清单计算公式";

                    // Each item gets temp as its parent when it is constructed, but it joins
                    // temp's items only through the AddItem calls below. The six items cover *, /,
                    // the two brackets, + and -, and each has an empty Unit.
                    QuantitiesCombinationItem multiplyItem = new QuantitiesCombinationItem(temp);
                    multiplyItem.TypeCode = RuleDataClass.CA62_MULTIPLICATION;
                    multiplyItem.TypeName = "乘(*)";
                    multiplyItem.Code = RuleDataClass.CODE_MULTIPLICATION;
                    multiplyItem.Name = "乘(*)";
                    multiplyItem.Unit = "";

                    QuantitiesCombinationItem divideItem = new QuantitiesCombinationItem(temp);
                    divideItem.TypeCode = RuleDataClass.CA63_DIVIDE;
                    divideItem.TypeName = "除(/)";
                    divideItem.Code = RuleDataClass.CODE_DIVIDE;
                    divideItem.Name = "除(/)";
                    divideItem.Unit = "";

                    QuantitiesCombinationItem leftBracketItem = new QuantitiesCombinationItem(temp);
                    leftBracketItem.TypeCode = RuleDataClass.CA64_LEFT_BRACKET;
                    leftBracketItem.TypeName = "左括号";
                    leftBracketItem.Code = RuleDataClass.CODE_LEFT_BRACKET;
                    leftBracketItem.Name = "左本括号";
                    leftBracketItem.Unit = "";

                    QuantitiesCombinationItem rightBracketItem = new QuantitiesCombinationItem(temp);
                    rightBracketItem.TypeCode = RuleDataClass.CA65_RIGHT_BRACKET;
                    rightBracketItem.TypeName = "右括号";
                    rightBracketItem.Code = RuleDataClass.CODE_RIGHT_BRACKET;
                    rightBracketItem.Name = "右本括号";
                    rightBracketItem.Unit = "";

                    QuantitiesCombinationItem plusItem = new QuantitiesCombinationItem(temp);
                    plusItem.TypeCode = RuleDataClass.CA66_PLUS;
                    plusItem.TypeName = "加(+)";
                    plusItem.Code = RuleDataClass.CODE_PLUS;
                    plusItem.Name = "加(+)";
                    plusItem.Unit = "";

                    QuantitiesCombinationItem minusItem = new QuantitiesCombinationItem(temp);
                    minusItem.TypeCode = RuleDataClass.CA67_MIMUS;
                    minusItem.TypeName = "减(-)";
                    minusItem.Code = RuleDataClass.CODE_MIMUS;
                    minusItem.Name = "减(-)";
                    minusItem.Unit = "";

                    // The items are added only after all six are filled in. The field is assigned
                    // after the last AddItem, so an exception while building leaves it null and
                    // the next read starts over.
                    temp.AddItem(multiplyItem);
                    temp.AddItem(divideItem);
                    temp.AddItem(leftBracketItem);
                    temp.AddItem(rightBracketItem);

                    temp.AddItem(plusItem);
                    temp.AddItem(minusItem);

                    m_QuantitiesCombination = temp;
                }
                return m_QuantitiesCombination;
            }
            // Replacing the instance is possible only from inside this class. Storing null makes
            // the next read rebuild the six default operator items.
            private set
            {
                m_QuantitiesCombination = value;
            }
        }

        public QuantitiesCombination DeQuantitiesCombination
        {
            get 
            {
                // Same lazy build as QdQuantitiesCombination, with its own Title but the same six
                // operator items, type codes and codes.
                if (m_deQuantitiesCombination == null)
                {
                    QuantitiesCombination temp = new QuantitiesCombination();
                    temp.Title = "定额计算公式";

                    QuantitiesCombinationItem multiplyItem = new QuantitiesCombinationItem(temp);
                    multiplyItem.TypeCode = RuleDataClass.CA62_MULTIPLICATION;
                    multiplyItem.TypeName = "乘(*)";
                    multiplyItem.Code = RuleDataClass.CODE_MULTIPLICATION;
                    multiplyItem.Name = "乘(*)";
                    multiplyItem.Unit = "";

                    QuantitiesCombinationItem divideItem = new QuantitiesCombinationItem(temp);
                    divideItem.TypeCode = RuleDataClass.CA63_DIVIDE;
                    divideItem.TypeName = "除(/)";
                    divideItem.Code = RuleDataClass.CODE_DIVIDE;
                    divideItem.Name = "除(/)";
                    divideItem.Unit = "";

                    QuantitiesCombinationItem leftBracketItem = new QuantitiesCombinationItem(temp);
                    leftBracketItem.TypeCode = RuleDataClass.CA64_LEFT_BRACKET;
                    leftBracketItem.TypeName = "左括号";
                    leftBracketItem.Code = RuleDataClass.CODE_LEFT_BRACKET;
                    leftBracketItem.Name = "左本括号";
                    leftBracketItem.Unit = "";

                    QuantitiesCombinationItem rightBracketItem = new QuantitiesCombinationItem(temp);
                    rightBracketItem.TypeCode = RuleDataClass.CA65_RIGHT_BRACKET;
                    rightBracketItem.TypeName = "右括号";
                    rightBracketItem.Code = RuleDataClass.CODE_RIGHT_BRACKET;
                    rightBracketItem.Name = "右本括号";
                    rightBracketItem.Unit = "";

                    QuantitiesCombinationItem plusItem = new QuantitiesCombinationItem(temp);
                    plusItem.TypeCode = RuleDataClass.CA66_PLUS;
                    plusItem.TypeName = "加(+)";
                    plusItem.Code = RuleDataClass.CODE_PLUS;
                    plusItem.Name = "加(+)";
                    plusItem.Unit = "";

                    QuantitiesCombinationItem minusItem = new QuantitiesCombinationItem(temp);
                    minusItem.TypeCode = RuleDataClass.CA67_MIMUS;
                    minusItem.TypeName = "减(-)";
                    minusItem.Code = RuleDataClass.CODE_MIMUS;
                    minusItem.Name = "减(-)";
                    minusItem.Unit = "";

                    temp.AddItem(multiplyItem);
                    temp.AddItem(divideItem);
                    temp.AddItem(leftBracketItem);
                    temp.AddItem(rightBracketItem);

                    temp.AddItem(plusItem);
                    temp.AddItem(minusItem);

                    // Cached only after all six items are added, as in the other getter.
                    m_deQuantitiesCombination = temp;
                }
                return m_deQuantitiesCombination; 
            }
            private set { m_deQuantitiesCombination = value; }
        }

        public BasicConversion BasicConversion 
        {
            get 
            {
                // Created with the parameterless constructor on first read and reused on every
                // later read, so items added through ModifyBasicConversionItem stay in it.
                if (m_basicConversion == null)
                {
                    m_basicConversion = new BasicConversion();
                }
                return m_basicConversion; 
            }
            private set { m_basicConversion = value; }
        }

        /// <summary>
        /// Internal constructor that sets nothing. All three collections are left null until their
        /// properties are first read.
        /// </summary>
        internal ProjOutputRuleManager()
        {
        }

        /// <summary>
        /// Same as the three-argument overload with typeClass passed as null.
        /// </summary>
        public IList<QuantitiesCombinationItem> GetOutputRules(ComponentType type,bool isQd)
        {
            return GetOutputRules(type, isQd, null);
        }

        /// <summary>
        /// Returns a new list on each call, empty rather than null when nothing matches. Adding to
        /// or removing from it does not change the stored groups, but its entries are the stored
        /// item objects. Example: with isQd true and live items of TypeCode X and Y, a type whose
        /// qtll code is X yields only the X items.
        /// </summary>
        public IList<QuantitiesCombinationItem> GetOutputRules(ComponentType type, bool isQd, string typeClass)
        {
            List<QuantitiesCombinationItem> results = new List<QuantitiesCombinationItem>();

            // Checked before anything else; the type code lookups read type.
            if (type == null)
                throw new ApplicationException("传入参数为空");

            if (isQd)
            {
                // Flattens every group in Items and keeps only items that are not flagged Deleted
                // and are IsValid. Both branches read DeQuantitiesCombination; isQd only changes
                // which locator supplies the type code.
                IList<QuantitiesCombinationItem> list1 = this.DeQuantitiesCombination.Items.Values.SelectMany(l => l).Where(item => 
                {
                    return !item.Deleted && item.IsValid;
                }).ToList();
                string sxlx = ComponentTypeCodeLocator.qtllLocateByComponentGuid(type); //通过当前构件的ID查找当前系统表【Qtll】中的相关字段
                // Plain string equality, so an item whose TypeCode differs from the located code
                // in any character is left out.
                IList<QuantitiesCombinationItem> list2 = list1.Where(i =>i.TypeCode == sxlx).ToList();
                results = list2.ToList();
            }
            else
            {
                IList<QuantitiesCombinationItem> list3 = this.DeQuantitiesCombination.Items.Values.SelectMany(l => l).Where(item =>
                {
                    return !item.Deleted && item.IsValid;
                }).ToList();
                // isQd false takes the type code from the qdll lookup instead of the qtll one.
                string typeCode = ComponentTypeCodeLocator.qdllLocateByComponentGuid(type); // 通过相关构件查找对应的《清单量类型编码》
                IList<QuantitiesCombinationItem> list4 = list3.Where(i => i.TypeCode == typeCode).ToList();
                results = list4.ToList();
            }
            return results;
        }

        /// <summary>
        /// The first define type with a non-empty result wins, in the order GetComponentDefineTypes
        /// yields them. A null define or no match returns null rather than an empty list.
        /// </summary>
        public IList<QuantitiesCombinationItem> GetOutputRules(ComponentDefine define, bool isQd)
        {
            if (define != null)
            {
                // The type overload returns an empty list rather than null, so the Count check is
                // what moves the loop on to the next define type.
                foreach (ComponentDefineType current in define.GetComponentDefineTypes())
                {
                    IList<QuantitiesCombinationItem> outputRules = this.GetOutputRules(current, isQd);
                    if (outputRules != null && outputRules.Count > 0)
                    {
                        return outputRules;
                    }
                }
            }
            return null;
        }

        public IList<QuantitiesCombinationItem> GetOutputRules(ModelInstance instance, bool isQd)
        {
            // instance must not be null. When no define has instance's TypeId, the null define passes on and the
            // result is null.
            ComponentDefine[] componentDefines = instance.GetComponentDefines();
            // FirstOrDefault takes the first define, in array order, whose TypeId equals the
            // instance's ComponentType.
            ComponentDefine defineByType = componentDefines.FirstOrDefault((ComponentDefine i) => i.TypeId == instance.ComponentType);
            return this.GetOutputRules(defineByType, isQd);
        }

        /// <summary>
        /// Returns the same result as GetOutputRules(type, isQd).
        /// </summary>
        public IList<QuantitiesCombinationItem> GetAttributeCombination(ComponentType type, bool isQd)
        {
            return this.GetOutputRules(type, isQd);
        }

        public int GetNextBasicConversionNumber(ComponentType type)
        {
            // Default result when no live item of this type exists, so numbering starts at 1.
            int result = 1;
            if (type == null)
                throw new ApplicationException("传入参数为空");
            // All items are flattened, deleted ones included, before the filters below.
            IList<BasicConversionItem> basicConversionItem = this.BasicConversion.Items.Values.SelectMany(l => l).ToList();
            try
            {
                // Deleted items are dropped, so the number of a deleted item at the top can be
                // handed out again.
                basicConversionItem = (from i in basicConversionItem
                                       where !i.Deleted
                                       select i).ToList();
                // An item matches when its TypeCode equals the type's integer value written as a
                // decimal string, e.g. 12 becomes "12".
                basicConversionItem = (from i in basicConversionItem
                                       where i.TypeCode == ((int)type).ToString()
                                       select i).ToList();
                basicConversionItem = (from i in basicConversionItem
                                       orderby i.Number
                                       select i).ToList();
                // Example: live numbers 3, 7 and 5 sort to 3, 5, 7, so the result is 8. With no
                // matching item, Last throws, the empty catch swallows it and result stays 1. Any
                // other exception in these steps also leaves 1.
                result = basicConversionItem.Last<BasicConversionItem>().Number + 1;
            }
            catch
            {
            }
            return result;
        }

        public IList<BasicConversionItem> GetAllBasicConversionItems(ComponentType type, QuantitiesCombinationItem item)
        {
            // A null type returns live items of every type. The item argument is not used in the filter.
            return this.BasicConversion.Items.Values.SelectMany(l => l).Where(i => !i.Deleted && (type == null || i.TypeCode == ((int)type).ToString())).ToList();
        }

        public IList<BasicConversionItem> GetSelectedBasicConversionItems(ComponentType type, QuantitiesCombinationItem item)
        {
            // Returns the same filtered list as GetAllBasicConversionItems for the same type.
            return this.GetAllBasicConversionItems(type, item);
        }

        public void ModifyQuantitiesCombinationItem(ComponentType type,QuantitiesCombinationItem combinationItem, bool isQd)
        {
            // The uniqueness check covers every item, deleted and invalid ones too, except
            // combinationItem itself by reference. So a code still held by a soft-deleted item
            // makes this throw.
            if (this.DeQuantitiesCombination.Items.Values.SelectMany(l => l).Where((QuantitiesCombinationItem i) => !object.ReferenceEquals(i, combinationItem) && i.Code == combinationItem.Code).ToList<QuantitiesCombinationItem>().Count > 0)
            {
                throw new ApplicationException("该编码已存在");
            }
            #region 通过传入构件局部变量c，判断出首需要修改的工程量规则属于工程量还是定额量
            // isQd selects the type code source. True looks it up through qtllLocateByComponentGuid
            // and false through qdllLocateByComponentGuid. Both branches read and write
            // DeQuantitiesCombination.
            if (isQd)
            {
                // Live items of every type code.
                IList<QuantitiesCombinationItem> list = this.DeQuantitiesCombination.Items.Values.SelectMany(l => l).Where(item =>
                {
                    return !item.Deleted && item.IsValid;
                }).ToList();
                string typeCode = ComponentTypeCodeLocator.qtllLocateByComponentGuid(type);
                // The concatenation starts with every live item, so FirstOrDefault returns the
                // first live item with this Code, whatever its TypeCode. The type-filtered tail
                // only repeats items already in the head. After the uniqueness check, the only
                // live item that can match is combinationItem itself.
                QuantitiesCombinationItem quantitiesCombinationItem = this.DeQuantitiesCombination.Items.Values.SelectMany(l => l).Where(item =>
                                                                     {
                                                                         return !item.Deleted && item.IsValid;
                                                                     }).Concat(
                list.Where(i =>
                {
                    return i.TypeCode == typeCode;
                }).ToList()
                ).ToList().FirstOrDefault((QuantitiesCombinationItem i) =>
                {
                    return i.Code == combinationItem.Code;
                }); 
                //工程量修改规则：修改Name和Note的值
                if (quantitiesCombinationItem != null)
                {
                    quantitiesCombinationItem.Name = combinationItem.Name;
                    quantitiesCombinationItem.Note = combinationItem.Note;
                    return;
                }
                // No live match: a new item is built under DeQuantitiesCombination from
                // combinationItem's Code, Name and Note, typed with the qtll code and its
                // looked-up name. combinationItem itself is not added, so a caller holding it does
                // not hold the stored item.
                quantitiesCombinationItem = new QuantitiesCombinationItem(this.DeQuantitiesCombination);
                quantitiesCombinationItem.TypeCode = typeCode;
                quantitiesCombinationItem.TypeName = ComponentTypeCodeLocator.qtllLocateTypeNameByTypeCode(typeCode);
                quantitiesCombinationItem.Code = combinationItem.Code;
                quantitiesCombinationItem.Name = combinationItem.Name;
                quantitiesCombinationItem.Note = combinationItem.Note;
                quantitiesCombinationItem.Unit = "";
                this.DeQuantitiesCombination.AddItem(quantitiesCombinationItem);
            }
            #endregion
            else
            {
                #region 定额规则
                IList<QuantitiesCombinationItem> list2 = this.DeQuantitiesCombination.Items.Values.SelectMany(l => l).Where(item =>
                {
                    return !item.Deleted && item.IsValid;
                }).ToList();
                string typeCode = ComponentTypeCodeLocator.qdllLocateByComponentGuid(type);
                // Same lookup as the isQd branch, so the match is again the first live item with
                // this Code of any TypeCode.
                QuantitiesCombinationItem quantitiesCombinationItem2 = this.DeQuantitiesCombination.Items.Values.SelectMany(l => l).Where(item =>
                {
                    return !item.Deleted && item.IsValid;
                }).Concat(
                list2.Where(i =>
                {
                    return i.TypeCode == typeCode;
                }).ToList()
                ).ToList().FirstOrDefault((QuantitiesCombinationItem i) =>
                {
                    return i.Code == combinationItem.Code;
                });
                // Same rule as the other branch: a live match keeps its type fields and takes only
                // Name and Note from combinationItem.
                if (quantitiesCombinationItem2 != null)
                {
                    quantitiesCombinationItem2.Name = combinationItem.Name;
                    quantitiesCombinationItem2.Note = combinationItem.Note;
                    return;
                }
                // Built the same way as in the isQd branch, but typed with the qdll code and the
                // name from qdllLocateTypeNameByTypeCode.
                quantitiesCombinationItem2 = new QuantitiesCombinationItem(this.DeQuantitiesCombination);
                quantitiesCombinationItem2.TypeCode = typeCode;
                quantitiesCombinationItem2.TypeName = ComponentTypeCodeLocator.qdllLocateTypeNameByTypeCode(typeCode);
                quantitiesCombinationItem2.Code = combinationItem.Code;
                quantitiesCombinationItem2.Name = combinationItem.Name;
                quantitiesCombinationItem2.Note = combinationItem.Note;
                quantitiesCombinationItem2.Unit = "";
                this.DeQuantitiesCombination.AddItem(quantitiesCombinationItem2);
                #endregion
            }
        }

        public void ModifyBasicConversionItem(ComponentType type, BasicConversionItem item)
        {
            // A null item is rejected before its Code is read by the checks below.
            if (item == null)
            {
                throw new NullReferenceException("无关联的基本换算项");
            }
            // Checked over all basic conversion items, deleted ones included, leaving out item
            // itself by reference.
            if (this.BasicConversion.Items.Values.SelectMany(l => l).Where((BasicConversionItem i) => i.Code == item.Code && !object.ReferenceEquals(i, item)).ToList<BasicConversionItem>().Count > 0)
            {
                throw new ApplicationException("该编码已存在");
            }
            // After the uniqueness check, the only item that can still match this code is item
            // itself. So a match means item is already in the list and its fields are written back
            // onto it; no match means a new item is built from item and added.
            BasicConversionItem basicConversionItem = this.BasicConversion.Items.Values.SelectMany(l => l).Where(delegate (BasicConversionItem i)
            {
                return i.Code == item.Code;
            }).ToList<BasicConversionItem>().FirstOrDefault<BasicConversionItem>();
            if (basicConversionItem != null)
            {
                basicConversionItem.Code = item.Code;
                basicConversionItem.Title = item.Title;
                basicConversionItem.ConversionValue = item.ConversionValue;
                basicConversionItem.Unit = item.Unit;
                basicConversionItem.Note = item.Note;
                basicConversionItem.Remark = item.Remark;
                return;
            }
            // The new item is parented to BasicConversion and copies the same six fields as the
            // update branch: Code, Title, ConversionValue, Unit, Note and Remark.
            basicConversionItem = new BasicConversionItem(this.BasicConversion);
            basicConversionItem.Code = item.Code;
            basicConversionItem.Title = item.Title;
            basicConversionItem.ConversionValue = item.ConversionValue;
            basicConversionItem.Unit = item.Unit;
            basicConversionItem.Note = item.Note;
            basicConversionItem.Remark = item.Remark;
            this.BasicConversion.AddItem(basicConversionItem);
        }

        public void Clear()
        {
            // The quota items and the basic conversions are emptied; the bill items are left as they are.
            DeQuantitiesCombination.Clear();
            BasicConversion.Clear();
        }

        public void ClearOutputItems()
        {
            // Only the quantity combination's output items go; basic conversion items are left as
            // they are.
            DeQuantitiesCombination.ClearOutputItems();
        }

        /// <summary>
        /// Returns false when no item carries uid and true after flagging it. The three reference
        /// checks run before the lookup, so a uid that is still referenced throws even when no
        /// basic conversion item has that UID.
        /// </summary>
        public bool DeleteBasicConversionItem(ComponentType type,string uid)
        {
            // Refuses deletion while a live basic conversion item of this component type carries uid
            // as its ConversionUID. A null type widens the check to all types.
            if (this.GetAllBasicConversionItems(type, null).Where(i => i.ConversionUID == uid).ToList().Count > 0)
            {
                throw new ApplicationException("该项已有关联，不能删除");
            }
            // Scans live quantity combination items that are AttributeValueItemAssemble; other
            // item kinds are dropped by OfType.
            foreach (AttributeValueItemAssemble current in 
            (from i in this.DeQuantitiesCombination.Items.Values.SelectMany(l => l)
             where !i.Deleted
             select i).ToList().OfType<AttributeValueItemAssemble>().ToList())
            {
                // Any child whose LabourHourUID equals uid blocks the deletion.
                if (current.AttrChildren.Where((QuantitiesCombinationItem i) => i.LabourHourUID == uid).ToList<QuantitiesCombinationItem>().Count > 0)
                {
                    throw new ApplicationException("该项已有关联，不能删除");
                }
            }
            // Scans every live basic conversion item. One of its live details whose LinkedUID is
            // uid under the BasicConversionUID key blocks the deletion.
            foreach (BasicConversionItem current2 in 
            (from i in this.BasicConversion.Items.Values.SelectMany(l => l)
             where !i.Deleted
             select i).ToList())
            {
                if ((from i in current2.Details
                     where !i.Deleted
                     select i).ToList().Where(i => i.LinkedUID == uid && i.LinkKey == BasicConversionDetailKey.BasicConversionUID).ToList().Count > 0)
                {
                    throw new ApplicationException("该项已有关联，不能删除");
                }
            }
            // The lookup covers all items, deleted ones included. An already deleted uid is
            // therefore found again, flagged again and reported as true.
            BasicConversionItem deletedItem = this.BasicConversion.Items.Values.SelectMany(l => l).FirstOrDefault(i => i.UID == uid);
            if (deletedItem == null)
            {
                return false;
            }
            // Soft delete only. The item stays in its group, and the filters elsewhere that skip
            // Deleted items stop seeing it.
            deletedItem.Deleted = true;
            return true;
        }

        /// <summary>
        /// code is a rule code and isQd picks the qtll or qdll type code, as in
        /// ModifyQuantitiesCombinationItem. Deletion is a soft flag and returns true once no live
        /// rule refers to the code.
        /// </summary>
        public bool DeleteAttrCombineItem(ComponentType type,string code,bool isQd)
        {
            if (isQd)
            {
                IList<QuantitiesCombinationItem> list1 = this.DeQuantitiesCombination.Items.Values.SelectMany(l => l).Where(item =>
                {
                    return !item.Deleted && item.IsValid;
                }).ToList();
                string typeCode = ComponentTypeCodeLocator.qtllLocateByComponentGuid(type); //通过构件属性locateByComponent确定这个工程量的类型
                // As in ModifyQuantitiesCombinationItem, the concatenation makes this the first
                // live item with this code of any TypeCode. The type-filtered tail cannot change
                // the result.
                QuantitiesCombinationItem quantitiesCombinationItem1 = this.DeQuantitiesCombination.Items.Values.SelectMany(l => l).Where(item =>
                {
                    return !item.Deleted && item.IsValid;
                }).Concat(
                    list1.Where(i =>
                    {
                        return i.TypeCode == typeCode;
                    }).ToList()
                    ).ToList().FirstOrDefault((QuantitiesCombinationItem i) =>
                    {
                        return i.Code == code;
                    });
                // The target is flagged before the reference scan. That scan reads only live
                // items, so the target's own ExprString is not counted as a reference to itself.
                if (quantitiesCombinationItem1 != null)
                    quantitiesCombinationItem1.Deleted = true;
                IList<QuantitiesCombinationItem> list2 = this.DeQuantitiesCombination.Items.Values.SelectMany(l => l).Where(item =>
                {
                    return !item.Deleted && item.IsValid;
                }).ToList();
                string scanTypeCode = ComponentTypeCodeLocator.qtllLocateByComponentGuid(type);
                // Collects the live items whose expression refers to code. Items whose TypeCode
                // equals scanTypeCode appear twice, because the type-filtered list is appended to
                // the full live list. The count in the message is taken from this combined list.
                IList<QuantitiesCombinationItem> list3 = this.DeQuantitiesCombination.Items.Values.SelectMany(l => l).Where(item =>
                {
                    return !item.Deleted && item.IsValid;
                }).Concat(
                list2.Where(i => i.TypeCode == scanTypeCode).ToList()
                ).ToList().Where(delegate (QuantitiesCombinationItem i)
                {
                    AttributeValueItemAssemble assemble = i as AttributeValueItemAssemble;
                    // A reference is any expression text containing code as a substring. Code "A1" is
                    // therefore also found inside "A12".
                    return assemble != null && assemble.ExprString != null && assemble.ExprString.IndexOf(code) > -1;
                }).ToList();
                // The loop body runs at most once. On the first referring item it clears the
                // target's Deleted flag again and throws, naming that item's Code and Name.
                foreach (QuantitiesCombinationItem current in list3)
                {
                    if (quantitiesCombinationItem1 != null)
                        quantitiesCombinationItem1.Deleted = false;
                    throw new ApplicationException(string.Concat(new object[]
                    {
                        "有",
                        list3.Count<QuantitiesCombinationItem>(),
                        "套规则关联，不能删除，优先删除：",
                        current.Code,
                        " ",
                        current.Name
                    }));
                }
                // Also reached when no live item had this code, so true does not by itself mean
                // that an item was flagged.
                return true;
            }
            // isQd false: the same steps as above, but the type code comes from the qdll lookup.
            IList<QuantitiesCombinationItem> list4 = this.DeQuantitiesCombination.Items.Values.SelectMany(l => l).Where(item =>
            {
                return !item.Deleted && item.IsValid;
            }).ToList();
            string qdllTypeCode = ComponentTypeCodeLocator.qdllLocateByComponentGuid(type);
            QuantitiesCombinationItem quantitiesCombinationItem2 = this.DeQuantitiesCombination.Items.Values.SelectMany(l => l).Where(item =>
            {
                return !item.Deleted && item.IsValid;
            }).Concat(
                list4.Where(i => i.TypeCode == qdllTypeCode)
                ).ToList().FirstOrDefault((QuantitiesCombinationItem i) =>
                {
                    return i.Code == code;
                });
            // Flagged before the scan below for the same reason as in the isQd branch: the target
            // must not count as a reference to itself.
            if (quantitiesCombinationItem2 != null)
                quantitiesCombinationItem2.Deleted = true;
            IList<QuantitiesCombinationItem> list5 = this.DeQuantitiesCombination.Items.Values.SelectMany(l => l).Where(item =>
            {
                return !item.Deleted && item.IsValid;
            }).ToList();
            string qdllScanTypeCode = ComponentTypeCodeLocator.qdllLocateByComponentGuid(type);
            IList<QuantitiesCombinationItem> list6 = this.DeQuantitiesCombination.Items.Values.SelectMany(l => l).Where(item =>
            {
                return !item.Deleted && item.IsValid;
            }).Concat(
                list5.Where(i => i.TypeCode == qdllScanTypeCode)
                ).ToList().Where(delegate (QuantitiesCombinationItem i)
                {
                    AttributeValueItemAssemble assemble = i as AttributeValueItemAssemble;
                    // Same substring test as in the isQd branch, so code "A1" also matches inside
                    // "A12".
                    return assemble != null && assemble.ExprString != null && assemble.ExprString.IndexOf(code) > -1;
                }).ToList();
            // The soft delete is undone before throwing, so a refused deletion leaves the item
            // live and unchanged.
            foreach (QuantitiesCombinationItem current2 in list6)
            {
                if (quantitiesCombinationItem2 != null)
                    quantitiesCombinationItem2.Deleted = false;
                throw new ApplicationException(string.Concat(new object[]
                {
                    "有",
                    list6.Count<QuantitiesCombinationItem>(),
                    "套规则关联，不能删除，优先删除：",
                    current2.Code,
                    " ",
                    current2.Name
                }));
            }
            // True when no live item refers to code, whether or not an item with that code was
            // found and flagged.
            return true;
        }
    }
}
