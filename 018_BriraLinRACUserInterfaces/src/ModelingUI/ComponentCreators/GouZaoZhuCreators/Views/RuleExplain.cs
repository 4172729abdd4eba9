/*
 * Shows, as wrapped read-only text in a fixed-width window, the rule that places constructional
 * columns by wall thickness; it keeps no state and takes no input.
 */
using System.Windows;
using System.Windows.Controls;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.GouZaoZhuCreators
{
    /// <summary>The explanation of the constructional-column layout rules.</summary>
    public class RuleExplain : Window
    {
        public RuleExplain()
        {
            Title = "构造柱布置规则";
            Width = 420;
            // Height follows the wrapped text, while the width stays fixed at 420.
            SizeToContent = SizeToContent.Height;
            // Centring needs the caller to set Owner before showing the window.
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            Content = new TextBlock
            {
                Margin = new Thickness(12),
                TextWrapping = TextWrapping.Wrap,
                Text = "每面墙按其厚度落入的第一条布置规则(墙厚范围, mm)布置构造柱: 墙的两端、与其他墙相交或相接处各一根, 门窗洞口范围内不布置; 柱的尺寸、编号、材质、马牙槎长度取自该规则。",
            };
        }
    }
}
