namespace BriraLin.RAC.Core.DB.Component.Instances
{
    public partial class ModelInstance
    {
        /// <summary>Where the instance comes from: its component define and its element's fields.</summary>
        public ComponentSource Source
        {
            get { return new ComponentSource(this); }
        }
    }

    /// <summary>The component define and element fields an instance comes from.</summary>
    public class ComponentSource
    {
        private readonly ModelInstance _instance;

        public ComponentSource(ModelInstance instance)
        {
            _instance = instance;
        }

        /// <summary>The code of the instance's component define (its name), else the instance's name.</summary>
        public string GetCombinedId()
        {
            return _instance.ComponentDef == null ? _instance.Name : _instance.ComponentDef.Code;
        }

        /// <summary>The element's construction fields, read from its parameters of those names (0 without).</summary>
        public ComponentPLFields GetComponentPLFields()
        {
            return new ComponentPLFields
            {
                WallType = (int)_instance.GetNamedNumber("WallType"),
                TipKonstr = (int)_instance.GetNamedNumber("TipKonstr"),
                NaznKodTpElementa = (int)_instance.GetNamedNumber("NaznKodTpElementa")
            };
        }
    }

    /// <summary>The construction fields of an element: wall type, construction type, element type purpose code.</summary>
    public class ComponentPLFields
    {
        public int WallType { get; set; }
        public int TipKonstr { get; set; }
        public int NaznKodTpElementa { get; set; }
    }
}
