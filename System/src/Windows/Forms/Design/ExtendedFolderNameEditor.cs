namespace System.Windows.Forms.Design
{
    using System;
    using System.ComponentModel;
    using System.Drawing.Design;
    using System.Windows.Forms;
    using ToolboxItemCollection = System.Drawing.Design.ToolboxItemCollection;

    /// <summary> 
    /// Provides a UITypeEditor that lets the user pick a folder.
    /// </summary>
    public class ExtendedFolderNameEditor : UITypeEditor
    {
        /// <summary>
        /// Edits the specified object's value using the editor style indicated by GetEditStyle.
        /// </summary>
        /// <param name="context">An System.ComponentModel.ITypeDescriptorContext that can be used to gain additional context information.</param>
        /// <param name="provider">An System.IServiceProvider that this editor can use to obtain services.</param>
        /// <param name="value">The object to edit.</param>
        /// <returns>The new value of the object. If the value of the object hasn't changed, this should return the same object it was passed.</returns>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            this.InitializeDialog(dialog, context, provider, value);
            // Cancelling keeps the old value. Because of the as cast, a value that is not a string
            // comes back as null in that case.
            string str = ((DialogResult.OK == dialog.ShowDialog()) ? dialog.SelectedPath : value) as string;
            // The designer is told of a change only when the old value was a string and the chosen
            // path differs from it by ordinal comparison.
            if ((context != null) && ((value is string)) && (str != (string)value))
            {
                context.OnComponentChanged();
            }
            return str;
        }

        /// <summary>
        /// Gets the editor style used by the EditValue method.
        /// </summary>
        /// <param name="context">An System.ComponentModel.ITypeDescriptorContext that can be used to gain additional context information.</param>
        /// <returns>A System.Drawing.Design.UITypeEditorEditStyle value that indicates the style of editor used by EditValue.</returns>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // Modal makes the property grid show a button that opens the folder dialog.
            return UITypeEditorEditStyle.Modal;
        }

        /// <summary>
        /// Sets the properties of the dialog
        /// </summary>
        /// <param name="dialog">The dialog to initialize.</param>
        /// <param name="context">The context of the edited property.</param>
        /// <param name="provider">The service provider.</param>
        /// <param name="value">The current value of the property.</param>
        public virtual void InitializeDialog(FolderBrowserDialog dialog, ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            if (dialog == null)
            {
                return;
            }
            if (context != null)
            {
                // The property's description becomes the text shown above the folder tree.
                dialog.Description = context.PropertyDescriptor.Description;
            }
            string str = value as string;
            if (str != null)
            {
                // Opens the dialog at the current folder when the value is a string.
                dialog.SelectedPath = str;
            }
        }
    }
}
