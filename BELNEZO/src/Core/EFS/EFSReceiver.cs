using System;
using System.Threading;
using BELNEZO.Communication;


namespace BELNEZO.Core.EFS
{
  /// <summary>
  /// Клас, що виконує операції з приймання даних по протоколу EFS, використовуючи
  /// сімвольний рядок.
  /// </summary>
  public class EFSReceiver : IDisposable
	{
    #region Constructor and Destructor

		/// <summary>
		/// Конструктор класу посилається на з'єднання, на основі якого будувати канал.
		/// </summary>
		/// <param name="connection">
		/// З'єднання, на основі якого він будується.
		/// </param>
    public EFSReceiver(IConnectionCtx connection)
    {
			this.connection = connection;
			// With a null connection there is no child channel, and every later step skips both.
			this.childConnection = (this.connection != null) 
				? this.connection.CreateChildConnection() 
				: null;
			this.thread = null;

      // Ініціалізація AutoResetEvent
			dataReceived = new AutoResetEvent(false);
      succeed  = new AutoResetEvent(false);
      failed   = new AutoResetEvent(false);
			aborted  = new AutoResetEvent(false);

			// The order is a contract: WaitAny returns the array index, and only index 0
			// (dataReceived) keeps the loop going. Signalling succeed, failed or aborted ends the
			// thread.
			autoResetEvents = new AutoResetEvent[]
			{
        dataReceived,
        succeed,
        failed,
				aborted
			};
    }

		/// <summary>
		/// Переозначений метод ІDisposable: деструктор класу (захищений)
		/// </summary>
	  ~EFSReceiver()
		{
		  // Отправляем FALSE, так как ресурсы освобождаются не пользователем
		  Dispose(false);
		}

		/// <summary>
		/// Переозначений метод ІDisposable: деструктор класу (дозволений)
		/// </summary>
		public void Dispose()
		{
			// Отправляем TRUE, ресурсы освобождаются пользователем
			Dispose(true);
			// А так как пользователь САМ освобождает ресурсы, то
			// объект не будет находиться на диске бесцельно
			GC.SuppressFinalize(this);
		}

	  /// <summary>
	  /// Метод, який робить деструктор (приватний)
	  /// </summary>
	  private void Dispose(bool disposing)
	  {
	    // Only the first call releases anything; later calls just keep disposed true.
	    if(!disposed)
	    {
	      // Если TRUE, то ресурсы освобождает пользователь
	      if (disposing)
	      {
	        // Удаление управляемого кода, возможно вызывается пользователем
	        DisposeManaged();
	      }

	      // Освобождение неуправляемого кода, то есть этот код вызывается пользователем или нет
	      // удалятеть обязательно
	      DisposeUnmanaged();
	    }
	    // Запоминаем, что уже производилось освобождение 
	    // ресурсов ранее
	    disposed = true;
	  }

		/// <summary>
		/// Метод, який робить деструктор за межею об'єкту (віртуальний)
		/// </summary>
	  protected virtual void DisposeManaged()
		{
		}

		/// <summary>
		/// Метод, який робить деструктор усередині об'єкту (віртуальний)
		/// </summary>
		protected virtual void DisposeUnmanaged()
		{
			// This also runs from the finalizer. childConnection is cleared so a second call does
			// not destroy it twice.
			if (Connection != null && ChildConnection != null)
			{
        // Розриваємо з'єднання
        Connection.DestroyChildConnection(childConnection);
        childConnection = null;
      }
		}
    #endregion
    
    #region Properties
    /// <summary>
    /// Connection 
    /// </summary>
    protected IConnectionCtx Connection 
    {
			get { return connection; }
    }

    /// <summary>
    /// Child Connection 
    /// </summary>
    protected IChildConnectionCtx ChildConnection  
    {
      get { return childConnection; }
    }
    #endregion

		#region Fields
		private bool disposed = false;
		protected IConnectionCtx connection;
    protected IChildConnectionCtx childConnection;
		protected Thread thread;

    // AutoResetEvents
    protected AutoResetEvent received = new AutoResetEvent(false);
    protected AutoResetEvent dataReceived;
    protected AutoResetEvent succeed;
    protected AutoResetEvent failed;
    protected AutoResetEvent aborted;
    protected AutoResetEvent[] autoResetEvents;
		#endregion

    #region Methods

