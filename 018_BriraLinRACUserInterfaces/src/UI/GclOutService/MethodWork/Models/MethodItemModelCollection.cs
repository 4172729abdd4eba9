/*
 * Holds method item models grouped under a group number, through a base class with two concrete
 * collections. The second collection adds an added-item counter, a feature description and
 * GetNumberText, which turns the counter into a letter label for the grid.
 */
using System.Collections.Generic;

namespace BriraLin.RAC.UserInterfaces.UI.GclOutService.MethodWork.Models
{
    /// <summary>
    /// 工法构件模型集合基类
    /// </summary>
    public abstract class MethodItemModelCollection
    {
        /// <summary>
        /// 工法构件模型集合
        /// </summary>
        public IList<MethodItemModel> MethodItems { get; set; }

        /// <summary>
        /// 构件编组号
        /// </summary>
        public string GroupNumber { get; set; }
    }

    /// <summary>
    /// 拆除工法构件模型集合 
    /// </summary>
    public class MethodItemDeModelCollection : MethodItemModelCollection
    {
    }

    /// <summary>
    /// 浇注工法构件模型集合
    /// </summary>
    public class MethodItemQdModelCollection : MethodItemModelCollection
    {
        /// <summary>
        /// 已增加的构件数量（浇注构件才有）
        /// </summary>
        public int AddedNumber { get; set; }

        /// <summary>
        /// 特征描述
        /// </summary>
        public string FeatureDescription { get; set; }

        /// <summary>
        /// 构造flexGrid构件编组序号
        /// </summary>
        /// <returns></returns>
        public string GetNumberText()
        {
            string numberText = "";
            if (AddedNumber < 26)
            {
                // 65 is the character code of 'A', so 0 gives "A" and 25 gives "Z".
                numberText = ((char)(AddedNumber + 65)).ToString();
            }

            else if (AddedNumber >= 26 && AddedNumber < 26 * 2)
            {
                // The second band adds an "A" prefix: 26 gives "AA" and 51 gives "AZ".
                numberText = "A" + ((char)(AddedNumber - 26 + 65)).ToString();
            }
            else
            {
                // 52 gives "BA" and 77 gives "BZ".
                numberText = "B" + ((char)(AddedNumber - 26 * 2 + 65)).ToString();
            }

            return numberText;
        }
    }
}
