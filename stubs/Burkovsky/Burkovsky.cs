// Stand-in for the Burkovsky.Controls component library (action lists for menus), which no
// registry serves. The program creates these components but calls none of their members.
using System.ComponentModel;

namespace Burkovsky.Controls
{
    public class Action : Component
    {
    }

    public class ActionListProviderBasic : Component
    {
    }
}
