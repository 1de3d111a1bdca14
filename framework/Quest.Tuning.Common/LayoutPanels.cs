using System.ComponentModel;
using System.Windows.Forms;

namespace Quest.Tuning.Common
{
    /// <summary>The program's table layout panel.</summary>
    public class BaseTableLayoutPanel : TableLayoutPanel
    {
    }

    /// <summary>The program's flow layout panel.</summary>
    public class VSFlowLayoutPanel : FlowLayoutPanel
    {
        public VSFlowLayoutPanel()
        {
        }

        public VSFlowLayoutPanel(IContainer container)
        {
            if (container != null)
                container.Add(this);
        }
    }
}
