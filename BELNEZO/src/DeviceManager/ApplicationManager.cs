/*
 * Starts the desktop application as a single instance. Main derives a local TCP port from the
 * instance name and detects an already running copy by the named mutex or by a listener on that
 * port. If a copy is running, it asks that copy over .NET Remoting to handle the new start, then
 * exits. Otherwise it loads settings, registers services and tools, builds the main form context
 * and publishes the activator on the port. It then runs the message loop and saves settings
 * afterwards. The static properties expose the configuration, context and managers once Main has
 * set them.
 */
using System;
using System.Configuration;
using System.Windows.Forms;

using BELNEZO.DeviceManager.Services;
using CommonInterfaces;
using BELNEZO.Communication;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Remoting.Channels;
using System.Threading;

namespace BELNEZO.DeviceManager {
    /// <summary>Main application manager.</summary>
    static class ApplicationManager
    {
        #region Fields
        /// <summary>
        /// volatile, so the double-checked read in Configuration sees a fully assigned value from
        /// another thread.
        /// </summary>
        private static volatile Configuration applicationConfiguration;
        private static volatile ApplicationContext applicationContext;
        private static volatile BELNEZO.DeviceManager.Services.IServiceManager services;
        private static volatile BELNEZO.DeviceManager.Forms.IToolManager tools;
        /// <summary>
        /// Kept in a static field so the mutex created in Main stays referenced while the
        /// application runs.
        /// </summary>
        static Mutex Mutex; 
        #endregion Fields

        #region Properties

        /// <summary>Returns the operating configuration file for the application.</summary>
        public static Configuration Configuration {

            get {
                // Double-checked lock: the outer test skips locking once the file is loaded, and
                // the inner test stops two threads that both saw null from opening the file twice.
                if( applicationConfiguration == null ) {
                    lock( typeof( ApplicationManager ) ) {
                        if( applicationConfiguration == null ) {
                            applicationConfiguration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                        }
                    }
                }

                return applicationConfiguration;
            }
        }

        /// <summary>Represents a system context. Eg. used to create windows.</summary>
        public static ApplicationContext Context {
            get { return applicationContext; }
            private set { applicationContext = value; }
        }

        /// <summary>Returns the service manager.</summary>
        public static IServiceManager Services {
            // Null until Main assigns it, so GetService called earlier throws
            // NullReferenceException.
            get { return services; }
            private set { services = value; }
        }

