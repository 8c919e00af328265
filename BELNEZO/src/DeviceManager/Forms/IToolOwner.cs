namespace BELNEZO.DeviceManager.Forms
{
  public interface IToolOwner
  {
    /// <summary>
    /// Lets a running tool lock every other tool while it works and unlock them afterwards.
    /// </summary>
    void EnableAllTools();
    void DisableAllToolsButThis(ITool tool);

    // for status bar text
    void SetStatusText(string text);
    void SetStatusText(global::System.Drawing.Image image, string text);

    // for status bar operation progress bar
    void ShowOperationProgress();
    /// <summary>
    /// The parameterless overload leaves the bar range to the implementation; this one sets the
    /// bounds that SetOperationProgress values must fall within.
    /// </summary>
    void ShowOperationProgress(int minimum, int maximum);
    void SetOperationProgress(int value);
    void HideOperationProgress();

    // for status bar total progress bar
    void ShowTotalProgress(int minimum, int maximum);
    void StepTotalProgress();
    void SetTotalProgress(int value);
    void HideTotalProgress();

    // for status bar state text
    void SetStateText(string text);
    void SetStateText(global::System.Drawing.Image image, string text);
  }
}
