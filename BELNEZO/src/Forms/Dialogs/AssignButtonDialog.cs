/*
 * Lets the user link a handset key to a keypad button by entering a symbol and a description and
 * picking a key. The caller sets assigningButton before the dialog loads; OnLoad fetches the
 * VirtualKeypadTool and Init fills the key list and fields from that button. Every field change
 * re-runs CheckState, which enables Assign only when all three values are present. After
 * AttachMessageEvents, a key pressed on the handset selects the matching key in the list. Assign
 * copies the entered values into the chosen Key and links that key and the button to each other.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using static BELNEZO.Communication.ComProxyNative;
using BELNEZO.Communication.Messages;
using BELNEZO.Forms.Pads;

namespace BELNEZO.Forms.Dialogs
{
	/// <summary>
	/// Форма приема нового задания клавиши
	/// </summary>
	public class AssignButtonDialog : Form
	{
		private UltraButton assignButton;
		private UltraButton cancelButton;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private Container components = null;
		private UltraTextEditor descriptionTextEditor;
		private HelpProvider helpProvider;
		private UltraComboEditor keyComboBox;
		public SysKeyEventMessage keyEventMessage;
        /// <summary>
		/// Назначаемая кнопка
		/// </summary>
		public UltraButton assigningButton;
        private VirtualKeypadTool virtualKeypadTool;
        private UltraTextEditor symbolTextEditor;
		#region Windows Form Designer generated code
 
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
 
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            Infragistics.Win.Misc.UltraLabel headerLabel;
            Infragistics.Win.Misc.UltraLabel symbolLabel;
            Infragistics.Win.Misc.UltraLabel descriptionLabel;
            Infragistics.Win.Misc.UltraLabel footerLabel;
            Infragistics.Win.Misc.UltraLabel keyLabel;
            System.Windows.Forms.PictureBox symbolPixturebox;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AssignButtonDialog));
            this.symbolTextEditor = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.descriptionTextEditor = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.keyComboBox = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.assignButton = new Infragistics.Win.Misc.UltraButton();
            this.cancelButton = new Infragistics.Win.Misc.UltraButton();
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            headerLabel = new Infragistics.Win.Misc.UltraLabel();
            symbolLabel = new Infragistics.Win.Misc.UltraLabel();
            descriptionLabel = new Infragistics.Win.Misc.UltraLabel();
            footerLabel = new Infragistics.Win.Misc.UltraLabel();
            keyLabel = new Infragistics.Win.Misc.UltraLabel();
            symbolPixturebox = new System.Windows.Forms.PictureBox();
            Infragistics.Win.Misc.UltraLabel dummyLabel = new Infragistics.Win.Misc.UltraLabel();
            ((System.ComponentModel.ISupportInitialize)(symbolPixturebox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.symbolTextEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.descriptionTextEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.keyComboBox)).BeginInit();
            this.SuspendLayout();
            // 
            // headerLabel
            // 
            headerLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            headerLabel.Location = new System.Drawing.Point(80, 15);
            headerLabel.Name = "headerLabel";
            headerLabel.Size = new System.Drawing.Size(195, 44);
            headerLabel.TabIndex = 5;
            headerLabel.Text = "To assign a new button please specify a symbol (short sign), description and a ha" +
                "ndset event to be linked";
            // 
            // symbolLabel
            // 
            symbolLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            symbolLabel.Location = new System.Drawing.Point(10, 75);
            symbolLabel.Name = "symbolLabel";
            symbolLabel.Size = new System.Drawing.Size(62, 17);
            symbolLabel.TabIndex = 7;
            symbolLabel.Text = "Symbol";
            // 
            // descriptionLabel
            // 
            descriptionLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            descriptionLabel.Location = new System.Drawing.Point(10, 110);
            descriptionLabel.Name = "descriptionLabel";
            descriptionLabel.Size = new System.Drawing.Size(62, 17);
            descriptionLabel.TabIndex = 8;
            descriptionLabel.Text = "Description";
            // 
            // footerLabel
            // 
            footerLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            footerLabel.Location = new System.Drawing.Point(80, 140);
            footerLabel.Name = "footerLabel";
            footerLabel.Size = new System.Drawing.Size(200, 41);
            footerLabel.TabIndex = 6;
            footerLabel.Text = "To link a handset event please select an appropriate one from the list below or " +
                "just press the required button";
            // 
            // keyLabel
            // 
            keyLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            keyLabel.Location = new System.Drawing.Point(10, 195);
            keyLabel.Name = "keyLabel";
            keyLabel.Size = new System.Drawing.Size(60, 19);
            keyLabel.TabIndex = 9;
            keyLabel.Text = "Phone Key";
            // 
            // symbolPixturebox
            // 
            symbolPixturebox.Image = ((System.Drawing.Image)(resources.GetObject("symbolPixturebox.Image")));
            symbolPixturebox.Location = new System.Drawing.Point(15, 10);
            symbolPixturebox.Name = "symbolPixturebox";
            symbolPixturebox.Size = new System.Drawing.Size(50, 50);
            symbolPixturebox.TabIndex = 10;
            symbolPixturebox.TabStop = false;
            // 
            // dummyLabel
            // 
            dummyLabel.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.Dotted2;
            dummyLabel.Location = new System.Drawing.Point(8, 220);
            dummyLabel.Name = "dummyLabel";
            dummyLabel.Size = new System.Drawing.Size(270, 2);
            dummyLabel.TabIndex = 10;
            // 
            // symbolTextEditor
            // 
            this.symbolTextEditor.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.helpProvider.SetHelpString(this.symbolTextEditor, "Specify a text to be displayed on the assigned button");
            this.symbolTextEditor.Location = new System.Drawing.Point(78, 70);
            this.symbolTextEditor.Name = "symbolTextEditor";
            this.helpProvider.SetShowHelp(this.symbolTextEditor, true);
            this.symbolTextEditor.Size = new System.Drawing.Size(200, 22);
            this.symbolTextEditor.TabIndex = 0;
            this.symbolTextEditor.ValueChanged += new System.EventHandler(this.symbolTB_ValueChanged);
            // 
            // descriptionTextEditor
            // 
            this.descriptionTextEditor.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.helpProvider.SetHelpString(this.descriptionTextEditor, "Specify a text to be shown in the button tool tip on Mouse over");
            this.descriptionTextEditor.Location = new System.Drawing.Point(78, 105);
            this.descriptionTextEditor.Name = "descriptionTextEditor";
            this.helpProvider.SetShowHelp(this.descriptionTextEditor, true);
            this.descriptionTextEditor.Size = new System.Drawing.Size(200, 22);
            this.descriptionTextEditor.TabIndex = 1;
            this.descriptionTextEditor.ValueChanged += new System.EventHandler(this.descriptionTB_ValueChanged);
            // 
            // keyComboBox
            // 
            this.keyComboBox.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.keyComboBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.helpProvider.SetHelpString(this.keyComboBox, "Select the key from the pre-defined list or press the required key on the handset" +
                    "");
            this.keyComboBox.Location = new System.Drawing.Point(78, 190);
            this.keyComboBox.Name = "keyComboBox";
            this.helpProvider.SetShowHelp(this.keyComboBox, true);
            this.keyComboBox.Size = new System.Drawing.Size(200, 22);
            this.keyComboBox.TabIndex = 2;
            this.keyComboBox.ValueChanged += new System.EventHandler(this.keyCbx_ValueChanged);
            // 
            // assignButton
            // 
            this.assignButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.assignButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.helpProvider.SetHelpString(this.assignButton, "Assignes a new button");
            this.assignButton.Location = new System.Drawing.Point(118, 230);
            this.assignButton.Name = "assignButton";
            this.helpProvider.SetShowHelp(this.assignButton, true);
            this.assignButton.Size = new System.Drawing.Size(75, 23);
            this.assignButton.TabIndex = 3;
            this.assignButton.Text = "Assign";
            this.assignButton.Click += new System.EventHandler(this.assignBtn_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.helpProvider.SetHelpString(this.cancelButton, "Cancels assigning");
            this.cancelButton.Location = new System.Drawing.Point(203, 230);
            this.cancelButton.Name = "cancelButton";
            this.helpProvider.SetShowHelp(this.cancelButton, true);
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 4;
            this.cancelButton.Text = "Cancel";
            // 
            // AssignButtonDialog
            // 
            this.AcceptButton = this.assignButton;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(289, 263);
            this.Controls.Add(dummyLabel);
            this.Controls.Add(symbolPixturebox);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.assignButton);
            this.Controls.Add(this.keyComboBox);
            this.Controls.Add(keyLabel);
            this.Controls.Add(footerLabel);
            this.Controls.Add(descriptionLabel);
            this.Controls.Add(this.descriptionTextEditor);
            this.Controls.Add(this.symbolTextEditor);
            this.Controls.Add(symbolLabel);
            this.Controls.Add(headerLabel);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AssignButtonDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Assign Button";
            ((System.ComponentModel.ISupportInitialize)(symbolPixturebox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.symbolTextEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.descriptionTextEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.keyComboBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
		}
		#endregion Windows Form Designer generated code
 
		public AssignButtonDialog()
		{
			InitializeComponent();
		}
 
		protected override void OnLoad(EventArgs e)
		{
		    // The tool must be fetched before Init, since Init and the key-press handler both read
		    // its keyPad.userKeys.
		    virtualKeypadTool = DeviceManager.ApplicationManager.Tools.GetTool<VirtualKeypadTool>();
		    Init();
			base.OnLoad (e);
		}
		/// <summary>
		/// Инициализация формы со значениями выбранной кнопки
		/// </summary>
		private void Init()
		{
			// With no button set, Init returns before filling the list or calling CheckState.
			if (assigningButton==null)
				return;
			// A null Tag means the button has no key yet, so only free keys are offered and the
			// fields start empty.
			if (assigningButton.Tag==null)
			{
			   keyComboBox.Items.Clear();
                foreach (Key key in virtualKeypadTool.keyPad.userKeys.Values)
                {
					if (!key.isAssigned)
						keyComboBox.Items.Add(key,key.keyName);
				}
				symbolTextEditor.Text = string.Empty;
				descriptionTextEditor.Text = string.Empty;
				keyComboBox.SelectedIndex = -1;
			}
			else
			{
				Key assigningKey = (Key) assigningButton.Tag;
				keyComboBox.Items.Clear();
				foreach (Key key in virtualKeypadTool.keyPad.userKeys.Values)
				{
					// When editing, the button's own key stays selectable even though it is marked
					// assigned. For example, if the button holds key code 5, key 5 is listed
					// alongside the free keys.
					if (!key.isAssigned ||(assigningKey.isAssigned && key.keyCode==assigningKey.keyCode))
						keyComboBox.Items.Add(key,key.keyName);
				}
				symbolTextEditor.Text = assigningKey.keyText;
				descriptionTextEditor.Text = assigningKey.keyDescription;
				keyComboBox.Value = assigningKey;
			}
			CheckState();
		}
		/// <summary>
		/// Проверка состояния имеющихся данных 
		/// </summary>
		private void CheckState()
		{
			// keyComboBox.Text is empty while nothing is selected (SelectedIndex -1), so Assign
			// stays disabled until a key is chosen.
			if (string.IsNullOrEmpty(descriptionTextEditor.Text)||
				string.IsNullOrEmpty(keyComboBox.Text)||
				string.IsNullOrEmpty(symbolTextEditor.Text))
				assignButton.Enabled = false;
			else
                assignButton.Enabled = true;
		}
		/// <summary>
		/// Подписка на событие сообщения хэндсета о нажатии клавиши
		/// </summary>
		/// <param name="message">Сообщение</param>
		public void AttachMessageEvents(SysKeyEventMessage message)
		{
			if (message == null)
				return;
			// The message is stored so that DetachMessageEvents can later unsubscribe the same
			// handler from the same object.
			keyEventMessage = message;
			keyEventMessage.MessageChanged += OnKeyEventMessageChanged;
		}
		/// <summary>
		/// Отписка от события сообщения хэндсета о нажатии клавиши
		/// </summary>
		/// <param name="message">Сообщение</param>
		public void DetachMessageEvents(SysKeyEventMessage message)
		{
			// Detaching uses the stored message and does nothing if none was attached. Clearing
			// the field lets a later attach start fresh.
			if (keyEventMessage == null)
				return;
			keyEventMessage.MessageChanged -= OnKeyEventMessageChanged;
			keyEventMessage = null;
		}
		/// <summary>
		/// Проверка состояния при изменении текста задания
		/// </summary>
		/// <param name="sender">Инициатор события</param>
		/// <param name="e">Параметры события</param>
		private void symbolTB_ValueChanged(object sender, EventArgs e)
		{
			CheckState();
		}
		/// <summary>
		/// Проверка состояния при изменении текста описания
		/// </summary>
		/// <param name="sender">Инициатор события</param>
		/// <param name="e">Параметры события</param>
		private void descriptionTB_ValueChanged(object sender, EventArgs e)
		{
            CheckState();
		}
		/// <summary>
		/// Проверка состояния при изменении выбранного задания хэндсета
		/// </summary>
		/// <param name="sender">Инициатор события</param>
		/// <param name="e">Параметры события</param>
		private void keyCbx_ValueChanged(object sender, EventArgs e)
		{
            CheckState();
		}
		/// <summary>
		/// Получение сообщения о нажатии клавиши хэндсета
		/// </summary>
		/// <param name="sender">Инициатор события</param>
		/// <param name="e">Параметры события</param>
		private void OnKeyEventMessageChanged(object sender, MessageEventArgs e)
		{
			// Key presses that arrive while the dialog is hidden are ignored.
			if (!Visible)
				return;
			if (e.Message == null)
				return;
			dcp_sys_event message;
			lock (this)
			{
				// The payload is read under a lock on the form and is cast to dcp_sys_event.
				message = (dcp_sys_event) e.Message.Message;
			}
		    Key key;
            // For a key code not in userKeys, TryGetValue leaves key null, so the selection is
            // unchanged.
            virtualKeypadTool.keyPad.userKeys.TryGetValue(message.key, out key);
			if (key != null)
				keyComboBox.Value = key;
		}
		/// <summary>
		/// Назначение задания кнопке
		/// </summary>
		/// <param name="sender">Инициатор события</param>
		/// <param name="e">Параметры события</param>
		private void assignBtn_Click(object sender, EventArgs e)
		{
			var key = (Key) keyComboBox.Value;
			var previousKey = assigningButton.Tag as Key;
			// Moving the button to a different key releases the old one, so Init lists it as free
			// next time. With the same key code, the old key is simply updated.
			if (previousKey != null && previousKey.keyCode != key.keyCode)
			{
				previousKey.isAssigned = false;
				previousKey.button = null;
			}
			key.isAssigned = true;
			key.keyDescription = descriptionTextEditor.Text;
			// keyName takes the combo's display text, which is the selected item's keyName.
			key.keyName = keyComboBox.Text;
			key.keyText = symbolTextEditor.Text;
            virtualKeypadTool.SetToolTip(assigningButton,key.toolTip,key.keyDescription,true);
		    assigningButton.Tag = key;
			assigningButton.Text = key.keyText;
			// Together with the Tag set above, this makes the link two-way: from the button to the
			// key and from the key back to the button.
			key.button = assigningButton;
		}
		/// <summary>
		/// Установка помощи для формы
		/// </summary>
		/// <param name="control">The control.</param>
		/// <param name="helpNavigator">The help navigator.</param>
		/// <param name="helpKeyword">The help keyword.</param>
		private void InstallHelp(Control control, HelpNavigator helpNavigator, string helpKeyword)
		{
			// Controls with a help string get the navigator and keyword; others have help turned
			// off. The same is then applied recursively to all child controls.
			string helpString = helpProvider.GetHelpString(control);
			if (!String.IsNullOrEmpty(helpString))
			{
				helpProvider.SetHelpNavigator(control, helpNavigator);
				helpProvider.SetHelpKeyword(control, helpKeyword);
				helpProvider.SetShowHelp(control, true);
			}
			else
			{
				helpProvider.SetShowHelp(control, false);
			}
			foreach (Control child in control.Controls)
			{
				InstallHelp(child, helpNavigator, helpKeyword);
			}
		}
	}
}
