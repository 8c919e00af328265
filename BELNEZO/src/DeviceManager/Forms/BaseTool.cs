/*
 * Provides the base form for tool windows. The constructor builds a status bar with one text
 * panel, an error provider and a tooltip manager, and derived tools plug in by overriding the
 * protected virtual Internal methods. InitializeTool must be called once before the tool is used;
 * it runs InitializeToolInternal, which looks up the help and communication services, and
 * UninitializeTool clears the flag again. Settings are read and written through an XML section
 * keyed by the tool's runtime type name, and failures are logged rather than thrown. A user close
 * hides the window, so the same instance can be shown again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using static BELNEZO.Communication.ComProxyNative;

using BELNEZO.DeviceManager.Services;
using BELNEZO.DeviceManager.Forms.Tools;
using BELNEZO.Communication;

using Infragistics.Win.UltraWinStatusBar;

namespace BELNEZO.DeviceManager.Forms
{
	/// <summary>
	/// Базовый класс для панелей инструмента.
	/// </summary>
	[ToolboxItem(false)]
	public class BaseTool: Form, ITool
	{
		#region Fields

		/// <summary>
		/// Both services stay null until InitializeToolInternal resolves them.
		/// </summary>
		protected CommunicationService communicationService;
		protected HelpService helpService;
		protected Boolean isInitialized;
		/// <summary>
		/// Backing field for the ParentForm property, which hides Form.ParentForm; it holds only
		/// what callers assign and is never filled from the control hierarchy.
		/// </summary>
		private Form parentForm;

		private IContainer components;
		protected HelpProvider helpProvider;
		protected ErrorProvider errorProvider;
		protected Infragistics.Win.UltraWinToolTip.UltraToolTipManager uttmToolTip;
		/// <summary>
		/// Protected internal so that code in the same assembly can reach the status bar as well as
		/// derived tools.
		/// </summary>
		protected internal UltraStatusBar usbMain;

		#endregion

		#region Construction/Destruction

		/// <summary>
		/// Constructor
		/// </summary>
		protected BaseTool()
			: base()
		{
			// Устанавливаем флаг, что инструмент не инициализирован
			isInitialized = false;
			// Сбрасываем указатель на сервисы
			helpService = null;
			communicationService = null;
			// Производим инициализацию компонентов
			InitializeComponent();
			// Производим дополнительную инициализацию
			AdditionalInitialize();
		}

		protected override void Dispose(Boolean disposing)
		{
			// The components container is created in InitializeComponent and owns the error
			// provider and the tooltip manager, so disposing it releases both.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Attributes

		/// <summary>
		/// Получает описание инструмента
		/// </summary>
		[
		Category("Design"),
		Bindable(false),
		Localizable(false),
		Description("ToolDescription."),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		]
		public virtual string ToolDescription
		{
			// Empty by default; Tool_Enter shows this text in the status panel when the tool gets
			// focus, so derived tools override it to describe themselves.
			get { return String.Empty; }
		}

		/// <summary>
		/// Получает контрол, который представляет этот интерфейс
		/// </summary>
		[
		Browsable(false),
		]
		public virtual Control Self
		{
			get { return this; }
		}

		/// <summary>
		/// Главная форма приложения.
		/// </summary>
		public new Form ParentForm
		{
			get { return parentForm; }
			set { parentForm = value; }
		}

		/// <summary>
		/// Инструмент инициализирован?
		/// </summary>
		public virtual Boolean IsInitialized { get { return isInitialized; } }

		#endregion

		#region Public methods

		/// <summary>
		/// Иницалиция инструмента
		/// </summary>
		public void InitializeTool()
		{
			// A second call throws. The flag is set only after InitializeToolInternal returns, so
			// if that throws, the tool stays uninitialized and the call can be retried.
			if (isInitialized)
				throw new InvalidOperationException(Properties.Resources.BaseTool_ToolAlreadyInitialized);
			InitializeToolInternal();
			isInitialized = true;
		}

		/// <summary>
		/// Деиницалиция инструмента
		/// </summary>
		public void UninitializeTool()
		{
			// Calling this on a tool that is not initialized does nothing, so repeated calls have
			// no effect.
			if (isInitialized)
			{
				UninitializeToolInternal();
				isInitialized = false;
			}
		}

		/// <summary>
		/// Телефон
		/// </summary>
		public IPhone Phone { get { return ApplicationManager.Tools.GetTool<SettingsTool>().Phone; } }

		#region Overrides

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			switch (e.CloseReason)
			{
				// A user close is cancelled and the form hidden, keeping the instance and its
				// state; a close caused by the owner closing goes through normally.
				case CloseReason.UserClosing:
					e.Cancel = true;
					Hide();
					break;
				case CloseReason.FormOwnerClosing:
					break;
			}
			base.OnFormClosing(e);
		}

		#endregion

		#region Load tool setting

		public void LoadToolSettings()
		{
			try
			{
				// The section is keyed by the runtime type name, so each derived class gets its
				// own section; for example, a SettingsTool reads "SettingsTool". A null section
				// leaves the current values unchanged.
				var xmlsTool = SS.GetUserSetting(GetType().Name);
				if (xmlsTool != null)
				{
					LoadToolSettingsInternal(xmlsTool);
				}
			}
			catch (Exception e)
			{
				// Errors from the lookup or from a derived loader are logged under the form's Name
				// and swallowed, so a bad setting does not stop the caller.
				LogService.WriteInternalErrorEvent(this.Name, e);
			}
		}

		#endregion

		#region Save tool settings

		public void SaveToolSettings()
		{
			try
			{
				var xmlsTool = SS.GetUserSetting(GetType().Name);
				if (xmlsTool != null)
				{
					// The old content is removed first, so the section holds only what
					// SaveToolSettingsInternal writes now; with no section, nothing is saved.
					xmlsTool.RemoveAll();
					SaveToolSettingsInternal(xmlsTool);
				}
			}
			catch (Exception e)
			{
				LogService.WriteInternalErrorEvent(this.Name, e);
			}
		}

		#endregion

		public void SynchronizeDataWith(ITool tool)
		{
			// Passing the tool itself is ignored, so a tool never synchronizes with itself.
			if (tool != this)
			{
				SynchronizeDataWithInternal(tool);
			}
		}

		public void SelectDefaultControl()
		{
		}

		#endregion

		#region Service methods

		/// <summary>
		/// This keyword is passed to the help provider in InitializeToolInternal, and derived tools
		/// override it to point at their own help topic.
		/// </summary>
		protected virtual String HelpKeyWord { get { return "BaseTool"; } }

		private void AdditionalInitialize()
		{
			InitializePhonesComboEditor();
		}

		#region PhonesComboEditor
		private void InitializePhonesComboEditor()
		{
		}
		#endregion

		protected virtual void UpdateChildrenState()
		{
		}

		/// <summary>
		/// Выполняет проверку введенного значения для контрола control
		/// </summary>
		/// <param name="control">Контрол, значение которого проверяется</param>
		/// <returns>Логическое значение, указывающее, проверка прошла успешно или нет.</returns>
		protected Boolean PerformControlValidation(Control control)
		{
			Boolean result = false;

			Type type = control.GetType();
			if (type != null)
			{
				// Looks up a non-public instance method named PerformControlValidation on the
				// control's runtime type and invokes it with the single argument true; when no
				// such method exists, the result stays false.
				var methodinfo = type.GetMethod("PerformControlValidation", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
				if (methodinfo != null)
				{
					result = (Boolean)methodinfo.Invoke(control, new Object[] { true });
				}
			}

			return result;
		}

		/// <summary>
		/// Turn on bouble buffered mode on ListView control.
		/// </summary>
		/// <param name="control"></param>
		protected void TurnOnDoubleBuffered(ListView control)
		{
			// DoubleBuffered is a protected property of Control, so reflection is used to set it
			// from outside the ListView.
			Type listViewType = control.GetType();
			System.Reflection.PropertyInfo prop =
				listViewType.GetProperty("DoubleBuffered", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);

			prop.SetValue(control, true, null);
		}

		protected void SetToolTipText(Control control, String text)
		{
			// The tooltip uses the default image, an empty title and is enabled.
			uttmToolTip.SetUltraToolTip(control,new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo(text, Infragistics.Win.ToolTipImage.Default, String.Empty, Infragistics.Win.DefaultableBoolean.True));
		}

		protected static Image GetPhoneStateImage(CP_DEVICE state)
		{
			Image result = null;
			// CPD_FAILED shares the closed icon, and any state not listed yields null, meaning no
			// image.
			switch (state)
			{
				case CP_DEVICE.CPD_CLOSED:
					result = Properties.Resources.Phone_Closed_16x16;
					break;
				case CP_DEVICE.CPD_FAILED:
					result = Properties.Resources.Phone_Closed_16x16;
					break;
				case CP_DEVICE.CPD_OPENING:
					result = Properties.Resources.Phone_Opening_16x16;
					break;
				case CP_DEVICE.CPD_OPENED:
					result = Properties.Resources.Phone_Opened_16x16;
					break;
				case CP_DEVICE.CPD_CONNECTING:
					result = Properties.Resources.Phone_Connecting_16x16;
					break;
				case CP_DEVICE.CPD_CONNECTED:
					result = Properties.Resources.Phone_Connected_16x16;
					break;
				case CP_DEVICE.CPD_ENUMERATING:
					result = Properties.Resources.Phone_Enuming_16x16;
					break;
			}
			return result;
		}
		#endregion

		#region Overridable methods

		protected virtual void InitializeToolInternal()
		{
			// Each service must be registered before initialization, and a missing one throws
			// ServiceIsNotInitializedException. Help is wired up before the communication lookup,
			// so a missing communication service fails after the help provider is already set.
			helpService = ApplicationManager.GetService<HelpService>();
			if (helpService == null)
				throw new ServiceIsNotInitializedException(typeof(HelpService));
			helpService.InitHelpProvider(helpProvider, this, HelpKeyWord, HelpNavigator.KeywordIndex);

			communicationService = ApplicationManager.GetService<CommunicationService>();
			if (communicationService == null)
				throw new ServiceIsNotInitializedException(typeof(CommunicationService));
		}

		protected virtual void UninitializeToolInternal()
		{
		}

		/// <summary>
		/// Загружает настройки в xmlsGeneric
		/// </summary>
		/// <param name="xmlsTool">xml-секция</param>
		protected virtual void LoadToolSettingsInternal(BELNEZO.Configaration.XmlSetting xmlsTool)
		{
		}

		/// <summary>
		/// Сохраняет настройки из xmlsGeneric
		/// </summary>
		/// <param name="xmlsTool">xml-секция</param>
		protected virtual void SaveToolSettingsInternal(BELNEZO.Configaration.XmlSetting xmlsTool)
		{
		}

		/// <summary>
		/// Синхронизировать данные инструментов.
		/// </summary>
		/// <param name="tool">Другой инструмент</param>
		protected virtual void SynchronizeDataWithInternal(ITool tool)
		{
		}

		/// <summary>
		/// Выполнить валидизацию и вывод ошибок на форму.
		/// </summary>
		/// <returns></returns>
		protected virtual Boolean Revalidate()
		{
			// Old error marks are cleared before ValidateChildren validates the child controls
			// again, so only the current errors are shown.
			errorProvider.Clear();
			return ValidateChildren();
		}

		/// <summary>
		/// Выполнить валидизацию без вывода ошибок на форму.
		/// </summary>
		/// <returns></returns>
		protected virtual Boolean QuietValidate()
		{
			String error = "Fake error";
			return String.IsNullOrEmpty(error);
		}

		/// <summary>
		/// Проверяет значение, заданное в  UltraPhonesCombo.
		/// </summary>
		/// <param name="value">Значение</param>
		/// <param name="error">Сообщение об ошибке.</param>
		/// <returns>Истина, если телефон выбран корректно.</returns>
		protected virtual Boolean ValidatePhoneEditorValue(Object value, out String error)
		{
			error = Properties.Resources.BaseTool_Phone_IncorrectPhoneSpecified;
			return String.IsNullOrEmpty(error);
		}

		/// <summary>
		/// Проверяет телефон.
		/// </summary>
		/// <param name="value"></param>
		/// <param name="error"></param>
		/// <returns></returns>
		protected virtual Boolean ValidatePhone(IPhone value, out String error)
		{
			error = String.Empty;

			// A null phone yields the "must specify handset" message and false; any non-null phone
			// passes with an empty error.
			if (value == null)
			{
				error = Properties.Resources.BaseTool_Phone_YouMustSpecifyHandset;
			}

			return String.IsNullOrEmpty(error);
		}

		#endregion
		#region Events

		/// <summary>
		/// Если пользователь включает данный инструмент, то показываем описание инструмента в статус баре
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void Tool_Enter(Object sender, EventArgs e)
		{
			SetStatusText(ToolDescription);
		}

		#endregion

		#region StatusBar

		/// <summary>
		/// Keys of the status bar panels; InitializeComponent adds only the STATUS panel.
		/// </summary>
		private const String PANEL_OPERATION_PROGRESS = "OPERATION_PROGRESS";
		private const String PANEL_STATE = "STATE";
		private const String PANEL_STATUS = "STATUS";
		private const String PANEL_TOTAL_PROGRESS = "TOTAL_PROGRESS";

		public void SetStatusText(String text)
		{
			SetStatusText(null, text);
		}

		public void SetStatusText(Image image, String text)
		{
			// The panel is looked up by key, and a null result returns without changing anything.
			UltraStatusPanel upanel = usbMain.Panels[PANEL_STATUS];
			if (upanel == null)
				return;
			upanel.Appearance.Image = image;
			upanel.Text = text;
		}

		public void SetStateText(String text)
		{
			SetStateText(null, text);
		}

		public void SetStateText(Image image, String text)
		{
			// Same as SetStatusText, but for the panel keyed STATE.
			UltraStatusPanel upanel = usbMain.Panels[PANEL_STATE];
			if (upanel == null)
				return;
			upanel.Appearance.Image = image;
			upanel.Text = text;
		}

		#endregion

		#region Component initialization

		/// <summary>
		/// Builds the form in designer style. The status bar sits at y 423 with height 23, filling
		/// the bottom of the 446-pixel client area, and the Enter handler is hooked here so the
		/// tool's description appears when it gets focus.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			UltraStatusPanel statusPanel = new UltraStatusPanel();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseTool));
			this.helpProvider = new HelpProvider();
			this.errorProvider = new ErrorProvider(this.components);
			this.uttmToolTip = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
			this.usbMain = new UltraStatusBar();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// errorProvider
			// 
			this.errorProvider.ContainerControl = this;
			// 
			// uttmToolTip
			// 
			this.uttmToolTip.ContainingControl = this;
			this.uttmToolTip.DisplayStyle = Infragistics.Win.ToolTipDisplayStyle.Default;
			// 
			// usbMain
			// 
			this.usbMain.BorderStylePanel = Infragistics.Win.UIElementBorderStyle.None;
			this.usbMain.Location = new Point(0, 423);
			this.usbMain.Name = "usbMain";
			statusPanel.Key = PANEL_STATUS;
			statusPanel.SizingMode = PanelSizingMode.Spring;
			statusPanel.Style = PanelStyle.Text;
			this.usbMain.Panels.AddRange(new UltraStatusPanel[] { statusPanel });
			this.usbMain.Size = new Size(632, 23);
			this.usbMain.TabIndex = 10;
			this.usbMain.ViewStyle = Infragistics.Win.UltraWinStatusBar.ViewStyle.Office2007;
			// 
			// BaseTool
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.AutoValidate = AutoValidate.EnableAllowFocusChange;
			this.ClientSize = new Size(632, 446);
			this.Controls.Add(this.usbMain);
			this.DoubleBuffered = true;
			this.Font = new Font("Tahoma", 8.25F);
			this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "BaseTool";
			this.Enter += new EventHandler(this.Tool_Enter);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
