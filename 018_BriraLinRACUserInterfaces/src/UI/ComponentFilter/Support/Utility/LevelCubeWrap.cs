namespace BriraLin.RAC.UserInterfaces.Common.Utility
{
    /// <summary>
    /// The level cubes (the found components' price per level drawn in the view). This product draws
    /// none, so there are none to clear.
    /// </summary>
    public class LevelCubeWrap
    {
        public static readonly LevelCubeWrap Instance = new LevelCubeWrap();

        private LevelCubeWrap()
        {
        }

        public void ClearAll()
        {
        }
    }
}
