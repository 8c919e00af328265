/*
 * Declares UltraRadioCheckEditor, a subclass of UltraCheckEditor that adds no members of its own.
 */
#region usings
using System.ComponentModel;
using System.Runtime.Serialization;
using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml;
using BELNEZO.Communication;


#endregion


namespace Infragistics.Win.UltraWinEditors
{

    public  class UltraRadioCheckEditor :  UltraCheckEditor
    {
        /// <summary>
        /// The body is empty, but the implicit base call still runs UltraCheckEditor's
        /// parameterless constructor first.
        /// </summary>
        public UltraRadioCheckEditor()
        {

        }
    }
}
