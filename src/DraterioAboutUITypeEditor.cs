/*
 * Design-time editor. GetEditStyle returns Modal, so a property grid offers a "..." button.
 * EditValue shows a message box with the Resizer assembly's version and hands back the value it
 * was given, leaving the property unchanged.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Draterio.Windows.Forms
{
    //Editor of the About property: the "..." button shows the about box.
    public class DraterioAboutUITypeEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            MessageBox.Show("Resizer component, version " + typeof(Resizer).Assembly.GetName().Version, "Draterio! Resizer Control", MessageBoxButtons.OK, MessageBoxIcon.Information);
            return value;
        }
    }
}
