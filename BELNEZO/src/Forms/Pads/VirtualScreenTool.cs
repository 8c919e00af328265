/*
 * Shows a device's LCD screens in a window, downloads screen captures over a device connection and
 * sends left-button mouse presses on the picture back as touch events. Connecting creates the four
 * message objects and asks for the display list; the LCD info reply fills the screen combo and the
 * list of capture formats. A capture runs as a chain: a capture request, a reply giving the
 * image's size and address, then memory-list requests in blocks until the buffer in capturedLCD is
 * full, after which ShowCapture decodes, rotates and scales it into capturedBitmap, which the
 * paint handler draws. The timed capture modes restart this chain from movieTimer, and
 * SetToolsEnabled must run again after each state change because button states come from
 * isCapturingStart, the current buffer and the format list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using BELNEZO.Communication;
using static BELNEZO.Communication.ComProxyNative;
using BELNEZO.Communication.Messages;
using BELNEZO.DeviceManager.Properties;
using Infragistics.Shared;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinToolTip;
using BELNEZO.DeviceManager.Forms;
using System.Drawing.Imaging;
using Infragistics.Win;
using Appearance = Infragistics.Win.Appearance;

namespace BELNEZO.Forms.Pads
{
    /// <summary>
    /// Window state lives in fields shared by all handlers: currentLCD is the selected display,
    /// capturedLCD the download target (usually the same object) and capturedBitmap the rendered
    /// image.
    /// </summary>
    public class VirtualScreenTool : BaseTool
    {
        #region Fields

        /// <summary>
        /// Captions for the capture format combo; each is paired with its CaptureFormat flag when
        /// the LCD info reply lists that codec.
        /// </summary>
        private const string COMBOBOX_CAPTURE_FORMAT_JPG = "JPG";

        private const string COMBOBOX_CAPTURE_FORMAT_LZW = "LZW";

        private const string COMBOBOX_CAPTURE_FORMAT_PNG = "PNG";

        private const string COMBOBOX_CAPTURE_FORMAT_RLE = "RLE";

        /// <summary>
        /// Capture mode captions, paired with CaptureMode values in AdditionalInitialize; the three
        /// timed modes request a new capture after each download completes.
        /// </summary>
        private const string COMBOBOX_CAPTURE_MODE_1SEC = "After 1 sec.";

        private const string COMBOBOX_CAPTURE_MODE_2SECS = "After 2 secs.";

        private const string COMBOBOX_CAPTURE_MODE_3SECS = "After 3 secs.";

        private const string COMBOBOX_CAPTURE_MODE_ONESHOT = "One Shot";

        private const string COMBOBOX_CAPTURE_MODE_ONEVENT = "On Event";

        /// <summary>
        /// Rotation captions, each paired with a RotateFlipType in AdditionalInitialize.
        /// </summary>
        private const string COMBOBOX_SCREEN_ROTATE_180 = "180°";

        private const string COMBOBOX_SCREEN_ROTATE_270 = "270°";
        private const string COMBOBOX_SCREEN_ROTATE_90 = "90°";
        private const string COMBOBOX_SCREEN_ROTATE_STANDARD = "Standard";
        /// <summary>
        /// Zoom captions; AdditionalInitialize pairs each with the float factor it names, listed
        /// from largest to smallest.
        /// </summary>
        private const string COMBOBOX_ZOOM_LEVEL_10 = "10%";
        private const string COMBOBOX_ZOOM_LEVEL_100 = "100%";
        private const string COMBOBOX_ZOOM_LEVEL_150 = "150%";
        private const string COMBOBOX_ZOOM_LEVEL_200 = "200%";
        private const string COMBOBOX_ZOOM_LEVEL_25 = "25%";
        private const string COMBOBOX_ZOOM_LEVEL_50 = "50%";
        private const string COMBOBOX_ZOOM_LEVEL_500 = "500%";
        private const string COMBOBOX_ZOOM_LEVEL_75 = "75%";
        private const string FORMAT_INTEGER_STRING = "{0}";
        /// <summary>
        /// {0} receives the full path chosen in the save dialog.
        /// </summary>
        private const string FORMAT_SAVE_EXIST_FILE_STRING =
            "This folder already contains a file named '{0}'.\nWould you like to replace the existing file?";
        private const string FORMAT_SAVE_EXIST_READONLY_FILE_STRING =
            "This folder already contains a read-only file named '{0}'.\nWould you like to replace the existing file?";

        /// <summary>
        /// Largest length one memory block descriptor may request; CreateCaptureRequest splits
        /// longer reads into blocks of this size.
        /// </summary>
        private const int maxMemoryBlockSize = (int)MAX_MEMBLOCK_SIZE;
        private const string STRING_SAVE_FAILED = "Save Image Failed";
        private const string STRING_SAVE_IMAGE_DIALOG_CAPTION = "Confirm File Replace";
        /// <summary>
        /// Tool references looked up by key in the constructor; InitializeComponent builds its own
        /// local tool instances, so these fields only exist after it has registered them with
        /// toolbarsManager.
        /// </summary>
        private readonly ComboBoxTool buttonCaptureFormat;
        private readonly ComboBoxTool buttonCaptureMode;
        private readonly ToolBase buttonCaptureStart;
        private readonly ToolBase buttonCaptureStop;
        private readonly ToolBase buttonCopyScreen;
        private readonly ComboBoxTool buttonRotateType;
        private readonly ToolBase buttonSaveAs;
        private readonly ComboBoxTool buttonZoomFactor;
        /// <summary>
        /// Displays reported by the device, kept in step with the items of screenUltraComboEditor;
        /// a non-empty list makes OnLcdInfoMessageChanged ignore further replies.
        /// </summary>
        private readonly List<LCD> lcdList = new List<LCD>();
        /// <summary>
        /// Status bar panel used as the download progress bar, visible only while bytes are
        /// arriving.
        /// </summary>
        private readonly UltraStatusPanel panelProgress;
        /// <summary>
        /// The image as drawn: already rotated and scaled by zoomFactor, so painting, copying,
        /// saving and pixel reads all work in display pixels. Null when nothing decodable is
        /// loaded.
        /// </summary>
        private Bitmap capturedBitmap;
        /// <summary>
        /// Object the memory-list replies write into; SendGetCaptureMessage points it at
        /// currentLCD, so a finished download lands in the buffer ShowCapture reads.
        /// </summary>
        private LCD capturedLCD;
        /// <summary>
        /// Codec flag sent with the next capture request.
        /// </summary>
        private CaptureFormat captureFormat;
        private CaptureMode captureMode;
        /// <summary>
        /// The display chosen in the screen combo; its mLCD supplies the size, colour depth, ID and
        /// touch flag used everywhere else.
        /// </summary>
        private LCD currentLCD;
        /// <summary>
        /// Message objects created per connection in OnConnectionConnected and set back to null on
        /// loss; while null, the send helpers return without sending.
        /// </summary>
        private LCDCaptureGetMessage getLcdCaptureMessage;
        private MemListGetMessage getMemoryListMessage;
        /// <summary>
        /// True from sending a capture request until its download completes or the user stops it;
        /// while true, Start is hidden, Stop shown and the settings tools locked.
        /// </summary>
        private bool isCapturingStart;
        private LCDInfoMessage lcdInfoMessage;
        private LCDPointingMessage lcdPointingMessage;
        private RotateFlipType screenRotateType;
        /// <summary>
        /// Display scale: widths and heights are multiplied by it for display, and mouse
        /// coordinates are divided by it to get LCD pixels.
        /// </summary>
        private float zoomFactor = 1f;

        #endregion

        #region Constructor and Destructor

        public VirtualScreenTool()
        {
            // Must run first, because the tool and panel lookups below need the tools
            // InitializeComponent registers.
            InitializeComponent();

            // Keys must match the ones given in InitializeComponent and the ones tested in the
            // ToolClick and AfterToolCloseup switches.
            buttonRotateType = (ComboBoxTool) toolbarsManager.Tools["TOOL_SCREEN_ROTATE_TYPE"];
            buttonCaptureStart = toolbarsManager.Tools["TOOL_SCREEN_CAPTURE_START"];
            buttonCaptureStop = toolbarsManager.Tools["TOOL_SCREEN_CAPTURE_STOP"];
            buttonCopyScreen = toolbarsManager.Tools["TOOL_COPY_SCREEN"];
            buttonSaveAs = toolbarsManager.Tools["TOOL_SAVE_SCREEN_AS"];
            buttonCaptureFormat = (ComboBoxTool) toolbarsManager.Tools["TOOL_CAPTURE_FORMAT"];
            buttonCaptureMode = (ComboBoxTool) toolbarsManager.Tools["TOOL_CAPTURE_MODE"];
            buttonZoomFactor = (ComboBoxTool) toolbarsManager.Tools["TOOL_SCREEN_ZOOM_FACTOR"];
            panelProgress = usbMain.Panels["PANEL_PROGRESS"];

            //初始化status bar
            var usbMainPanelptText = usbMain.Panels[0];

            // Status panel 0 is turned into a host panel that sizes itself to its content and does
            // not wrap text.
            usbMainPanelptText.Style = PanelStyle.HostControl;
            usbMainPanelptText.WrapText = DefaultableBoolean.False;
            usbMainPanelptText.SizingMode = PanelSizingMode.Automatic;

            // Fills the combo value lists and disables the tools until a connection arrives.
            AdditionalInitialize();

            imagePanel.Capture = false;
            // The picture box has no Image set; it is drawn only through this handler from
            // capturedBitmap.
            imagePanel.Paint += pbScreen_Paint;
        }

        /// <summary>
        /// Draws at the origin without scaling, because capturedBitmap already has the display size
        /// that ReScaleScreenImage gives the picture box.
        /// </summary>
        private void pbScreen_Paint(object sender, PaintEventArgs e)
        {
            if (capturedBitmap == null) return;
            e.Graphics.DrawImage(capturedBitmap, 0, 0);
        }

        /// <summary>
        /// Closed and Lost share one handler, so both tear down the same way;
        /// UnhookConnectionEvents must get the same connection to remove all three handlers.
        /// </summary>
        public void HookConnectionEvents(IConnectionCtx connection)
        {
            if (connection == null) return;
            connection.Connected += OnConnectionConnected;
            connection.Closed += OnConnectionLost;
            connection.Lost += OnConnectionLost;
        }

        public void UnhookConnectionEvents(IConnectionCtx connection)
        {
            if (connection == null) return;
            connection.Connected -= OnConnectionConnected;
            connection.Closed -= OnConnectionLost;
            connection.Lost -= OnConnectionLost;
        }

        /// <summary>
        /// Each combo item stores the value cast back in utbmPhone_AfterToolCloseup, so item values
        /// must keep the types cast there: RotateFlipType, CaptureMode and float.
        /// </summary>
        private void AdditionalInitialize()
        {
            var itemRotateOptions = new[]
                                    {
                                        new ValueListItem(RotateFlipType.RotateNoneFlipNone,
                                                          COMBOBOX_SCREEN_ROTATE_STANDARD),
                                        new ValueListItem(RotateFlipType.Rotate90FlipNone, COMBOBOX_SCREEN_ROTATE_90),
                                        new ValueListItem(RotateFlipType.Rotate180FlipNone,
                                                          COMBOBOX_SCREEN_ROTATE_180),
                                        new ValueListItem(RotateFlipType.Rotate270FlipNone,
                                                          COMBOBOX_SCREEN_ROTATE_270)
                                    };

            buttonRotateType.ValueList.ValueListItems.AddRange(itemRotateOptions);
            buttonRotateType.SelectedIndex = 0;

            buttonCaptureMode.ValueList.ValueListItems.Add(CaptureMode.OneShot, COMBOBOX_CAPTURE_MODE_ONESHOT);
            buttonCaptureMode.ValueList.ValueListItems.Add(CaptureMode.OnEvent, COMBOBOX_CAPTURE_MODE_ONEVENT);
            buttonCaptureMode.ValueList.ValueListItems.Add(CaptureMode.After1sec, COMBOBOX_CAPTURE_MODE_1SEC);
            buttonCaptureMode.ValueList.ValueListItems.Add(CaptureMode.After2sec, COMBOBOX_CAPTURE_MODE_2SECS);
            buttonCaptureMode.ValueList.ValueListItems.Add(CaptureMode.After3sec, COMBOBOX_CAPTURE_MODE_3SECS);
            buttonCaptureMode.SelectedIndex = 0;

// ReSharper disable RedundantCast
            buttonZoomFactor.ValueList.ValueListItems.Add((float) 5, COMBOBOX_ZOOM_LEVEL_500);
            buttonZoomFactor.ValueList.ValueListItems.Add((float) 2, COMBOBOX_ZOOM_LEVEL_200);
            buttonZoomFactor.ValueList.ValueListItems.Add(1.5f, COMBOBOX_ZOOM_LEVEL_150);
            buttonZoomFactor.ValueList.ValueListItems.Add((float) 1, COMBOBOX_ZOOM_LEVEL_100);
            buttonZoomFactor.ValueList.ValueListItems.Add(0.75f, COMBOBOX_ZOOM_LEVEL_75);
            buttonZoomFactor.ValueList.ValueListItems.Add(0.5f, COMBOBOX_ZOOM_LEVEL_50);
            buttonZoomFactor.ValueList.ValueListItems.Add(0.25f, COMBOBOX_ZOOM_LEVEL_25);
            buttonZoomFactor.ValueList.ValueListItems.Add(0.1f, COMBOBOX_ZOOM_LEVEL_10);
            // Index 3 is the 1.0 item (order 5, 2, 1.5, 1, ...), matching the starting zoomFactor
            // of 1.
            buttonZoomFactor.SelectedIndex = 3;
            // ReSharper restore RedundantCast

            getLcdCaptureMessage = null;
            lcdInfoMessage = null;
            getMemoryListMessage = null;

            // Replaced by the first listed codec once OnLcdInfoMessageChanged runs.
            captureFormat = CaptureFormat.CRC;
            captureMode = CaptureMode.OneShot;
            isCapturingStart = false;

            currentLCD = new LCD();
            capturedLCD = new LCD();
            lcdList.Clear();

            // Stays disabled until OnConnectionConnected enables the tools.
            SetToolsEnabled(false);
        }

        /// <summary>
        /// 设置 buttonRotateType、buttonCaptureMode、buttonZoomFactor 的 selectedindex为0
        /// zoomFactor=1，captureFormat、captureMode、screenRotateType都为初始状态，调用Reset()
        /// </summary>
        private void Init()
        {
            // Combo indexes and their fields are reset together, because the fields are only read
            // from the combos when a dropdown closes; index 3 of the zoom list is 100%.
            buttonRotateType.SelectedIndex = 0;
            buttonCaptureMode.SelectedIndex = 0;
            buttonZoomFactor.SelectedIndex = 3;
            zoomFactor = 1;
            captureFormat = CaptureFormat.CRC;
            captureMode = CaptureMode.OneShot;
            screenRotateType = RotateFlipType.RotateNoneFlipNone;
            // Reset also empties lcdList, which lets the next LCD info reply rebuild the display
            // list.
            Reset();
        }

        /// <summary>
        /// 是否开始倒数截取，为否
        /// 指定初始化currentLCD和CapturedLCD实例化出来的对象
        /// 调用ClearDisplays()
        /// </summary>
        private void Reset()
        {
            // Fresh LCD objects drop any downloaded buffer; currentLCD and capturedLCD are
            // separate objects here until a capture or a selection makes them the same again.
            isCapturingStart = false;
            currentLCD = new LCD();
            capturedLCD = new LCD();
            ClearDisplays();
        }

        /// <summary>
        /// 从屏幕上清除显示
        /// </summary>
        private void ClearDisplays()
        {
            // BeginUpdate and EndUpdate batch the clearing into one repaint.
            screenUltraComboEditor.BeginUpdate();
            screenUltraComboEditor.Items.Clear();
            screenUltraComboEditor.EndUpdate();
            // lcdList and the combo items are cleared together because AddDisplayData always adds
            // to both.
            lcdList.Clear();
        }

        /// <summary>
        /// 添加一个lcd对象到lcdList、screenUltraComboEditor上
        /// </summary>
        /// <param name="lcd">lcd对象</param>
        private void AddDisplayData(LCD lcd)
        {
            lcdList.Add(lcd);
            // The item's DataValue is the LCD itself, which OnScreenUltraComboEditorValueChanged
            // casts back.
            screenUltraComboEditor.Items.Add(lcd, lcd.mLCD.name);
        }

        private void OnCopyScreenToClipboard()
        {
            if (capturedBitmap == null)
            {
                return;
            }
            // Copies the rotated and zoomed image that is on screen, not the raw capture bytes.
            Clipboard.SetDataObject(capturedBitmap);
        }

        private void OnSaveScreenToFile()
        {
            // The dialog's OverwritePrompt is off, so the existing-file checks below ask for
            // confirmation instead.
            if (saveImageDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            FileAttributes fileAttributes;
            if (File.Exists(saveImageDialog.FileName))
            {
                fileAttributes = File.GetAttributes(saveImageDialog.FileName);
                if ((fileAttributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    if (
                        MessageBox.Show(string.Format(FORMAT_SAVE_EXIST_READONLY_FILE_STRING, saveImageDialog.FileName),
                                        STRING_SAVE_IMAGE_DIALOG_CAPTION, MessageBoxButtons.YesNo,
                                        MessageBoxIcon.Question) != DialogResult.Yes)
                    {
                        return;
                    }
                    // The read-only flag is cleared only after the user agrees, so Save can
                    // overwrite the file; other attributes are kept.
                    File.SetAttributes(saveImageDialog.FileName, fileAttributes & ~FileAttributes.ReadOnly);
                }
                else
                {
                    if (
                        MessageBox.Show(string.Format(FORMAT_SAVE_EXIST_FILE_STRING, saveImageDialog.FileName),
                                        STRING_SAVE_IMAGE_DIALOG_CAPTION,
                                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    {
                        return;
                    }
                }
            }

            // Unknown extensions fall back to BMP; the extension is lower-cased, so ".PNG" also
            // matches.
            var imageFormat = ImageFormat.Bmp;
            switch (Path.GetExtension(saveImageDialog.FileName).ToLower())
            {
                case ".bmp":
                    imageFormat = ImageFormat.Bmp;
                    break;
                case ".png":
                    imageFormat = ImageFormat.Png;
                    break;
                case ".jpg":
                    imageFormat = ImageFormat.Jpeg;
                    break;
            }

            try
            {
                // Saves the displayed bitmap, so rotation and zoom are part of the file; any
                // exception is shown to the user and logged rather than thrown.
                capturedBitmap.Save(saveImageDialog.FileName, imageFormat);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, STRING_SAVE_FAILED, MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                LogViewerPad.AddInternalErrorEvent(Name, ex);
            }
        }

        /// <summary>
        /// 按旋转、方向和缩放比例调整截屏显示区域
        /// </summary>
        private void ReScaleScreenImage()
        {
            // Example: a 240×320 LCD with Rotate90 and the orientation box unchecked becomes
            // 320×240, then swaps back to 240×320; at 150% that is 360×480, and in the 352×352
            // panel neither side is smaller, so the picture sits at (0,0). At 100% the 240 width
            // gives dX = (352−240)/2 = 56.
            int displayWidth, displayHeight;
            // Standard and 180° keep the LCD's width as the displayed width; 90° and 270° turn the
            // image sideways, so width and height trade places.
            if (screenRotateType == RotateFlipType.RotateNoneFlipNone || screenRotateType == RotateFlipType.Rotate180FlipNone)
            {
                displayWidth = currentLCD.mLCD.width;
                displayHeight = currentLCD.mLCD.height;
            }
            else
            {
                displayWidth = currentLCD.mLCD.height;
                displayHeight = currentLCD.mLCD.width;
            }

            if (!orientationCheckEditor.Checked) // 如果是横的 width、height互换
            {
                int tmp = displayWidth;
                displayWidth = displayHeight;
                displayHeight = tmp;
            }

            displayWidth = (int) (displayWidth*zoomFactor); // 获取显示界面的宽
            displayHeight = (int) (displayHeight*zoomFactor); // 获取显示界面的高

            using (new FormUpdateLocker(this))
            {
                imagePanel.Location = Point.Empty;
                imagePanel.ClientSize = new Size(displayWidth, displayHeight); // 界面重置高宽
                int dX = 0;
                int dY = 0;

                if (displayWidth < screenPanel.Size.Width)// 如果宽小于面板的尺寸
                {
                    dX = (screenPanel.Width - displayWidth)/2;// 将左边值设置为面板宽-新显示宽，/2（即获取两边空白宽度）
                }

                if (displayHeight < screenPanel.Size.Height) // 如果高小于面板的尺寸
                {
                    dY = (screenPanel.Height - displayHeight)/2;// 将上边值设置为面板高-新显示高，/2（即获取两边空白高度）
                }

                imagePanel.Location = new Point(dX, dY);// 将截屏位置设置为左边、上边的值
            }
            // Unlocking repaints the locked window on Windows only; elsewhere the picture is repainted here.
            imagePanel.Invalidate();
        }

        /// <summary>
        /// 设置截屏状态
        /// </summary>
        /// <param name="value">截屏状态值</param>
        private void SetCapturingStart(bool value)
        {
            // The bar restarts at 0 on both start and stop; ProgressCapture relies on a 0 value to
            // reset mProgressDelta.
            isCapturingStart = value;
            panelProgress.Visible = value;
            panelProgress.ProgressBarInfo.Value = 0;
            // Always enables the tools; OnConnectionLost, which needs them disabled, calls
            // SetToolsEnabled(false) afterwards.
            SetToolsEnabled(true);
        }

        /// <summary>
        /// 设置工具是否可用
        /// </summary>
        /// <param name="enabled">是否可用</param>
        private void SetToolsEnabled(bool enabled)
        {
            // Toolbar events are switched off while properties change, so these changes raise no
            // tool handlers; the previous setting is restored in finally even if a property
            // throws.
            bool isEventsEnabled = toolbarsManager.EventManager.AllEventsEnabled;
            toolbarsManager.EventManager.AllEventsEnabled = false;
            try
            {
                // The format list is filled only from the device's codec bitmask, so an empty list
                // means no LCD info has arrived or no listed codec matched; capturing and
                // exporting require it.
                bool formatSelected = buttonCaptureFormat.ValueList.ValueListItems.Count > 0;

                buttonCaptureStart.SharedProps.Enabled = enabled && formatSelected;
                buttonCaptureStop.SharedProps.Enabled = enabled && formatSelected;

                // Start and Stop take turns: exactly one is visible, chosen by isCapturingStart.
                buttonCaptureStart.SharedProps.Visible = isCapturingStart == false;
                buttonCaptureStop.SharedProps.Visible = isCapturingStart;
                // Copy and Save need a downloaded buffer and no transfer in progress.
                buttonCopyScreen.SharedProps.Enabled = enabled && !isCapturingStart && currentLCD.imageBuffer != null &&
                                                       formatSelected;
                buttonSaveAs.SharedProps.Enabled = enabled && !isCapturingStart && currentLCD.imageBuffer != null &&
                                                   formatSelected;

                buttonRotateType.SharedProps.Enabled = enabled && !isCapturingStart;
                buttonCaptureFormat.SharedProps.Enabled = enabled && !isCapturingStart;
                buttonCaptureMode.SharedProps.Enabled = enabled && !isCapturingStart;
                buttonZoomFactor.SharedProps.Enabled = enabled && !isCapturingStart;


                orientationCheckEditor.Enabled = enabled && !isCapturingStart;
                screenPanel.Enabled = enabled && formatSelected; // panel本身
                screenUltraComboEditor.Enabled = enabled && !isCapturingStart;
                // A hand cursor marks a touchable display, where left-button presses are sent to
                // the device.
                if (null != currentLCD)
                {
                    imagePanel.Cursor = currentLCD.mLCD.IsTouchable ? Cursors.Hand : Cursors.Cross;
                }
                else
                {
                    imagePanel.Cursor = Cursors.Arrow;
                }
            }
            finally
            {
                toolbarsManager.EventManager.AllEventsEnabled = isEventsEnabled;
            }
        }

        /// <summary>
        /// 计算给出的点位的值，获取图片上的点（去除小于0和大于panel界面的值）
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        private Point CalculateSelRegPoint(Point point)
        {
            // Clamps to the last valid pixel, not to the size: with a 240×320 picture box, (−5,
            // 400) becomes (0, 319).
            var result = new Point(point.X, point.Y);

            if (result.X < 0)
            {
                result.X = 0;
            }

            if (result.X >= imagePanel.Width)
            {
                result.X = imagePanel.Width - 1;
            }

            if (result.Y < 0)
            {
                result.Y = 0;
            }

            if (result.Y >= imagePanel.Height)
            {
                result.Y = imagePanel.Height - 1;
            }
            return result;
        }

        /// <summary>
        /// 截屏进度
        /// </summary>
        private void ProgressCapture()
        {
            panelProgress.ProgressBarInfo.Label = "[Formatted]";

            panelProgress.ProgressBarInfo.Minimum = 0;
            // Progress is counted in bytes: Maximum is the capture size and Value the count
            // received so far (mImgInPos).
            panelProgress.ProgressBarInfo.Maximum = (int) capturedLCD.mCapture.size;

            // 第一次mProgressDelta将为0，然后Value值再变化，Maximum值也将变化
            if (panelProgress.ProgressBarInfo.Value == 0)
            {
                capturedLCD.mProgressDelta = 0;
            }
            // 进行比例计算
            float deltaValue = capturedLCD.mCapture.size > 0
                                   ? ((int) capturedLCD.mImgInPos - panelProgress.ProgressBarInfo.Value)/
                                     (float) capturedLCD.mCapture.size
                                   : 0;
            // deltaValue was computed before Value moves, as the fraction gained since the last
            // call: with a size of 1000, a Value of 200 and an mImgInPos of 450 it is 0.25.
            panelProgress.ProgressBarInfo.Value = (int) capturedLCD.mImgInPos; // 进度条定位到mImgInPos的位置

            // Once every byte is in, the bar resets and hides; otherwise it stays visible only
            // while a capture is running.
            if (panelProgress.ProgressBarInfo.Value >= panelProgress.ProgressBarInfo.Maximum)
            {
                panelProgress.ProgressBarInfo.Value = 0;
                // ReSharper disable PossiblyMistakenUseOfParamsMethod
                panelProgress.Visible = false;
                // ReSharper restore PossiblyMistakenUseOfParamsMethod
            }
            else
                if (panelProgress.ProgressBarInfo.Value >= 0)
                {
                    // ReSharper disable PossiblyMistakenUseOfParamsMethod
                    panelProgress.Visible = isCapturingStart;
                    // ReSharper restore PossiblyMistakenUseOfParamsMethod
                }

            // mProgressDelta adds up the gained fractions; the status bar is redrawn once more
            // than 0.1 has built up, and the sum restarts. Example: gains of 0.06 give 0.06, 0.12,
            // then a redraw on the third call.
            if ((float) 100*capturedLCD.mProgressDelta > 10)// 如果是大于10%，则截屏面板界面失效，并更新
            {
                usbMain.Invalidate();
                usbMain.Update();
                capturedLCD.mProgressDelta = 0;
            }
            else
            {
                capturedLCD.mProgressDelta += deltaValue;
            }

            // DoEvents processes pending window messages so the window stays responsive between
            // blocks; other UI handlers can run inside this call.
            Application.DoEvents();
        }

        /// <summary>
        /// 创建捕获请求
        /// </summary>
        /// <param name="length">捕获内容的长度</param>
        private void CreateCaptureRequest(uint length)
        {
            // length is unsigned, so this only catches zero, which happens when the remainder is
            // requested after every byte was already asked for.
            if (length <= 0)
            {
                return;
            }

            // The handle is this window's hash code; OnGetMemoryListMessageChanged ignores replies
            // whose handle differs.
            var reques = new dcp_mem_list_req
                         {
                             list_info = {handle = (uint) GetHashCode()}
                         };

            if (length <= maxMemoryBlockSize)
            {
                reques.list_info.num = 1;
                reques.mem_d = new dcp_mem_block_descr[1];
                reques.mem_d[0] = new dcp_mem_block_descr
                                  {
                                      addr = capturedLCD.mCapture.addr + capturedLCD.mImgOutPos,
                                      len = length
                                  };
                // mImgOutPos counts bytes requested, separately from mImgInPos, which counts bytes
                // received.
                capturedLCD.mImgOutPos += length;
            }
            else // 数据太多，需要分段传输
            {
                // Example: a length of 2.5 blocks gives num = ceil(2.5) = 3, with block lengths of
                // one block, one block and half a block. If num is capped, mImgOutPos stops short
                // of the end, and the remainder is requested after the batch's last reply.
                double dlength = length;
                reques.list_info.num = (uint) Math.Ceiling(dlength/maxMemoryBlockSize);
                // 一次发送数据块个数计算，注意接收方个数受限于10
                if (reques.list_info.num > MAX_MEM_ADDR_LIST_BLOCKS)
                {
                    reques.list_info.num = MAX_MEM_ADDR_LIST_BLOCKS;
                }
                reques.mem_d = new dcp_mem_block_descr[reques.list_info.num];
                uint realLength = 0;
                for (var index = 0; index < reques.list_info.num; index++)
                {
                    reques.mem_d[index] = new dcp_mem_block_descr
                                          {
                                              addr = capturedLCD.mCapture.addr + capturedLCD.mImgOutPos,
                                              len =
                                                  (length - realLength < maxMemoryBlockSize
                                                       ? length - realLength
                                                       : maxMemoryBlockSize)
                                          };
                    capturedLCD.mImgOutPos += reques.mem_d[index].len;
                    realLength += reques.mem_d[index].len;
                }
            }

            // Sent only while connected and after the memory-list message has been created for
            // this connection.
            if ((Phone.Connection != null) && (getMemoryListMessage != null))
            {
                getMemoryListMessage.Message = reques;
                Phone.Connection.SendMessage(getMemoryListMessage);
            }
        }

        /// <summary>
        /// 截屏展示
        /// </summary>
        /// <param name="isRefresh">是否刷新状态</param>
        private void ShowCapture(bool isRefresh)
        {
            // Cleared first so that every path leaves no old picture; with an empty buffer the
            // panel is only resized and shows nothing.
            capturedBitmap = null;

            if ((currentLCD.imageBuffer != null) && (currentLCD.imageBuffer.Length > 0))
            {
                MemoryStream stream;
                // Without refresh the buffer holds something Bitmap can read, such as a PNG or JPG
                // capture or the BMP bytes stored by an earlier refresh decode. Rotation and zoom
                // changes take this path and rebuild from the buffer, so rotations never add up.
                if (!isRefresh)
                {
                    stream = new MemoryStream(currentLCD.imageBuffer);
                    try
                    {
                        // Undecodable data leaves capturedBitmap null instead of throwing.
                        capturedBitmap = new Bitmap(stream);
                    }
                    catch
                    {
                        capturedBitmap = null;
                    }
                    SetToolsEnabled(true);
                }
                else
                {
                    // Only LZW and RLE go through the native decoder; other formats are read by
                    // Bitmap directly.
                    if ((currentLCD.mCapture.mode == (uint) CaptureFormat.LZW) ||
                        (currentLCD.mCapture.mode == (uint) CaptureFormat.RLE))
                    {
                        // The native decoder gets 1 for RLE and 2 for LZW.
                        int compressType = 0;
                        switch (currentLCD.mCapture.mode)
                        {
                            case (uint) CaptureFormat.RLE:
                                compressType = 1;
                                break;
                            case (uint) CaptureFormat.LZW:
                                compressType = 2;
                                break;
                        }

                        // Width and height are passed swapped when the orientation box is
                        // unchecked, so the decoded shape follows the chosen orientation; this is
                        // why the orientation handler drops the buffer.
                        var bitmap = NativeMethods.DecodeImage(currentLCD.imageBuffer, compressType,
                                                               orientationCheckEditor.Checked
                                                                   ? currentLCD.mLCD.width
                                                                   : currentLCD.mLCD.height,
                                                               orientationCheckEditor.Checked
                                                                   ? currentLCD.mLCD.height
                                                                   : currentLCD.mLCD.width,
                                                               currentLCD.mLCD.color);
                        stream = new MemoryStream();
                        bitmap.Save(stream, ImageFormat.Bmp);
                        // The buffer is replaced with the BMP bytes, so later non-refresh redraws
                        // read it with Bitmap directly; the stream is rewound before copying and
                        // again before Bitmap reads it.
                        currentLCD.imageBuffer = new byte[stream.Length];
                        stream.Position = 0;
                        stream.Read(currentLCD.imageBuffer, 0, (int) stream.Length);
                        stream.Position = 0;
                        try
                        {
                            capturedBitmap = new Bitmap(stream);
                        }
                        catch
                        {
                            capturedBitmap = null;
                        }
                    }
                    else
                    {
                        stream = new MemoryStream(currentLCD.imageBuffer);
                        try
                        {
                            capturedBitmap = new Bitmap(stream);
                        }
                        catch
                        {
                            capturedBitmap = null;
                        }
                    }
                }
            }
            // 计算截屏图片、图像，并进行处理
            ReScaleScreenImage();
            if (capturedBitmap != null)
            {
                // Rotation comes before scaling, so the scaled size below uses the rotated width
                // and height.
                capturedBitmap.RotateFlip(screenRotateType);

                // Max(..., 1) keeps at least one pixel; a 240×320 image at 10% becomes 24×32.
                var imageWidth = (int) Math.Max(capturedBitmap.Width*zoomFactor, 1);
                var imageHeight = (int) Math.Max(capturedBitmap.Height*zoomFactor, 1);
                var scaledBitmap = new Bitmap(imageWidth, imageHeight);
                using (Graphics graphics = Graphics.FromImage(scaledBitmap))
                {
                    // SourceCopy and nearest-neighbour sampling copy each LCD pixel as a solid
                    // block without blending, so MouseMove reads the captured colours unchanged.
                    graphics.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
                    graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.AssumeLinear;
                    graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
                    graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.None;
                    graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
                    graphics.ScaleTransform(zoomFactor, zoomFactor);
                    graphics.DrawImage(capturedBitmap, 0, 0);
                }
                capturedBitmap = scaledBitmap;
            }

            if (isRefresh) //动画截取定时器
            {
                if ((captureMode == CaptureMode.After1sec) || (captureMode == CaptureMode.After2sec) ||
                    (captureMode == CaptureMode.After3sec))
                {
                    // The interval is 1000 ms times the mode's numeric value; the tick calls
                    // SendGetCaptureMessage, so timed modes keep capturing until stopped.
                    movieTimer.Interval = 1000*(int) captureMode; //定时器属性
                    movieTimer.Start();
                }
            }
        }

        /// <summary>
        /// Public trigger for a capture; only the On Event mode acts on it, and every other mode
        /// ignores the call.
        /// </summary>
        public void GetCapture()
        {
            if (captureMode == CaptureMode.OnEvent)
            {
                SendGetCaptureMessage();
            }
        }

        /// <summary>
        /// 发送截屏信息
        /// </summary>
        private void SendGetCaptureMessage()
        {
            if ((Phone.Connection == null) || (getLcdCaptureMessage == null))
            {
                return;
            }

            // The request names the selected display's ID and the chosen codec.
            var request = new dcp_lcd_getcapture
                          {
                              ID = currentLCD.mLCD.ID,
                              mode = (uint) captureFormat
                          };

            // Making capturedLCD the same object as currentLCD makes the download fill the buffer
            // that ShowCapture and SetToolsEnabled read.
            capturedLCD = currentLCD;
            getLcdCaptureMessage.Message = request;
            Phone.Connection.SendMessage(getLcdCaptureMessage);
            // Marks the capture as running before any reply, so the progress bar shows and the
            // settings lock at once.
            SetCapturingStart(true);
        }

        /// <summary>
        /// 发送页面点击信息
        /// </summary>
        /// <param name="action">点击类型</param>
        /// <param name="x">点击位置 x坐标</param>
        /// <param name="y">点击位置 y坐标</param>
        private void SendLCDPointingMessage(DCP_LCD_POINTING action, int x, int y)
        {
            if ((Phone.Connection == null) || (lcdPointingMessage == null))
            {
                return;
            }

            // Mouse positions are in zoomed display pixels; dividing by zoomFactor gives LCD
            // pixels.
            x = (int) (x/zoomFactor);
            y = (int) (y/zoomFactor);
            ushort pointingX;
            ushort pointingY;
            // Checked: picture axes equal LCD axes, clamped to the last pixel. Unchecked: LCD x is
            // the width minus the picture's y, and LCD y is the picture's x. Example: a 240×320
            // LCD at 100%, unchecked, click at (10, 50) gives x = min(240−50, 239) = 190 and y =
            // 10.
            if (orientationCheckEditor.Checked)
            {
                pointingX = (ushort) Math.Min(x, currentLCD.mLCD.width - 1);
                pointingY = (ushort) Math.Min(y, currentLCD.mLCD.height - 1);
            }
            else
            {
                pointingX = (ushort) Math.Min(currentLCD.mLCD.width - y, currentLCD.mLCD.width - 1);
                pointingY = (ushort) Math.Min(x, currentLCD.mLCD.height - 1);
            }

            var request = new dcp_lcd_pointing
                          {
                              ID = currentLCD.mLCD.ID,
                              action = (uint) action,
                              x = pointingX,
                              y = pointingY
                          };

            lcdPointingMessage.Message = request;
            Phone.Connection.SendMessage(lcdPointingMessage);
        }

        /// <summary>
        /// 连接事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnConnectionConnected(object sender, CtxEventArgs e)
        {
            
            // Without a live connection nothing is set up and the tools stay disabled.
            if (e.Context.Phone.Connection == null)
            {
                return;
            }
            // Each message object is created on this connection, subscribed and passed to
            // InvokeMessage; OnConnectionLost unsubscribes the same four handlers.
            getLcdCaptureMessage = new LCDCaptureGetMessage(e.Context.Phone.Connection);
            getLcdCaptureMessage.MessageChanged += OnGetLcdCaptureMessageChanged;
            e.Context.Phone.Connection.InvokeMessage(getLcdCaptureMessage);

            lcdPointingMessage = new LCDPointingMessage(e.Context.Phone.Connection);
            lcdPointingMessage.MessageChanged += OnLcdPointingMessageChanged;
            e.Context.Phone.Connection.InvokeMessage(lcdPointingMessage);

            lcdInfoMessage = new LCDInfoMessage(e.Context.Phone.Connection);
            lcdInfoMessage.MessageChanged += OnLcdInfoMessageChanged;
            e.Context.Phone.Connection.InvokeMessage(lcdInfoMessage);
            // Only the LCD info request is sent now; its reply fills the display list and the
            // format choices.
            e.Context.Phone.Connection.SendMessage(lcdInfoMessage);

            getMemoryListMessage = new MemListGetMessage(e.Context.Phone.Connection);
            getMemoryListMessage.MessageChanged += OnGetMemoryListMessageChanged;
            e.Context.Phone.Connection.InvokeMessage(getMemoryListMessage);

            Init(); // 初始化
            SetCapturingStart(false); // 设置截屏状态 为false
            SetToolsEnabled(true); // 设置工具可用
        }

        /// <summary>
        /// 连接丢失事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnConnectionLost(object sender, CtxEventArgs e)
        {
            // Handlers are removed before each message is dropped, so replies to the old messages
            // no longer call into this window; the null fields also make the send helpers return
            // early.
            if (getLcdCaptureMessage != null)
            {
                getLcdCaptureMessage.MessageChanged -= OnGetLcdCaptureMessageChanged;
                getLcdCaptureMessage = null;
            }

            if (lcdPointingMessage != null)
            {
                lcdPointingMessage.MessageChanged -= OnLcdPointingMessageChanged;
                lcdPointingMessage = null;
            }

            if (lcdInfoMessage != null)
            {
                lcdInfoMessage.MessageChanged -= OnLcdInfoMessageChanged;
                lcdInfoMessage = null;
            }

            if (getMemoryListMessage != null)
            {
                getMemoryListMessage.MessageChanged -= OnGetMemoryListMessageChanged;
                getMemoryListMessage = null;
            }

            // Order matters: SetCapturingStart(false) enables the tools, so SetToolsEnabled(false)
            // has to come after it to leave them disabled.
            Reset();
            SetCapturingStart(false);
            SetToolsEnabled(false);
        }

        /// <summary>
        /// 获取memrorylist相关函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnGetMemoryListMessageChanged(object sender, MessageEventArgs e)
        {
            if (e.Message == null)
            {
                return;
            }

            var message = (dcp_mem_list_res) e.Message.Message;
            // Replies carrying a different handle than this window's hash code are ignored.
            if ((message == null) || ((int) message.msg_info.handle != GetHashCode()))
            {
                return;
            }
            // After the user stops a capture, replies with a non-zero msg_no are dropped.
            if ((message.msg_info.msg_no != 0) && (isCapturingStart == false))
            {
                return;
            }

            try
            {
                // Blocks are copied in order at mImgInPos, which advances by each block's length.
                for (int index = 0; index < message.msg_info.num; index++ )
                {
                    // ReSharper disable RedundantAssignment
                    message.mem_c[index].data.CopyTo(capturedLCD.imageBuffer, capturedLCD.mImgInPos);
                    // ReSharper restore RedundantAssignment
                    capturedLCD.mImgInPos += message.mem_c[index].block_info.len;
                }

                // After the last reply of a batch the rest of the image is requested;
                // CreateCaptureRequest returns at once when nothing remains.
                if ((message.msg_info.msg_no == DCP_MSG_LAST) && (capturedLCD.mImgOutPos <= capturedLCD.mCapture.size))
                {
                    CreateCaptureRequest(capturedLCD.mCapture.size - capturedLCD.mImgOutPos);
                }

                // On completion SetCapturingStart(false) runs first, so the tool states and
                // ShowCapture's timer restart see a finished capture.
                if (capturedLCD.mImgInPos >= capturedLCD.mCapture.size)
                {
                    SetCapturingStart(false);
                    ShowCapture(true);
                }

                // Runs on completion too; mImgInPos then reaches Maximum, so the bar resets and
                // hides.
                ProgressCapture();
            }
            catch (Exception ex)
            {
                // Any exception is logged and not rethrown; isCapturingStart keeps its value.
                LogViewerPad.AddInternalErrorEvent(Name, ex);
            }
        }

        /// <summary>
        /// 获取截屏
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnGetLcdCaptureMessageChanged(object sender, MessageEventArgs e)
        {
            if (e.Message == null)
            {
                return;
            }

            // The as cast yields null for other message types, which are then ignored.
            var capture = e.Message.Message as dcp_lcd_capture;

            if (capture == null)
            {
                return;
            }

            // The reply gives the image's device address and byte size; a buffer of that size is
            // allocated and both positions restart at 0.
            capturedLCD.mCapture = capture;
            capturedLCD.mImgLen = capturedLCD.mCapture.size;
            capturedLCD.imageBuffer = new byte[capturedLCD.mCapture.size];
            capturedLCD.mImgOutPos = 0;
            capturedLCD.mImgInPos = 0;

            // A size of zero or less ends the capture without sending any memory request.
            if (capturedLCD.mImgLen <= 0)
            {
                SetCapturingStart(false);
                return;
            }

            ProgressCapture();
            // Requests the whole image; CreateCaptureRequest splits it into blocks.
            CreateCaptureRequest(capturedLCD.mCapture.size);
        }

        /// <summary>
        /// 点击信息的回应
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLcdPointingMessageChanged(object sender, MessageEventArgs e)
        {
        }

        /// <summary>
        /// 获取LCD的信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLcdInfoMessageChanged(object sender, MessageEventArgs e)
        {
            if (e.Message == null)
            {
                return;
            }

            if (lcdList.Count > 0)
            {
                return; // 已处理过lcdList
            }

            dcp_lcd_info lcdInfo;
            // The lock only covers reading the payload; everything after it runs unlocked.
            lock (this)
            {
                lcdInfo = (dcp_lcd_info) e.Message.Message;
            }

            ClearDisplays(); // 清除屏幕信息，处理lcdList

            // One LCD wrapper per reported display, in reply order.
            for (int index = 0; index < lcdInfo.num; index++)
            {
                var lcd = new LCD {mLCD = lcdInfo.disp_lst[index]};
                AddDisplayData(lcd);
            }

            if (screenUltraComboEditor.Items.Count > 0)// 根据combobox设置LCD参数指向
            {
                screenUltraComboEditor.SelectedIndex = 0;
                // Called directly so currentLCD, the labels and the view follow the first display.
                OnScreenUltraComboEditorValueChanged(screenUltraComboEditor, EventArgs.Empty);
            }

            // codecs is a bitmask; each CaptureFormat flag it contains adds one item, in the order
            // LZW, PNG, JPG, RLE, so the first of these the device supports becomes the default.
            buttonCaptureFormat.ValueList.ValueListItems.Clear();
            if (((uint) lcdInfo.codecs & (uint) CaptureFormat.LZW) == (uint) CaptureFormat.LZW)
            {
                buttonCaptureFormat.ValueList.ValueListItems.Add(new ValueListItem(CaptureFormat.LZW,
                                                                                   COMBOBOX_CAPTURE_FORMAT_LZW));
            }
            if (((uint) lcdInfo.codecs & (uint) CaptureFormat.PNG) == (uint) CaptureFormat.PNG)
            {
                buttonCaptureFormat.ValueList.ValueListItems.Add(new ValueListItem(CaptureFormat.PNG,
                                                                                   COMBOBOX_CAPTURE_FORMAT_PNG));
            }
            if (((uint) lcdInfo.codecs & (uint) CaptureFormat.JPG) == (uint) CaptureFormat.JPG)
            {
                buttonCaptureFormat.ValueList.ValueListItems.Add(new ValueListItem(CaptureFormat.JPG,
                                                                                   COMBOBOX_CAPTURE_FORMAT_JPG));
            }
            if (((uint) lcdInfo.codecs & (uint) CaptureFormat.RLE) == (uint) CaptureFormat.RLE)
            {
                buttonCaptureFormat.ValueList.ValueListItems.Add(new ValueListItem(CaptureFormat.RLE,
                                                                                   COMBOBOX_CAPTURE_FORMAT_RLE));
            }

            buttonCaptureFormat.SelectedIndex = 0;
            // captureFormat is read back here because the dropdown-close handler only runs when
            // the user picks a value.
            captureFormat = (CaptureFormat) buttonCaptureFormat.Value;

            buttonCaptureMode.SelectedIndex = 0;

            // Run again now that the format list may have items.
            SetToolsEnabled(true);
        }

        /// <summary>
        /// 工具栏点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void utbmPhone_ToolClick(object sender, ToolClickEventArgs e)
        {
            if ((e.Tool == null) || (e.Tool.Key == null))
            {
                return;
            }

            // Start and Stop both go to OnCaptureScreen, which decides by isCapturingStart.
            switch (e.Tool.Key)
            {
                case "TOOL_SCREEN_CAPTURE_START":
                case "TOOL_SCREEN_CAPTURE_STOP":
                    OnCaptureScreen();
                    break;
                case "TOOL_COPY_SCREEN":
                    OnCopyScreenToClipboard();
                    break;
                case "TOOL_SAVE_SCREEN_AS":
                    OnSaveScreenToFile();
                    break;
            }
        }

        /// <summary>
        /// 截屏事件
        /// </summary>
        private void OnCaptureScreen()
        {
            if (isCapturingStart) // 如果正在执行倒数拍照，则停止定时器，结束截屏状态
            {
                movieTimer.Stop();
                SetCapturingStart(false);
                return;
            }
            // Not capturing: start a new capture with the current format.
            SendGetCaptureMessage();
        }

        /// <summary>
        /// 下拉菜单点击后进行控制
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void utbmPhone_AfterToolCloseup(object sender, ToolDropdownEventArgs e)
        {
            if ((e.Tool == null) || (e.Tool.Key == null))
            {
                return;
            }

            switch (e.Tool.Key)
            {
                case "TOOL_SCREEN_ROTATE_TYPE":
                    // Rotation and zoom redraw from the stored buffer without a new capture;
                    // format and mode only take effect with the next request.
                    screenRotateType = (RotateFlipType) buttonRotateType.Value;
                    ShowCapture(false); // 处理截屏部分
                    break;
                case "TOOL_SCREEN_ZOOM_FACTOR":
                    zoomFactor = (float) buttonZoomFactor.Value;
                    ShowCapture(false);
                    break;
                case "TOOL_CAPTURE_FORMAT":
                    captureFormat = (CaptureFormat) buttonCaptureFormat.Value;
                    break;
                case "TOOL_CAPTURE_MODE":
                    // ReSharper disable PossibleNullReferenceException
                    captureMode = (CaptureMode) buttonCaptureMode.Value;
                    // ReSharper restore PossibleNullReferenceException
                    break;
            }
        }

        /// <summary>
        /// 载入时显示屏幕宽高
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            // 缩放图片的大小尺寸
            if (orientationCheckEditor.Checked) //当为横 取值
            {
                widthLabel.Text = string.Format(FORMAT_INTEGER_STRING, currentLCD.mLCD.width);
                heightLabel.Text = string.Format(FORMAT_INTEGER_STRING, currentLCD.mLCD.height);
            }
            else
            {
                // Unchecked orientation swaps the labels, matching the swap in ReScaleScreenImage.
                widthLabel.Text = string.Format(FORMAT_INTEGER_STRING, currentLCD.mLCD.height);
                heightLabel.Text = string.Format(FORMAT_INTEGER_STRING, currentLCD.mLCD.width);
            }
            base.OnLoad(e);
        }

        /// <summary>
        /// 选择combobox的值改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnScreenUltraComboEditorValueChanged(object sender, EventArgs e)
        {
            // With no selection the previous currentLCD stays in use.
            if (screenUltraComboEditor.SelectedItem != null)
            {
                currentLCD = (LCD) screenUltraComboEditor.SelectedItem.DataValue;
                // Both fields point at the chosen display, so a capture started now fills its
                // buffer.
                capturedLCD = currentLCD;
            }

            // 缩放图片的大小尺寸
            if (orientationCheckEditor.Checked) //当为横 取值
            {
                widthLabel.Text = string.Format(FORMAT_INTEGER_STRING, currentLCD.mLCD.width);
                heightLabel.Text = string.Format(FORMAT_INTEGER_STRING, currentLCD.mLCD.height);
            }
            else
            {
                widthLabel.Text = string.Format(FORMAT_INTEGER_STRING, currentLCD.mLCD.height);
                heightLabel.Text = string.Format(FORMAT_INTEGER_STRING, currentLCD.mLCD.width);
            }

            //缩放图片色板值
            bppLabel.Text = string.Format(FORMAT_INTEGER_STRING, currentLCD.mLCD.color);

            ShowCapture(false); // 显示界面
        }

        /// <summary>
        /// 截屏图像上按下鼠标
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void screenPictureBox_MouseDown(object sender, MouseEventArgs e)
        {
            if ((capturedBitmap == null) || (e.Button != MouseButtons.Left))
            {
                return;
            }

            if (currentLCD.mLCD.IsTouchable == false)
            {
                return; // 如果不可以触摸，则返回
            }
            // Stopping touchTimer keeps a pending repaint from the previous gesture from firing
            // during the new one.
            touchTimer.Stop(); // 触摸停止
            Point point = e.Location; // 按钮的位置
            // Tag holds the last point sent in this gesture; MouseMove and MouseUp read it, and
            // clearing it ends the gesture.
            imagePanel.Tag = point; // 截图图像panel位置的值
            SendLCDPointingMessage(DCP_LCD_POINTING.DCP_LCD_POINTING_TOUCH_DOWN, point.X, point.Y); // 向phone设备发送截图按钮点击信息
        }

        /// <summary>
        /// 移动截图界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void screenPictureBox_MouseMove(object sender, MouseEventArgs e)
        {
            if (capturedBitmap == null)
            {
                return;
            }

            // The bounds use capturedBitmap's size, which equals the display size, so GetPixel
            // takes the raw mouse coordinates.
            if (e.X >= 0 && e.X < capturedBitmap.Width && e.Y >= 0 && e.Y < capturedBitmap.Height) // 如果点击位置在截图图片上
            {
                //将显示界面转换成图片的值
                int positionX = (int)(e.X / zoomFactor);
                int positionY = (int)(e.Y / zoomFactor);

                // Same axis mapping as SendLCDPointingMessage, but without clamping.
                if (!orientationCheckEditor.Checked)
                {
                    positionX = currentLCD.mLCD.width - (int)(e.Y / zoomFactor);
                    positionY = (int)(e.X / zoomFactor);
                }

                xPositionLabel.Text = string.Format(FORMAT_INTEGER_STRING, positionX);// 给出当前鼠标落点的x
                yPositionLabel.Text = string.Format(FORMAT_INTEGER_STRING, positionY);// 给出当前鼠标落点的y

                var colorCurrentPosition = capturedBitmap.GetPixel(e.X, e.Y);// 给出选中的界面
                colorLabel.BackColor = colorCurrentPosition;// 给出选种色块
                redComponentLabel.Text = string.Format(FORMAT_INTEGER_STRING, colorCurrentPosition.R);// 给出R、G、B三种值
                greenComponentLabel.Text = string.Format(FORMAT_INTEGER_STRING, colorCurrentPosition.G);
                blueComponentLabel.Text = string.Format(FORMAT_INTEGER_STRING, colorCurrentPosition.B);
            }

            // The readout above works for every display; the drag below only for touchable ones.
            if (currentLCD.mLCD.IsTouchable == false)
            {
                return;
            }

            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            if ((imagePanel.Tag == null) || (imagePanel.Tag is Point == false))
            {
                return;
            }

            var firstPoint = (Point)imagePanel.Tag;
            var secondPoint = e.Location;
            // Both points are checked against the picture box; the stored point lies inside it,
            // since a point leaving the box ends the gesture.
            bool isFirstPointValid = (firstPoint.X >= 0) && (firstPoint.X < imagePanel.Width) && (firstPoint.Y >= 0) && (firstPoint.Y < imagePanel.Height);
            bool isSecondPointValid = (secondPoint.X >= 0) && (secondPoint.X < imagePanel.Width) && (secondPoint.Y >= 0) && (secondPoint.Y < imagePanel.Height);
            // Tag moves to the new point, so the next move draws and sends only the new segment.
            imagePanel.Tag = secondPoint;

            if (isFirstPointValid)
            {
                if (isSecondPointValid)
                {
                    // DrawReversibleLine works in screen coordinates, hence PointToScreen; the
                    // trace stays until the picture is repainted, which touchTimer triggers after
                    // the gesture.
                    ControlPaint.DrawReversibleLine(imagePanel.PointToScreen(firstPoint),
                        imagePanel.PointToScreen(secondPoint), Color.Black);

                    SendLCDPointingMessage(DCP_LCD_POINTING.DCP_LCD_POINTING_TOUCH_MOVE, secondPoint.X, secondPoint.Y);
                }
                else // 移出图像范围，则在边缘处结束触摸
                {
                    // Leaving the picture ends the touch at the clamped edge point with a final
                    // move and an up; clearing Tag makes the following MouseUp return early.
                    secondPoint = CalculateSelRegPoint(secondPoint);
                    ControlPaint.DrawReversibleLine(imagePanel.PointToScreen(firstPoint),
                        imagePanel.PointToScreen(secondPoint), Color.Black);

                    SendLCDPointingMessage(DCP_LCD_POINTING.DCP_LCD_POINTING_TOUCH_MOVE, secondPoint.X, secondPoint.Y);
                    SendLCDPointingMessage(DCP_LCD_POINTING.DCP_LCD_POINTING_TOUCH_UP, secondPoint.X, secondPoint.Y);
                    imagePanel.Tag = null;
                    touchTimer.Start();
                }
            }
        }

        /// <summary>
        /// 鼠标抬起事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void screenPictureBox_MouseUp(object sender, MouseEventArgs e)
        {
            if ((capturedBitmap == null) || (e.Button != MouseButtons.Left))
            {
                return;
            }

            if (currentLCD.mLCD.IsTouchable == false)
            {
                return;
            }

            if ((imagePanel.Tag == null) || (imagePanel.Tag is Point == false))
            {
                return;
            }

            // Here firstPoint is the release point and secondPoint the last point sent.
            var firstPoint = e.Location;
            var secondPoint = (Point)imagePanel.Tag;
            bool isFirstPointValid = (firstPoint.X >= 0) && (firstPoint.X < imagePanel.Width) && (firstPoint.Y >= 0) && (firstPoint.Y < imagePanel.Height);
            bool isSecondPointValid = (secondPoint.X >= 0) && (secondPoint.X < imagePanel.Width) && (secondPoint.Y >= 0) && (secondPoint.Y < imagePanel.Height);

            // A point outside the picture box sends no up event.
            if (isSecondPointValid == false || isFirstPointValid == false) return;

            // A click without movement marks a 1×1 frame; otherwise the last segment is drawn.
            if (firstPoint == secondPoint)
            {
                ControlPaint.DrawReversibleFrame(new Rectangle(imagePanel.PointToScreen(secondPoint), new Size(1, 1)),
                    Color.Black, FrameStyle.Thick);
            }
            else
            {
                ControlPaint.DrawReversibleLine(imagePanel.PointToScreen(secondPoint), imagePanel.PointToScreen(firstPoint), Color.Black);
            }

            // The up event uses the release position, scaled and mapped by SendLCDPointingMessage.
            SendLCDPointingMessage(DCP_LCD_POINTING.DCP_LCD_POINTING_TOUCH_UP, firstPoint.X, firstPoint.Y);
            imagePanel.Tag = null;
            // touchTimer waits 500 ms, then repaints the picture, erasing the drawn marks.
            touchTimer.Start();
        }

        /// <summary>
        /// touchTimer定时器处理事件
        /// 定时器主要是定时控制触摸取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnTouchTimerTick(object sender, EventArgs e)
        {
            // Invalidate repaints from capturedBitmap, which removes the reversible trace;
            // stopping the timer makes it fire only once per gesture.
            imagePanel.Invalidate();
            touchTimer.Stop();
        }

        /// <summary>
        /// MovieTimer定时器处理事件
        /// 如果没有开始截屏，则发送截屏捕捉信息给phone设备
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnMovieTimerTick(object sender, EventArgs e)
        {
            // While a download is still running the timer keeps ticking, and the next tick tries
            // again.
            if (isCapturingStart)
            {
                return;
            }

            // Stopped before sending; ShowCapture starts it again only after this capture
            // finishes.
            movieTimer.Stop();
            SendGetCaptureMessage();
        }

        /// <summary>
        /// 关闭窗口时，停止定时器movieTimer，执行base.OnFormClosing
        /// </summary>
        /// <param name="e"></param>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Stopping the timer first prevents a new capture request while the window closes.
            movieTimer.Stop();
            SetCapturingStart(false);
            base.OnFormClosing(e);
        }

        /// <summary>
        /// help帮助文档 xml中的定制 显示virutalscreenPad
        /// </summary>
        protected override string HelpKeyWord
        {
            get { return "Virtual Screen tool"; }
        }

        /// <summary>
        /// Wired to AfterCheckStateChanged; moves focus from the check box to the screen panel.
        /// </summary>
        private void orientationCheckEditor_Click(object sender, EventArgs e)
        {
            screenPanel.Focus();
        }

        /// <summary>
        /// 横屏和竖屏方向展示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void orientationCheckEditor_CheckStateChanged(object sender, EventArgs e)
        {
            if (orientationCheckEditor.Checked)
            {
                widthLabel.Text = string.Format(FORMAT_INTEGER_STRING, currentLCD.mLCD.width);
                heightLabel.Text = string.Format(FORMAT_INTEGER_STRING, currentLCD.mLCD.height);
            }
            else
            {
                widthLabel.Text = string.Format(FORMAT_INTEGER_STRING, currentLCD.mLCD.height);
                heightLabel.Text = string.Format(FORMAT_INTEGER_STRING, currentLCD.mLCD.width);
            }
            // The stored buffer was decoded for the old orientation, so it is dropped and the view
            // emptied until the next capture.
            currentLCD.imageBuffer = null;
            ShowCapture(false);
            SetToolsEnabled(true); // the dropped picture can no longer be copied or saved
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // components owns the timers, image list and toolbars manager created with it in
            // InitializeComponent.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// 初始化窗体，以及相关控件属性
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var ultraStatusPanel1 = new UltraStatusPanel();
            Appearance appearance28 = new Appearance();
            Infragistics.Win.Misc.UltraLabel ultraLabel;
            Appearance appearance13 = new Appearance();
            Infragistics.Win.Misc.UltraLabel ultraLabel1;
            Appearance appearance1 = new Appearance();
            Infragistics.Win.Misc.UltraLabel ultraLabel4;
            Appearance appearance25 = new Appearance();
            Infragistics.Win.Misc.UltraLabel ultraLabel2;
            Appearance appearance26 = new Appearance();
            Infragistics.Win.Misc.UltraLabel ultraLabel3;
            Appearance appearance30 = new Appearance();
            Infragistics.Win.Misc.UltraLabel ultraLabel7;
            Appearance appearance27 = new Appearance();
            Infragistics.Win.Misc.UltraLabel ultraLabel9;
            Appearance appearance22 = new Appearance();
            Infragistics.Win.Misc.UltraLabel ultraLabel13;
            Appearance appearance23 = new Appearance();
            Infragistics.Win.Misc.UltraLabel ultraLabel14;
            Appearance appearance2 = new Appearance();
            Infragistics.Win.Misc.UltraLabel ultraLabel15;
            Appearance appearance7 = new Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VirtualScreenTool));
            OptionSet screenModeOptionSet = new OptionSet("ScreenMode");
            UltraToolbar utbScreen = new UltraToolbar("mainTb");
            ButtonTool buttonCaptureStart = new ButtonTool("TOOL_SCREEN_CAPTURE_START");
            ButtonTool buttonCaptureStop = new ButtonTool("TOOL_SCREEN_CAPTURE_STOP");
            ButtonTool buttonCopyScreen = new ButtonTool("TOOL_COPY_SCREEN");
            ButtonTool buttonSaveAs = new ButtonTool("TOOL_SAVE_SCREEN_AS");
            ComboBoxTool buttonRotateType = new ComboBoxTool("TOOL_SCREEN_ROTATE_TYPE");
            ComboBoxTool buttonZoomFactor = new ComboBoxTool("TOOL_SCREEN_ZOOM_FACTOR");
            ComboBoxTool buttonCaptureFormat = new ComboBoxTool("TOOL_CAPTURE_FORMAT");
            ComboBoxTool buttonCaptureMode = new ComboBoxTool("TOOL_CAPTURE_MODE");
            ButtonTool buttonCopyScreen1 = new ButtonTool("TOOL_COPY_SCREEN");
            Appearance appearance3 = new Appearance();
            PopupMenuTool menuScreen = new PopupMenuTool("SCREEN");
            ButtonTool menuCopyScreen = new ButtonTool("TOOL_COPY_SCREEN");
            ButtonTool buttonCaptureStart1 = new ButtonTool("TOOL_SCREEN_CAPTURE_START");
            ButtonTool menuSaveAs = new ButtonTool("TOOL_SAVE_SCREEN_AS");
            ButtonTool buttonSaveAsS = new ButtonTool("TOOL_SAVE_SCREEN_AS");
            Appearance appearance4 = new Appearance();
            ButtonTool buttonCaptureStart2 = new ButtonTool("TOOL_SCREEN_CAPTURE_START");
            Appearance appearance6 = new Appearance();
            ComboBoxTool buttonCaptureMode1 = new ComboBoxTool("TOOL_CAPTURE_MODE");
            ValueList captureModeValueList = new ValueList(0);
            ComboBoxTool buttonCaptureFormat1 = new ComboBoxTool("TOOL_CAPTURE_FORMAT");
            ValueList captureFormatValueList = new ValueList(0);
            ComboBoxTool buttonRotateType1 = new ComboBoxTool("TOOL_SCREEN_ROTATE_TYPE");
            ValueList rotateValueList = new ValueList(0);
            ComboBoxTool buttonZoomFactor1 = new ComboBoxTool("TOOL_SCREEN_ZOOM_FACTOR");
            ValueList zoomFactorValueList = new ValueList(0);
            ButtonTool buttonCaptureStop1 = new ButtonTool("TOOL_SCREEN_CAPTURE_STOP");
            Appearance appearance11 = new Appearance();
            Appearance appearance12 = new Appearance();
            Appearance appearance14 = new Appearance();
            Appearance appearance15 = new Appearance();
            Appearance appearance16 = new Appearance();
            Appearance appearance17 = new Appearance();
            Appearance appearance18 = new Appearance();
            Appearance appearance19 = new Appearance();
            Appearance appearance20 = new Appearance();
            Appearance appearance21 = new Appearance();
            Appearance appearance8 = new Appearance();
            Appearance appearance9 = new Appearance();
            UltraToolTipInfo OrientationTooltip = new UltraToolTipInfo("Portrait/Landscape", ToolTipImage.Default, null,
                                                                       DefaultableBoolean.Default);
            this.ilPhonePad = new System.Windows.Forms.ImageList(this.components);
            this.screenPanel = new System.Windows.Forms.Panel();
            this.imagePanel = new System.Windows.Forms.PictureBox();
            this._PhonePad_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.toolbarsManager = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._PhonePad_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._PhonePad_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._PhonePad_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.saveImageDialog = new System.Windows.Forms.SaveFileDialog();
            this.movieTimer = new System.Windows.Forms.Timer(this.components);
            this.touchTimer = new System.Windows.Forms.Timer(this.components);
            this.screenUltraComboEditor = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.xPositionLabel = new Infragistics.Win.Misc.UltraLabel();
            this.greenComponentLabel = new Infragistics.Win.Misc.UltraLabel();
            this.colorLabel = new Infragistics.Win.Misc.UltraLabel();
            this.yPositionLabel = new Infragistics.Win.Misc.UltraLabel();
            this.blueComponentLabel = new Infragistics.Win.Misc.UltraLabel();
            this.redComponentLabel = new Infragistics.Win.Misc.UltraLabel();
            this.heightLabel = new Infragistics.Win.Misc.UltraLabel();
            this.widthLabel = new Infragistics.Win.Misc.UltraLabel();
            this.bppLabel = new Infragistics.Win.Misc.UltraLabel();
            this.orientationCheckEditor = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            ultraLabel = new Infragistics.Win.Misc.UltraLabel();
            ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
            ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
            ultraLabel7 = new Infragistics.Win.Misc.UltraLabel();
            ultraLabel9 = new Infragistics.Win.Misc.UltraLabel();
            ultraLabel13 = new Infragistics.Win.Misc.UltraLabel();
            ultraLabel14 = new Infragistics.Win.Misc.UltraLabel();
            ultraLabel15 = new Infragistics.Win.Misc.UltraLabel();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.screenPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imagePanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolbarsManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.screenUltraComboEditor)).BeginInit();
            this.SuspendLayout();
            // 
            // usbMain
            // 
            this.usbMain.Location = new System.Drawing.Point(0, 452);
            // 
            // ultraStatusPanel1
            // 
            appearance28.FontData.Name = "Tahoma";
            appearance28.FontData.SizeInPoints = 8F;
            ultraStatusPanel1.Appearance = appearance28;
            ultraStatusPanel1.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            ultraStatusPanel1.Key = "PANEL_PROGRESS";
            ultraStatusPanel1.ProgressBarInfo.Label = "";
            ultraStatusPanel1.Style = Infragistics.Win.UltraWinStatusBar.PanelStyle.ProgressBar;
            ultraStatusPanel1.Visible = false;
            ultraStatusPanel1.Width = 180;
            this.usbMain.Panels.AddRange(new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel[] {
            ultraStatusPanel1});
            this.usbMain.Size = new System.Drawing.Size(392, 23);
            // 
            // ultraLabel
            // 
            appearance13.TextVAlignAsString = "Middle";
            ultraLabel.Appearance = appearance13;
            ultraLabel.Location = new System.Drawing.Point(12, 33);
            ultraLabel.Name = "ultraLabel";
            ultraLabel.Size = new System.Drawing.Size(45, 23);
            ultraLabel.TabIndex = 179;
            ultraLabel.Text = "Screen";
            // 
            // ultraLabel1
            // 
            appearance1.TextVAlignAsString = "Middle";
            ultraLabel1.Appearance = appearance1;
            ultraLabel1.Location = new System.Drawing.Point(12, 62);
            ultraLabel1.Name = "ultraLabel1";
            ultraLabel1.Size = new System.Drawing.Size(20, 23);
            ultraLabel1.TabIndex = 179;
            ultraLabel1.Text = "X:";
            // 
            // ultraLabel4
            // 
            appearance25.TextVAlignAsString = "Middle";
            ultraLabel4.Appearance = appearance25;
            ultraLabel4.Location = new System.Drawing.Point(254, 62);
            ultraLabel4.Name = "ultraLabel4";
            ultraLabel4.Size = new System.Drawing.Size(20, 23);
            ultraLabel4.TabIndex = 179;
            ultraLabel4.Text = "G:";
            // 
            // ultraLabel2
            // 
            appearance26.TextVAlignAsString = "Middle";
            ultraLabel2.Appearance = appearance26;
            ultraLabel2.Location = new System.Drawing.Point(131, 62);
            ultraLabel2.Name = "ultraLabel2";
            ultraLabel2.Size = new System.Drawing.Size(35, 23);
            ultraLabel2.TabIndex = 179;
            ultraLabel2.Text = "Color:";
            // 
            // ultraLabel3
            // 
            appearance30.TextVAlignAsString = "Middle";
            ultraLabel3.Appearance = appearance30;
            ultraLabel3.Location = new System.Drawing.Point(62, 62);
            ultraLabel3.Name = "ultraLabel3";
            ultraLabel3.Size = new System.Drawing.Size(20, 23);
            ultraLabel3.TabIndex = 179;
            ultraLabel3.Text = "Y:";
            // 
            // ultraLabel7
            // 
            appearance27.TextVAlignAsString = "Middle";
            ultraLabel7.Appearance = appearance27;
            ultraLabel7.Location = new System.Drawing.Point(304, 62);
            ultraLabel7.Name = "ultraLabel7";
            ultraLabel7.Size = new System.Drawing.Size(20, 23);
            ultraLabel7.TabIndex = 179;
            ultraLabel7.Text = "B:";
            // 
            // ultraLabel9
            // 
            appearance22.TextVAlignAsString = "Middle";
            ultraLabel9.Appearance = appearance22;
            ultraLabel9.Location = new System.Drawing.Point(204, 62);
            ultraLabel9.Name = "ultraLabel9";
            ultraLabel9.Size = new System.Drawing.Size(20, 23);
            ultraLabel9.TabIndex = 179;
            ultraLabel9.Text = "R:";
            // 
            // ultraLabel13
            // 
            appearance23.TextVAlignAsString = "Middle";
            ultraLabel13.Appearance = appearance23;
            ultraLabel13.Location = new System.Drawing.Point(254, 34);
            ultraLabel13.Name = "ultraLabel13";
            ultraLabel13.Size = new System.Drawing.Size(20, 23);
            ultraLabel13.TabIndex = 179;
            ultraLabel13.Text = "H:";
            // 
            // ultraLabel14
            // 
            appearance2.TextVAlignAsString = "Middle";
            ultraLabel14.Appearance = appearance2;
            ultraLabel14.Location = new System.Drawing.Point(204, 34);
            ultraLabel14.Name = "ultraLabel14";
            ultraLabel14.Size = new System.Drawing.Size(20, 23);
            ultraLabel14.TabIndex = 179;
            ultraLabel14.Text = "W:";
            // 
            // ultraLabel15
            // 
            appearance7.TextVAlignAsString = "Middle";
            ultraLabel15.Appearance = appearance7;
            ultraLabel15.Location = new System.Drawing.Point(304, 34);
            ultraLabel15.Name = "ultraLabel15";
            ultraLabel15.Size = new System.Drawing.Size(27, 23);
            ultraLabel15.TabIndex = 179;
            ultraLabel15.Text = "Bpp:";
            // 
            // ilPhonePad
            // 
            this.ilPhonePad.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilPhonePad.ImageStream")));
            this.ilPhonePad.TransparentColor = System.Drawing.Color.Transparent;
            this.ilPhonePad.Images.SetKeyName(0, "Capture.Start");
            this.ilPhonePad.Images.SetKeyName(1, "CopyImage");
            this.ilPhonePad.Images.SetKeyName(2, "Capture.Stop");
            this.ilPhonePad.Images.SetKeyName(3, "SaveImage");
            // 
            // screenPanel
            // 
            this.screenPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.screenPanel.AutoSize = true;
            this.screenPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.screenPanel.BackColor = System.Drawing.SystemColors.Control;
            this.toolbarsManager.SetContextMenuUltra(this.screenPanel, "SCREEN");
            this.screenPanel.Controls.Add(this.imagePanel);
            this.screenPanel.Location = new System.Drawing.Point(20, 88);
            this.screenPanel.Margin = new System.Windows.Forms.Padding(0);
            this.screenPanel.MinimumSize = new System.Drawing.Size(352, 352);
            this.screenPanel.Name = "screenPanel";
            this.screenPanel.Size = new System.Drawing.Size(352, 352);
            this.screenPanel.TabIndex = 169;
            // 
            // imagePanel
            // 
            this.toolbarsManager.SetContextMenuUltra(this.imagePanel, "SCREEN");
            this.imagePanel.Location = new System.Drawing.Point(0, 0);
            this.imagePanel.Name = "imagePanel";
            this.imagePanel.Size = new System.Drawing.Size(0, 0);
            this.imagePanel.TabIndex = 1;
            this.imagePanel.TabStop = false;
            this.imagePanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.screenPictureBox_MouseMove);
            this.imagePanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.screenPictureBox_MouseDown);
            this.imagePanel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.screenPictureBox_MouseUp);
            // 
            // _PhonePad_Toolbars_Dock_Area_Left
            // 
            this._PhonePad_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._PhonePad_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this._PhonePad_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._PhonePad_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._PhonePad_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 28);
            this._PhonePad_Toolbars_Dock_Area_Left.Name = "_PhonePad_Toolbars_Dock_Area_Left";
            this._PhonePad_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 424);
            this._PhonePad_Toolbars_Dock_Area_Left.ToolbarsManager = this.toolbarsManager;
            // 
            // toolbarsManager
            // 
            this.toolbarsManager.AlwaysShowMenusExpanded = Infragistics.Win.DefaultableBoolean.True;
            this.toolbarsManager.DesignerFlags = 1;
            this.toolbarsManager.DockWithinContainer = this;
            this.toolbarsManager.DockWithinContainerBaseType = typeof(System.Windows.Forms.Form);
            this.toolbarsManager.ImageListSmall = this.ilPhonePad;
            this.toolbarsManager.LockToolbars = true;
            this.toolbarsManager.OptionSets.AddRange(new Infragistics.Win.UltraWinToolbars.OptionSet[] {
            screenModeOptionSet});
            this.toolbarsManager.ShowFullMenusDelay = 500;
            this.toolbarsManager.ShowQuickCustomizeButton = false;
            this.toolbarsManager.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2003;
            // 
            // utbScreen
            // 
            utbScreen.DockedColumn = 0;
            utbScreen.DockedRow = 0;
            buttonCaptureStart.InstanceProps.IsFirstInGroup = true;
            buttonRotateType.InstanceProps.IsFirstInGroup = true;
            buttonRotateType.InstanceProps.Width = 75;
            buttonZoomFactor.InstanceProps.Width = 55;
            buttonCaptureFormat.InstanceProps.IsFirstInGroup = true;
            buttonCaptureFormat.InstanceProps.Width = 55;
            buttonCaptureMode.InstanceProps.Width = 80;
            utbScreen.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonCaptureStart,
            buttonCaptureStop,
            buttonCopyScreen,
            buttonSaveAs,
            buttonRotateType,
            buttonZoomFactor,
            buttonCaptureFormat,
            buttonCaptureMode});
            utbScreen.Settings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            utbScreen.Settings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.True;
            utbScreen.Settings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
            utbScreen.Settings.GrabHandleStyle = Infragistics.Win.UltraWinToolbars.GrabHandleStyle.Hidden;
            utbScreen.ShowInToolbarList = false;
            utbScreen.Text = "mainTb";
            this.toolbarsManager.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            utbScreen});
            this.toolbarsManager.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            this.toolbarsManager.ToolbarSettings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            this.toolbarsManager.ToolbarSettings.FillEntireRow = Infragistics.Win.DefaultableBoolean.True;
            this.toolbarsManager.ToolbarSettings.GrabHandleStyle = Infragistics.Win.UltraWinToolbars.GrabHandleStyle.ResizablePopup;
            // 
            // buttonCopyScreen
            // 
            appearance3.Image = 1;
            buttonCopyScreen1.SharedProps.AppearancesSmall.Appearance = appearance3;
            buttonCopyScreen1.SharedProps.Caption = "Copy";
            buttonCopyScreen1.SharedProps.Category = "Screen";
            buttonCopyScreen1.SharedProps.CustomizerCaption = "Screen Copy";
            // 
            // menuScreen
            // 
            menuScreen.SharedProps.Caption = "Screen";
            menuScreen.SharedProps.Category = "Screen";
            buttonCaptureStart1.InstanceProps.IsFirstInGroup = true;
            menuSaveAs.InstanceProps.IsFirstInGroup = true;
            menuScreen.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            menuCopyScreen,
            buttonCaptureStart1,
            menuSaveAs});
            // 
            // buttonSaveAs
            // 
            appearance4.Image = 3;
            buttonSaveAsS.SharedProps.AppearancesSmall.Appearance = appearance4;
            buttonSaveAsS.SharedProps.Caption = "Save Image";
            buttonSaveAsS.SharedProps.Category = "Screen";
            buttonSaveAsS.SharedProps.CustomizerCaption = "Screen Save";
            // 
            // buttonCaptureStart
            // 
            appearance6.Image = 0;
            buttonCaptureStart2.SharedProps.AppearancesSmall.Appearance = appearance6;
            buttonCaptureStart2.SharedProps.Caption = "Capture Start";
            buttonCaptureStart2.SharedProps.Category = "Screen";
            buttonCaptureStart2.SharedProps.CustomizerCaption = "Capture Start";
            buttonCaptureStart2.SharedProps.ToolTipText = "Capture Start/Stop";
            // 
            // buttonCaptureMode
            // 
            buttonCaptureMode1.SharedProps.Caption = "Capture Mode";
            buttonCaptureMode1.SharedProps.Category = "Screen";
            buttonCaptureMode1.ValueList = captureModeValueList;
            // 
            // buttonCaptureFormat
            // 
            buttonCaptureFormat1.SharedProps.Caption = "Capture Format";
            buttonCaptureFormat1.SharedProps.Category = "Screen";
            buttonCaptureFormat1.ValueList = captureFormatValueList;
            // 
            // buttonRotateType
            // 
            buttonRotateType1.SharedProps.Caption = "Screen Rotate";
            buttonRotateType1.SharedProps.Category = "Screen";
            buttonRotateType1.ValueList = rotateValueList;
            // 
            // buttonZoomFactor
            // 
            buttonZoomFactor1.SharedProps.Caption = "Zoom Factor";
            buttonZoomFactor1.SharedProps.Category = "Screen";
            buttonZoomFactor1.ValueList = zoomFactorValueList;
            // 
            // buttonCaptureStop
            // 
            appearance11.Image = 2;
            buttonCaptureStop1.SharedProps.AppearancesSmall.Appearance = appearance11;
            buttonCaptureStop1.SharedProps.Caption = "Capture Stop";
            buttonCaptureStop1.SharedProps.Category = "Screen";
            buttonCaptureStop1.SharedProps.CustomizerCaption = "Capture Stop";
            buttonCaptureStop1.SharedProps.ToolTipText = "Capture Start/Stop";
            this.toolbarsManager.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonCopyScreen1,
            menuScreen,
            buttonSaveAsS,
            buttonCaptureStart2,
            buttonCaptureMode1,
            buttonCaptureFormat1,
            buttonRotateType1,
            buttonZoomFactor1,
            buttonCaptureStop1});
            this.toolbarsManager.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.utbmPhone_ToolClick);
            this.toolbarsManager.AfterToolCloseup += new Infragistics.Win.UltraWinToolbars.ToolDropdownEventHandler(this.utbmPhone_AfterToolCloseup);
            // 
            // _PhonePad_Toolbars_Dock_Area_Right
            // 
            this._PhonePad_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._PhonePad_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this._PhonePad_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._PhonePad_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._PhonePad_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(392, 28);
            this._PhonePad_Toolbars_Dock_Area_Right.Name = "_PhonePad_Toolbars_Dock_Area_Right";
            this._PhonePad_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 424);
            this._PhonePad_Toolbars_Dock_Area_Right.ToolbarsManager = this.toolbarsManager;
            // 
            // _PhonePad_Toolbars_Dock_Area_Top
            // 
            this._PhonePad_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._PhonePad_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this._PhonePad_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._PhonePad_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._PhonePad_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._PhonePad_Toolbars_Dock_Area_Top.Name = "_PhonePad_Toolbars_Dock_Area_Top";
            this._PhonePad_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(392, 28);
            this._PhonePad_Toolbars_Dock_Area_Top.ToolbarsManager = this.toolbarsManager;
            // 
            // _PhonePad_Toolbars_Dock_Area_Bottom
            // 
            this._PhonePad_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._PhonePad_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this._PhonePad_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._PhonePad_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._PhonePad_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 452);
            this._PhonePad_Toolbars_Dock_Area_Bottom.Name = "_PhonePad_Toolbars_Dock_Area_Bottom";
            this._PhonePad_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(392, 0);
            this._PhonePad_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.toolbarsManager;
            // 
            // saveImageDialog
            // 
            this.saveImageDialog.Filter = "Bitmap (*.bmp)|*.bmp|Portable Network Graphics (*.png)|*.png|Jpeg (*.jpg)|*.jpg";
            this.saveImageDialog.OverwritePrompt = false;
            this.saveImageDialog.RestoreDirectory = true;
            this.saveImageDialog.Title = "Save Image As...";
            // 
            // movieTimer
            // 
            this.movieTimer.Tick += new System.EventHandler(this.OnMovieTimerTick);
            // 
            // touchTimer
            // 
            this.touchTimer.Interval = 500;
            this.touchTimer.Tick += new System.EventHandler(this.OnTouchTimerTick);
            // 
            // screenUltraComboEditor
            // 
            this.screenUltraComboEditor.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.screenUltraComboEditor.HideSelection = false;
            this.screenUltraComboEditor.Location = new System.Drawing.Point(63, 34);
            this.screenUltraComboEditor.Name = "screenUltraComboEditor";
            this.screenUltraComboEditor.Size = new System.Drawing.Size(126, 22);
            this.screenUltraComboEditor.TabIndex = 0;
            this.screenUltraComboEditor.ValueChanged += new System.EventHandler(this.OnScreenUltraComboEditorValueChanged);
            // 
            // xPositionLabel
            // 
            appearance12.TextVAlignAsString = "Middle";
            this.xPositionLabel.Appearance = appearance12;
            this.xPositionLabel.Location = new System.Drawing.Point(32, 62);
            this.xPositionLabel.Name = "xPositionLabel";
            this.xPositionLabel.Size = new System.Drawing.Size(30, 23);
            this.xPositionLabel.TabIndex = 179;
            // 
            // greenComponentLabel
            // 
            appearance14.TextVAlignAsString = "Middle";
            this.greenComponentLabel.Appearance = appearance14;
            this.greenComponentLabel.Location = new System.Drawing.Point(274, 62);
            this.greenComponentLabel.Name = "greenComponentLabel";
            this.greenComponentLabel.Size = new System.Drawing.Size(30, 23);
            this.greenComponentLabel.TabIndex = 179;
            // 
            // colorLabel
            // 
            appearance15.TextVAlignAsString = "Middle";
            this.colorLabel.Appearance = appearance15;
            this.colorLabel.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.colorLabel.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.colorLabel.Location = new System.Drawing.Point(166, 62);
            this.colorLabel.Name = "colorLabel";
            this.colorLabel.Size = new System.Drawing.Size(23, 23);
            this.colorLabel.TabIndex = 179;
            // 
            // yPositionLabel
            // 
            appearance16.TextVAlignAsString = "Middle";
            this.yPositionLabel.Appearance = appearance16;
            this.yPositionLabel.Location = new System.Drawing.Point(82, 62);
            this.yPositionLabel.Name = "yPositionLabel";
            this.yPositionLabel.Size = new System.Drawing.Size(30, 23);
            this.yPositionLabel.TabIndex = 179;
            // 
            // blueComponentLabel
            // 
            appearance17.TextVAlignAsString = "Middle";
            this.blueComponentLabel.Appearance = appearance17;
            this.blueComponentLabel.Location = new System.Drawing.Point(324, 62);
            this.blueComponentLabel.Name = "blueComponentLabel";
            this.blueComponentLabel.Size = new System.Drawing.Size(30, 23);
            this.blueComponentLabel.TabIndex = 179;
            // 
            // redComponentLabel
            // 
            appearance18.TextVAlignAsString = "Middle";
            this.redComponentLabel.Appearance = appearance18;
            this.redComponentLabel.Location = new System.Drawing.Point(224, 62);
            this.redComponentLabel.Name = "redComponentLabel";
            this.redComponentLabel.Size = new System.Drawing.Size(30, 23);
            this.redComponentLabel.TabIndex = 179;
            // 
            // heightLabel
            // 
            appearance19.TextVAlignAsString = "Middle";
            this.heightLabel.Appearance = appearance19;
            this.heightLabel.Location = new System.Drawing.Point(274, 34);
            this.heightLabel.Name = "heightLabel";
            this.heightLabel.Size = new System.Drawing.Size(30, 23);
            this.heightLabel.TabIndex = 179;
            // 
            // widthLabel
            // 
            appearance20.TextVAlignAsString = "Middle";
            this.widthLabel.Appearance = appearance20;
            this.widthLabel.Location = new System.Drawing.Point(224, 34);
            this.widthLabel.Name = "widthLabel";
            this.widthLabel.Size = new System.Drawing.Size(30, 23);
            this.widthLabel.TabIndex = 179;
            // 
            // bppLabel
            // 
            appearance21.TextVAlignAsString = "Middle";
            this.bppLabel.Appearance = appearance21;
            this.bppLabel.Location = new System.Drawing.Point(334, 34);
            this.bppLabel.Name = "bppLabel";
            this.bppLabel.Size = new System.Drawing.Size(30, 23);
            this.bppLabel.TabIndex = 179;
            // 
            // orientationCheckEditor
            // 
            appearance8.Image = global::BELNEZO.DeviceManager.Properties.Resources.landscape_orientation;
            appearance8.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance8.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.orientationCheckEditor.Appearance = appearance8;
            this.orientationCheckEditor.Checked = true;
            appearance9.Image = global::BELNEZO.DeviceManager.Properties.Resources.album_orientation;
            appearance9.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance9.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.orientationCheckEditor.CheckedAppearance = appearance9;
            this.orientationCheckEditor.CheckState = System.Windows.Forms.CheckState.Checked;
            this.orientationCheckEditor.Location = new System.Drawing.Point(356, 34);
            this.orientationCheckEditor.Name = "orientationCheckEditor";
            this.orientationCheckEditor.Size = new System.Drawing.Size(24, 24);
            this.orientationCheckEditor.Style = Infragistics.Win.EditCheckStyle.Check;
            this.orientationCheckEditor.TabIndex = 1;
            OrientationTooltip.ToolTipText = "Portrait/Landscape";
            this.uttmToolTip.SetUltraToolTip(this.orientationCheckEditor, OrientationTooltip);
            this.orientationCheckEditor.AfterCheckStateChanged += new Infragistics.Win.CheckEditor.AfterCheckStateChangedHandler(this.orientationCheckEditor_Click);
            this.orientationCheckEditor.CheckStateChanged += new System.EventHandler(this.orientationCheckEditor_CheckStateChanged);
            // 
            // VirtualScreenTool
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(392, 475);
            this.Controls.Add(this.orientationCheckEditor);
            this.Controls.Add(this.colorLabel);
            this.Controls.Add(ultraLabel);
            this.Controls.Add(this.screenUltraComboEditor);
            this.Controls.Add(ultraLabel2);
            this.Controls.Add(this.screenPanel);
            this.Controls.Add(ultraLabel15);
            this.Controls.Add(ultraLabel7);
            this.Controls.Add(ultraLabel14);
            this.Controls.Add(ultraLabel9);
            this.Controls.Add(ultraLabel13);
            this.Controls.Add(ultraLabel4);
            this.Controls.Add(this.bppLabel);
            this.Controls.Add(this.widthLabel);
            this.Controls.Add(this.blueComponentLabel);
            this.Controls.Add(this.heightLabel);
            this.Controls.Add(this.redComponentLabel);
            this.Controls.Add(this.greenComponentLabel);
            this.Controls.Add(this.yPositionLabel);
            this.Controls.Add(ultraLabel3);
            this.Controls.Add(this.xPositionLabel);
            this.Controls.Add(ultraLabel1);
            this.Controls.Add(this._PhonePad_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._PhonePad_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._PhonePad_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._PhonePad_Toolbars_Dock_Area_Bottom);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.helpProvider.SetHelpKeyword(this, "");
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(382, 507);
            this.Name = "VirtualScreenTool";
            this.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.helpProvider.SetShowHelp(this, true);
            this.Text = "Virtual Screen";
            this.Controls.SetChildIndex(this.usbMain, 0);
            this.Controls.SetChildIndex(this._PhonePad_Toolbars_Dock_Area_Bottom, 0);
            this.Controls.SetChildIndex(this._PhonePad_Toolbars_Dock_Area_Top, 0);
            this.Controls.SetChildIndex(this._PhonePad_Toolbars_Dock_Area_Right, 0);
            this.Controls.SetChildIndex(this._PhonePad_Toolbars_Dock_Area_Left, 0);
            this.Controls.SetChildIndex(ultraLabel1, 0);
            this.Controls.SetChildIndex(this.xPositionLabel, 0);
            this.Controls.SetChildIndex(ultraLabel3, 0);
            this.Controls.SetChildIndex(this.yPositionLabel, 0);
            this.Controls.SetChildIndex(this.greenComponentLabel, 0);
            this.Controls.SetChildIndex(this.redComponentLabel, 0);
            this.Controls.SetChildIndex(this.heightLabel, 0);
            this.Controls.SetChildIndex(this.blueComponentLabel, 0);
            this.Controls.SetChildIndex(this.widthLabel, 0);
            this.Controls.SetChildIndex(this.bppLabel, 0);
            this.Controls.SetChildIndex(ultraLabel4, 0);
            this.Controls.SetChildIndex(ultraLabel13, 0);
            this.Controls.SetChildIndex(ultraLabel9, 0);
            this.Controls.SetChildIndex(ultraLabel14, 0);
            this.Controls.SetChildIndex(ultraLabel7, 0);
            this.Controls.SetChildIndex(ultraLabel15, 0);
            this.Controls.SetChildIndex(this.screenPanel, 0);
            this.Controls.SetChildIndex(ultraLabel2, 0);
            this.Controls.SetChildIndex(this.screenUltraComboEditor, 0);
            this.Controls.SetChildIndex(ultraLabel, 0);
            this.Controls.SetChildIndex(this.colorLabel, 0);
            this.Controls.SetChildIndex(this.orientationCheckEditor, 0);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.screenPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imagePanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolbarsManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.screenUltraComboEditor)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region Fields

        private IContainer components;
        private ImageList ilPhonePad;
        private Panel padsPanel;
        private Panel screenPanel;
        private SaveFileDialog saveImageDialog;
        private UltraToolbarsManager toolbarsManager;
        private UltraToolbarsDockArea _PhonePad_Toolbars_Dock_Area_Left;
        private UltraToolbarsDockArea _PhonePad_Toolbars_Dock_Area_Right;
        private UltraToolbarsDockArea _PhonePad_Toolbars_Dock_Area_Top;
        private UltraToolbarsDockArea _PhonePad_Toolbars_Dock_Area_Bottom;
        /// <summary>
        /// Drives the timed capture modes; ShowCapture sets its interval after each completed
        /// capture.
        /// </summary>
        private Timer movieTimer;
        /// <summary>
        /// One-shot 500 ms delay after a touch ends, after which the picture is repainted.
        /// </summary>
        private Timer touchTimer;
        /// <summary>
        /// One item per reported display; changing the selection sets currentLCD and redraws.
        /// </summary>
        private UltraComboEditor screenUltraComboEditor;
        private Infragistics.Win.Misc.UltraLabel colorLabel;
        private Infragistics.Win.Misc.UltraLabel greenComponentLabel;
        private Infragistics.Win.Misc.UltraLabel xPositionLabel;
        private Infragistics.Win.Misc.UltraLabel yPositionLabel;
        private Infragistics.Win.Misc.UltraLabel blueComponentLabel;
        private Infragistics.Win.Misc.UltraLabel redComponentLabel;
        private Infragistics.Win.Misc.UltraLabel bppLabel;
        private Infragistics.Win.Misc.UltraLabel widthLabel;
        private Infragistics.Win.Misc.UltraLabel heightLabel;
        /// <summary>
        /// Sized and centred inside screenPanel by ReScaleScreenImage, drawn by pbScreen_Paint, and
        /// used as the touch surface.
        /// </summary>
        private PictureBox imagePanel;
        /// <summary>
        /// Checked: the picture's horizontal size is the LCD width; unchecked: the axes are swapped
        /// in sizing, decoding, labels and touch mapping.
        /// </summary>
        private UltraCheckEditor orientationCheckEditor;

        #endregion
    }
}
