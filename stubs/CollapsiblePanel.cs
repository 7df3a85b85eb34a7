// Stand-in for the FentaNia CollapsiblePanel control, which no package serves here. It is a
// container (not a Panel) whose Collapse property shrinks it to its 24-px header strip and gives
// back the height it had before when set to false. Only the members that src/ uses.
using System.Windows.Forms;

namespace FentaNia.CollapsiblePanel
{
    public class CollapsiblePanel : ContainerControl
    {
        private const int HeaderHeight = 24;
        private bool collapse;
        private int expandedHeight;

        public bool Collapse
        {
            get { return collapse; }
            set
            {
                if (value == collapse)
                {
                    return;
                }
                collapse = value;
                if (collapse)
                {
                    expandedHeight = Height;
                    Height = HeaderHeight;
                }
                else
                {
                    Height = expandedHeight;
                }
            }
        }
    }
}
