/*
 * Holds one node's metadata, namely size, subdirectory, file and link counts, a mode number, three
 * enum settings and three timestamps, and formats them as display strings. Each setter sets the
 * changed flag only when the value actually differs. BeginEdit snapshots the values through Clone,
 * CancelEdit writes them back and clears the flag, and EndEdit drops the snapshot and keeps the
 * edits. Timestamps are stored as seconds since 1970 and turned into DateTime only for the date
 * strings.
 */
using System;
using System.Drawing;

namespace BELNEZO.Core.EFS
{
	public class EFSNodeProperties : ICloneable
	{
		/// <summary>
		/// DateTime ticks per second (each tick is 100 nanoseconds), used to turn seconds into
		/// ticks.
		/// </summary>
		private const long ticks = 10000000;
		/// <summary>
		/// Letters are picked by position: enum value 1 selects the first letter, value 2 the
		/// second, and so on.
		/// </summary>
		private const string cAttrPerms = @"urpsl";
		private const string cBufPerms = @"bn";
		private const string cClnpPerms = @"cdtr";

		private uint size;
		private uint subdirsNum;
		private uint filesNum;
		private uint linksNum;
		private ushort mode;
		private EFSFileAttributes attributes;
		private EFSFileBuffering buffering;
		private EFSFileCleanup cleanup;
		private long creationTime;
		private long modificationTime;
		private long lastAccessTime;
		
		/// <summary>
		/// Set by any setter that changes a value and cleared only by CancelEdit; construction and
		/// Clone start it false.
		/// </summary>
		private bool isChanged = false;
		/// <summary>
		/// Holds the snapshot between BeginEdit and EndEdit or CancelEdit, and is null otherwise.
		/// </summary>
		private EFSNodeProperties buffer = null;

		/// <summary>
		/// Sets only the two counts; size, links, mode and times are zero and the three enums are
		/// Unknown.
		/// </summary>
		public EFSNodeProperties(uint subdirsNum, uint filesNum)
		{
			this.size = 0;
			this.subdirsNum = subdirsNum;
			this.filesNum = filesNum;
			this.linksNum = 0;
			this.mode = 0;
			this.attributes = EFSFileAttributes.Unknown;
			this.buffering = EFSFileBuffering.Unknown;
			this.cleanup = EFSFileCleanup.Unknown;
			this.creationTime = 0;
			this.modificationTime = 0;
			this.lastAccessTime = 0;
			isChanged = false;
		}

		/// <summary>
		/// Leaves the subdirectory and file counts at zero.
		/// </summary>
		public EFSNodeProperties(
			uint size,
			uint linksNum,
			ushort mode,
			EFSFileAttributes attributes,
			EFSFileBuffering buffering,
			EFSFileCleanup cleanup,
			long creationTime,
			long modificationTime,
			long lastAccessTime)
		{
			this.size = size;
			this.subdirsNum = 0;
			this.filesNum = 0;
			this.linksNum = linksNum;
			this.mode = mode;
			this.attributes = attributes;
			this.buffering = buffering;
			this.cleanup = cleanup;
			this.creationTime = creationTime;
			this.modificationTime = modificationTime;
			this.lastAccessTime = lastAccessTime;
			isChanged = false;
		}

		/// <summary>
		/// Used by Clone so a copy keeps every field, including the counts that each public
		/// constructor forces to zero.
		/// </summary>
		private EFSNodeProperties(
			uint size,
			uint subdirsNum, 
			uint filesNum,
			uint linksNum,
			ushort mode,
			EFSFileAttributes attributes,
			EFSFileBuffering buffering,
			EFSFileCleanup cleanup,
			long creationTime,
			long modificationTime,
			long lastAccessTime)
		{
			this.size = size;
			this.subdirsNum = subdirsNum;
			this.filesNum = filesNum;
			this.linksNum = linksNum;
			this.mode = mode;
			this.attributes = attributes;
			this.buffering = buffering;
			this.cleanup = cleanup;
			this.creationTime = creationTime;
			this.modificationTime = modificationTime;
			this.lastAccessTime = lastAccessTime;
			isChanged = false;
		}

		public uint Size
		{
			get { return size; }
			set
			{
				// Assigning the same value leaves IsChanged untouched; every setter below follows
				// this pattern.
				if (size != value)
				{
					size = value;
					OnPropertiesChanged();
				}
			}
		}

		public uint SubdirsNum
		{
			get { return subdirsNum; }
			set
			{
				if(subdirsNum != value)
				{
					subdirsNum = value;
					OnPropertiesChanged();
				}
			}
		}

		public uint FilesNum
		{
			get { return filesNum; }
			set
			{
				if(filesNum != value)
				{
					filesNum = value;
					OnPropertiesChanged();
				}
			}
		}

		public uint LinksNum
		{
			get { return linksNum; }
			set
			{
				if(linksNum != value)
				{
					linksNum = value;
					OnPropertiesChanged();
				}
			}
		}
		
		public ushort Mode
		{
			get { return mode; }
			set
			{
				if (mode != value)
				{
					mode = value;
					OnPropertiesChanged();
				}
			}
		}

		public EFSFileAttributes Attributes
		{
			get { return attributes; }
			set
			{
				if (attributes != value)
				{
					attributes = value;
					OnPropertiesChanged();
				}
			}
		}

		public EFSFileBuffering Buffering
		{
			get { return buffering; }
			set
			{
				if (buffering != value)
				{
					buffering = value;
					OnPropertiesChanged();
				}
			}
		}
		
