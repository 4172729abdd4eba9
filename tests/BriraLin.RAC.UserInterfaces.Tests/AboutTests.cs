using BriraLin.RAC.UserInterfaces.UI.AboutBriralin.ViewModels;
using Xunit;

namespace BriraLin.RAC.UserInterfaces.Tests
{
    /// <summary>
    /// What the about box shows, from the product's configs beside the add-in and the licence state (the view
    /// model itself holds a WPF image, which doesn't load here).
    /// </summary>
    public class AboutTests
    {
        [Fact]
        public void TheAboutBoxTellsTheProductFromItsConfigsAndThatItIsNotActivated()
        {
            var about = new AboutInfo();

            Assert.Equal("关于BriraLin RAC", about.Title);
            Assert.Equal("BriraLin RAC", about.ProductName);
            Assert.Equal("BriraLin", about.CopyrightBy);
            Assert.Equal("http://www.vendor.example", about.InternetUri);
            Assert.Equal("时间:2015-01-01  版本编码:v1.0.0.0", about.VersionNumber);
            Assert.Equal("状态：[未激活]", about.ActivateStatus);
        }
    }
}
