/*
 * Opens a modal code dialog for a method's text when it is edited in a property grid, titles the
 * dialog with the owning class and method name, and returns the dialog's code.
 */
namespace EvtaTro.ClassesLanguage
{
    #region "Namespaces"
    using System.ComponentModel;
    using System.Drawing.Design;
    using System.Windows.Forms;
    #endregion
    public class CodeEditor : UITypeEditor
    {
        #region "Methods"
        public override object EditValue(ITypeDescriptorContext context, System.IServiceProvider provider, object value)
        {
            // The object being edited must be a Method, or this cast throws.
            Method method = (Method)context.Instance;
            Class ownerClass = method.Class;
            // For example, class "Shape" and method "Area" give "Shape.Area"; without an owning
            // class the result is just "Area".
            string unitName = ((ownerClass != null) ? (ownerClass.Name + ".") : "")
                + method.Name;
            CodingForm form = new CodingForm(value as string);
            form.Text += (unitName.Length > 0) ? " : " + unitName : "";
            System.Windows.Forms.Design.IWindowsFormsEditorService edSvc =
                (System.Windows.Forms.Design.IWindowsFormsEditorService)provider.GetService
                    (typeof(System.Windows.Forms.Design.IWindowsFormsEditorService));
            edSvc.ShowDialog(form);
            string code = form.Code;
            form.Dispose();
            return code;
        }
        public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle
            (ITypeDescriptorContext context)
        {
            // Modal makes the property grid show an ellipsis button, and that button calls
            // EditValue.
            return System.Drawing.Design.UITypeEditorEditStyle.Modal;
        }
        #endregion
    }
}
