namespace BELNEZO.DeviceManager.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("BELNEZO.DeviceManager.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгой типизацией.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon AboutDialog {
            get {
                object obj = ResourceManager.GetObject("AboutDialog", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap album_orientation {
            get {
                object obj = ResourceManager.GetObject("album_orientation", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon BaseDialog {
            get {
                object obj = ResourceManager.GetObject("BaseDialog", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку.
        /// </summary>
        internal static string BaseSaveTool_DumpCanceledByUser {
            get {
                return ResourceManager.GetString("BaseSaveTool_DumpCanceledByUser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку.
        /// </summary>
        internal static string BaseSaveTool_DumpFailed {
            get {
                return ResourceManager.GetString("BaseSaveTool_DumpFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку.
        /// </summary>
        internal static string BaseSaveTool_DumpStarted {
            get {
                return ResourceManager.GetString("BaseSaveTool_DumpStarted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку.
        /// </summary>
        internal static string BaseSaveTool_DumpSucceeded {
            get {
                return ResourceManager.GetString("BaseSaveTool_DumpSucceeded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку.
        /// </summary>
        internal static string BaseSaveTool_OutputFolder_IncorrectNameSpecified {
            get {
                return ResourceManager.GetString("BaseSaveTool_OutputFolder_IncorrectNameSpecified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку.
        /// </summary>
        internal static string BaseSaveTool_OutputFolder_LengthOfPathMustBeLongerThenZero {
            get {
                return ResourceManager.GetString("BaseSaveTool_OutputFolder_LengthOfPathMustBeLongerThenZero", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку.
        /// </summary>
        internal static string BaseSaveTool_OutputFolder_PathCannotContainFollowingCharacter {
            get {
                return ResourceManager.GetString("BaseSaveTool_OutputFolder_PathCannotContainFollowingCharacter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку.
        /// </summary>
        internal static string BaseSaveTool_UnknownReason {
            get {
                return ResourceManager.GetString("BaseSaveTool_UnknownReason", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap BaseTool_OutputFolder_Options_12x15 {
            get {
                object obj = ResourceManager.GetObject("BaseTool_OutputFolder_Options_12x15", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку.
        /// </summary>
        internal static string BaseTool_Phone_IncorrectPhoneSpecified {
            get {
                return ResourceManager.GetString("BaseTool_Phone_IncorrectPhoneSpecified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку.
        /// </summary>
        internal static string BaseTool_Phone_YouMustSpecifyHandset {
            get {
                return ResourceManager.GetString("BaseTool_Phone_YouMustSpecifyHandset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку.
        /// </summary>
        internal static string BaseTool_ToolAlreadyInitialized {
            get {
                return ResourceManager.GetString("BaseTool_ToolAlreadyInitialized", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Byte[].
        /// </summary>
        internal static byte[] BlackStyleSet {
            get {
                object obj = ResourceManager.GetObject("BlackStyleSet", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap blue_32_32 {
            get {
                object obj = ResourceManager.GetObject("blue_32_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку.
        /// </summary>
        internal static string ConnectionCanceledByUser {
            get {
                return ResourceManager.GetString("ConnectionCanceledByUser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку.
        /// </summary>
        internal static string ConnectionFailed {
            get {
                return ResourceManager.GetString("ConnectionFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку.
        /// </summary>
        internal static string ConnectionLost {
            get {
                return ResourceManager.GetString("ConnectionLost", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку.
        /// </summary>
        internal static string ConnectionTimeout {
            get {
                return ResourceManager.GetString("ConnectionTimeout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку.
        /// </summary>
        internal static string ConnectionUnableToCreate {
            get {
                return ResourceManager.GetString("ConnectionUnableToCreate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку.
        /// </summary>
        internal static string ConnectionUnableToSendMessage {
            get {
                return ResourceManager.GetString("ConnectionUnableToSendMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку.
        /// </summary>
        internal static string DumpDisplayOperation_NoSuchDisplay {
            get {
                return ResourceManager.GetString("DumpDisplayOperation_NoSuchDisplay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку.
        /// </summary>
        internal static string DumpOperation_AlreadyRunning {
            get {
                return ResourceManager.GetString("DumpOperation_AlreadyRunning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap DumpOperation_Canceled_16x16 {
            get {
                object obj = ResourceManager.GetObject("DumpOperation_Canceled_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку.
        /// </summary>
        internal static string DumpOperation_CanceledByUser {
            get {
                return ResourceManager.GetString("DumpOperation_CanceledByUser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку.
        /// </summary>
        internal static string DumpOperation_Failed {
            get {
                return ResourceManager.GetString("DumpOperation_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap DumpOperation_Failed_16x16 {
            get {
                object obj = ResourceManager.GetObject("DumpOperation_Failed_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку.
        /// </summary>
        internal static string DumpOperation_InvalidMessageReceived {
            get {
                return ResourceManager.GetString("DumpOperation_InvalidMessageReceived", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap DumpOperation_Running_16x16 {
            get {
                object obj = ResourceManager.GetObject("DumpOperation_Running_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap DumpOperation_Successful_16x16 {
            get {
                object obj = ResourceManager.GetObject("DumpOperation_Successful_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку.
        /// </summary>
        internal static string DumpOperation_ThisDumpWasCreated {
            get {
                return ResourceManager.GetString("DumpOperation_ThisDumpWasCreated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EFSEntryPropertiesDlg_File_48x48 {
            get {
                object obj = ResourceManager.GetObject("EFSEntryPropertiesDlg_File_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EFSEntryPropertiesDlg_Folder_48x48 {
            get {
                object obj = ResourceManager.GetObject("EFSEntryPropertiesDlg_Folder_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EFSExplorerTool_48x48 {
            get {
                object obj = ResourceManager.GetObject("EFSExplorerTool_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EFSExplorerTool_CancelConnection_16x16 {
            get {
                object obj = ResourceManager.GetObject("EFSExplorerTool_CancelConnection_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EFSExplorerTool_Connect_16x16 {
            get {
                object obj = ResourceManager.GetObject("EFSExplorerTool_Connect_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EFSExplorerTool_Delete_16x16 {
            get {
                object obj = ResourceManager.GetObject("EFSExplorerTool_Delete_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку.
        /// </summary>
        internal static string EFSExplorerTool_Description {
            get {
                return ResourceManager.GetString("EFSExplorerTool_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EFSExplorerTool_Disconnect_16x16 {
            get {
                object obj = ResourceManager.GetObject("EFSExplorerTool_Disconnect_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EFSExplorerTool_DownLoad_16x16 {
            get {
                object obj = ResourceManager.GetObject("EFSExplorerTool_DownLoad_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EFSExplorerTool_File_16x16 {
            get {
                object obj = ResourceManager.GetObject("EFSExplorerTool_File_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EFSExplorerTool_File_Delete_16x16 {
            get {
                object obj = ResourceManager.GetObject("EFSExplorerTool_File_Delete_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EFSExplorerTool_File_Porperties_16x16 {
            get {
                object obj = ResourceManager.GetObject("EFSExplorerTool_File_Porperties_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EFSExplorerTool_File_Rename_16x16 {
            get {
                object obj = ResourceManager.GetObject("EFSExplorerTool_File_Rename_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EFSExplorerTool_Folder_Browse_16x16 {
            get {
                object obj = ResourceManager.GetObject("EFSExplorerTool_Folder_Browse_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EFSExplorerTool_Folder_Closed_16x16 {
            get {
                object obj = ResourceManager.GetObject("EFSExplorerTool_Folder_Closed_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EFSExplorerTool_Folder_Collapse_16x16 {
            get {
                object obj = ResourceManager.GetObject("EFSExplorerTool_Folder_Collapse_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EFSExplorerTool_Folder_Delete_16x16 {
            get {
                object obj = ResourceManager.GetObject("EFSExplorerTool_Folder_Delete_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EFSExplorerTool_Folder_Expand_16x16 {
            get {
                object obj = ResourceManager.GetObject("EFSExplorerTool_Folder_Expand_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EFSExplorerTool_Folder_New_16x16 {
            get {
                object obj = ResourceManager.GetObject("EFSExplorerTool_Folder_New_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EFSExplorerTool_Folder_Oppend_16x16 {
            get {
                object obj = ResourceManager.GetObject("EFSExplorerTool_Folder_Oppend_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EFSExplorerTool_Folder_Porperties_16x16 {
            get {
                object obj = ResourceManager.GetObject("EFSExplorerTool_Folder_Porperties_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EFSExplorerTool_Folder_Rename_16x16 {
            get {
                object obj = ResourceManager.GetObject("EFSExplorerTool_Folder_Rename_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EFSExplorerTool_Folder_Up_16x16 {
            get {
                object obj = ResourceManager.GetObject("EFSExplorerTool_Folder_Up_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EFSExplorerTool_Folders_16x16 {
            get {
                object obj = ResourceManager.GetObject("EFSExplorerTool_Folders_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EFSExplorerTool_MobilePhone_16x16 {
            get {
                object obj = ResourceManager.GetObject("EFSExplorerTool_MobilePhone_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EFSExplorerTool_Refresh_16x16 {
            get {
                object obj = ResourceManager.GetObject("EFSExplorerTool_Refresh_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EFSExplorerTool_UpLoad_16x16 {
            get {
                object obj = ResourceManager.GetObject("EFSExplorerTool_UpLoad_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EFSExplorerTool_ViewStyle_16x16 {
            get {
                object obj = ResourceManager.GetObject("EFSExplorerTool_ViewStyle_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon EFSFileCopyProgressDialog {
            get {
                object obj = ResourceManager.GetObject("EFSFileCopyProgressDialog", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon EFSFileCopyProgressDialog_Download {
            get {
                object obj = ResourceManager.GetObject("EFSFileCopyProgressDialog_Download", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon EFSFileCopyProgressDialog_Upload {
            get {
                object obj = ResourceManager.GetObject("EFSFileCopyProgressDialog_Upload", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap landscape_orientation {
            get {
                object obj = ResourceManager.GetObject("landscape_orientation", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap LG_Logo {
            get {
                object obj = ResourceManager.GetObject("LG_Logo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Log_All {
            get {
                object obj = ResourceManager.GetObject("Log_All", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Log_Custom {
            get {
                object obj = ResourceManager.GetObject("Log_Custom", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Log_Debug {
            get {
                object obj = ResourceManager.GetObject("Log_Debug", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Log_EDA {
            get {
                object obj = ResourceManager.GetObject("Log_EDA", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Log_Error {
            get {
                object obj = ResourceManager.GetObject("Log_Error", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Log_Failure {
            get {
                object obj = ResourceManager.GetObject("Log_Failure", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Log_FromPhone {
            get {
                object obj = ResourceManager.GetObject("Log_FromPhone", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Log_Information {
            get {
                object obj = ResourceManager.GetObject("Log_Information", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Log_Java {
            get {
                object obj = ResourceManager.GetObject("Log_Java", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Log_KDWP {
            get {
                object obj = ResourceManager.GetObject("Log_KDWP", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Log_Notice {
            get {
                object obj = ResourceManager.GetObject("Log_Notice", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Log_ToPhone {
            get {
                object obj = ResourceManager.GetObject("Log_ToPhone", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Log_Trace {
            get {
                object obj = ResourceManager.GetObject("Log_Trace", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Log_Warning {
            get {
                object obj = ResourceManager.GetObject("Log_Warning", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap LogViewerPad_Clear {
            get {
                object obj = ResourceManager.GetObject("LogViewerPad.Clear", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap MainForm_About_16x16 {
            get {
                object obj = ResourceManager.GetObject("MainForm_About_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap MainForm_Exit_16x16 {
            get {
                object obj = ResourceManager.GetObject("MainForm_Exit_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap MainForm_SendFeedback_16x16 {
            get {
                object obj = ResourceManager.GetObject("MainForm_SendFeedback_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap MemorySaveTool_48x48 {
            get {
                object obj = ResourceManager.GetObject("MemorySaveTool_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap MemorySaveTool_AddRange_16x16 {
            get {
                object obj = ResourceManager.GetObject("MemorySaveTool_AddRange_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap MemorySaveTool_Columns_16x16 {
            get {
                object obj = ResourceManager.GetObject("MemorySaveTool_Columns_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap MemorySaveTool_Copy_16x16 {
            get {
                object obj = ResourceManager.GetObject("MemorySaveTool_Copy_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку.
        /// </summary>
        internal static string MemorySaveTool_Description {
            get {
                return ResourceManager.GetString("MemorySaveTool_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap MemorySaveTool_EditRange_16x16 {
            get {
                object obj = ResourceManager.GetObject("MemorySaveTool_EditRange_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap MemorySaveTool_EmptyRange_16x16 {
            get {
                object obj = ResourceManager.GetObject("MemorySaveTool_EmptyRange_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap MemorySaveTool_RemoveRange_16x16 {
            get {
                object obj = ResourceManager.GetObject("MemorySaveTool_RemoveRange_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap MemorySaveTool_ShowAllColumns_16x16 {
            get {
                object obj = ResourceManager.GetObject("MemorySaveTool_ShowAllColumns_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку.
        /// </summary>
        internal static string MemorySaveTool_YouMustSpecifyMemoryRangeToDumm {
            get {
                return ResourceManager.GetString("MemorySaveTool_YouMustSpecifyMemoryRangeToDumm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку.
        /// </summary>
        internal static string Phone_Closed {
            get {
                return ResourceManager.GetString("Phone_Closed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Phone_Closed_16x16 {
            get {
                object obj = ResourceManager.GetObject("Phone_Closed_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon Phone_Closed_Icon {
            get {
                object obj = ResourceManager.GetObject("Phone_Closed_Icon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку.
        /// </summary>
        internal static string Phone_Connected {
            get {
                return ResourceManager.GetString("Phone_Connected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Phone_Connected_16x16 {
            get {
                object obj = ResourceManager.GetObject("Phone_Connected_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon Phone_Connected_Icon {
            get {
                object obj = ResourceManager.GetObject("Phone_Connected_Icon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку.
        /// </summary>
        internal static string Phone_Connecting {
            get {
                return ResourceManager.GetString("Phone_Connecting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Phone_Connecting_16x16 {
            get {
                object obj = ResourceManager.GetObject("Phone_Connecting_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon Phone_Connecting_Icon {
            get {
                object obj = ResourceManager.GetObject("Phone_Connecting_Icon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Phone_Connection_256x256 {
            get {
                object obj = ResourceManager.GetObject("Phone_Connection_256x256", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Phone_Enuming_16x16 {
            get {
                object obj = ResourceManager.GetObject("Phone_Enuming_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Phone_Infineon_16x16 {
            get {
                object obj = ResourceManager.GetObject("Phone_Infineon_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Phone_MTK_16x16 {
            get {
                object obj = ResourceManager.GetObject("Phone_MTK_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Phone_OFF_256x256 {
            get {
                object obj = ResourceManager.GetObject("Phone_OFF_256x256", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Phone_ON_256x256 {
            get {
                object obj = ResourceManager.GetObject("Phone_ON_256x256", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Phone_ON_32x32 {
            get {
                object obj = ResourceManager.GetObject("Phone_ON_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Phone_ON_64x64 {
            get {
                object obj = ResourceManager.GetObject("Phone_ON_64x64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку.
        /// </summary>
        internal static string Phone_Opened {
            get {
                return ResourceManager.GetString("Phone_Opened", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Phone_Opened_16x16 {
            get {
                object obj = ResourceManager.GetObject("Phone_Opened_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку.
        /// </summary>
        internal static string Phone_Opening {
            get {
                return ResourceManager.GetString("Phone_Opening", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Phone_Opening_16x16 {
            get {
                object obj = ResourceManager.GetObject("Phone_Opening_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Phone_Qualcomm_16x16 {
            get {
                object obj = ResourceManager.GetObject("Phone_Qualcomm_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Phone_TI_16x16 {
            get {
                object obj = ResourceManager.GetObject("Phone_TI_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Phone_Unknown_16x16 {
            get {
                object obj = ResourceManager.GetObject("Phone_Unknown_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PhonePad_Clear {
            get {
                object obj = ResourceManager.GetObject("PhonePad.Clear", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon PhonesListDialog {
            get {
                object obj = ResourceManager.GetObject("PhonesListDialog", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PhonesListDialog_AddPhone_16x16 {
            get {
                object obj = ResourceManager.GetObject("PhonesListDialog_AddPhone_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PhonesListDialog_Columns_16x16 {
            get {
                object obj = ResourceManager.GetObject("PhonesListDialog_Columns_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PhonesListDialog_Copy_16x16 {
            get {
                object obj = ResourceManager.GetObject("PhonesListDialog_Copy_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PhonesListDialog_Empty_16x16 {
            get {
                object obj = ResourceManager.GetObject("PhonesListDialog_Empty_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PhonesListDialog_Logo_48x48 {
            get {
                object obj = ResourceManager.GetObject("PhonesListDialog_Logo_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PhonesListDialog_PhoneProperties_16x16 {
            get {
                object obj = ResourceManager.GetObject("PhonesListDialog_PhoneProperties_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PhonesListDialog_ProbePhones_16x16 {
            get {
                object obj = ResourceManager.GetObject("PhonesListDialog_ProbePhones_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PhonesListDialog_RemovePhone_16x16 {
            get {
                object obj = ResourceManager.GetObject("PhonesListDialog_RemovePhone_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PhonesListDialog_SetPhoneAsDefault_16x16 {
            get {
                object obj = ResourceManager.GetObject("PhonesListDialog_SetPhoneAsDefault_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PhonesListDialog_ShowAllColumns_16x16 {
            get {
                object obj = ResourceManager.GetObject("PhonesListDialog_ShowAllColumns_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon PortSettingsDialog {
            get {
                object obj = ResourceManager.GetObject("PortSettingsDialog", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon PortsListDialog {
            get {
                object obj = ResourceManager.GetObject("PortsListDialog", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PortsListDialog_Columns_16x16 {
            get {
                object obj = ResourceManager.GetObject("PortsListDialog_Columns_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PortsListDialog_COM_16x16 {
            get {
                object obj = ResourceManager.GetObject("PortsListDialog_COM_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PortsListDialog_Copy_16x16 {
            get {
                object obj = ResourceManager.GetObject("PortsListDialog_Copy_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PortsListDialog_Empty_16x16 {
            get {
                object obj = ResourceManager.GetObject("PortsListDialog_Empty_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PortsListDialog_Logo_48x48 {
            get {
                object obj = ResourceManager.GetObject("PortsListDialog_Logo_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PortsListDialog_LPT_16x16 {
            get {
                object obj = ResourceManager.GetObject("PortsListDialog_LPT_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PortsListDialog_Modem_16x16 {
            get {
                object obj = ResourceManager.GetObject("PortsListDialog_Modem_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PortsListDialog_Phone_16x16 {
            get {
                object obj = ResourceManager.GetObject("PortsListDialog_Phone_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PortsListDialog_Refresh_16x16 {
            get {
                object obj = ResourceManager.GetObject("PortsListDialog_Refresh_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PortsListDialog_ShowAllColumns_16x16 {
            get {
                object obj = ResourceManager.GetObject("PortsListDialog_ShowAllColumns_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PortsListDialog_USB_16x16 {
            get {
                object obj = ResourceManager.GetObject("PortsListDialog_USB_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap restart {
            get {
                object obj = ResourceManager.GetObject("restart", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку.
        /// </summary>
        internal static string ScreenSaveTool_CaptureFormat_IncorrectFormatSpecified {
            get {
                return ResourceManager.GetString("ScreenSaveTool_CaptureFormat_IncorrectFormatSpecified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку.
        /// </summary>
        internal static string ScreenSaveTool_CaptureFormat_YouMustSpecifyFormat {
            get {
                return ResourceManager.GetString("ScreenSaveTool_CaptureFormat_YouMustSpecifyFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку.
        /// </summary>
        internal static string ScreenSaveTool_Description {
            get {
                return ResourceManager.GetString("ScreenSaveTool_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку.
        /// </summary>
        internal static string ScreenSaveTool_Displays_YouMustSpecifyDisplayToDumm {
            get {
                return ResourceManager.GetString("ScreenSaveTool_Displays_YouMustSpecifyDisplayToDumm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку.
        /// </summary>
        internal static string ScreenSaveTool_OutputFormat_IncorrectFormatSpecified {
            get {
                return ResourceManager.GetString("ScreenSaveTool_OutputFormat_IncorrectFormatSpecified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку.
        /// </summary>
        internal static string ScreenSaveTool_OutputFormat_YouMustSpecifyFormat {
            get {
                return ResourceManager.GetString("ScreenSaveTool_OutputFormat_YouMustSpecifyFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку.
        /// </summary>
        internal static string ServiceIsNotInitialized {
            get {
                return ResourceManager.GetString("ServiceIsNotInitialized", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку.
        /// </summary>
        internal static string SettingsPropertyNotFound {
            get {
                return ResourceManager.GetString("SettingsPropertyNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку.
        /// </summary>
        internal static string SettingsPropertyValueInvalid {
            get {
                return ResourceManager.GetString("SettingsPropertyValueInvalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку.
        /// </summary>
        internal static string SnapshotSaveTool_Description {
            get {
                return ResourceManager.GetString("SnapshotSaveTool_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку.
        /// </summary>
        internal static string SnapshotSaveTool_YouMustSpecifyItemsToDumm {
            get {
                return ResourceManager.GetString("SnapshotSaveTool_YouMustSpecifyItemsToDumm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap UnhandlerExceptionDialog_Logo_48x48 {
            get {
                object obj = ResourceManager.GetObject("UnhandlerExceptionDialog_Logo_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
