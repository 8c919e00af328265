/*
 * Parses one script line into three parts, a comment, a parameter and an AT command, and sends
 * that AT command on Execute. LoadData first clears all three properties and strips the comment
 * from the end of the text. Then, only when Command is non-empty, it cuts through the '!' prefix
 * and the Command name and takes the text before '=' as Param. Finally, whatever remains from the
 * first 'at' onward becomes ATCommand. Every property change raises BeforeChanged, then the
 * property's own event, then AfterChanged, through the Notify and On method pairs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace BELNEZO.Core.Terminal.Script.Command
{
	[Serializable]
	public class ScriptCommandBase : IScriptCommand
	{
		readonly protected string defaultATCommand		= String.Empty;
		readonly protected string defaultComment		= String.Empty;
		/// <summary>
		/// Returned by Command and used as the initial Param value.
		/// </summary>
		readonly protected string defaultCommand		= String.Empty;

		private const string defaultCommandPrefix		= "!";
		private const string defaultCommandPostfix		= "=";
		/// <summary>
		/// The leading space means a '#' inside a line opens a comment only when a space comes
		/// before it; LoadData uses the trimmed '#' when the line starts with it.
		/// </summary>
		private const string defaultCommentPrefix		= " #";
		private const string defaultATCommandPrefix		= "at";

		[Category("Property Changed")]
		[Description("Occurs before the ScriptATCommand is changed.")]
		public event EventHandler BeforeChanged;

		[Category("Property Changed")]
		[Description("Occurs after the ScriptATCommand is changed.")]
		public event EventHandler AfterChanged;

		#region Command Event Handlers

		[Category("Property Changed")]
		[Description("Occurs when the Param property value is changed.")]
		public event EventHandler ParamChanged;

		[Category("Property Changed")]
		[Description("Occurs when the ATCommand property value is changed.")]
		public event EventHandler ATCommandChanged;

		[Category("Property Changed")]
		[Description("Occurs when the Comment property value is changed.")]
		public event EventHandler CommentChanged;

		#endregion

		protected string atCommand;
		protected string comment;
		protected string param;

		/// <summary>
		/// Goes through the setters: the fields start null, so each setter sees a change and stores
		/// an empty string, while no handler can be attached yet to hear the events.
		/// </summary>
		public ScriptCommandBase()
		{
			Param		= defaultCommand;
			ATCommand	= defaultATCommand;
			Comment		= defaultComment;
		}

		/// <summary>
		/// Stores the values directly, so no change events are raised and null arguments are kept
		/// as given.
		/// </summary>
		public ScriptCommandBase(string param, string atCommand, string comment)
		{
			this.param			= param;
			this.atCommand		= atCommand;
			this.comment		= comment;
		}

		#region IScriptCommand Members

		/// <summary>
		/// Szkrypt tag prefix.
		/// </summary>
		[Browsable(true)]
		[XmlAttribute]
		[Category("Design")]
		[Description("CommandPrefix")]
		public virtual string CommandPrefix
		{
			get { return defaultCommandPrefix; }
		}

		/// <summary>
		/// Command.
		/// </summary>
		[XmlAttribute]
		[Browsable(true)]
		[Category("Design")]
		[Description("Command")]
		public virtual string Command
		{
			get { return defaultCommand; }
		}

		/// <summary>
		/// Param.
		/// </summary>
		[Browsable(true)]
		[XmlAttribute]
		[Category("Design")]
		[Description("Param")]
		public virtual string Param
		{
			get { return param; }
			set
			{
				// Strings compare by value, so setting the same text raises nothing; otherwise
				// BeforeChanged handlers still see the old value and AfterChanged handlers see the
				// new one.
				if (param != value)
				{
					NotifyBeforeChanged();
					param = value;
					NotifyParamChanged();
					NotifyAfterChanged();
				}
			}
		}

		/// <summary>
		/// Szkrypt tag postfix.
		/// </summary>
		[Browsable(true)]
		[XmlAttribute]
		[Category("Design")]
		[Description("CommandPostfix")]
		public virtual string CommandPostfix
		{
			get { return defaultCommandPostfix; }
		}

		/// <summary>
		/// ATCommand prefix.
		/// </summary>
		[Browsable(true)]
		[XmlAttribute]
		[Category("Design")]
		[Description("ATCommandPrefix")]
		public virtual string ATCommandPrefix
		{
			get { return defaultATCommandPrefix; }
		}

		/// <summary>
		/// AT Command.
		/// </summary>
		[Browsable(true)]
		[XmlAttribute]
		[Category("Design")]
		[Description("ATCommand")]
		public virtual string ATCommand
		{
			get
			{
				return atCommand;
			}
			set
			{
				if (atCommand != value)
				{
					NotifyBeforeChanged();
					atCommand = value;
					NotifyATCommandChanged();
					NotifyAfterChanged();
				}
			}
		}

		/// <summary>
		/// Comment prefix.
		/// </summary>
		[Browsable(true)]
		[XmlAttribute]
		[Category("Design")]
		[Description("CommentPrefix")]
		public virtual string CommentPrefix
		{
			get { return defaultCommentPrefix; }
		}

		/// <summary>
		/// Comment.
		/// </summary>
		[Browsable(true)]
		[XmlAttribute]
		[Category("Design")]
		[Description("Comment")]
		public virtual string Comment
		{
			get
			{
				return comment;
			}
			set
			{
				if (comment != value)
				{
					NotifyBeforeChanged();
					comment = value;
					NotifyCommentChanged();
					NotifyAfterChanged();
				}
			}
		}

		/// <summary>
		/// Loads the script data.
		/// </summary>
		/// <param name="data">The script command data (example:
		/// "<tt>!ingHttp=\"stop\"; #opis</tt>".</param>
		/// <exception cref="ArgumentNullException">Thrown
		/// if <tt>null</tt> is specified for coomand data.</exception>
		/// <exception cref="Exception">Thrown when problem with data conversion occur.</exception>
		public virtual void LoadData(string data)
		{
			if (data == null)
			{
				throw new ArgumentNullException("data");
			}

			// Clearing first means any part missing from data ends up empty rather than keeping an
			// earlier value, and these resets raise the usual events when a value was non-empty.
			// If a later step throws, the values set before it stay in place.
			Param		= String.Empty;
			ATCommand	= String.Empty;
			Comment		= String.Empty;

			if (data.Length > 0)
			{
				#region Parsing Comment

				if (CommentPrefix.Length > 0)
				{
					//porównanie komentarzy
					int defaultCommentPrefixLength	= -1;
					int firstCommentIndex			= -1;
					int commentEndIndex				= -1;
					int commentContentLength		= -1;
					int commentContentStartIndex	= -1;
					int commentContentIndexer		= -1;

					//sprawdza czy tag komentarzy pojawił się jako pierwszy znak
					string commentPrefix = data.StartsWith(CommentPrefix.Trim()) ? CommentPrefix.Trim() : CommentPrefix;

					int commentPrefixIndex = data.IndexOf(commentPrefix);

					if (commentPrefixIndex != -1)
					{
						if (firstCommentIndex == -1 || firstCommentIndex > commentPrefixIndex)
						{
							defaultCommentPrefixLength	= commentPrefix.Length;
							firstCommentIndex			= commentPrefixIndex;
							commentEndIndex				= commentPrefixIndex + defaultCommentPrefixLength - 1;
							// Traced on '!cmd x=at+cgmi #note' (length 20): the prefix ' #' is
							// found at 14, so the end index is 15 and content starts at 16 with
							// length 20 - (2 + 14) = 4. That gives Comment 'note', and the end
							// marker is 20.
							commentContentLength		= data.Length - (defaultCommentPrefixLength + firstCommentIndex);
							commentContentStartIndex	= commentEndIndex + 1;
							commentContentIndexer		= commentContentStartIndex + commentContentLength;
						}
					}

					if (commentContentStartIndex > -1 && commentContentIndexer > -1)
					{
						Comment = data.Substring(commentContentStartIndex, commentContentLength).Trim();
					}

					if (firstCommentIndex > -1 && commentEndIndex > -1)
					{
						// The end marker always equals data.Length, so the prefix and everything
						// after it are removed, leaving '!cmd x=at+cgmi' in the example.
						data = data.Remove(firstCommentIndex, commentContentIndexer - firstCommentIndex).Trim();
					}
				}

				#endregion

				#region Parsing Command

				// In this class Command is empty, so the text left after comment removal goes
				// straight to the AT section; the example below assumes Command returns 'cmd'.
				if (CommandPrefix.Length > 0 && Command.Length > 0 && CommandPostfix.Length > 0)
				{
					#region First prefix char remowed

					// remove first "!"
					//get index of command pointer
					int	prefixIndex = data.IndexOf(CommandPrefix);

					if (prefixIndex == -1)
					{
						throw new Exception(
							String.Format("The tag prefix '{0}' was not found.", CommandPrefix));
					}

					// Text before the first '!' is dropped along with the prefix, and the example
					// becomes 'cmd x=at+cgmi'.
					data = data.Substring(prefixIndex + CommandPrefix.Length).Trim();

					#endregion

					#region Compare with 'Command', Compare postifx

					int commandIndex = data.IndexOf(Command);

					if (commandIndex == -1)
					{
						throw new Exception(String.Format("The tag '{0}' was not found.", Command));
					}
			
					// Command is searched for anywhere in the text, and whatever precedes it is
					// dropped too: 'cmd x=at+cgmi' becomes 'x=at+cgmi'.
					data = data.Substring((commandIndex + Command.Length)).Trim();

					int postfixIndex = data.IndexOf(CommandPostfix);

					// Without '=' the whole rest is the parameter and data is emptied, so the AT
					// section below is skipped.
					if (postfixIndex == -1)
					{
						Param	= data.Trim();
						data	= String.Empty;
					}
					else
					{
						// Splits at the first '=': Param becomes 'x', and 'at+cgmi' is left for
						// the AT section.
						Param	= data.Remove(postfixIndex).Trim();
						data	= data.Substring((postfixIndex + CommandPostfix.Length)).Trim();
					}

					#endregion
				}
				#endregion

				#region Parsing AT Command

				// Empty leftover text means there is no AT command, which is not an error;
				// non-empty text without 'at' does throw.
				if (ATCommandPrefix.Length > 0 && data.Length > 0)
				{
					int	foundATTagOffset = data.IndexOf(ATCommandPrefix);

					if (foundATTagOffset == -1)
					{
						throw new Exception(
							String.Format("The AT command prefix '{0}' was not found.", ATCommandPrefix));
					}

					// Everything from the first occurrence of 'at' to the end becomes ATCommand
					// ('at+cgmi' in the example), and any text before it is discarded.
					ATCommand	= data.Substring(foundATTagOffset).Trim();
					data		= data.Remove(foundATTagOffset).Trim();
				}

				#endregion
			}
		}

		/// <summary>
		/// Executes the script command.
		/// </summary>
		/// <param name="scriptExecutor">The script executor.</param>
		/// <param name="atCommandExecutor">The AT Command executor.</param>
		/// <param name="atResponseReceiver">The AT response receiver.</param>
		public virtual void Execute(IScriptExecutor scriptExecutor, IATCommandExecutor atCommandExecutor, IATResponseReceiver atResponseReceiver)
		{
			// A null executor makes Execute do nothing; otherwise only a non-empty ATCommand is
			// sent, so a line holding just a comment or a parameter sends nothing.
			if (atCommandExecutor == null)
			{
				return;
			}

			if (ATCommand.Length > 0)
			{
				atCommandExecutor.SendATCommand(ATCommand);
			}
		}

		#endregion

		/// <summary>
		/// Each Notify method passes EventArgs.Empty to the matching On method; both are virtual,
		/// so a derived class can hook either layer.
		/// </summary>
		protected virtual void NotifyBeforeChanged()
		{
			OnBeforeChanged(EventArgs.Empty);
		}
		protected virtual void NotifyAfterChanged()
		{
			OnAfterChanged(EventArgs.Empty);
		}
		
		protected virtual void NotifyParamChanged()
		{
			OnParamChanged(EventArgs.Empty);
		}
		protected virtual void NotifyATCommandChanged()
		{
			OnATCommandChanged(EventArgs.Empty);
		}
		protected virtual void NotifyCommentChanged()
		{
			OnCommentChanged(EventArgs.Empty);
		}
		
		/// <summary>
		/// Raises the event only when handlers are attached, passing this instance as sender.
		/// </summary>
		protected virtual void OnBeforeChanged(EventArgs e)
		{
			if (BeforeChanged != null)
			{
				BeforeChanged(this, e);
			}
		}
		protected virtual void OnAfterChanged(EventArgs e)
		{
			if (AfterChanged != null)
			{
				AfterChanged(this, e);
			}
		}

		protected virtual void OnParamChanged(EventArgs e)
		{
			if (ParamChanged != null)
			{
				ParamChanged(this, e);
			}
		}
		protected virtual void OnATCommandChanged(EventArgs e)
		{
			if (ATCommandChanged != null)
			{
				ATCommandChanged(this, e);
			}
		}
		protected virtual void OnCommentChanged(EventArgs e)
		{
			if (CommentChanged != null)
			{
				CommentChanged(this, e);
			}
		}
	}
}
