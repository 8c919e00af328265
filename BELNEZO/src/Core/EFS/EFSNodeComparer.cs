using System;

namespace BELNEZO.Core.EFS
{
	/// <summary>
	/// Sort order of the EFS tree and list: folders before files, then by name, ignoring case.
	/// </summary>
	public static class EFSNodeComparer
	{
		public static int Compare(EFSNode x, EFSNode y)
		{
			if (x.IsFolder != y.IsFolder)
			{
				return x.IsFolder ? -1 : 1;
			}
			return string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
		}
	}
}
