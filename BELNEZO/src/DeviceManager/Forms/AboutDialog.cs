/*
 * Builds the About box in two stages. The constructor has the designer create the controls, then
 * fills the title and product labels from AssemblyAttibuteManager and puts a placeholder in the
 * licence label. When the form loads, the Load handler asks ApplicationManager for the
 * RegistrationService. It replaces that placeholder with the registered user's details or with a
 * demo text. The licence label is the one piece of state both stages write, so the Load handler's
 * text is the one the user sees. Dispose releases the components container before the base form
 * cleans up.
 */
namespace BELNEZO.DeviceManager.Forms
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    using BELNEZO.Configaration;
    using BELNEZO.DeviceManager.Services;
    using System.Reflection;

    /// <summary>
    /// Represents an AboutDialog form.
    /// </summary>
    public class AboutDialog : BaseDialog
    {
        #region Fields.

        /// <summary>
        /// The designer code shown never assigns this container, so it can stay null; Dispose
        /// checks for that before disposing it.
        /// </summary>
        private IContainer components;

        private Infragistics.Win.Misc.UltraLabel ulLicensedTo;
        /// <summary>
        /// This is the only label rewritten after construction. AdditionalInitialize sets it first,
        /// and AboutDialog_Load sets it again.
        /// </summary>
        private Infragistics.Win.Misc.UltraLabel ulLicenceInfo;
        private Infragistics.Win.UltraWinEditors.UltraPictureBox upbLGLogotype;
        private Infragistics.Win.Misc.UltraButton ubRegister;
        private Infragistics.Win.Misc.UltraLabel ulCompanyName;
        private Infragistics.Win.Misc.UltraLabel ulProductVersion;
        private Infragistics.Win.Misc.UltraLabel ulCopyright;
        private Infragistics.Win.Misc.UltraLabel ulProductName;
        private Infragistics.Win.Misc.UltraLabel ulDescription;

        #endregion

        #region Constructors.

        /// <summary>
        /// Initialize new instance of <see cref="AboutDialog"/> class.
        /// </summary>
        public AboutDialog()
        {
            // The designer must create the labels before AdditionalInitialize writes their texts,
            // or those writes would hit null fields.
            InitializeComponent();

            // Fills the labels from assembly attributes and sets a placeholder licence text that
            // AboutDialog_Load later overwrites.
            this.AdditionalInitialize();
        }

        #endregion

        #region Event handlers.

        private void AboutDialog_Load(object sender, EventArgs e)
        {
			// Without a registration service, protection info or a registered state, the demo text
			// below replaces the placeholder.
			RegistrationService registrationService = ApplicationManager.GetService<RegistrationService>();
			// All three conditions must hold to take the registered branch; failing any one of
			// them leads to the demo text.
			if (registrationService != null && registrationService.ProtectionInfo != null && registrationService.IsRegistered == true)
			{
				// When registered but the user name is null, the licence label keeps the
				// placeholder text set by AdditionalInitialize.
				if (registrationService.ProtectionInfo.username != null)
				{
					string str = registrationService.ProtectionInfo.username;

					#region Replace end symbols.

					// Name gets a value in both branches below. Company stays null unless a CRLF
					// was found, so the Company line appears only for split user names.
					string name = null;
					string company = null;

					// The stored user name may hold a name and a company separated by CRLF; only
					// the first CRLF splits them, so any later CRLF stays in the company part.
					int endSymbolsPos = str.IndexOf("\r\n");
					if (endSymbolsPos != -1)
					{
						name = str.Remove(endSymbolsPos);
						// Skips the two CRLF characters, so "Ann\r\nAcme" yields name "Ann" and
						// company "Acme".
						company = str.Remove(0, (endSymbolsPos + 2));
					}
					else
					{
						name = str;
					}

					if (name != null)
					{
						// This overwrites the raw user name with labelled lines joined by "\n".
						// For example, "Ann\r\nAcme" ends up as "Name: Ann\nCompany: Acme".
						str = "Name: " + name;
					}

					if (company != null)
					{
						str += "\nCompany: " + company;
					}

					#endregion

					// An empty code is treated like a missing one and adds no line.
					if (registrationService.ProtectionInfo.hwid != null && registrationService.ProtectionInfo.hwid != "")
					{
						// The code is appended exactly as stored, with no formatting.
						str += "\nRegistration code: " + registrationService.ProtectionInfo.hwid;
					}

					#region Key expiration.

					// A date is shown only when day, month and year are all positive; it prints as
					// day/month/year, for example 5/3/2025.
					if (registrationService.ProtectionInfo.keday > 0 && registrationService.ProtectionInfo.kemonth > 0 && registrationService.ProtectionInfo.keyear > 0)
					{
						str += "\nKey expiration: ";
						str += (registrationService.ProtectionInfo.keday.ToString() + "/" +
							registrationService.ProtectionInfo.kemonth.ToString() + "/" +
							registrationService.ProtectionInfo.keyear.ToString());
					}

					#endregion

					// The label is set only inside the non-null user name branch, after every
					// optional line has been appended.
					this.ulLicenceInfo.Text = str;
				}
			}
			else
			{
				// The demo text shows the Windows user, the domain and the executable name, as in
				// "Product ID: DM-DEMO-VERSION" for DM.exe.
				this.ulLicenceInfo.Text = string.Format(
					"{0}\r\n" +
					"{1}\r\n" +
					"Product ID: {2}-DEMO-VERSION",
					Environment.UserName,
					Environment.UserDomainName,
					Path.GetFileNameWithoutExtension(Application.ExecutablePath));
			}

        }

        /// <summary>
        /// Wired to the Register button's Click in InitializeComponent, where the button is also
        /// set invisible.
        /// </summary>
        private void registerUltraButton_Click(object sender, EventArgs e)
        {
        }
        #endregion

        #region Protected functions.

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">Specifies whether or not to release managed resources.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit Dispose call, not during
            // finalization.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            // The base dialog runs last, so it cleans up its own members after this form's
            // container.
            base.Dispose(disposing);
        }

        #endregion

        #region Private functions.

        /// <summary>
        /// The layout is suspended so the six label writes and the title change do not each trigger
        /// a layout pass.
        /// </summary>
        private void AdditionalInitialize()
        {
            this.SuspendLayout();
            // The designer title "About {0}" is a format string, so this must run once and after
            // InitializeComponent.
            this.Text = string.Format(this.Text, AssemblyAttibuteManager.AssemblyProduct);
            this.ulCompanyName.Text = AssemblyAttibuteManager.AssemblyCompany;
            this.ulProductName.Text = AssemblyAttibuteManager.AssemblyProduct;
            // The text is built as "Version {AssemblyVersion} ({AssemblyReleaseDate})" from the
            // two attribute values.
            this.ulProductVersion.Text = string.Format("Version {0} ({1})", AssemblyAttibuteManager.AssemblyVersion,
				AssemblyAttibuteManager.AssemblyReleaseDate);
            this.ulCopyright.Text = AssemblyAttibuteManager.AssemblyCopyright;
            this.ulDescription.Text = AssemblyAttibuteManager.AssemblyDescription;

            // Placeholder shown until the Load handler runs; it is replaced in every case except a
            // registered user with a null name.
            this.ulLicenceInfo.Text = string.Format(
                "Jane Doe\r\n" +
                "Example Corp, R&D Lab, Exampletown\r\n" +
                "Product ID: {0}-EVALUATION-VERSION",
                Path.GetFileNameWithoutExtension(Application.ExecutablePath));

            // Passing false resumes layout without running a layout pass now; the layout runs
            // later when the form is shown.
            this.ResumeLayout(false);

        }

        #endregion

        #region VS designer description.

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutDialog));
            this.ulDescription = new Infragistics.Win.Misc.UltraLabel();
            this.ulLicensedTo = new Infragistics.Win.Misc.UltraLabel();
            this.ulLicenceInfo = new Infragistics.Win.Misc.UltraLabel();
            this.ubRegister = new Infragistics.Win.Misc.UltraButton();
            this.upbLGLogotype = new Infragistics.Win.UltraWinEditors.UltraPictureBox();
            this.ulCompanyName = new Infragistics.Win.Misc.UltraLabel();
            this.ulProductVersion = new Infragistics.Win.Misc.UltraLabel();
            this.ulCopyright = new Infragistics.Win.Misc.UltraLabel();
            this.ulProductName = new Infragistics.Win.Misc.UltraLabel();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // ubHelp
            // 
            this.ubHelp.Enabled = false;
            this.ubHelp.Location = new System.Drawing.Point(121, 295);
            this.ubHelp.Visible = false;
            // 
            // ubOk
            // 
            this.ubOk.Location = new System.Drawing.Point(355, 295);
            this.helpProvider.SetShowHelp(this.ubOk, true);
            // 
            // ubCancel
            // 
            this.ubCancel.Location = new System.Drawing.Point(199, 295);
            this.ubCancel.Visible = false;
            // 
            // lBottom
            // 
            this.lBottom.Location = new System.Drawing.Point(12, 286);
            this.lBottom.Size = new System.Drawing.Size(413, 2);
            this.lBottom.TabIndex = 13;
            // 
            // upbLogo
            // 
            this.upbLogo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.upbLogo.BorderStyle = Infragistics.Win.UIElementBorderStyle.InsetSoft;
            this.upbLogo.Image = ((object)(resources.GetObject("upbLogo.Image")));
            this.upbLogo.ScaleImage = Infragistics.Win.ScaleImage.Always;
            this.upbLogo.Size = new System.Drawing.Size(122, 263);
            // 
            // ulDescription
            // 
            this.ulDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.helpProvider.SetHelpString(this.ulDescription, "Product information");
            this.ulDescription.Location = new System.Drawing.Point(144, 110);
            this.ulDescription.Name = "ulDescription";
            this.helpProvider.SetShowHelp(this.ulDescription, true);
            this.ulDescription.Size = new System.Drawing.Size(281, 54);
            this.ulDescription.TabIndex = 9;
            this.ulDescription.Text = "Description";
            this.ulDescription.UseMnemonic = false;
            // 
            // ulLicensedTo
            // 
            this.ulLicensedTo.Location = new System.Drawing.Point(144, 173);
            this.ulLicensedTo.Name = "ulLicensedTo";
            this.ulLicensedTo.Size = new System.Drawing.Size(144, 16);
            this.ulLicensedTo.TabIndex = 11;
            this.ulLicensedTo.Text = "This product is licensed to:";
            // 
            // ulLicenceInfo
            // 
            this.ulLicenceInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ulLicenceInfo.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.InsetSoft;
            this.helpProvider.SetHelpString(this.ulLicenceInfo, "License information");
            this.ulLicenceInfo.Location = new System.Drawing.Point(145, 191);
            this.ulLicenceInfo.Name = "ulLicenceInfo";
            this.helpProvider.SetShowHelp(this.ulLicenceInfo, true);
            this.ulLicenceInfo.Size = new System.Drawing.Size(282, 83);
            this.ulLicenceInfo.TabIndex = 12;
            this.ulLicenceInfo.UseMnemonic = false;
            // 
            // ubRegister
            // 
            this.ubRegister.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.helpProvider.SetHelpString(this.ubRegister, "Initiates registration process");
            this.ubRegister.Location = new System.Drawing.Point(277, 295);
            this.ubRegister.Name = "ubRegister";
            this.helpProvider.SetShowHelp(this.ubRegister, true);
            this.ubRegister.Size = new System.Drawing.Size(72, 24);
            this.ubRegister.TabIndex = 3;
            this.ubRegister.Text = "Register...";
            this.ubRegister.Visible = false;
            this.ubRegister.Click += new System.EventHandler(this.registerUltraButton_Click);
            // 
            // upbLGLogotype
            // 
            this.upbLGLogotype.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.upbLGLogotype.AutoSize = true;
            this.upbLGLogotype.BorderShadowColor = System.Drawing.Color.Empty;
            this.helpProvider.SetHelpString(this.upbLGLogotype, "");
            this.upbLGLogotype.Image = ((object)(resources.GetObject("upbLGLogotype.Image")));
            this.upbLGLogotype.ImageTransparentColor = System.Drawing.Color.White;
            this.upbLGLogotype.Location = new System.Drawing.Point(337, 16);
            this.upbLGLogotype.Name = "upbLGLogotype";
            this.helpProvider.SetShowHelp(this.upbLGLogotype, false);
            this.upbLGLogotype.Size = new System.Drawing.Size(90, 40);
            this.upbLGLogotype.TabIndex = 10;
            // 
            // ulCompanyName
            // 
            this.ulCompanyName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ulCompanyName.Location = new System.Drawing.Point(144, 12);
            this.ulCompanyName.Name = "ulCompanyName";
            this.ulCompanyName.Size = new System.Drawing.Size(180, 16);
            this.ulCompanyName.TabIndex = 5;
            this.ulCompanyName.Text = "Company Name";
            this.ulCompanyName.UseMnemonic = false;
            // 
            // ulProductVersion
            // 
            this.ulProductVersion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ulProductVersion.Location = new System.Drawing.Point(144, 40);
            this.ulProductVersion.Name = "ulProductVersion";
            this.ulProductVersion.Size = new System.Drawing.Size(180, 16);
            this.ulProductVersion.TabIndex = 7;
            this.ulProductVersion.Text = "Version";
            this.ulProductVersion.UseMnemonic = false;
            // 
            // ulCopyright
            // 
            this.ulCopyright.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ulCopyright.Location = new System.Drawing.Point(144, 60);
            this.ulCopyright.Name = "ulCopyright";
            this.ulCopyright.Size = new System.Drawing.Size(281, 48);
            this.ulCopyright.TabIndex = 8;
            this.ulCopyright.Text = "Copyright\r\n";
            this.ulCopyright.UseMnemonic = false;
            // 
            // ulProductName
            // 
            this.ulProductName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ulProductName.Location = new System.Drawing.Point(144, 26);
            this.ulProductName.Name = "ulProductName";
            this.ulProductName.Size = new System.Drawing.Size(180, 16);
            this.ulProductName.TabIndex = 6;
            this.ulProductName.Text = "Product Name";
            this.ulProductName.UseMnemonic = false;
            // 
            // AboutDialog
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(439, 327);
            this.Controls.Add(this.ulProductName);
            this.Controls.Add(this.ulProductVersion);
            this.Controls.Add(this.ulCopyright);
            this.Controls.Add(this.ulCompanyName);
            this.Controls.Add(this.upbLGLogotype);
            this.Controls.Add(this.ubRegister);
            this.Controls.Add(this.ulLicensedTo);
            this.Controls.Add(this.ulLicenceInfo);
            this.Controls.Add(this.ulDescription);
            this.helpProvider.SetHelpKeyword(this, "");
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "AboutDialog";
            this.helpProvider.SetShowHelp(this, true);
            this.ShowIcon = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "About {0}";
            this.Load += new System.EventHandler(this.AboutDialog_Load);
            this.Controls.SetChildIndex(this.upbLogo, 0);
            this.Controls.SetChildIndex(this.ubCancel, 0);
            this.Controls.SetChildIndex(this.ulDescription, 0);
            this.Controls.SetChildIndex(this.ulLicenceInfo, 0);
            this.Controls.SetChildIndex(this.ulLicensedTo, 0);
            this.Controls.SetChildIndex(this.ubOk, 0);
            this.Controls.SetChildIndex(this.ubRegister, 0);
            this.Controls.SetChildIndex(this.upbLGLogotype, 0);
            this.Controls.SetChildIndex(this.ubHelp, 0);
            this.Controls.SetChildIndex(this.lBottom, 0);
            this.Controls.SetChildIndex(this.ulCompanyName, 0);
            this.Controls.SetChildIndex(this.ulCopyright, 0);
            this.Controls.SetChildIndex(this.ulProductVersion, 0);
            this.Controls.SetChildIndex(this.ulProductName, 0);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
