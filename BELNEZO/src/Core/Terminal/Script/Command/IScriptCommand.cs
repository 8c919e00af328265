/*
 * Contract for one script line split into prefixed command, parameter, AT command and comment
 * parts. Raw text is passed in through LoadData, and Execute runs it with the given script
 * executor, AT sender and response receiver.
 */
namespace BELNEZO.Core.Terminal.Script.Command
{
    public interface IScriptCommand
    {
        string CommandPrefix
        {
            get;
        }
        string Command
        {
            get;
        }
        string Param
        {
            get;
            set;
        }
        string CommandPostfix
        {
            get;
        }
        string ATCommandPrefix
        {
            get;
        }
        string ATCommand
        {
            get;
            set;
        }
        string CommentPrefix
        {
            get;
        }
        string Comment
        {
            get;
            set;
        }

        void LoadData(string data);
        void Execute(IScriptExecutor scriptExecutor, IATCommandExecutor atCommandExecutor, IATResponseReceiver atResponseReceiver);
    }
}
