// Stand-in for Balloon.NET (not served by any registry): shows Caption and Content in a
// Windows Forms balloon tooltip at the control. Only the members that the add-in calls.
using System.Drawing;
using System.Windows.Forms;

namespace Balloon.NET
{
    public class BalloonHelp
    {
        public string Caption { get; set; }
        public string Content { get; set; }
        public bool ShowCloseButton { get; set; }
        public Icon Icon { get; set; }

        public void ShowBalloon(Control control)
        {
            ToolTip toolTip = new ToolTip();
            toolTip.IsBalloon = true;
            toolTip.ToolTipTitle = Caption;
            toolTip.ToolTipIcon = Icon == null ? ToolTipIcon.None : ToolTipIcon.Warning;
            toolTip.Show(Content, control, 0, control.Height, 5000);
        }
    }
}
