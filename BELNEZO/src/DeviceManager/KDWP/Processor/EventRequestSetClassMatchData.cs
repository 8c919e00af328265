/*
 * Carries a class pattern for an event request, set once through the constructor. The
 * ExpandableObjectConverter attribute lets a property grid expand an instance inside its parent
 * object to show ClassPattern.
 */
using System.ComponentModel;
using BELNEZO.DeviceManager.KDWP.Utilites;

namespace BELNEZO.DeviceManager.KDWP.Processor
{
    [ReadOnly( true ),TypeConverter( typeof( ExpandableObjectConverter ) )]
    public class EventRequestSetClassMatchData : EventRequestSetEmptyData
    {
        #region Constructors

        /// <summary>
        /// The pattern is stored exactly as given, including null or empty, because nothing here
        /// checks it.
        /// </summary>
        public EventRequestSetClassMatchData( string classPattern ) 
        {
            ClassPattern = classPattern;
        }

        #endregion

        #region Properties

        [DisplayName( "Class Pattern" ),
         Description( "Class Pattern" ),
         ReadOnly( true ), CategoryAttribute("")]
        public string ClassPattern
        {
            get;
            private set;
        }

        #endregion

        #region IProcessor Members

        /// <summary>
        /// Returns an empty string, so this object's ToString supplies no summary text beside it in
        /// the grid.
        /// </summary>
        public override string ToString()
        {
            return string.Empty;
        }

        #endregion
    }
}
