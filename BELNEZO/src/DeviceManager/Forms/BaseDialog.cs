using System;
using System.Windows.Forms;
using System.ComponentModel;

using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;

using BELNEZO.DeviceManager.Services;

namespace BELNEZO.DeviceManager.Forms
{
	/// <summary>
	/// BaseDialog.
	/// </summary>
	public class BaseDialog: Form
	{
        #region Help Constants
        private const string HELP_INDEX = "BaseDialog";
        #endregion


        #region Menu Items & Toolbar controls
        /// <summary>Help button.</summary>
        protected UltraButton ubHelp;
        /// <summary>Ok button.</summary>
        protected UltraButton ubOk;
        /// <summary>Cancel button.</summary>
        protected UltraButton ubCancel;
        #endregion


        #region Visual Controls

        /// <summary>Bottom border line.</summary>
        protected System.Windows.Forms.Label lBottom;

        /// <summary>A <see cref="System.Windows.Forms.HelpProvider"/> instance that is used in application.</summary>
		protected System.Windows.Forms.HelpProvider helpProvider;
        /// <summary>A <see cref="System.Windows.Forms.ErrorProvider"/> instance that is used in application.</summary>
        protected System.Windows.Forms.ErrorProvider errorProvider;

        /// <summary>Logo image.</summary>
        protected UltraPictureBox upbLogo;
        #endregion


        #region Designer generated code

        /// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseDialog));
            this.ubHelp = new Infragistics.Win.Misc.UltraButton();
            this.ubOk = new Infragistics.Win.Misc.UltraButton();
            this.ubCancel = new Infragistics.Win.Misc.UltraButton();
            this.lBottom = new System.Windows.Forms.Label();
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.upbLogo = new Infragistics.Win.UltraWinEditors.UltraPictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // ubHelp
            // 
            this.ubHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ubHelp.Location = new System.Drawing.Point(360, 383);
            this.ubHelp.Name = "ubHelp";
            this.ubHelp.Size = new System.Drawing.Size(72, 23);
            this.ubHelp.TabIndex = 2;
            this.ubHelp.Text = "&Help";
            this.ubHelp.Click += new System.EventHandler(this.ubHelp_Click);
            // 
            // ubOk
            // 
            this.ubOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ubOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ubOk.Location = new System.Drawing.Point(192, 383);
            this.ubOk.Name = "ubOk";
            this.ubOk.Size = new System.Drawing.Size(72, 23);
            this.ubOk.TabIndex = 0;
            this.ubOk.Text = "&OK";
            this.ubOk.Click += new System.EventHandler(this.ubOk_Click);
            // 
            // ubCancel
            // 
            this.ubCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ubCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ubCancel.Location = new System.Drawing.Point(276, 383);
            this.ubCancel.Name = "ubCancel";
            this.ubCancel.Size = new System.Drawing.Size(72, 23);
            this.ubCancel.TabIndex = 1;
            this.ubCancel.Text = "Cancel";
            this.ubCancel.Click += new System.EventHandler(this.ubCancel_Click);
            // 
            // lBottom
            // 
            this.lBottom.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lBottom.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lBottom.Location = new System.Drawing.Point(12, 377);
            this.lBottom.Name = "lBottom";
            this.lBottom.Size = new System.Drawing.Size(420, 2);
            this.lBottom.TabIndex = 3;
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // upbLogo
            // 
            this.upbLogo.BackColor = System.Drawing.Color.Transparent;
            this.upbLogo.BorderShadowColor = System.Drawing.Color.Empty;
            this.upbLogo.Location = new System.Drawing.Point(12, 12);
            this.upbLogo.Name = "upbLogo";
            this.upbLogo.Size = new System.Drawing.Size(48, 48);
            this.upbLogo.TabIndex = 4;
            // 
            // BaseDialog
            // 
            this.AcceptButton = this.ubOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.CancelButton = this.ubCancel;
            this.ClientSize = new System.Drawing.Size(444, 418);
            this.Controls.Add(this.upbLogo);
            this.Controls.Add(this.lBottom);
            this.Controls.Add(this.ubHelp);
            this.Controls.Add(this.ubOk);
            this.Controls.Add(this.ubCancel);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BaseDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Base Dialog";
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
        #region Constructor

        /// <summary>
		/// Hidden instance constructor.
		/// </summary>
		protected BaseDialog()
		{
			InitializeComponent();
            AdditionalInitialize();
		}

        #endregion



        #region Public and Protected Properties

        /// <summary>
        /// Help key word.
        /// </summary>
        protected virtual string HelpKeyWord 
        {
            get
            {
                // Derived dialogs override this to give their topic keyword. Both the Help button
                // and the help provider use it.
                return string.Empty;
            }
        }
        #endregion

        #region Private and Protected Methods

		private void AdditionalInitialize()
		{
		}

		/// <summary>
		/// Reset component state.
		/// </summary>
		protected virtual void ResetComponent()
		{
            UpdateComponentState();
		}

        /// <summary>
        /// Override it to load application settings.
        /// </summary>
        protected virtual void LoadSettings()
		{
		}

