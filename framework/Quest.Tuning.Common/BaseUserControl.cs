using System.Drawing;
using DevExpress.XtraEditors;
using Quest.Tuning.Common.Business;

namespace Quest.Tuning.Common
{
    /// <summary>
    /// Base of a module screen. The start connects it to its controller through the two delegates:
    /// ExecuteInController (synchronous requests) and ExecuteInController_Dispatcher (queued requests).
    /// The controller calls back through ExecuteInUI.
    /// </summary>
    public class BaseUserControl : XtraUserControl, IUseCustomFont
    {
        protected readonly TMessageLocation FMessageLocation;

        public BaseUserControl(TMessageLocation aLocation)
        {
            FMessageLocation = aLocation;
        }

        public TExecuteInController ExecuteInController { get; set; }

        public TExecuteInController ExecuteInController_Dispatcher { get; set; }

        public virtual object ExecuteInUI(object aAction, object aObject)
        {
            return null;
        }

        public virtual void UseCustomFont(CustomFontUserType type, Font font)
        {
            Font = font;
        }
    }
}
