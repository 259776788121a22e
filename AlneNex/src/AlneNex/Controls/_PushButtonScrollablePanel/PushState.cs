/*
 * Button states carry fixed integer values, and no member uses the value 2.
 */
using System.Windows.Forms;

namespace AlneNex.Controls._PushButtonScrollablePanel
{
    public enum PushState : int
    {
        Default = 0,
        Disabled = 1,
        Normal = 3,
        Pushed = 4
    }
}
