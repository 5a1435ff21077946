/*
 * Holds two custom task panes as static fields, so other code can reach them through the class
 * name.
 */
namespace PriviNia
{
    partial class SelriVikCorrectMethod
    {
        public static Microsoft.Office.Tools.CustomTaskPane recorrectpane;
        public static Microsoft.Office.Tools.CustomTaskPane errortablepane;
    }
}
