/*
 * Base for serialized inline text pieces, giving each piece a font weight and a colour name that
 * default to normal and "Black".
 */
using System.Xml.Serialization;
using System.Windows.Markup;
using System.Windows;

namespace BriraLin.RAC.UserInterfaces.Common.CommonWindows.TextObject
{
    public abstract class InlineObject
    {
        /// <summary>
        /// 字体加粗
        /// </summary>
        public FontWeight FontWeight { get; set; }
        /// <summary>
        /// 字体颜色
        /// </summary>
        public string Foreground { get; set; }	

        protected InlineObject() 
        {
            this.FontWeight = FontWeights.Normal;
            this.Foreground = "Black";
        }
    }
}
