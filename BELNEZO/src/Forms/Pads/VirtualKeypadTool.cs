/*
 * Holds part of a keypad tool class derived from BaseTool: fixed string names, the controls and
 * dialogs the tool owns, and its working state. The state includes a map from strings to Key
 * values, the currently selected button, a replay State with a step counter, and read-only toolbar
 * tool references. Dispose releases the owned component container before handing off to the base
 * class.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Threading;
using BELNEZO.Communication.Messages;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win;
using Infragistics.Win.Misc;
using BELNEZO.DeviceManager.Forms;


namespace BELNEZO.Forms.Pads
{
	public partial class VirtualKeypadTool : BaseTool
	{
		#region Constants

		/// <summary>
		/// XMLKEY_ string names kept as constants, so each spelling lives in one place and a change
		/// here reaches every use in the class.
		/// </summary>
		private const string XMLKEY_BINDINGS = "bindings";
		private const string XMLKEY_CODE = "code";
		private const string XMLKEY_DESCRIPTION = "description";
		private const string XMLKEY_KEY = "key";
		private const string XMLKEY_BUTTONNAME = "button";
		private const string XMLKEY_NAME = "name";
		private const string XMLKEY_TEXT = "text";
		/// <summary>
		/// The two format labels are plain constant strings; an edit to either changes it for every
		/// use at once.
		/// </summary>
		private const string FORMAT_VIRTUAL_STRING = "Virtual";
		private const string FORMAT_MANUAL_STRING = "Manual";

		#endregion

		#region Variables

		/// <summary>
		/// Container of owned components; Dispose below disposes it, and it may still be null at
		/// that point, which is why Dispose checks it.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private ImageList buttonImageList;
		private ImageList ilPhonePad;
		private System.Windows.Forms.Panel padsPanel;
		private UltraToolbarsManager toolbarsManager;
		private UltraToolbarsDockArea _PhonePad_Toolbars_Dock_Area_Left;
		private UltraToolbarsDockArea _PhonePad_Toolbars_Dock_Area_Right;
		private UltraToolbarsDockArea _PhonePad_Toolbars_Dock_Area_Top;
		private UltraToolbarsDockArea _PhonePad_Toolbars_Dock_Area_Bottom;
		private UltraGroupBox scrPaneModeGbx;
		private UltraButton key_FLIP_CLOSE_Btn;
		private UltraButton key_FLIP_OPEN_Btn;
		private UltraButton key_POUND_Btn;
		private UltraButton key_0_Btn;
		private UltraButton key_STAR_Btn;
		private UltraButton key_F5_Btn;
		private UltraButton key_F2_Btn;
		private UltraButton key_9_Btn;
		private UltraButton key_8_Btn;
		private UltraButton key_7_Btn;
		private UltraButton key_6_Btn;
		private UltraButton key_5_Btn;
		private UltraButton key_4_Btn;
		private UltraButton key_F1_Btn;
		private UltraButton key_F6_Btn;
		private UltraButton key_F3_Btn;
		private UltraButton key_F4_Btn;
		private UltraButton key_CLR_Btn;
		private UltraButton key_LEFT_Btn;
		private UltraButton key_UP_Btn;
		private UltraButton key_DOWN_Btn;
		private UltraButton key_RIGHT_Btn;
		private UltraButton key_CENTER_Btn;
		private UltraButton key_END_Btn;
		private UltraButton key_SEND_Btn;
		private UltraButton key_3_Btn;
		private UltraButton key_2_Btn;
		private UltraButton key_1_Btn;
		private UltraButton key_M_Btn;
		private UltraButton key_B_Btn;
		private UltraButton key_V_Btn;
		private UltraButton key_C_Btn;
		private UltraButton key_X_Btn;
		private UltraButton key_Z_Btn;
		private UltraButton key_N_Btn;
		private UltraButton key_L_Btn;
		private UltraButton key_K_Btn;
		private UltraButton key_H_Btn;
		private UltraButton key_G_Btn;
		private UltraButton key_F_Btn;
		private UltraButton key_D_Btn;
		private UltraButton key_S_Btn;
		private UltraButton key_A_Btn;
		private UltraButton key_J_Btn;
		private UltraButton key_P_Btn;
		private UltraButton key_O_Btn;
		private UltraButton key_U_Btn;
		private UltraButton key_Y_Btn;
		private UltraButton key_T_Btn;
		private UltraButton key_R_Btn;
		private UltraButton key_E_Btn;
		private UltraButton key_W_Btn;
		private UltraButton key_Q_Btn;
		private UltraButton key_USER10_Btn;
		private UltraButton key_I_Btn;
		private UltraButton key_USER9_Btn;
		private UltraButton key_USER8_Btn;
		private UltraButton key_USER7_Btn;
		private UltraButton key_USER6_Btn;
		private UltraButton key_USER5_Btn;
		private UltraButton key_USER4_Btn;
		private UltraButton key_USER3_Btn;
		private UltraButton key_USER2_Btn;
		private UltraButton key_USER1_Btn;
		/// <summary>
		/// A second Panel beside padsPanel; the two are separate fields and neither is set up in
		/// the code shown here.
		/// </summary>
		private System.Windows.Forms.Panel keypadPanel;
		private UltraButton key_ENTER_Btn;
		private UltraButton key_SPACE_Btn;
		private UltraButton key_DELETE_Btn;
		private UltraButton key_SYM_Btn;
		private UltraButton key_SHIFT_Btn;
		private UltraButton key_FUNC_Btn;
		private UltraButton key_USER21_Btn;
		private UltraButton key_USER20_Btn;
		private UltraButton key_USER19_Btn;
		private UltraButton key_USER18_Btn;
		private UltraButton key_USER17_Btn;
		private UltraButton key_USER16_Btn;
		private UltraButton key_USER15_Btn;
		private UltraButton key_USER14_Btn;
		private UltraButton key_USER13_Btn;
		private UltraButton key_USER12_Btn;
		private UltraButton key_USER11_Btn;
		private UltraButton key_USER0_Btn;
		private UltraListView ultraListView;
		private System.Windows.Forms.SaveFileDialog saveEventsDialog;
		private System.Windows.Forms.SaveFileDialog saveBindingsDialog;
		private System.Windows.Forms.OpenFileDialog openBindingsDialog;
		private System.Windows.Forms.Timer testTimer;
		private BELNEZO.Forms.Dialogs.AssignButtonDialog assignButtonDialog;
		/// <summary>
		/// Keyed by string and holding Key values, so each key string maps to at most one Key, and
		/// assigning an existing key replaces its value.
		/// </summary>
		private Dictionary<string, Key> assignedUserButtons;
		private KeyMapInfoGetMessage getKeyMapInfoMessage;
		public KeyPad keyPad;
		private UltraButton selectedButton;
		private SysKeyEventMessage sysKeyEventMessage;
		/// <summary>
		/// Readonly, so these toolbar tool references can only be assigned in a field initializer
		/// or a constructor and stay fixed for the object's lifetime.
		/// </summary>
		private readonly ToolBase buttonClearEvents;
		private readonly ToolBase buttonReplayStart;
		private readonly ToolBase buttonReplayStop;
		private readonly ToolBase buttonReplayPause;
		private readonly StateButtonTool buttonReplayLoop;
		/// <summary>
		/// Current State of the tool, kept as one field together with currentStep so the two can be
		/// read side by side.
		/// </summary>
		private State state;
		/// <summary>
		/// An int counter that starts at 0 when the object is created.
		/// </summary>
		private int currentStep;

		#endregion

		#region Member Functions

		#region Initialize 

		/// <summary>
		/// Standard disposal pattern: disposing is true when called through Dispose() and false
		/// from a finalizer, and owned managed objects are released only in the first case.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Both conditions are needed: without the null check, a call on a tool whose container
			// was never created would throw a NullReferenceException.
			if(disposing && this.components != null) {
				this.components.Dispose();
			}
			// Runs on both the disposing and finalizer paths, after the container is released, so
			// the base class always performs its own cleanup.
			base.Dispose(disposing);
		}
		#endregion

		#endregion
	}
}
