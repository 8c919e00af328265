using System;
using System.Reflection;
using System.IO;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using Infragistics.Win.UltraWinEditors;

using BELNEZO.Core.EFS;

namespace BELNEZO.Forms.Dialogs
{
/// <summary>
/// Offers feedback during a file copy.
/// </summary>
public class EFSFileCopyProgressDialog : System.Windows.Forms.Form
{
  #region Component Designer generated code
  private System.ComponentModel.IContainer components;
  private HelpProvider helpProvider;
  private Infragistics.Win.Misc.UltraLabel ulSource;
  private Infragistics.Win.Misc.UltraLabel ulSourceValue;
  private Infragistics.Win.Misc.UltraLabel ulDestination;
  private Infragistics.Win.Misc.UltraLabel ulDestinationValue;
  private Infragistics.Win.UltraWinProgressBar.UltraProgressBar usbProgess;
  private Infragistics.Win.Misc.UltraButton ubCancel;
  private Infragistics.Win.Misc.UltraLabel ulSizeValue;
  private Infragistics.Win.Misc.UltraLabel ulSize;
  private Infragistics.Win.Misc.UltraLabel ulRemainingValue;
  private Infragistics.Win.Misc.UltraLabel ulRemaining;
  private Queue<EFSWorkItem> currentWorkList;
  private Queue<uint> currentHandleList;
  private object ownerControl;
  private string sourceRootFolder;
  private string destinationRootFolder;
  private System.DateTime dtStartedAt;
  private System.Windows.Forms.ImageList imageList1;
  private Infragistics.Win.UltraWinProgressBar.UltraProgressBar upbTotal;