    /// <summary>
    /// Підписка методів обробки подій
    /// </summary>
    protected virtual void Subscribe()
    {
      // Подписка методов обработки событий исходящего соединения
      if (Connection != null)
      {
        // A lost connection sets failed, which ends the receive loop.
        Connection.Lost += new EventHandler<CtxEventArgs>(connection_Lost);
      }

      // Подписка методов обработки событий исходящего дочернего соединения
      if (ChildConnection != null)
      {
        // Подписка методов обработки событий входящего дочернего соединения

        ChildConnection.DataReceived  += new ChildEventHandler<CtxEventArgs>(childConnection_DataReceived);
      }

    }

    /// <summary>
    /// Відписка методів обробки подій
    /// </summary>
    protected virtual void Unsubscribe()
    {
      // Отмена подписки методов обработки событий исходящего соединения
      if (Connection != null)
      {
        // A new delegate removes the one added in Subscribe, because delegates compare equal by
        // target and method.
        Connection.Lost -= new EventHandler<CtxEventArgs>(connection_Lost);
      }

      // Отмена подписки методов обработки событий исходящего дочернего соединения
      if (ChildConnection != null)
      {
        // Отмена подписки методов обработки событий входящего дочернего соединения
        ChildConnection.DataReceived  -= new ChildEventHandler<CtxEventArgs>(childConnection_DataReceived);
      }
    }

    /// <summary>
    /// Запуск діапазона потоків
    /// </summary>
    public virtual bool Start()
    {
      bool bResult = false;

      // Проверяем, не запущен ли поток
      if ( this.thread != null && 
        this.thread.ThreadState == System.Threading.ThreadState.Running )
        if ( this.thread != null )
        {
          // Если запущен, то останавливаем его
          if ( this.thread.IsAlive )
            this.thread.Abort();
          this.thread = null;
        }

      // Each Start call subscribes again. Pair it with Stop or Abort, or the handlers are added
      // twice.
      Subscribe();
      
      this.thread = new Thread(new ThreadStart(ThreadStart));
      // As a background thread it does not keep the process alive.
      this.thread.IsBackground = true;
      this.thread.SetApartmentState(ApartmentState.STA);
      this.thread.Start();

      // Start, Stop and Abort always return true.
      bResult = true;

      return bResult;
    }

    /// <summary>
    /// Зупинка діапазона потоків
    /// </summary>
    public virtual bool Stop()
    {
      bool bResult = false;

      if ( this.thread != null )
      {
        // Если запущен, то ждем его остановки
        if( this.thread.IsAlive )
          this.thread.Join();
        this.thread = null;
      }

      Unsubscribe();

      bResult = true;

      return bResult;
    }

    /// <summary>
    /// Переривання директорії потоків
    /// </summary>
    public virtual bool Abort()
    {
      bool bResult = false;
			
			// Посылаем сигнал на принудительную остановку
      aborted.Set();
      // aborted is set first so a thread waiting in WaitAny can leave the loop. The thread is then
      // aborted and joined anyway.
      if (this.thread != null)
      {
        // Если запущен, то прерываем его и ждем его остановки
        if (this.thread.IsAlive)
        {
          thread.Abort();
          thread.Join();
        }
        this.thread = null;
      }

      Unsubscribe();

      bResult = true;
      return bResult;
    }

    /// <summary>
    /// Робоча фунція обробки потоку (віртуальна)
    /// </summary>
    protected virtual void ThreadStart()
    { 
      // Any exception ends the loop quietly. A ThreadAbortException is still raised again after
      // its catch block.
      try
      {
        // Ждем сигнала успешного завершения операции
        // или сигнала на принудительное завершение
        while( WaitHandle.WaitAny(autoResetEvents) == 0 )
        {
          if (ChildConnection != null)
          {
            ChildConnection.FireMessageChangedEvent();
          }
        }
      }
      catch (ThreadAbortException)
      {
      }
      catch (Exception)
      {
      }
    }

    #endregion

    #region Event handlers
    /// <summary>
    /// Обработчик события Lost соединения
    /// </summary>
    protected virtual void connection_Lost(Object sender, CtxEventArgs e)
    {
      // Посылаем сигнал о несостоявшейся передачи
      failed.Set();
    }

    /// <summary>
    /// Обработчик события Data Received дочернего соединения
    /// </summary>
    protected virtual void childConnection_DataReceived(object sender, ChildCtxEventArgs e)
    {
      dataReceived.Set();
    }
		#endregion
	}
}
