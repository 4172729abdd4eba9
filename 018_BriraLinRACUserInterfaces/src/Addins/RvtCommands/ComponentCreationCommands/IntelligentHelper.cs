/*
 * Static helpers for Revit families: finding a loaded Family by name, loading one from disk in its
 * own transaction when it is absent, listing a family's FamilySymbols, and filtering a wall's
 * instances by family name. GetOrLoadFamily checks IsExistFamily before loading and again after
 * the commit. The name it checks is the file name without its extension, so a load counts as
 * successful only when the loaded family carries that name. Symbol lookups go through GetFamily.
 * IsNeedRemove decides whether instances intersect from the first result of
 * IFamilyInstance.Contains.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.Core.FailuresPreprocessor;
using BriraLin.RvtWrapper;
using BriraLin.RvtWrapper.Core;
using BriraLin.RvtWrapper.Core.DB;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands
{
    public class IntelligentHelper
    {
        /// <summary>
        /// 判断指定的族是否被包含在文档里了
        /// </summary>
        /// <param name="document"></param>
        /// <param name="familyName">族名</param>
        /// <returns></returns>
        public static bool IsExistFamily(Document document, string familyName)
        {
            var family = GetFamily(document, familyName);
            // A family found by name counts only if the document also resolves its Id back to an
            // element.
            return family != null && document.GetElement(family.Id) != null;
        }

        private static Family GetFamily(Document document, string familyName)
        {
            // Takes the first Family whose Name matches exactly, in the order FindElementsOfType
            // yields them, and returns null when none does.
            return Helper.FindElementsOfType<Family>(document)
                .FirstOrDefault(i => i.Name == familyName);
        }

        /// <summary>
        /// 如果指定的族文件（Family）不存在，那么就从磁盘上加载指定的文件。
        /// </summary>
        /// <param name="document"></param>
        /// <param name="familyPath"></param>
        /// <returns>true：成功，false:异常（例如文件格式非法）</returns>
        public static bool GetOrLoadFamily(Document document, string familyPath)
        {
            // Starts true, so when the family is already present the method returns true without
            // loading anything.
            bool isLoadSuccessful = true;
            try
            {
                // The family name is taken from the file name, without folder or extension.
                var familyName = System.IO.Path.GetFileNameWithoutExtension(familyPath);
                if (!IsExistFamily(document, familyName))
                {
                    MyLogManager.GetCurrentClassLogger().Debug(
                        "即将开始加载族文件： {0}", familyPath);
                    // Document.LoadFamily needs an open transaction; the using block disposes it
                    // on every exit path, including the early return.
                    var trans = new Transaction(document,"LoadFamily");

                    using (trans)
                    {
                        var status = trans.Start();
                        if (status != TransactionStatus.Started)
                        {
                            MyLogManager.Warn("开启事务遇到错误！status:{0}, familyPath:{1}",
                            status, familyPath);
                            // This return gives false directly without going through the catch
                            // block.
                            return false;
                        }
                        else
                        {
                            // Failures raised during Commit go to MyFailuresPreprocessor, which
                            // may delete or resolve dimension-overlap messages and let the commit
                            // proceed.
                            FailureHandlingOptions failureOptions =
                                trans.GetFailureHandlingOptions();
                            failureOptions.SetFailuresPreprocessor(
                                new MyFailuresPreprocessor());
                            trans.SetFailureHandlingOptions(failureOptions);

                            // The bool from LoadFamily is ignored; success is judged only by the
                            // name check after the transaction.
                            document.LoadFamily(familyPath);
                            status = trans.Commit();
                            if (status == TransactionStatus.Committed)
                            {
                                MyLogManager.GetCurrentClassLogger().Debug(
                                        "已经加载族文件： {0}", familyPath);
                            }
                            else
                            {
                                // A commit that does not reach Committed is only logged here; the
                                // result still comes from the re-check below.
                                MyLogManager.GetCurrentClassLogger().Debug(
                                        "失败：加载族文件 {0}! status:{1}", familyPath, status);
                            }
                        }
                    }

                    // For a path ending in "Door.rfa" the name checked is "Door"; if the loaded
                    // family has a different name, this returns false even after a committed
                    // transaction.
                    if (!IsExistFamily(document, familyName))
                        return false;
                }
            }
            catch (Exception e)
            {
                // Any exception, such as an unreadable or invalid file, is logged and turned into
                // a false result.
                MyLogManager.GetCurrentClassLogger().Error("加载族文件出现异常！", e);
                isLoadSuccessful = false;
            }
            return isLoadSuccessful;
        }

        /// <summary>
        /// 获取指定族（Family）里的所有型（FamilySymbol）
        /// </summary>
        /// <param name="document"></param>
        /// <param name="familyName">族名</param>
        /// <returns></returns>
        public static IList<FamilySymbol> GetAllFamilySymbols
            (Document document, string familyName)
        {
            // The caller always gets a list, never null: it is empty when no family has that name.
            var familySymbolList = new List<FamilySymbol>();
            var family = GetFamily(document, familyName);
            if (family != null)
            {
                document.GetElement(family.Id);
                var fsIds = family.GetFamilySymbolIds();
                foreach (var fsId in fsIds)
                {
                    // Ids that do not resolve to a FamilySymbol are skipped.
                    var fs = document.GetElement(fsId) as FamilySymbol;
                    if (fs != null)
                    {
                        familySymbolList.Add(fs);
                    }
                }
                return familySymbolList;
            }
            return familySymbolList;
        }

        public static IList<FamilySymbol> GetDynamicAllFamilySymbols(
            Document document, string familyName)
        {
            // Unlike GetAllFamilySymbols, this scans every FamilySymbol in the document and keeps
            // those whose owning family has the given name, so symbols from each same-named family
            // are included.
            return Helper.FindElementsOfType<FamilySymbol>(document)
                .Where(i => i.Family.Name == familyName).ToList();
        }

        /// <summary>
        /// 获取族文件中指定的型。
        /// </summary>
        /// <param name="document"></param>
        /// <param name="familyName">族名</param>
        /// <param name="typeName">型名</param>
        /// <returns></returns>
        public static FamilySymbol GetOrCreateFamilySymbol
            (Document document, string familyName, string typeName)
        {
            // Returns the first symbol whose Name equals typeName, or null when the family or the
            // type is missing; nothing is created here.
            var fs = GetAllFamilySymbols(document, familyName).
                FirstOrDefault(x => x.Name == typeName);
            return fs;
        }

        public static IList<IFamilyInstance> GetAllInstancesInWall
            (IWall wall, string familyName)
        {
            var collector = wall.GetFamilyInstances();

            var result = new List<IFamilyInstance>();
            // Matches on the instance's family name only, and returns a new list on each call.
            result.AddRange(collector.Where(x => x.Family.Name == familyName));

            return result;
        }

        /// <summary>
        /// 判断是否需要移除
        /// 若干个构件之间是包含的，只保留最大的那一个。
        /// 构件组中，只要有两个构件有任务交集，那么返回true。
        /// </summary>
        /// <param name="maxSizeInst"></param>
        /// <param name="checkingList"></param>
        /// <param name="tolerance">实际值肯定不是0，比如0.0000005就不相交了。
        /// 因此这里可以让误差大一些。</param>
        public static bool IsNeedRemove(IFamilyInstance maxSizeInst,
             IEnumerable<IFamilyInstance> checkingList, double tolerance = 0.1)
        {
            var result = maxSizeInst.Contains(checkingList);

            // Only the first entry produced by Contains is examined.
            var maxPair = result.FirstOrDefault();

            if (maxPair != null)
            {
                var maxResult = maxPair.Value;

                // A first-pair area within 0.001 of zero counts as touching rather than
                // overlapping: an area of 0.0005 gives false, while 0.5 gives true.
                var isTooSmall = maxResult.Area.IsAlmostEqualTo(0,0.001);

                if (isTooSmall)
                {
                    return false;
                }

                return true;
            }

            // No result from Contains means no intersection, so the answer is false.
            return false;
        }
    }
}
