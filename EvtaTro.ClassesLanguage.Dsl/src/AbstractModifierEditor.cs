/*
 * Supplies a drop-down property editor. The property grid is told to use a drop-down, and
 * EditValue fills a ListBox with the strings a subclass returns from GetStringCollection. It
 * preselects the current value and hands the list to the Windows Forms editor service. A click in
 * the list closes the drop-down so that EditValue can return the selected entry. The editor
 * service is kept in a field because the click handler needs it to close the drop-down.
 */
namespace EvtaTro.ClassesLanguage
{
	using System;
	using System.Drawing.Design;
	using System.Windows.Forms;
	using System.Windows.Forms.Design;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Diagrams.Design;

	/// <summary>
	/// Serves as the base class for the editors used for the domain properties of type ClassesLanguage.AccessModifer and ClassesLanguage.ClassType.
    /// Provides the generic drop down editor behavior for the classes derived from it.
	/// </summary>
    public abstract class AbstractModifierEditor: UITypeEditor
    {
        
        	/// <summary>
		/// Inherited from System.Drawing.Design.UITypeEditor.
		/// </summary>
		public override UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.DropDown;
		}
        
       
        /// <summary>
        /// Field.
        /// </summary>
        private IWindowsFormsEditorService wfes = null;
        
        /// <summary>
        /// Inherited from System.Drawing.Design.UITypeEditor.
        /// </summary>
        public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            string[] stringCollection = GetStringCollection();            
            
            // Define a ListBox
            ListBox listBox = new ListBox();
            
            // Set the style
            listBox.Font           = new System.Drawing.Font("Courier New", 10);
            // Gives the list one font height per entry; for example, five strings make it five
            // font heights tall. The list therefore grows with the array from GetStringCollection.
            listBox.Height         = stringCollection.Length * listBox.Font.Height;
            listBox.BorderStyle    = BorderStyle.None;
            
            // Fill in the items in the ListBox
            listBox.Items.AddRange(stringCollection);
            
            // Register a callback for end user selection.
            listBox.Click += new EventHandler(listBox_Click);
            
            // Set default selected item.
            listBox.SelectedItem = value;
            
            // Show the ListBox in a DropDown Control.
            wfes = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
            // DropDownControl blocks until the drop-down closes, either through the click handler
            // or by losing focus, so the next line reads the final selection.
            wfes.DropDownControl(listBox);
            
            // Returns the entry the user clicked; if nothing was clicked, the item preselected
            // from value comes back.
            object selectedItem = listBox.SelectedItem;
            System.Drawing.Font listFont = listBox.Font;
            listBox.Dispose();
            listFont.Dispose();
            return selectedItem;
        }
        
        /// <summary>
        /// Callback for the end user selection 
        /// </summary>
        private void listBox_Click(object sender, EventArgs args)
        {
            // Close the ListBox
            wfes.CloseDropDown();
        }

        /// <summary>
        /// Subclasses return the choices in display order; the array length also sets the list
        /// height.
        /// </summary>
        protected abstract string[] GetStringCollection();
    }
}
