using System;

namespace BELNEZO.Core.Terminal.Script.Command
{
    /// <summary>
    /// Contract for converting between script command text and IScriptCommand objects of
    /// TargetType, with checks to call before conversion.
    /// </summary>
    public interface IScriptCommandConverter
    {
        Type TargetType
        {
            get;
        }
        bool CanConvertFrom(Type sourceType);
        bool CanConvertFromString(string value);
        bool CanConvertTo(Type destinationType);
        IScriptCommand FromString(string value);
        string ToString(IScriptCommand value);
    }
}
