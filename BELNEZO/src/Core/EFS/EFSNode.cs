/*
 * Holds one entry of an EFS tree. The entry is either a folder with its sub-folder and file
 * counts, or a file with size, link count, mode, attributes, buffering, cleanup setting and three
 * timestamps. The constructor chosen fixes IsFolder and HasChild for the node's lifetime. Only
 * Name, Parent and Properties can change later.
 */
namespace BELNEZO.Core.EFS {
    /// <summary>Data for filling in the tree. </summary>
    public class EFSNode {

        string name;
        string parent;
        bool isFolder;
        bool hasChild;
        EFSNodeProperties properties;
        
        /// <summary>Constructor for empty nodes(folders). </summary>
		public EFSNode( string name, string parent, uint subDirsCount, uint filesCont ) {            
			this.name = name;
            this.parent = parent;
            this.isFolder = true;
            // Only sub-folders count toward HasChild: a folder with 0 sub-folders and 5 files gets
            // false.
            this.hasChild = subDirsCount != 0 ? true : false;
            
            this.properties = new EFSNodeProperties( subDirsCount, filesCont );
        }

        /// <summary>Constructor for non empty nodes(files). </summary>
		public EFSNode( string name, string parent, uint size, uint linksNum, ushort mode, 
            EFSFileAttributes attributes, EFSFileBuffering bufferable, 
            EFSFileCleanup cleanup, long creationDate, long modifiedDate, long accessDate ) 
        {            
			this.name = name;
            this.parent = parent;
            this.isFolder = false;
            this.hasChild = false;
                       
            this.properties = new EFSNodeProperties( 
                size, linksNum, mode, attributes, bufferable, cleanup, 
                creationDate, modifiedDate, accessDate );                       
		}

        #region Properties

        /// <summary>Node name. </summary>
        public string Name
        {
            get { return name; }

            set
            {
                // The setter assigns only when the value differs, which leaves the same end state
                // as a plain assignment; null is accepted.
                if (name != value)
                {
                    name = value;
                }
            }
        }

        /// <summary>Parent directory. </summary>
        public string Parent
        {
            get { return parent; }

            set
            {
                if (parent != value)
                {
                    parent = value;
                }
            }
        }

        /// <summary>If true it is folder, otherwise file. </summary>
        public bool IsFolder
        {
            get { return isFolder; }
        }

        /// <summary>Defines if folder contains sub-folders. </summary>
        public bool HasChild
        {
            get { return hasChild; }
        }

        /// <summary>Represents some node properties. </summary>
        public EFSNodeProperties Properties
        {
            get { return properties; }
        }
        #endregion

        #region Methdos

        /// <summary>Sets the node properties; null is ignored.</summary>
        public void SetProperties( EFSNodeProperties efsNodeProperties )
        {
            // Because null is skipped, Properties keeps the constructor's object or a later
            // non-null replacement and is never null. Replacing it does not update IsFolder or
            // HasChild, which stay tied to the values given at construction.
            if (efsNodeProperties != null)
            {
                properties = efsNodeProperties;
            }
        }

        #endregion
    }
}
