using System.Windows.Forms;

namespace ToggleSwitchApp.Controls._ToggleSwitch
{
    /// <summary>
    /// Toggle State (On | Off)
    /// </summary>
    public enum ToggleState
    {
        /// <summary>
        /// Off is 0, so an unset ToggleState reads as Off.
        /// </summary>
        Off,
        On
    }
    
}
