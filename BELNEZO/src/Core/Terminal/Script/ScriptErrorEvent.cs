/*
 * Signature for handlers of script error events carrying ScriptErrorEventArgs.
 */
namespace BELNEZO.Core.Terminal.Script
{
    public delegate void ScriptErrorEventHandler(object sender, ScriptErrorEventArgs e);
}
