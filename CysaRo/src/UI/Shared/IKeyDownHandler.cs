/*
 * Lets an object handle Windows Forms key-down arguments passed to it.
 */
using System.Windows.Forms;

namespace Obsaro.UI.Shared
{
    public interface IKeyDownHandler
    {
        void HandleKeyDown(KeyEventArgs e);
    }
}