		/// <summary>
        /// Override it to save application settings.
		/// </summary>
        protected virtual void SaveSettings()
		{
		}

		/// <summary>
        /// Override it to provide the underlying data bindings.
		/// </summary>
        protected virtual void DoBindings()
		{
            // Overrides must call the base method, or this help provider setup is skipped.
            ApplicationManager.GetService<HelpService>().InitHelpProvider(this.helpProvider, this, HelpKeyWord, HelpNavigator.KeywordIndex);
		}

        /// <summary>
        /// Override it to free the underlying data bindings.
        /// </summary>
        protected virtual void DoUnBindings()
        {
            // This clears only the form's own bindings. Overrides that bind child controls must
            // clear those themselves.
            this.DataBindings.Clear();
        }

        /// <summary>
        /// Re-validate the form.
        /// </summary>
        /// <returns>
        /// True if form is vaid; otherwise false.
        /// </returns>
        protected virtual bool Revalidate()
        {
            // Old error marks are cleared first so that only the current failures show.
            // ValidateChildren returns false if any child's Validating handler cancels.
            this.errorProvider.Clear();
            return this.ValidateChildren();
        }

        /// <summary>
        /// Override this mwthod to provide just a plain validation
        /// without error messages.
        /// </summary>
        /// <returns>
        /// True if form is valid; otherwise false.
        /// </returns>
        protected virtual bool QuietValidate()
        {
            return true;
        }

		/// <summary>
		/// Update the component state.
		/// </summary>
		protected virtual void UpdateComponentState()
		{
			// OK stays disabled while QuietValidate returns false. The base version always returns
			// true.
			this.ubOk.Enabled = this.QuietValidate();
        }

        /// <summary>
        /// Override it to save changes to the underlying data source.
        /// </summary>
        protected virtual void ApplyChanges()
        {
        }

        /// <summary>
        /// Perform control validation using Reflection.
        /// </summary>
        /// <param name="control">
        /// Control that must be validated.
        /// </param>
        /// <returns>
        /// True if validation is successfull; otherwise false.
        /// </returns>
        protected bool PerformControlValidation(Control control)
        {
            bool result = false;

            Type type = control.GetType();
            if (type != null)
            {
                // The lookup uses the control's runtime type. Private methods that a base class of
                // that type declares are not found.
                System.Reflection.MethodInfo mi = type.GetMethod("PerformControlValidation",
                    System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                if (mi != null)
                {
                    // The method must take a single bool and return bool. True is always passed.
                    object[] parameters = new object[] { true };
                    result = (bool) mi.Invoke(control, parameters);
                }
            }
            // This stays false when the control has no such method.
            return result;
        }

        #endregion


        #region Overrides

        /// <summary>
        /// Called when the form is loaded.
        /// </summary>
        /// <param name="e"><see cref="EventArgs"/></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The designer also loads derived dialogs, and this check keeps it from running the
            // load steps and the help service lookup.
            if (!this.DesignMode)
            {
                // The try/finally restores the cursor even when an override throws.
                Application.UseWaitCursor = true;
                try
                {
                    // The order matters. ResetComponent runs before settings are loaded and
                    // bindings made, and the OK button state is updated again after those steps,
                    // so QuietValidate sees the loaded data.
                    this.ResetComponent();
                    this.LoadSettings();
                    this.DoBindings();
                    this.UpdateComponentState();
                }
                finally
                {
                    Application.UseWaitCursor = false;
                }
            }
        }

        /// <summary>
        /// Called before the form is going to be closed.
        /// </summary>
        /// <param name="e"><see cref="CancelEventArgs"/></param>
        protected override void OnClosing(CancelEventArgs e)
        {
            if (!this.DesignMode)
            {
				Application.UseWaitCursor = true;
				try
				{
					if (this.DialogResult == DialogResult.OK)
					{
						// Closing with OK re-runs validation. If any child fails, the close is
						// cancelled and the dialog stays open. Changes are applied before settings
						// are saved, and only when validation passes.
						e.Cancel = !this.Revalidate();
                        if (!e.Cancel)
						{
							this.ApplyChanges();
                            this.SaveSettings();
						}
					}
                    // Bindings are released on every close that goes ahead, including Cancel and
                    // the caption close button. A cancelled close keeps them so the user can go on
                    // editing.
                    if (!e.Cancel)
					{
						this.DoUnBindings();
					}
				}
				finally
				{
					Application.UseWaitCursor = false;
				}
			}
            // The base call comes last, so Closing event handlers see the Cancel flag set here.
            base.OnClosing (e);
        }

        #endregion


        #region Private and Protected Event Handlers

        /// <summary>
        /// Executes when OK button is clicked.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        protected virtual void ubOk_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Executes when Cancel button is clicked.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        protected virtual void ubCancel_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Executes when Help button is clicked.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        protected virtual void ubHelp_Click(object sender, EventArgs e)
        {
            // This opens the help file at the keyword index for this dialog's keyword.
            Help.ShowHelp(this, ApplicationManager.GetService<HelpService>().HelpFileName, HelpNavigator.KeywordIndex, this.HelpKeyWord);
        }


        #endregion
    }
}
