/*
 * Plain data for a group number: name, color and description text, plus two flags marking it as
 * the default and as transient.
 */
namespace BriraLin.RAC.Core.DB.Component
{
    public class GroupNumber
    {
        private string name;
        /// <summary>
        /// Color is kept as free text; no format is checked here.
        /// </summary>
        private string color;
        private string description;
        /// <summary>
        /// Starts true, so every newly built group number counts as not yet kept by the project
        /// until a caller sets it false; IsDefault starts false.
        /// </summary>
        private bool isTransient = true;

        public string Name {
            get {
                return name;
            } set {
                name = value;
            }
        }

        public string Color
        {
            get
            {
                return color;
            }
            set
            {
                color = value;
            }
        }

        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                description = value;
            }
        }
   
        /// <summary>
        /// The default group number.
        /// </summary>
        public bool IsDefault { get; set; }

        /// <summary>
        /// A new group number the project does not keep yet.
        /// </summary>
        public bool IsTransient
        {
            get { return isTransient; }
            set { isTransient = value; }
        }
    }
}
