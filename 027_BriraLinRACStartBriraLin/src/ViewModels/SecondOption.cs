/*
 * Describes a selectable wait time in seconds with a readable label, and keeps a shared default
 * list of 5, 10 and 15 second choices that the static constructor builds once.
 */
#region Usings
using System.Collections.Generic;
#endregion

namespace BriraLin.RAC.StartBriraLin.ViewModels
{
    public class SecondOption
    {
        /// <summary>
        /// Public, static and settable, so every caller shares this one list, and any change to it
        /// is seen everywhere.
        /// </summary>
        public static IList<SecondOption> DefaultSecondOptions;

        static SecondOption()
        {
            DefaultSecondOptions = new List<SecondOption>()
            {
                new SecondOption(5),
                new SecondOption(10),
                new SecondOption(15)
            };
        }

        public SecondOption() { }

        public SecondOption(int second)
        {
            Second = second;
        }

        public int Second { get; set; }

        public string DisplayName
        {
            get
            {
                // For example, Second 10 yields "10 seconds".
                return string.Format("{0} seconds", Second);
            }
        }
    }
}