  /// <summary>
  /// Clean up any resources being used.
  /// </summary>
  protected override void Dispose( bool disposing )
  {
    if( disposing && components != null )
    {
      components.Dispose();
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
      Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EFSFileCopyProgressDialog));
      this.ubCancel = new Infragistics.Win.Misc.UltraButton();
      this.ulDestination = new Infragistics.Win.Misc.UltraLabel();
      this.ulDestinationValue = new Infragistics.Win.Misc.UltraLabel();
      this.ulSourceValue = new Infragistics.Win.Misc.UltraLabel();
      this.ulSource = new Infragistics.Win.Misc.UltraLabel();
      this.helpProvider = new System.Windows.Forms.HelpProvider();
      this.usbProgess = new Infragistics.Win.UltraWinProgressBar.UltraProgressBar();
      this.ulSizeValue = new Infragistics.Win.Misc.UltraLabel();
      this.ulSize = new Infragistics.Win.Misc.UltraLabel();
      this.ulRemainingValue = new Infragistics.Win.Misc.UltraLabel();
      this.ulRemaining = new Infragistics.Win.Misc.UltraLabel();
      this.upbTotal = new Infragistics.Win.UltraWinProgressBar.UltraProgressBar();
      this.imageList1 = new System.Windows.Forms.ImageList(this.components);
      this.SuspendLayout();
      // 
      // ubCancel
      // 
      this.ubCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.ubCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.ubCancel.Location = new System.Drawing.Point(377, 137);
      this.ubCancel.Name = "ubCancel";
      this.ubCancel.Size = new System.Drawing.Size(75, 23);
      this.ubCancel.TabIndex = 10;
      this.ubCancel.Text = "Cancel";
      this.ubCancel.Click += new System.EventHandler(this.cancelUltraButton_Click);
      // 
      // ulDestination
      // 
      this.ulDestination.Location = new System.Drawing.Point(12, 34);
      this.ulDestination.Name = "ulDestination";
      this.ulDestination.Size = new System.Drawing.Size(40, 16);
      this.ulDestination.TabIndex = 2;
      this.ulDestination.Text = "To :";
      // 
      // ulDestinationValue
      // 
      appearance16.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
      this.ulDestinationValue.Appearance = appearance16;
      this.ulDestinationValue.Location = new System.Drawing.Point(58, 34);
      this.ulDestinationValue.Name = "ulDestinationValue";
      this.ulDestinationValue.Size = new System.Drawing.Size(394, 16);
      this.ulDestinationValue.TabIndex = 3;
      // 
      // ulSourceValue
      // 
      appearance1.TextHAlign = Infragistics.Win.HAlign.Left;
      appearance1.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
      this.ulSourceValue.Appearance = appearance1;
      this.ulSourceValue.Location = new System.Drawing.Point(58, 12);
      this.ulSourceValue.Name = "ulSourceValue";
      this.ulSourceValue.Size = new System.Drawing.Size(394, 16);
      this.ulSourceValue.TabIndex = 1;
      // 
      // ulSource
      // 
      this.ulSource.Location = new System.Drawing.Point(12, 12);
      this.ulSource.Name = "ulSource";
      this.ulSource.Size = new System.Drawing.Size(40, 16);
      this.ulSource.TabIndex = 0;
      this.ulSource.Text = "From:";
      // 
      // usbProgess
      // 
      this.usbProgess.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.usbProgess.Location = new System.Drawing.Point(12, 78);
      this.usbProgess.Name = "usbProgess";
      this.usbProgess.Size = new System.Drawing.Size(440, 23);
      this.usbProgess.TabIndex = 8;
      this.usbProgess.Text = "[Formatted]";
      // 
      // ulSizeValue
      // 
      this.ulSizeValue.Location = new System.Drawing.Point(58, 56);
      this.ulSizeValue.Name = "ulSizeValue";
      this.ulSizeValue.Size = new System.Drawing.Size(170, 16);
      this.ulSizeValue.TabIndex = 5;
      // 
      // ulSize
      // 
      this.ulSize.Location = new System.Drawing.Point(12, 56);
      this.ulSize.Name = "ulSize";
      this.ulSize.Size = new System.Drawing.Size(40, 16);
      this.ulSize.TabIndex = 4;
      this.ulSize.Text = "Size :";
      // 
      // ulRemainingValue
      // 
      this.ulRemainingValue.Location = new System.Drawing.Point(304, 56);
      this.ulRemainingValue.Name = "ulRemainingValue";
      this.ulRemainingValue.Size = new System.Drawing.Size(148, 16);
      this.ulRemainingValue.TabIndex = 7;
      // 
      // ulRemaining
      // 
      this.ulRemaining.Location = new System.Drawing.Point(234, 56);
      this.ulRemaining.Name = "ulRemaining";
      this.ulRemaining.Size = new System.Drawing.Size(64, 16);
      this.ulRemaining.TabIndex = 6;
      this.ulRemaining.Text = "Remaining :";
      // 
      // upbTotal
      // 
      this.upbTotal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.upbTotal.Location = new System.Drawing.Point(12, 107);
      this.upbTotal.Name = "upbTotal";
      this.upbTotal.Size = new System.Drawing.Size(440, 23);
      this.upbTotal.TabIndex = 9;
      this.upbTotal.Text = "[Formatted]";
      // 
      // imageList1
      // 
      this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
      this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
      this.imageList1.Images.SetKeyName(0, "Upload");
      this.imageList1.Images.SetKeyName(1, "Download");
      // 
      // EFSFileCopyProgressDialog
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
      this.CancelButton = this.ubCancel;
      this.ClientSize = new System.Drawing.Size(464, 172);
      this.Controls.Add(this.upbTotal);
      this.Controls.Add(this.ulRemaining);
      this.Controls.Add(this.ulRemainingValue);
      this.Controls.Add(this.ulSizeValue);
      this.Controls.Add(this.ulSize);
      this.Controls.Add(this.usbProgess);
      this.Controls.Add(this.ulSourceValue);
      this.Controls.Add(this.ulSource);
      this.Controls.Add(this.ulDestinationValue);
      this.Controls.Add(this.ulDestination);
      this.Controls.Add(this.ubCancel);
      this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.HelpButton = true;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "EFSFileCopyProgressDialog";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Copying...";
      this.Load += new System.EventHandler(this.EFSFileCopyProgressDialog_Load);
      this.ResumeLayout(false);

  }
  #endregion

  /// <summary>
  /// Creates the dialog for a copy between the given root folders.
  /// </summary>
  /// <param name="owner">The owner's UI object.</param>
  /// <param name="sourceRootFolder">The source root folder.</param>
  /// <param name="destinationRootFolder">The destination root folder.</param>
  public EFSFileCopyProgressDialog( object owner, string sourceRootFolder, string destinationRootFolder )
  {
    InitializeComponent();

    this.ownerControl = owner;
    this.sourceRootFolder = sourceRootFolder;
    this.destinationRootFolder = destinationRootFolder;
    this.currentWorkList = new Queue<EFSWorkItem>();
    this.currentHandleList = new Queue<uint>();
  }

