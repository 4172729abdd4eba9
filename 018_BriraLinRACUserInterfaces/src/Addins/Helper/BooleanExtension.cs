/*
 * Declares an empty static class in the helper namespace, with no members.
 */
using System.Windows;

namespace BriraLin.RAC.UserInterfaces.Addins.Helper
{
    static class BooleanExtension
    {
    }
}
