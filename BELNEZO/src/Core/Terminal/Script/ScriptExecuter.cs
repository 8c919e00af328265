using System;
using System.IO;
using System.Threading;
using BELNEZO.Core.Terminal.Script.Command;

namespace BELNEZO.Core.Terminal.Script
{
    /// <summary>
    /// Класс, выполняющий пакет команд,
    /// записанный в текстовый файл стандартного формата.
    /// </summary>
    /// <remarks>
    /// Этот класс реализует интерфейс IScriptExecutor.
    /// Предоставляет возможность выполнять пакет команд,
    /// записанный в текстовый файл стандартного формата.
    /// </remarks>
	public class ScriptExecuter : IScriptExecutor, IDisposable
	{
		#region Закрытые поля
		/// <summary>
		/// Обработчик AT команд.
		/// </summary>
        private IATCommandExecutor atCommandExecutor;
		/// <summary>
		/// Обработчик AT ответов.
		/// </summary>
        private IATResponseReceiver atResponseReceiver;
		/// <summary>
		/// Путь к файлу сценария.
		/// </summary>
		private string scriptFilePath;
		/// <summary>
		/// Ссылка на поток, запустивший выполнение скрипта.
		/// </summary>
		private Thread thread;
		/// <summary>
		/// Флаг, определяющий освободил ли ресурсы этот объект.
		/// </summary>
		private bool disposed;
		#endregion

		#region Открытые события
		/// <summary>
		/// Событие, сигнализирующие о начале выполнения сценария.
		/// </summary>
		public event EventHandler ExecutionStarted;
		/// <summary>
		/// Событие, сигнализирующие о прекращении выполнения сценария.
		/// </summary>
		public event EventHandler ExecutionStopped;
		/// <summary>
		/// Событие, сигнализирующие об ошибке выполнения сценария.
		/// </summary>
		public event ScriptErrorEventHandler ExecutionError;
		#endregion

		public ScriptExecuter()
		{
			this.thread = null;
			// This stays empty until Execute stores a path that has passed the checks.
			this.scriptFilePath = string.Empty;
		}

		#region IDisposable Members
		/// <summary>
		/// Освобождает все ресурсы связанные с использованием этого экземпляра.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);

			// The finalizer is skipped once Dispose has run.
			GC.SuppressFinalize(this);
		}
		#endregion

        #region IScriptExecutor Members
		/// <summary>
		/// Выполняет указанный файл сценария.
		/// </summary>
		/// <param name="scriptFilePath">Путь к файлу сценария.</param>
		/// <param name="atCommandExecutor">Обработчик AT команд.</param>
        /// <param name="atResponseReceiver">Обработчик AT ответов.</param>
		/// <exception cref="T:System.ArgumentNullException">
		/// Аргумент, передаваемый в этот метод, равняется <c>null</c>.
		/// </exception>
		/// <exception cref="T:System.ArgumentException">
		/// Аргумент, передаваемый в этот метод, не является действительным
		/// значением.
		/// </exception>
        public void Execute
			(
			string scriptFilePath,
			IATCommandExecutor atCommandExecutor,
            IATResponseReceiver atResponseReceiver
			)
		{
			if (scriptFilePath == null)
			{
				throw new ArgumentNullException("scriptFilePath");
			}
            else if (atCommandExecutor == null)
			{
                throw new ArgumentNullException("atCommandExecutor");
			}
            else if (atResponseReceiver == null)
            {
                throw new ArgumentNullException("atResponseReceiver");
            }

			if (!File.Exists(scriptFilePath))
			{
                throw new ArgumentException
                    (
					"Script file not found.",
					"scriptFilePath"
					);
			}

			this.scriptFilePath = scriptFilePath;
			this.atCommandExecutor = atCommandExecutor;
			this.atResponseReceiver = atResponseReceiver;

			if (thread != null)
			{
				if (thread.IsAlive)
				{
					// One instance runs one script thread at a time, so a run still in progress is
					// aborted before the new one starts.
					thread.Abort();
				}

				thread = null;
			}

			thread = new Thread(new ThreadStart(this.ExecuteScriptFile));
			// A background thread does not keep the process alive when the application exits.
			thread.IsBackground = true;
			// The apartment state must be set before Start, because it cannot be changed once the
			// thread is running.
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
		}

		/// <summary>
		/// Прекращает выполнение файла сценария.
		/// </summary>
		/// <remarks>
		/// Этот метод прерывает выполнение файла сценария,
		/// если он выполняется.
		/// </remarks>
		public void Break()
		{
			try
			{
				if (thread != null)
				{
					if (thread.IsAlive)
					{
						thread.Abort();
					}

					thread = null;
				}
			}
			finally
			{
				// This is in finally so listeners get the stopped event even when no script was
				// running. It is raised on the thread that called Break.
				NotifyExecutionStopped();
			}
		}
        #endregion

		#region Деструктор
		~ScriptExecuter()
		{
			Dispose(false);
		}
		#endregion

		#region Закрытые методы
		/// <summary>
		/// Освобождает неуправляемые и (необязательно) управляемые
		/// ресурсы, используемые <see cref="ScriptExecuter"/>
		/// </summary>
		/// <param name="disposing">Освобождать управляемые, а также
		/// неуправляемые ресурсы.</param>
		private void Dispose(bool disposing)
		{
			if (!this.disposed)
			{
				//
				// Если вызван метод Dispose, освобождаются 
				// управляемые и неуправляемые ресурсы.
				//
				//
				// Если вызван дестрктор, освобождаются только
				// неуправляемые.
				//
				if (disposing)
				{
					// Managed cleanup runs only from Dispose. On the finalizer path, other managed
					// objects may already be finalized.
					DisposeManaged();
				}

				DisposeUnmanaged();
			}
			// After the first call, later calls do nothing.
			disposed = true;
		}

