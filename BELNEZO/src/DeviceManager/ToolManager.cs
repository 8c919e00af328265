/*
 * Keeps at most one tool per runtime type in a dictionary, creates tools by reflection on demand,
 * and drives their lifecycle. Initializing runs InitializeTool then LoadToolSettings, only for
 * tools not yet initialized. Uninitializing runs SaveToolSettings then UninitializeTool, only for
 * initialized tools. Adds, removes and the bulk lifecycle loops lock a shared object, while
 * lookups and enumeration read the dictionary without it. Dispose detaches the dictionary and
 * disposes every non-null tool without uninitializing it.
 */
using System;
using System.Collections.Generic;

using BELNEZO.DeviceManager.Forms;

namespace BELNEZO.DeviceManager
{
    public class ToolManager : IToolManager
    {
        #region FIELDS
        /// <summary>
        /// Keyed by each instance's GetType(), so a tool is found only under its exact runtime
        /// type, not under a base or interface type.
        /// </summary>
        private Dictionary<Type, ITool> tools;

        /// <summary>
        /// Serializes changes to tools and the loops that initialize or uninitialize every tool.
        /// </summary>
        private Object lockObject;
        #endregion

        #region CONSTRUCTOR
        public ToolManager()
        {
            this.tools = new Dictionary<Type, ITool>();

            this.lockObject = new Object();
        }
        #endregion

        #region IDisposable Members
        public void Dispose()
        {
            this.Dispose(true);
        }
        #endregion

        #region PRIVATE METHODS
        protected virtual void Dispose(Boolean disposing)
        {
            if (disposing)
            {
                // The field is nulled before the tools are disposed, so a second Dispose finds
                // null and does nothing.
                Dictionary<Type, ITool> _tools = this.tools;
                this.tools = null;

                if (_tools != null)
                {
                    foreach (ITool tool in _tools.Values)
                    {
                        if (tool != null)
                        {
                            tool.Dispose();
                        }
                    }
                }
            }
        }
        #endregion

        #region IToolManager METHODS
        public void AddTool(Type toolType)
        {
            if (toolType == null)
            {
                throw new ArgumentNullException("toolType");
            }

            // The new tool is added without initialization, unlike GetTool, which initializes what
            // it creates.
            ITool tool = this.CreateTool(toolType);

            this.AddTool(tool, false);
        }

        public void AddTool(ITool toolInstance)
        {
            if (toolInstance == null)
            {
                throw new ArgumentNullException("toolInstance");
            }

            this.AddTool(toolInstance, false);
        }

        public void AddTool(ITool toolInstance, Boolean initialize)
        {
            if (toolInstance == null)
            {
                throw new ArgumentNullException("toolInstance");
            }

            lock (this.lockObject)
            {
                // Dictionary.Add throws ArgumentException when a tool of the same runtime type is
                // already present, so a duplicate is rejected rather than replacing the existing
                // tool.
                this.tools.Add(toolInstance.GetType(), toolInstance);

                if (initialize)
                {
                    this.InitializeTool(toolInstance);
                }
            }
        }

        public void RemoveTool(Type toolType)
        {
            if (toolType == null)
            {
                throw new ArgumentNullException("toolType");
            }

            // An unregistered type is ignored without error. A registered one is uninitialized and
            // then removed.
            if (this.tools.ContainsKey(toolType))
            {
                this.RemoveTool(this.tools[toolType], true);
            }
        }

        public void RemoveTool(ITool toolInstance)
        {
            if (toolInstance == null)
            {
                throw new ArgumentNullException("toolInstance");
            }

            this.RemoveTool(toolInstance, true);
        }

        public void RemoveTool(ITool toolInstance, Boolean shutdown)
        {
            if (toolInstance == null)
            {
                throw new ArgumentNullException("toolInstance");
            }

            lock (this.lockObject)
            {
                // Settings are saved and the tool is uninitialized before it leaves the
                // dictionary. The instance itself is not disposed.
                if (shutdown)
                {
                    this.UninitializeTool(toolInstance);
                }

                // Removal goes by runtime type, so it drops whatever tool is registered under that
                // type, even if it is a different instance.
                if (this.tools.ContainsKey(toolInstance.GetType()))
                {
                    this.tools.Remove(toolInstance.GetType());
                }
            }
        }

        public ITool GetTool(Type toolType)
        {
            if (toolType == null)
            {
                throw new ArgumentNullException("toolType");
            }

            ITool tool;
            // A missing entry leaves tool null, which leads to creation below.
            this.tools.TryGetValue(toolType, out tool);

            if (tool == null)
            {
                // Example: GetTool(typeof(X)) with no X registered builds X through its
                // parameterless constructor, adds it and initializes it. Later calls return that
                // same instance.
                tool = this.CreateTool(toolType);
                this.AddTool(tool, true);
            }

            return tool;
        }

        public T GetTool<T>()
            where T : ITool
        {
            // T must be the concrete tool type, because lookup uses the exact type as the key and
            // creation instantiates T itself.
            return (T) this.GetTool(typeof(T));
        }

        public void InitializeTools()
        {
            lock (this.lockObject)
            {
                // Tools that are already initialized are skipped, so repeating this call does no
                // extra work.
                foreach (ITool tool in this.tools.Values)
                {
                    this.InitializeTool(tool);
                }
            }
        }

        public void UninitializeTools()
        {
            lock (this.lockObject)
            {
                // Only initialized tools are torn down, so each tool saves its settings at most
                // once per initialization.
                foreach (ITool tool in this.tools.Values)
                {
                    this.UninitializeTool(tool);
                }
            }
        }
        #endregion

        #region IEnumerable Members
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            // Returns the live values collection's enumerator, and changing tools while
            // enumerating makes it throw.
            return ((System.Collections.IEnumerable) this.tools.Values).GetEnumerator();
        }
        #endregion

        #region IEnumerable<ITool> Members
        IEnumerator<ITool> IEnumerable<ITool>.GetEnumerator()
        {
            return this.tools.Values.GetEnumerator();
        }
        #endregion

        #region HELPER
        public ITool CreateTool(Type toolType)
        {
            if (toolType == null)
            {
                throw new ArgumentNullException("toolType");
            }

            // Requires a public parameterless constructor. A type that does not implement ITool
            // fails at this cast.
            return (ITool) Activator.CreateInstance(toolType);
        }

        public void InitializeTool(ITool toolInstance)
        {
            if (toolInstance == null)
            {
                throw new ArgumentNullException("toolInstance");
            }

            if (!toolInstance.IsInitialized)
            {
                // Settings load only after initialization. The IsInitialized check makes repeat
                // calls do nothing.
                toolInstance.InitializeTool();
                toolInstance.LoadToolSettings();
            }
        }

        public void UninitializeTool(ITool toolInstance)
        {
            if (toolInstance == null)
            {
                throw new ArgumentNullException("toolInstance");
            }

            if (toolInstance.IsInitialized)
            {
                // Settings are saved before teardown, the reverse of the initialization order.
                toolInstance.SaveToolSettings();
                toolInstance.UninitializeTool();
            }
        }
        #endregion
    }
}
