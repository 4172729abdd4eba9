/*
 * A text run piece: the inherited formatting plus its Text, which starts null.
 */
namespace BriraLin.RAC.UserInterfaces.Common.CommonWindows.TextObject
{
    public class RunObject : InlineObject
    {
        /// <summary>
        /// 文本内容
        /// </summary>
        public string Text { get; set; }

        public RunObject() : base()    
        {
        
        }
    }
}