  /// <summary>
  /// The Source root folder.
  /// </summary>
  public string SourceRootFolder
  {
    get { return this.sourceRootFolder; }
  }

  /// <summary>
  /// The Destination root folder.
  /// </summary>
  public string DestinationRootFolder
  {
    get { return this.destinationRootFolder; }
  }

  ///<summary>
  /// Returns the number of current work items in the worklist queue.
  ///</summary>
  ///<returns>The number of current work items in the worklist queue.</returns>
  public int GetWorkListCount()
  {
    return currentWorkList.Count;
  }

  ///<summary>
  /// Adds a work item to the current work list for this operation.
  ///</summary>
  ///<param name="workItem">The work item to add for the current operation.</param>
  public void WorkListEnqueue( EFSWorkItem workItem )
  {
    currentWorkList.Enqueue( workItem );
  }

  ///<summary>
  /// Removes and returns the current work item in the queue.
  ///</summary>
  ///<returns>The current work item in the queue, if any.</returns>
  public EFSWorkItem WorkListDequeue()
  {
    // An empty queue returns null rather than throwing.
    EFSWorkItem result = null;

    if( currentWorkList.Count > 0 )
    {
      result = currentWorkList.Dequeue();
    }

    return result;
  }

  ///<summary>
  /// Returns the number of current handle list for the current operation.
  ///</summary>
  ///<returns>The number of current handle list for the current operation.</returns>
  public int GetHandleListCount()
  {
    return currentHandleList.Count;
  }

  ///<summary>
  /// Adds the handle for the device to cancel the write operation to allow the file to be closed properly.
  ///</summary>
  public void HandleListEnqueue( uint handle )
  {
    currentHandleList.Enqueue( handle );
  }

  ///<summary>
  /// Removes and returns the current handle in the queue.
  ///</summary>
  ///<returns>The current handle in the queue, if any.</returns>
  public uint HandleListDequeue()
  {
    // An empty queue returns 0, which a caller cannot tell apart from a real handle of 0. Check
    // GetHandleListCount first.
    uint result = 0;

    if( currentHandleList.Count > 0 )
    {
      result = currentHandleList.Dequeue();
    }

    return result;
  }

  private string SizeToString( long value )
  {
    return value.ToString( "N0" ) + " bytes";
  }

  private string TimeSpanToString( System.TimeSpan value )
  {
    string result = string.Empty;

    // Each unit is rounded up, and a value that would round up to the next unit's size moves to
    // that unit. For example, 59.2 minutes becomes "1 hours", 90 seconds becomes "2 minutes" and
    // 11.2 hours becomes "1 days". Anything under 1 ms gives an empty string.
    if( value.TotalDays >= 1.0 || System.Math.Ceiling( value.TotalHours ) >= 12.0 )
    {
      result = string.Format( "{0} days", System.Math.Ceiling( value.TotalDays ) );
    }
    else if( value.TotalHours >= 1.0 || System.Math.Ceiling( value.TotalMinutes ) >= 60.0 )
    {
      result = string.Format( "{0} hours", System.Math.Ceiling( value.TotalHours ) );
    }
    else if( value.TotalMinutes >= 1.0 || System.Math.Ceiling( value.TotalSeconds ) >= 60.0 )
    {
      result = string.Format( "{0} minutes", System.Math.Ceiling( value.TotalMinutes ) );
    }
    else if( value.TotalSeconds >= 1.0 || System.Math.Ceiling( value.TotalMilliseconds ) >= 100.0 )
    {
      result = string.Format( "{0} seconds", System.Math.Ceiling( value.TotalSeconds ) );
    }
    else if( value.TotalMilliseconds >= 1 )
    {
      result = string.Format( "{0} milliseconds", System.Math.Ceiling( value.TotalMilliseconds ) );
    }

    return result;
  }

