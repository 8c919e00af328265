/*
 * Defines a component contract for a tool hosted in a form, with initialize, settings and
 * selection calls, and a manager that enumerates tools, adds or removes them by type or instance,
 * looks them up, and initializes or uninitializes them.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace BELNEZO.DeviceManager.Forms
{
  public interface ITool : IComponent
  {
    Control Self
    { get; }

    Form ParentForm
    { get; set; }

    bool IsInitialized
    { get; }

    void InitializeTool();

    void UninitializeTool();

    void LoadToolSettings();

    void SaveToolSettings();

    void SynchronizeDataWith(ITool tool);

    void SelectDefaultControl();
  }

  public interface IToolManager : global::System.Collections.Generic.IEnumerable<ITool>
  {
    void AddTool(global::System.Type toolType);
    void AddTool(ITool toolInstance);
    void RemoveTool(global::System.Type toolType);
    void RemoveTool(ITool toolInstance);
    ITool GetTool(global::System.Type toolType);
    T GetTool<T>() where T : ITool;
    void InitializeTools();
    void UninitializeTools();
  }
}
