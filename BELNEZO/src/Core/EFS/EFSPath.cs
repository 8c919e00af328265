/*
 * Translates file paths between the PC file system and an EFS tree that separates with '/' and
 * roots a path with two leading separators. GetEFSPath and GetPCPath cut a root prefix off by
 * length, swap separators and join the rest to the other root. GetPCPath also masks characters the
 * PC rejects, through FixPCPath.
 */
using System;

namespace BELNEZO.Core.EFS
{
	public class EFSPath
	{
		public static int MAX_PATH = 80;

		public static char DirectorySeparatorChar = '/';

		public static string Combine(string path1, string path2)
		{
			string path = string.Empty;

			if (path1 == null || path2 == null)
			{
				throw new ArgumentNullException(path1 == null ? "path1" : "path2");
			}
			
			// An empty side yields the other unchanged, and a rooted path2 (two leading
			// separators) replaces path1 entirely.
			if (path2.Length == 0)
			{
				path = path1;
			}
			else if (path1.Length == 0)
			{
				path = path2;
			}
			else if (IsPathRooted(path2))
			{
				path = path2;
			}
			else if (path1[path1.Length - 1] != DirectorySeparatorChar)
			{
				path = path1 + DirectorySeparatorChar + path2;
			}
			else
			{
				path = path1 + path2;
			}

			return path;
		}

		#region Path manipulations

		public static bool IsPathRooted(string path)
		{
			if (path != null)
			{
				int length = path.Length;
				// Rooted means the first two characters are both '/'; a single leading '/' is not
				// rooted here, though IsEFSPath accepts it.
				if (length >= 1 && path[0] == DirectorySeparatorChar &&
					length >= 2 && path[1] == DirectorySeparatorChar)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Check, is path EFS path.
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		public static bool IsEFSPath(string path)
		{
			if (path != null && path.Length > 0)
			{
				if (path[0] == DirectorySeparatorChar)
				{
					return true;
				}
			}

			return false;
		}

		public static string GetEFSPath(string efsRootPath, string pcRootPath, string pcPath)
		{
			string path = pcPath;
			// Any '/' in the PC path becomes '_' first, so it cannot be taken for a separator
			// after the backslashes are converted; where '/' is the PC separator it stays one.
			if (System.IO.Path.DirectorySeparatorChar != DirectorySeparatorChar)
				path = path.Replace(DirectorySeparatorChar, '_');
			// Assumes pcPath starts with pcRootPath, as the prefix is cut by length only. Example:
			// C:\dev\a\b.txt with root C:\dev and EFS root //app gives \a\b.txt, then a\b.txt,
			// then a/b.txt, then //app/a/b.txt.
			path = path.Substring(pcRootPath.Length);

			path = path.TrimStart(System.IO.Path.DirectorySeparatorChar);
			path = path.Replace(System.IO.Path.DirectorySeparatorChar, DirectorySeparatorChar);

			path = Combine(efsRootPath, path);

			return path;
		}

		public static string GetPCPath(string pcRootPath, string efsRootPath, string efsPath)
		{
			string path = efsPath;
			// Reverse of GetEFSPath: //app/a/b:c with EFS root //app gives /a/b:c, then a/b:c,
			// then a\b:c where '\' is the PC separator, then a\b_c, joined to the PC root.
			path = path.Substring(efsRootPath.Length);

			path = path.TrimStart(DirectorySeparatorChar);
			path = path.Replace(DirectorySeparatorChar, System.IO.Path.DirectorySeparatorChar);
			path = FixPCPath(path);

			path = System.IO.Path.Combine(pcRootPath, path);

			return path;
		}

		/// <summary>
		/// Check, is file path length correct.
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		public static bool IsPathLengthCorrect(string path)
		{
			return IsPathLengthCorrect(path, MAX_PATH);
		}

		/// <summary>
		/// Check, is file path length correct.
		/// </summary>
		/// <param name="path"></param>
		/// <param name="max_length"></param>
		/// <returns></returns>
		public static bool IsPathLengthCorrect(string path, int max_length)
		{
			// Null counts as incorrect; with the default 80, a 79-character path passes and an
			// 80-character path fails.
			return (path != null && path.Length < max_length);
		}

		/// <summary>
		/// Convert PC path to EFS path.
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		public static string FixEFSPath(string path)
		{
			string fixedPath = string.Empty;

			if (path != null)
			{
				// Strips all leading '/' and prefixes exactly two, so "a/b" and "///a/b" both
				// become "//a/b"; an empty path becomes "//" and null gives an empty string.
				fixedPath = path.TrimStart(new char[] { DirectorySeparatorChar });
				fixedPath = fixedPath.PadLeft(fixedPath.Length + 2, DirectorySeparatorChar);
			}

			return fixedPath;
		}

		/// <summary>
		/// Convert EFS path to PC path.
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		public static string FixPCPath(string path)
		{
			string fixedPath = string.Empty;

			if (path != null)
			{
				// Each character maps one for one, becoming '_' if it is listed below or in the
				// platform's invalid path set, so the length is kept; null gives an empty string.
				char[] invalidPathChars = System.IO.Path.GetInvalidPathChars();

				char ch;
				foreach (char inputChar in path)
				{
					ch = inputChar;

					switch (ch)
					{
						case '"':
						case '<':
						case '>':
						case '|':
						case (char)0:
						case (char)1:
						case (char)2:
						case (char)3:
						case (char)4:
						case (char)5:
						case (char)6:
						case (char)7:
						case (char)8:
						case (char)9:
						case (char)10:
						case (char)11:
						case (char)12:
						case (char)13:
						case (char)14:
						case (char)15:
						case (char)16:
						case (char)17:
						case (char)18:
						case (char)19:
						case (char)20:
						case (char)21:
						case (char)22:
						case (char)23:
						case (char)24:
						case (char)25:
						case (char)26:
						case (char)27:
						case (char)28:
						case (char)29:
						case (char)30:
						case (char)31:
						case ':':
						case '*':
						case '?':
							{
								ch = '_';
							}
							break;
						default:
							{
								if (ContainsChar(invalidPathChars, ch))
								{
									ch = '_';
								}
							}
							break;
					}

					fixedPath += ch;
				}
			}

			return fixedPath;
		}

		private static bool ContainsChar(char[] chars, char value)
		{
			bool result = false;

			if ((chars != null) && (chars.Length > 0))
			{
				foreach (char ch in chars)
				{
					if (ch == value)
					{
						result = true;
						break;
					}
				}
			}

			return result;
		}
		#endregion

	}
}