		protected virtual void DisposeManaged()
		{
		}

		protected virtual void DisposeUnmanaged()
		{
		}

		/// <summary>
		/// Читает файл сценария и возвращает его данные.
		/// </summary>
		/// <returns>
		/// Объект <see cref="System.String"/>, представляющий собой
		/// строку содержащую данные файла сценария.
		/// </returns>
		private string ReadScriptFile()
		{
			string script = String.Empty;

			StreamReader input = null;

			try
			{
                //
                // Читаем файл.
                //
				input = new StreamReader(this.scriptFilePath);
				script = input.ReadToEnd();
			}
			finally
			{
				if (input != null)
				{
					input.Close();
				}
			}

			return script;
		}

		/// <summary>
		/// Выполняет файл сценария, записанного в текстовый файл стандартного
		/// формата.
		/// </summary>
		private void ExecuteScriptFile()
		{
			// These events and the command calls run on the script thread, not the caller's
			// thread. Windows Forms handlers have to marshal to the UI thread themselves.
			NotifyExecutionStarted();
			try
			{
				this.ExecuteScript(ReadScriptFile());
			}
			catch (IOException ex)
			{
				NotifyExecutionError(new ScriptErrorEventArgs(ex));
			}
			catch (UnauthorizedAccessException ex)
			{
				NotifyExecutionError(new ScriptErrorEventArgs(ex));
			}
			// An abort skips this call. Break raises the stopped event itself in its finally
			// block.
			NotifyExecutionStopped();
		}

		/// <summary>
		/// Выполняет сценарий.
		/// </summary>
		/// <param name="script">Сценарий.</param>
		private void ExecuteScript(string script)
		{
			StringReader reader = null;

			try
			{
				string commandSpecification;

				reader = new StringReader(script);

				// ReadLine splits on CR LF, LF or CR. An empty script runs no commands, so only
				// the started and stopped events are raised.
				while ((commandSpecification = reader.ReadLine()) != null)
				{
					// Each line has its own try, so a bad line raises ExecutionError and the loop
					// moves on to the next line. A ThreadAbortException caught here is raised
					// again by the runtime when the catch block ends, so an abort still stops the
					// loop.
					try
					{
						IScriptCommand command =
                            ScriptCommandFabric.Parse(commandSpecification);

						// Lines for which Parse returns null are skipped without an error event.
						if (command != null)
						{
							command.Execute(this, 
								this.atCommandExecutor, 
								this.atResponseReceiver);
						}
					}
					catch (ThreadAbortException)
					{
					}
					catch (Exception ex)
					{
						// The failing command's exception is kept as the inner exception of an
						// InvalidScriptLineException with an empty message.
						NotifyExecutionError
							(
							new ScriptErrorEventArgs
							(
							new InvalidScriptLineException
							(
							"",
							ex
							)
							)
							);
					}
				}
			}
			catch (ThreadAbortException)
			{
			}
			catch (Exception ex)
			{
				// Errors outside the per-line handling are reported as they are, without wrapping.
				NotifyExecutionError(new ScriptErrorEventArgs(ex));
			}
			finally
			{
				if (reader != null)
				{
					reader.Close();
				}
			}
		}

		/// <summary>
		/// Генерирует событие <see cref="ExecutionStarted"/>.
		/// </summary>
		protected void NotifyExecutionStarted()
		{
			OnExecutionStarted(EventArgs.Empty);
		}

		/// <summary>
		/// Генерирует событие <see cref="ExecutionStopped"/>.
		/// </summary>
		protected void NotifyExecutionStopped()
		{
			OnExecutionStopped(EventArgs.Empty);
		}

		/// <summary>
		/// Генерирует событие <see cref="ExecutionError"/>.
		/// </summary>
		/// <param name="e">
		/// Объект <see cref="ScriptErrorEventArgs"/>, хранящий данные
		/// о произошедшей ошибке.
		/// </param>
		protected void NotifyExecutionError(ScriptErrorEventArgs e)
		{
			OnExecutionError(e);
		}

		/// <summary>
		/// Генерирует событие <see cref="ExecutionStarted"/>.
		/// </summary>
		/// <param name="e">Объект <see cref="EventArgs"/>,
		/// хранящий данные о событии.</param>
		protected void OnExecutionStarted(EventArgs e)
		{
			if (this.ExecutionStarted != null)
			{
				this.ExecutionStarted(this, e);
			}
		}

		/// <summary>
		/// Генерирует событие <see cref="ExecutionStopped"/>.
		/// </summary>
		/// <param name="e">Объект <see cref="EventArgs"/>,
		/// хранящий данные о событии.</param>
		protected void OnExecutionStopped(EventArgs e)
		{
			if (this.ExecutionStopped != null)
			{
				this.ExecutionStopped(this, e);
			}
		}

		/// <summary>
		/// Генерирует событие <see cref="ExecutionError"/>.
		/// </summary>
		/// <param name="e">Объект <see cref="ScriptErrorEventArgs"/>,
		/// хранящий данные о событии.</param>
		protected void OnExecutionError(ScriptErrorEventArgs e)
		{
			if (this.ExecutionError != null)
			{
				this.ExecutionError(this, e);
			}
		}
		#endregion
	}
}
