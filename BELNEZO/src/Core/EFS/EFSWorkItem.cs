namespace BELNEZO.Core.EFS
{
	/// <summary>
	/// One pending file copy, queued in the copy progress dialog until its turn.
	/// </summary>
	public class EFSWorkItem
	{
		public string mSrc; // source
		public string mDest; // dest

		public EFSWorkItem(string src, string dest)
		{
			this.mSrc = src;
			this.mDest = dest;
		}
	}
}
