/*
 * Declares a view contract that extends IView with a way to add extra controls.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace NexusUeDesktop.view
{
    public interface IViewTitled : IView
    {
        /// <summary>
        /// 添加其他控件
        /// </summary>
        /// <param name="controls"></param>
        void AddControls(List<Control> controls);
    }
}
