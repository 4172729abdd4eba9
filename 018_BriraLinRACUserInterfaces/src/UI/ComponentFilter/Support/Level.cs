namespace BriraLin.RAC.Core.DB.Component.Levels
{
    /// <summary>
    /// A storey (楼层) the component filter groups the found components by, named as the component's
    /// level parameter reads.
    /// </summary>
    public class Level
    {
        public Level(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}