		public EFSFileCleanup Cleanup
		{
			get { return cleanup; }
			set
			{
				if (cleanup != value)
				{
					cleanup = value;
					OnPropertiesChanged();
				}
			}
		}

		public long CreationTime
		{
			get { return creationTime; }
			set
			{
				if (creationTime != value)
				{
					creationTime = value;
					OnPropertiesChanged();
				}
			}
		}

		public long ModificationTime
		{
			get { return modificationTime; }
			set
			{
				if (modificationTime != value)
				{
					modificationTime = value;
					OnPropertiesChanged();
				}
			}
		}

		public long LastAccessTime
		{
			get { return lastAccessTime; }
			set
			{
				if (lastAccessTime != value)
				{
					lastAccessTime = value;
					OnPropertiesChanged();
				}
			}
		}

		public bool IsChanged
		{
			get { return isChanged; }
		}

		public string Attr
		{
			// Always three characters, one from each table, with "x" for any value that has no
			// letter.
			get { return AttributesAsString + BufferingAsString + CleanupAsString; }
		}

		public string AttributesAsString
		{
			get
			{
				string result = "x";
				// Subtracting one means value 0 gives -1 and fails the range check. Example:
				// attributes value 5 gives index 4, the last letter; value 6 gives index 5, past
				// the end, so "x".
				int i = ((int)this.Attributes) - 1;
				if ((0 <= i) && (i < cAttrPerms.Length))
				{
					result = cAttrPerms[i].ToString();
				}

				return result;
			}
		}

		public string BufferingAsString
		{
			get
			{
				string result = "x";
				int i = ((int)this.Buffering) - 1;
				if ((0 <= i) && (i < cBufPerms.Length))
				{
					result = cBufPerms[i].ToString();
				}

				return result;
			}
		}

		public string CleanupAsString
		{
			get
			{
				string result = "x";
				int i = ((int)this.Cleanup) - 1;
				if ((0 <= i) && (i < cClnpPerms.Length))
				{
					result = cClnpPerms[i].ToString();
				}

				return result;
			}
		}

		public string SizeAsString
		{
			// "N0" groups digits with no decimals in the current culture, e.g. 1234567 becomes
			// "1,234,567" under en-US.
			get { return Size.ToString("N0"); }
		}

		public string SubdirsNumAsString
		{
			get { return SubdirsNum.ToString("N0"); }
		}

		public string FilesNumAsString
		{
			get { return FilesNum.ToString("N0"); }
		}

		public string LinksNumAsString
		{
			// Unlike the other counts, written without digit grouping.
			get { return LinksNum.ToString(); }
		}

		public string ModeAsString
		{
			get
			{
				int mode = this.Mode;
				int digit;
				string result = null;
				string temp = null;

				// Repeated division by 8, prepending each remainder, builds the octal form; the
				// do-while gives "0" for mode 0. Example: 493 gives remainders 5, 5, 7, so "755".
				do
				{
					mode = Math.DivRem(mode, 8, out digit);
					temp = digit.ToString();
					temp += result;
					result = temp;
				} while (mode != 0);

				return result;
			}
		}

		public string CreationDateAsString
		{
			get { return GetDateTime(this.creationTime).ToString(); }
		}

		public string ModifiedDateAsString
		{
			get { return GetDateTime(this.modificationTime).ToString(); }
		}

		public string AccessDateAsString
		{
			get { return GetDateTime(this.lastAccessTime).ToString(); }
		}

		private DateTime GetDateTime(long dateTime)
		{
			DateTime ticksdt = new DateTime(1, 1, 1, 0, 0, 0);
			DateTime unixdt = new DateTime(1970, 1, 1, 0, 0, 0);

			// Adds the seconds from year 1 to 1970 to the stored Unix seconds, then scales by
			// ticks; a stored 0 gives 1970-01-01 00:00:00 with Kind Unspecified.
			return new DateTime((((long) (unixdt - ticksdt).TotalSeconds + dateTime) * ticks));
		}

		public void BeginEdit()
		{
			// Calling it again replaces the snapshot with the current values.
			buffer = (EFSNodeProperties) this.Clone();
		}

		public void CancelEdit()
		{
			// Must follow BeginEdit, because buffer is dereferenced without a check.
			this.Size				= buffer.Size;
			this.SubdirsNum	        = buffer.SubdirsNum;
			this.FilesNum			= buffer.FilesNum;
			this.LinksNum			= buffer.LinksNum;
			this.Mode				= buffer.Mode;
			this.Attributes			= buffer.Attributes;
			this.Buffering			= buffer.Buffering;
			this.Cleanup			= buffer.Cleanup;
			this.CreationTime		= buffer.CreationTime;
			this.ModificationTime	= buffer.ModificationTime;
			this.LastAccessTime		= buffer.LastAccessTime;
			// Needed because restoring through the setters sets the flag again whenever a value
			// differs.
			this.isChanged			= false;

			buffer = null;
		}

		public void EndEdit()
		{
			// Keeps the edited values and the current IsChanged state.
			buffer = null;
		}

		private void OnPropertiesChanged()
		{
			isChanged = true;
		}

		public object Clone()
		{
			// Goes through the private constructor, so the copy has IsChanged false and no
			// snapshot.
			return new EFSNodeProperties(
				this.size,
				this.subdirsNum,
				this.filesNum,
				this.linksNum,
				this.mode,
				this.attributes,
				this.buffering,
				this.cleanup,
				this.creationTime,
				this.modificationTime,
				this.lastAccessTime);
		}
	}
}