  public void UpdateStatusInfo( string operation, string source, string destination, long size )
  {
    // BeginInvoke posts the call to the UI thread and returns at once, so the worker never waits
    // for the screen to update.
    if( this.InvokeRequired )
    {
      UpdateStatusInfoCallback d = new UpdateStatusInfoCallback( UpdateStatusInfo );
      this.BeginInvoke( d, new object[] { operation, source, destination, size } );
    }
    else
    {
      // The file bar is reset here before the title and labels are updated for the new file.
      usbProgess.Minimum = 0;
      usbProgess.Maximum = (int)System.Math.Min( size, (long)int.MaxValue );
      usbProgess.Step = 1;
      usbProgess.Value = 0;

      // Title includes the number of the current item.
      Text = string.Format( "{0} ({1} of {2})", operation, upbTotal.Value + 1, upbTotal.Maximum );

      // The icon follows the operation text. Only an operation starting with "Upload" or
      // "Download" changes it, and if the resource is missing the icon stays as it was.
      if( this.Text.StartsWith( "Upload" ) )
      {
        System.IO.Stream s = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream( "BELNEZO.Resources.Upload.ico" );
        if( s != null )
        {
          this.Icon = new Icon( s );
        }
      }
      else if( this.Text.StartsWith( "Download" ) )
      {
        System.IO.Stream s = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream( "BELNEZO.Resources.Download.ico" );
        if( s != null )
        {
          this.Icon = new Icon( s );
        }
      }

      // Display the source and destination
      this.ulSourceValue.Text = source;
      this.ulDestinationValue.Text = destination;
      this.ulSizeValue.Text = SizeToString( size );
      this.ulRemainingValue.Text = TimeSpanToString( new TimeSpan( usbProgess.Maximum ) );

      // Restart the timer for remaining time out put.
      dtStartedAt = System.DateTime.Now;

      // process any queue windows messages to give the operating system a slice of time for other apps and covering the form
      Application.DoEvents();
    }
  }

  public void StepIt( long offset )
  {
    // Like UpdateStatusInfo, this posts to the UI thread without waiting.
    if( this.InvokeRequired )
    {
      StepItCallback d = new StepItCallback( StepIt );
      this.BeginInvoke( d, new object[] { offset } );
    }
    else
    {
      // A file with Maximum 0 never moves the file bar. The offset is clamped so an offset past
      // the file size cannot overflow the bar.
      if( usbProgess.Maximum > 0 && usbProgess.Value < usbProgess.Maximum )
      {
        usbProgess.Value = (int)System.Math.Min( offset, (long)usbProgess.Maximum );

        // This guard keeps the division above from dividing by zero.
        if( usbProgess.Value > 0 )
        {
          // Remaining time is the elapsed time per byte times the bytes still to copy. For
          // example, 10 s elapsed with 2,000 of 10,000 bytes done gives 10 s / 2,000 × 8,000 = 40
          // s. The start time is reset for each file, so this estimate covers only the current
          // file.
          ulRemainingValue.Text = TimeSpanToString( new TimeSpan( ( System.DateTime.Now - dtStartedAt ).Ticks / usbProgess.Value * ( usbProgess.Maximum - usbProgess.Value ) ) );
        }
      }

      if( upbTotal.Value < upbTotal.Maximum && usbProgess.Value >= usbProgess.Maximum )
      {
        // The overall bar shows items taken off the queue. With 5 items and 3 still queued it
        // shows 2. It moves only once the current file's bar is full. A zero-length file also
        // moves it, because 0 >= 0.
        upbTotal.Value = upbTotal.Maximum - GetWorkListCount();
      }

      // process any queue windows messages to give the operating system a slice of time for other apps and covering the form
      Application.DoEvents();
    }
  }

  /// <summary>
  /// Once the dialog has been loaded we can start the process, because we know that a work list has been created.
  /// </summary>
  /// <param name="sender">The owner object.</param>
  /// <param name="e">Event arguments.</param>
  private void EFSFileCopyProgressDialog_Load( object sender, System.EventArgs e )
  {
    // Setup the total progress bar.
    upbTotal.Minimum = 0;
    // The total comes from the queue length when the form loads, so all work items must be
    // enqueued before the dialog is shown.
    upbTotal.Maximum = GetWorkListCount();
    upbTotal.Step = 1;
    upbTotal.Value = 0;
  }

  private void cancelUltraButton_Click( object sender, System.EventArgs e )
  {
    // Only an EFSExplorerTool owner is asked to stop. With any other owner the button only closes
    // the dialog through its DialogResult.
    BELNEZO.DeviceManager.Forms.EFSExplorerTool control = ownerControl as BELNEZO.DeviceManager.Forms.EFSExplorerTool;
    if( control != null )
    {
      control.CancelAllFileOpperations( (uint)GetHashCode() );
    }
  }

  private delegate void StepItCallback( long offset );
  private delegate void UpdateStatusInfoCallback( string operation, string source, string destination, long size );
}
}
