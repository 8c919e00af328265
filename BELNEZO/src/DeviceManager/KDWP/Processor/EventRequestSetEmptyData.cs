/*
 * Holds one ModKind value for expandable, read-only display in a property grid; ToString returns
 * empty, so its row shows no summary text.
 */
using System.ComponentModel;

namespace BELNEZO.DeviceManager.KDWP.Processor
{
	[ReadOnly(true)]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class EventRequestSetEmptyData
	{
		[Category("")]
		[ReadOnly(true)]
		[Description("Mod Kind.")]
		[DisplayName("Mod Kind")]
		public ModKind ModKind { get; set; }

		public override string ToString()
		{
			return string.Empty;
		}
	}
}