        /// <summary>Returns the tool manager.</summary>
        public static Forms.IToolManager Tools {
            get { return tools; }
            private set { tools = value; }
        }
        #endregion Properties
        #region Methods
        /// <summary>
        /// WinForms requires the UI thread to run in a single-threaded apartment.
        /// </summary>
        [STAThread]
        /// <summary>Main procedure.</summary>
        static void Main() {

            // Set up before anything else in Main; its settings are loaded later, after
            // LoadSettings.
            UnhandledExceptionService.Instance.InitializeService();
            
			bool ok;
			string instanceName = "Test";
			// Dividing the hash by 2 before Math.Abs keeps int.MinValue, which would overflow,
			// from reaching it. The modulo and the offset put the port in 1024..32766: the largest
			// remainder, 31742, plus 1024 gives 32766.
			int tcpChannelPort = Math.Abs(instanceName.GetHashCode() / 2) % 31743 + 1024;
			// ok is false when a mutex of this name already existed; this process asks for initial
			// ownership.
			Mutex = new Mutex(true, instanceName, out ok); 
			// Mono keeps a named mutex to its own process, so the remoting port also tells whether
			// another instance runs: it does when something listens there.
			try
			{
				new System.Net.Sockets.TcpClient("localhost", tcpChannelPort).Close();
				ok = false;
			}
			catch (System.Net.Sockets.SocketException)
			{
			}
			if( !ok )
			{
				string objectUri = string.Format(System.Globalization.CultureInfo.InvariantCulture,	                                             
                                                "tcp://localhost:{0}/{1}", tcpChannelPort, instanceName );
				// The URI matches the one Marshal registers further down: the same port, with the
				// instance name as the object name.
				IMainFormActivator mainForm = (IMainFormActivator)RemotingServices.Connect( 
                                                      typeof(IMainFormActivator), objectUri );                
				// The call runs in the existing instance; this process then returns without
				// loading settings or showing a window.
				mainForm.OnOtherInstance();
				return;                
			}

            // Settings load before any service or tool exists; a load failure only shows a message
            // box, and startup continues.
            LoadSettings();
            UnhandledExceptionService.Instance.LoadServiceSettings();

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            //initialize services
            Services = new DeviceManager.Services.ServiceManager();
            // Services are added in this order, and InitializeServices runs only after all of them
            // are registered.
            Services.AddService( DeviceManager.Services.LogService.Instance);
            Services.AddService( new DeviceManager.Services.RegistrationService());
            Services.AddService( new DeviceManager.Services.HelpService());
            Services.AddService( new DeviceManager.Services.CommunicationService());
            Services.AddService( new DeviceManager.Services.PhoneService());


			//Tools initialization
            Tools = new ToolManager();
            Tools.AddTool(new BELNEZO.Forms.Pads.VirtualKeypadTool());
            Tools.AddTool(new BELNEZO.Forms.Pads.VirtualScreenTool());
            Tools.AddTool(new DeviceManager.Forms.EFSExplorerTool());
            Tools.AddTool(new DeviceManager.Forms.DeviceInfoTool());
			Tools.AddTool(new BELNEZO.Forms.Pads.TerminalTool());
			Tools.AddTool(new BELNEZO.DeviceManager.Forms.Tools.RemoteAccessTool());
			Tools.AddTool(new BELNEZO.DeviceManager.Forms.Tools.LogTool());
			
			// Main form of application
			Context = new ApplicationContext( new DeviceManager.Forms.MainForm() );
			Context.MainForm.Load += new EventHandler( MainForm_Load );
            Context.MainForm.FormClosing 
                += new FormClosingEventHandler(MainForm_FormClosing);
                
			Application.ApplicationExit	+= new EventHandler( Application_ApplicationExit );            
                  
            Services.InitializeServices();
            // The main window made SettingsTool before the phones were there: its saved target
            // phone is chosen among them now.
            Tools.GetTool<DeviceManager.Forms.SettingsTool>().LoadToolSettings();

            // Tools initialize after the services and after the settings tool has loaded its
            // target phone.
            Tools.InitializeTools();
			
			// allows client to connect to this server and activate the main form
			var channelProperties = new System.Collections.Hashtable();
			channelProperties["port"] = tcpChannelPort;
			// rejectRemoteRequests limits the channel to connections from this machine, which the
			// second instance's localhost URI meets.
			channelProperties["rejectRemoteRequests"] = true;
			var ch = new TcpChannel( channelProperties, null, null );		
			ChannelServices.RegisterChannel( ch, false );
			// Published only after services and tools are ready, so the activator is not reachable
			// on the port while the form is still being built.
			RemotingServices.Marshal( new MainFormActivator( Context ), instanceName );
                      
            // Blocks until the main form's context ends; settings are saved only after that.
            Application.Run(Context);

            SaveSettings();
        }

        /// <summary>Loads a application configuration.</summary>
        static void LoadSettings()
        {
            try
            {
                SS.LoadPreviousSettingsIfFirstRunning();
            }
            catch(Exception exception)
            {                
                // The text ends in "!" when the exception has no message, or in ": " plus the
                // message otherwise; the caption falls back to "Error" when no product name is
                // set.
                MessageBox.Show(String.Format("Application configuration loading failure{0}",
                    (String.IsNullOrEmpty(exception.Message) ? "!" : ": " + exception.Message)), 
                    String.IsNullOrEmpty(Application.ProductName) ? "Error" : Application.ProductName, 
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>Saves a application configuration.</summary>
        static void SaveSettings()
        {
            try
            {
                SS.Save();
            }
            catch (Exception exception)
            {
                MessageBox.Show(String.Format("Application configuration saving failure{0}",
                                (String.IsNullOrEmpty(exception.Message) ? "!" : ": " + exception.Message)),
                                String.IsNullOrEmpty(Application.ProductName) ? "Error" : Application.ProductName,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>Returns the service by type.</summary>
        /// <typeparam name="T">Type of service.</typeparam>
        /// <returns>The service.</returns>
        public static T GetService<T>() where T : DeviceManager.Services.IService
        {
            return (T)Services.GetService(typeof(T));
        }

        /// <summary>Returns the tool by type.</summary>
        /// <typeparam name="T">Type of tool.</typeparam>
        /// <returns>The tool.</returns>
        public static T GetTool<T>() where T : DeviceManager.Forms.ITool
        {
            return (T)Tools.GetTool(typeof(T));
        }

		static void MainForm_Load( object sender, EventArgs e ) {
			// Brings the main window to the front when it first loads.
			Context.MainForm.Activate();
		}
		
		static void Application_ApplicationExit( object sender, EventArgs e )
		{
			try
			{
			}
			finally
			{
				// Tools are uninitialized before services, the reverse of the setup order.
				Tools.UninitializeTools();
                Services.UninitializeServices();
			}
		}
        

        static void MainForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
        }
                      
        #endregion Methods

    }
}
