/*
 * Holds an ordered text list; XmlSerializer reads each LineBreak element as a LineBreakObject and
 * each Run element as a RunObject.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace BriraLin.RAC.UserInterfaces.Common.CommonWindows.TextObject
{
    public class TextConfig
    {
        /// <summary>
        /// 显示文本内容
        /// </summary>
        [XmlElement(Type = typeof(LineBreakObject), ElementName = "LineBreak")]
        [XmlElement(Type = typeof(RunObject), ElementName = "Run")]
        public List<InlineObject> TextList { get; set; }

    }
}
