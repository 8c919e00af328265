#region usings
using System.ComponentModel;
using System.Runtime.Serialization;
using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml;
using BELNEZO.Communication;


#endregion


namespace BELNEZO.DeviceManager.Communication
{

    /// <summary>
    /// Phone manipulate based <see cref="IPhone"/> provides method for all runtime behavior.
    /// </summary>
    [Serializable]
		public abstract class AbstractPhone : Entity, IPhone, IXmlSerializable, ISerializable
    {

			#region Fields

			private string id;
			private string model;
			private string name;
			protected ComProxyNative.cp_addr phoneAddr;
			protected string description;
			protected bool useAsDefault;
			protected IConnectionCtx connection;
			protected ComProxyNative.CP_DEVICE state;
			protected ComProxyNative.cp_addr cachedAddressInfo;

			#endregion

			/// <summary>
			/// Represent the phone changed state event.
			/// </summary>
			public event EventHandler<PhoneEventArgs> StateChanged;

			/// <summary>
			/// Represent the phone changed description event.
			/// </summary>
			public event EventHandler<PhoneEventArgs> DescriptionChanged;

			/// <summary>
			/// Represent the phone changed address info event.
			/// </summary>
			public event EventHandler<PhoneEventArgs> AddressInfoChanged;

			/// <summary>
			/// Represent the phone changed use as default event.
			/// </summary>
			public event EventHandler<PhoneEventArgs> UseAsDefaultChanged;

			#region Properties

			/// <summary>
			/// Gets a value that represent the phone type.
			/// </summary>
			/// <value>The type of the phone.</value>
			public ComProxyNative.CP_PORT PhoneType
			{
				get
				{
					
					 // The type is read straight from the address object. This throws if a
					 // subclass or a caller has set the address to null, because only EnsureInit
					 // restores it.
					 return phoneAddr.type;
				}
			}

			/// <summary>
			/// Gets a value that represent the id of phone.
			/// </summary>
			/// <value>The identity.</value>
			public string Id
			{
				get { return id; }
				set { id = value; }
			}

			/// <summary>
			/// Gets a value that represent the model of phone.
			/// </summary>
			/// <value>The model of the phone.</value>
			public string Model
			{
				get { return model; }
				set { model = value; }
			}

			/// <summary>
			/// Gets or sets the name of phone.
			/// </summary>
			/// <value>The name of the phone.</value>
			public string PhoneName
			{
				get { return name; }
				set
				{
					if (name != value)
					{
						name = value;
						OnNameChanged();
					}
				}
			}

			/// <summary>
			/// Gets the COM proxy port address.
			/// </summary>
			/// <value>The phone address.</value>
			public ComProxyNative.cp_addr PhoneAddress
			{
				get { return phoneAddr; }
			}

			/// <summary>
			/// Get or set a value that indicate whether the phone is the default.
			/// </summary>
			/// <value><c>true</c> if use as default; otherwise, <c>false</c>.</value>
			public bool UseAsDefault
			{
				get { return useAsDefault; }
				set
				{
					// The change event is raised only when the value really differs, so setting
					// the same value again is silent.
					if (useAsDefault != value)
					{
						useAsDefault = value;
						OnUseAsDefaultChanged();
					}
				}
			}

			/// <summary>
			/// Gets a value that represent the phone description.
			/// </summary>
			/// <value>The phone description.</value>
			public string PhoneDescription
			{
				get { return description; }
				set
				{
					// The comparison is an ordinal string comparison, so null and the empty string
					// count as different and raise a change.
					if (description != value)
					{
						description = value;
						OnDescriptionChanged();
					}
				}
			}

			/// <summary>
			/// Gets or sets the connection.
			/// </summary>
			/// <value>The connection.</value>
			public IConnectionCtx Connection
			{
				get
				{
					return connection;
				}
				set
				{
					// Assigning the same connection again is a no-op, so its handlers are never
					// attached twice and each event updates the state only once.
					if (connection != value)
					{
						// The handlers must be detached from the outgoing connection before the
						// field is overwritten. Otherwise it would keep this phone alive and could
						// still push state changes into it.
						if (connection != null)
						{
							connection.Closed -= new EventHandler<CtxEventArgs>(conn_Closed);
							connection.Lost -= new EventHandler<CtxEventArgs>(conn_Lost);
							connection.Connected -= new EventHandler<CtxEventArgs>(conn_Connected);
							connection.Opening -= new EventHandler<CtxEventArgs>(conn_Opening);
							connection.Opened -= new EventHandler<CtxEventArgs>(conn_Opened);
							connection.Probing -= new EventHandler<CtxEventArgs>(conn_Probing);
							connection.Probed -= new EventHandler<CtxEventArgs>(conn_Probed);
						}

						// Clearing the connection forces the state back to disconnected and raises
						// the change here, because once the handlers are detached no Closed event
						// can reach this phone. Assigning a new, non-null connection leaves the
						// current state untouched until that connection raises its own events.
						if (value == null && state != ComProxyNative.CP_DEVICE.CP_DISCONNECTED)
						{
							state = ComProxyNative.CP_DEVICE.CP_DISCONNECTED;
							OnStateChanged();
						}
						

						connection = value;
						if (connection != null)
						{
							
							connection.Closed += new EventHandler<CtxEventArgs>(conn_Closed);
							connection.Lost += new EventHandler<CtxEventArgs>(conn_Lost);
							connection.Connected += new EventHandler<CtxEventArgs>(conn_Connected);
							connection.Opening += new EventHandler<CtxEventArgs>(conn_Opening);
							connection.Opened += new EventHandler<CtxEventArgs>(conn_Opened);
							connection.Probing += new EventHandler<CtxEventArgs>(conn_Probing);
							connection.Probed += new EventHandler<CtxEventArgs>(conn_Probed);
						}


					}

				}
			}

			/// <summary>
			/// Gets a value that represent the phone state.
			/// </summary>
			/// <value>The state.</value>
			public ComProxyNative.CP_DEVICE State
			{
				get
				{
					return state;
				}
			}

			#endregion

			#region Method

			/// <summary>
			/// Sets the phone address.
			/// </summary>
			/// <param name="addressInfo">The address info.</param>
			public virtual void SetPhoneAddress(ComProxyNative.cp_addr addressInfo)
			{
				// The address object is stored as given and the change event is raised even when
				// the same object is passed again. EnsureInit may later add missing port settings
				// to this object.
				phoneAddr = addressInfo;
				OnAddressInfoChanged();
			}

			/// <summary>
			/// Ensure the members has been init which should be.
			/// </summary>
			protected virtual void EnsureInit()
			{
				// The address object and its two port configurations are filled in only where they
				// are null, so values that are already set are kept.
				if (phoneAddr == null)
				{
					phoneAddr = new ComProxyNative.cp_addr();
				}

				if (phoneAddr.modemPort == null)
				{
					phoneAddr.modemPort = new ComProxyNative.cp_conf();
				}

				if (phoneAddr.dataPort == null)
				{
					phoneAddr.dataPort = new ComProxyNative.cp_conf();
				}
			}
			#endregion


			#region Serialize

			/// <summary>
			/// Serialize phone to serialization info.
			/// </summary>
			/// <param name="info"><see cref="SerializationInfo"></see> instance to receive serialized data.</param>
			/// <param name="context"><see cref="StreamingContext"></see> instance.</param>
			protected virtual void Serialize(SerializationInfo info, StreamingContext context)
			{
				if (info == null)
				{
					throw new ArgumentNullException("info");
				}

				// Both port configurations are created if they are absent, so writing their fields
				// cannot fail on a null sub-object. As a side effect, saving can add empty port
				// settings to the address.
				EnsureInit();

				// The order and names here form the stored format. Deserialize(SerializationInfo,
				// StreamingContext) reads the same names, so a rename on one side only breaks
				// loading of saved phones.
				info.AddValue("Id", id);
				info.AddValue("Model", model);
				info.AddValue("Type", phoneAddr.type);
				info.AddValue("RemoteAddress", phoneAddr.remoteAddr);
				info.AddValue("RemotePort", phoneAddr.remotePort);
				info.AddValue("CommunicationType", phoneAddr.ctype);
				info.AddValue("ModemPortLine", phoneAddr.modemPort.line);
				info.AddValue("ModemPortControlBits", phoneAddr.modemPort.controlBits);
				info.AddValue("ModemPortStopBits", phoneAddr.modemPort.stopBits);
				info.AddValue("ModemPortDataBits", phoneAddr.modemPort.dataBits);
				info.AddValue("ModemPortParity", phoneAddr.modemPort.parity);
				info.AddValue("ModemPortBaudrate", phoneAddr.modemPort.baudrate);
				info.AddValue("ModemPortInQueueSize", phoneAddr.modemPort.inQueueSize);
				info.AddValue("ModemPortOutQueueSize", phoneAddr.modemPort.outQueueSize);
				info.AddValue("ModemPortReadIntervalTimeout", phoneAddr.modemPort.readIntervalTimeout);
				info.AddValue("ModemPortReadTotalTimeoutMultiplier", phoneAddr.modemPort.readTotalTimeoutMultiplier);
				info.AddValue("ModemPortReadTotalTimeoutConstant", phoneAddr.modemPort.readTotalTimeoutConstant);
				info.AddValue("ModemPortWriteTotalTimeoutMultiplier", phoneAddr.modemPort.writeTotalTimeoutMultiplier);
				info.AddValue("ModemPortWriteTotalTimeoutConstant", phoneAddr.modemPort.writeTotalTimeoutConstant);
				info.AddValue("DataPortLine", phoneAddr.dataPort.line);
				info.AddValue("DataPortControlBits", phoneAddr.dataPort.controlBits);
				info.AddValue("DataPortStopBits", phoneAddr.dataPort.stopBits);
				info.AddValue("DataPortDataBits", phoneAddr.dataPort.dataBits);
				info.AddValue("DataPortParity", phoneAddr.dataPort.parity);
				info.AddValue("DataPortBaudrate", phoneAddr.dataPort.baudrate);
				info.AddValue("DataPortInQueueSize", phoneAddr.dataPort.inQueueSize);
				info.AddValue("DataPortOutQueueSize", phoneAddr.dataPort.outQueueSize);
				info.AddValue("DataPortReadIntervalTimeout", phoneAddr.dataPort.readIntervalTimeout);
				info.AddValue("DataPortReadTotalTimeoutMultiplier", phoneAddr.dataPort.readTotalTimeoutMultiplier);
				info.AddValue("DataPortReadTotalTimeoutConstant", phoneAddr.dataPort.readTotalTimeoutConstant);
				info.AddValue("DataPortWriteTotalTimeoutMultiplier", phoneAddr.dataPort.writeTotalTimeoutMultiplier);
				info.AddValue("DataPortWriteTotalTimeoutConstant", phoneAddr.dataPort.writeTotalTimeoutConstant);
				info.AddValue("UseAsDefault", useAsDefault);
				info.AddValue("Description", description);


			}

			/// <summary>
			/// Serialize phone to xml.
			/// </summary>
			/// <param name="writer">The writer.</param>
			protected virtual void Serialize(XmlWriter writer)
			{
				if (writer == null)
				{
					throw new ArgumentNullException("writer");
				}

			

				XmlWriterWrapper xmlWriter = new XmlWriterWrapper(writer);

				EnsureInit();

				// The element order here must stay identical to the read order in
				// Deserialize(XmlReader), because the reader consumes the elements sequentially by
				// name.
				xmlWriter.WriteElementValue("Id", id);
				xmlWriter.WriteElementValue("Model", model);
				xmlWriter.WriteElementValue("Type", phoneAddr.type);
				xmlWriter.WriteElementValue("RemoteAddress", phoneAddr.remoteAddr);
				xmlWriter.WriteElementValue("RemotePort", phoneAddr.remotePort);
				xmlWriter.WriteElementValue("CommunicationType", phoneAddr.ctype);
				xmlWriter.WriteElementValue("ModemPortLine", phoneAddr.modemPort.line);
				xmlWriter.WriteElementValue("ModemPortControlBits", phoneAddr.modemPort.controlBits);
				xmlWriter.WriteElementValue("ModemPortStopBits", phoneAddr.modemPort.stopBits);
				xmlWriter.WriteElementValue("ModemPortDataBits", phoneAddr.modemPort.dataBits);
				xmlWriter.WriteElementValue("ModemPortParity", phoneAddr.modemPort.parity);
				xmlWriter.WriteElementValue("ModemPortBaudrate", phoneAddr.modemPort.baudrate);
				xmlWriter.WriteElementValue("ModemPortInQueueSize", phoneAddr.modemPort.inQueueSize);
				xmlWriter.WriteElementValue("ModemPortOutQueueSize", phoneAddr.modemPort.outQueueSize);
				xmlWriter.WriteElementValue("ModemPortReadIntervalTimeout", phoneAddr.modemPort.readIntervalTimeout);
				xmlWriter.WriteElementValue("ModemPortReadTotalTimeoutMultiplier", phoneAddr.modemPort.readTotalTimeoutMultiplier);
				xmlWriter.WriteElementValue("ModemPortReadTotalTimeoutConstant", phoneAddr.modemPort.readTotalTimeoutConstant);
				xmlWriter.WriteElementValue("ModemPortWriteTotalTimeoutMultiplier", phoneAddr.modemPort.writeTotalTimeoutMultiplier);
				xmlWriter.WriteElementValue("ModemPortWriteTotalTimeoutConstant", phoneAddr.modemPort.writeTotalTimeoutConstant);
				xmlWriter.WriteElementValue("DataPortLine", phoneAddr.dataPort.line);
				xmlWriter.WriteElementValue("DataPortControlBits", phoneAddr.dataPort.controlBits);
				xmlWriter.WriteElementValue("DataPortStopBits", phoneAddr.dataPort.stopBits);
				xmlWriter.WriteElementValue("DataPortDataBits", phoneAddr.dataPort.dataBits);
				xmlWriter.WriteElementValue("DataPortParity", phoneAddr.dataPort.parity);
				xmlWriter.WriteElementValue("DataPortBaudrate", phoneAddr.dataPort.baudrate);
				xmlWriter.WriteElementValue("DataPortInQueueSize", phoneAddr.dataPort.inQueueSize);
				xmlWriter.WriteElementValue("DataPortOutQueueSize", phoneAddr.dataPort.outQueueSize);
				xmlWriter.WriteElementValue("DataPortReadIntervalTimeout", phoneAddr.dataPort.readIntervalTimeout);
				xmlWriter.WriteElementValue("DataPortReadTotalTimeoutMultiplier", phoneAddr.dataPort.readTotalTimeoutMultiplier);
				xmlWriter.WriteElementValue("DataPortReadTotalTimeoutConstant", phoneAddr.dataPort.readTotalTimeoutConstant);
				xmlWriter.WriteElementValue("DataPortWriteTotalTimeoutMultiplier", phoneAddr.dataPort.writeTotalTimeoutMultiplier);
				xmlWriter.WriteElementValue("DataPortWriteTotalTimeoutConstant", phoneAddr.dataPort.writeTotalTimeoutConstant);
				xmlWriter.WriteElementValue("UseAsDefault", useAsDefault);
				xmlWriter.WriteElementValue("Description", description);
			}

			/// <summary>
			/// Deserialize phone from serialization info.
			/// </summary>
			/// <param name="info"><see cref="SerializationInfo"></see> instance contains serialized data.</param>
			/// <param name="context"><see cref="StreamingContext"></see> instance.</param>
			protected virtual void Deserialize(SerializationInfo info, StreamingContext context)
			{
				if (info == null)
				{
					throw new ArgumentNullException("info");
				}

				// EnsureInit runs before any field is assigned, so modemPort and dataPort exist
				// even when the address object arrived without them.
				EnsureInit();

				// The entry names must match the ones written in Serialize(SerializationInfo,
				// StreamingContext) exactly. A renamed entry or one missing from older data makes
				// this lookup throw instead of falling back to a default.
				id = info.GetString("Id");
				model = info.GetString("Model");
				phoneAddr.type = (ComProxyNative.CP_PORT)info.GetValue("Type", typeof(ComProxyNative.CP_PORT));
				phoneAddr.remoteAddr = info.GetUInt32("RemoteAddress");
				phoneAddr.remotePort = info.GetUInt16("RemotePort");
				phoneAddr.ctype = (ComProxyNative.CP_COMM)info.GetValue("CommunicationType", typeof(ComProxyNative.CP_COMM));
				phoneAddr.modemPort.line = info.GetInt32("ModemPortLine");
				phoneAddr.modemPort.controlBits = (ComProxyNative.CP_CTRLBITS)info.GetValue("ModemPortControlBits", typeof(ComProxyNative.CP_CTRLBITS));
				phoneAddr.modemPort.stopBits = (ComProxyNative.CP_STOPBITS)info.GetValue("ModemPortStopBits", typeof(ComProxyNative.CP_STOPBITS));
				phoneAddr.modemPort.dataBits = (ComProxyNative.CP_DATABITS)info.GetValue("ModemPortDataBits", typeof(ComProxyNative.CP_DATABITS));
				phoneAddr.modemPort.parity = (ComProxyNative.CP_PARITY)info.GetValue("ModemPortParity", typeof(ComProxyNative.CP_PARITY));
				phoneAddr.modemPort.baudrate = (ComProxyNative.CP_BAUDRATE)info.GetValue("ModemPortBaudrate", typeof(ComProxyNative.CP_BAUDRATE));
				phoneAddr.modemPort.inQueueSize = info.GetInt32("ModemPortInQueueSize");
				phoneAddr.modemPort.outQueueSize = info.GetInt32("ModemPortOutQueueSize");
				phoneAddr.modemPort.readIntervalTimeout = info.GetInt32("ModemPortReadIntervalTimeout");
				phoneAddr.modemPort.readTotalTimeoutMultiplier = info.GetInt32("ModemPortReadTotalTimeoutMultiplier");
				phoneAddr.modemPort.readTotalTimeoutConstant = info.GetInt32("ModemPortReadTotalTimeoutConstant");
				phoneAddr.modemPort.writeTotalTimeoutMultiplier = info.GetInt32("ModemPortWriteTotalTimeoutMultiplier");
				phoneAddr.modemPort.writeTotalTimeoutConstant = info.GetInt32("ModemPortWriteTotalTimeoutConstant");
				phoneAddr.dataPort.line = info.GetInt32("DataPortLine");
				phoneAddr.dataPort.controlBits = (ComProxyNative.CP_CTRLBITS)info.GetValue("DataPortControlBits", typeof(ComProxyNative.CP_CTRLBITS));
				phoneAddr.dataPort.stopBits = (ComProxyNative.CP_STOPBITS)info.GetValue("DataPortStopBits", typeof(ComProxyNative.CP_STOPBITS));
				phoneAddr.dataPort.dataBits = (ComProxyNative.CP_DATABITS)info.GetValue("DataPortDataBits", typeof(ComProxyNative.CP_DATABITS));
				phoneAddr.dataPort.parity = (ComProxyNative.CP_PARITY)info.GetValue("DataPortParity", typeof(ComProxyNative.CP_PARITY));
				phoneAddr.dataPort.baudrate = (ComProxyNative.CP_BAUDRATE)info.GetValue("DataPortBaudrate", typeof(ComProxyNative.CP_BAUDRATE));
				phoneAddr.dataPort.inQueueSize = info.GetInt32("DataPortInQueueSize");
				phoneAddr.dataPort.outQueueSize = info.GetInt32("DataPortOutQueueSize");
				phoneAddr.dataPort.readIntervalTimeout = info.GetInt32("DataPortReadIntervalTimeout");
				phoneAddr.dataPort.readTotalTimeoutMultiplier = info.GetInt32("DataPortReadTotalTimeoutMultiplier");
				phoneAddr.dataPort.readTotalTimeoutConstant = info.GetInt32("DataPortReadTotalTimeoutConstant");
				phoneAddr.dataPort.writeTotalTimeoutMultiplier = info.GetInt32("DataPortWriteTotalTimeoutMultiplier");
				phoneAddr.dataPort.writeTotalTimeoutConstant = info.GetInt32("DataPortWriteTotalTimeoutConstant");
				useAsDefault = info.GetBoolean("UseAsDefault");
				description = info.GetString("Description");


			}

			/// <summary>
			/// Deserialize phone from xml.
			/// </summary>
			/// <param name="reader">The reader.</param>
			protected virtual void Deserialize(XmlReader reader)
			{
				if (reader == null)
				{
					throw new ArgumentNullException("reader");
				}

				EnsureInit();
				XmlReaderWrapper rd = new XmlReaderWrapper(reader);
				// The XML form is one wrapping element whose children appear in a fixed order. The
				// start element is consumed first, then every child is read by name in exactly the
				// order Serialize(XmlWriter) writes them, and the end element is consumed last.
				// Reordering, adding or removing a field on one side only breaks reading of
				// existing data.
				rd.Reader.ReadStartElement();
				id = rd.ReadElementContentAsString("Id");
				model = rd.ReadElementContentAsString("Model");
				phoneAddr.type = (ComProxyNative.CP_PORT)rd.ReadElementContentAsEnum("Type", typeof(ComProxyNative.CP_PORT));
				phoneAddr.remoteAddr = rd.ReadElementContentAsUInt32("RemoteAddress");
				phoneAddr.remotePort = rd.ReadElementContentAsUInt16("RemotePort");
				phoneAddr.ctype = (ComProxyNative.CP_COMM)rd.ReadElementContentAsEnum("CommunicationType", typeof(ComProxyNative.CP_COMM));
				phoneAddr.modemPort.line = rd.ReadElementContentAsInt32("ModemPortLine");
				phoneAddr.modemPort.controlBits = (ComProxyNative.CP_CTRLBITS)rd.ReadElementContentAsEnum("ModemPortControlBits", typeof(ComProxyNative.CP_CTRLBITS));
				phoneAddr.modemPort.stopBits = (ComProxyNative.CP_STOPBITS)rd.ReadElementContentAsEnum("ModemPortStopBits", typeof(ComProxyNative.CP_STOPBITS));
				phoneAddr.modemPort.dataBits = (ComProxyNative.CP_DATABITS)rd.ReadElementContentAsEnum("ModemPortDataBits", typeof(ComProxyNative.CP_DATABITS));
				phoneAddr.modemPort.parity = (ComProxyNative.CP_PARITY)rd.ReadElementContentAsEnum("ModemPortParity", typeof(ComProxyNative.CP_PARITY));
				phoneAddr.modemPort.baudrate = (ComProxyNative.CP_BAUDRATE)rd.ReadElementContentAsEnum("ModemPortBaudrate", typeof(ComProxyNative.CP_BAUDRATE));
				phoneAddr.modemPort.inQueueSize = rd.ReadElementContentAsInt32("ModemPortInQueueSize");
				phoneAddr.modemPort.outQueueSize = rd.ReadElementContentAsInt32("ModemPortOutQueueSize");
				phoneAddr.modemPort.readIntervalTimeout = rd.ReadElementContentAsInt32("ModemPortReadIntervalTimeout");
				phoneAddr.modemPort.readTotalTimeoutMultiplier = rd.ReadElementContentAsInt32("ModemPortReadTotalTimeoutMultiplier");
				phoneAddr.modemPort.readTotalTimeoutConstant = rd.ReadElementContentAsInt32("ModemPortReadTotalTimeoutConstant");
				phoneAddr.modemPort.writeTotalTimeoutMultiplier = rd.ReadElementContentAsInt32("ModemPortWriteTotalTimeoutMultiplier");
				phoneAddr.modemPort.writeTotalTimeoutConstant = rd.ReadElementContentAsInt32("ModemPortWriteTotalTimeoutConstant");
				phoneAddr.dataPort.line = rd.ReadElementContentAsInt32("DataPortLine");
				phoneAddr.dataPort.controlBits = (ComProxyNative.CP_CTRLBITS)rd.ReadElementContentAsEnum("DataPortControlBits", typeof(ComProxyNative.CP_CTRLBITS));
				phoneAddr.dataPort.stopBits = (ComProxyNative.CP_STOPBITS)rd.ReadElementContentAsEnum("DataPortStopBits", typeof(ComProxyNative.CP_STOPBITS));
				phoneAddr.dataPort.dataBits = (ComProxyNative.CP_DATABITS)rd.ReadElementContentAsEnum("DataPortDataBits", typeof(ComProxyNative.CP_DATABITS));
				phoneAddr.dataPort.parity = (ComProxyNative.CP_PARITY)rd.ReadElementContentAsEnum("DataPortParity", typeof(ComProxyNative.CP_PARITY));
				phoneAddr.dataPort.baudrate = (ComProxyNative.CP_BAUDRATE)rd.ReadElementContentAsEnum("DataPortBaudrate", typeof(ComProxyNative.CP_BAUDRATE));
				phoneAddr.dataPort.inQueueSize = rd.ReadElementContentAsInt32("DataPortInQueueSize");
				phoneAddr.dataPort.outQueueSize = rd.ReadElementContentAsInt32("DataPortOutQueueSize");
				phoneAddr.dataPort.readIntervalTimeout = rd.ReadElementContentAsInt32("DataPortReadIntervalTimeout");
				phoneAddr.dataPort.readTotalTimeoutMultiplier = rd.ReadElementContentAsInt32("DataPortReadTotalTimeoutMultiplier");
				phoneAddr.dataPort.readTotalTimeoutConstant = rd.ReadElementContentAsInt32("DataPortReadTotalTimeoutConstant");
				phoneAddr.dataPort.writeTotalTimeoutMultiplier = rd.ReadElementContentAsInt32("DataPortWriteTotalTimeoutMultiplier");
				phoneAddr.dataPort.writeTotalTimeoutConstant = rd.ReadElementContentAsInt32("DataPortWriteTotalTimeoutConstant");
				useAsDefault = rd.ReadElementContentAsBoolean("UseAsDefault");
				description = rd.ReadElementContentAsString("Description");
				rd.Reader.ReadEndElement();
			}

			#endregion

			#region Override Members

			/// <summary>
			/// The phone name and cp_addr.
			/// </summary>
			/// <returns></returns>
			public override string ToString()
			{
				// The model is combined with the subclass-specific address text, for example
				// "ModelX (text)". A null model simply shows as empty.
				return String.Format("{0} ({1})", Model, PhoneAddressString);
			}

			/// <summary>
			/// Gets the phone location string.
			/// </summary>
			/// <value>The phone location string.</value>
			public abstract string PhoneLocationString
			{
				get;
			}

			/// <summary>
			/// Gets the phone ports string.
			/// </summary>
			/// <value>The phone ports string.</value>
			public abstract string PhonePortsString
			{
				get;
			}

			/// <summary>
			/// Gets the phone address string.
			/// </summary>
			/// <value>The phone address string.</value>
			public abstract string PhoneAddressString
			{
				get;
			}
			#endregion

			#region Protected Members

			/// <summary>
			/// Initializes a new instance of <see cref="AbstractPhone"/> class.
			/// </summary>
			protected AbstractPhone()
			{
				// Every new phone gets a unique id. Loading a saved phone replaces it with the
				// stored id.
				id = Guid.NewGuid().ToString();
				phoneAddr = new ComProxyNative.cp_addr();
				description = string.Empty;
				useAsDefault = false;
				connection = null;
				// A phone without a connection is always reported as disconnected, which matches
				// what the Connection setter enforces when it is cleared.
				state = ComProxyNative.CP_DEVICE.CP_DISCONNECTED;
				cachedAddressInfo = null;
			}

			

			/// <summary>
			/// Initializes a new instance of <see cref="AbstractPhone"/> class.
			/// </summary>
			/// <param name="serializationInfo">The serialization info.</param>
			/// <param name="context">The context.</param>
			protected AbstractPhone(SerializationInfo serializationInfo, StreamingContext context)
				: this()
			{
				// The default constructor runs first, so a fresh Guid id and the default values
				// are in place and are then overwritten by the stored ones. The connection and
				// state are not part of the stored data, so a loaded phone always starts
				// disconnected with no connection.
				Deserialize(serializationInfo, context);
			}

			/// <summary>
			/// Raises the <see cref="StateChanged"/> event.
			/// </summary>
			private void OnStateChanged()
			{
				// Listeners of the typed event run before the generic PropertyChanged notification
				// for "State".
				if (StateChanged != null)
				{
					StateChanged(this, new PhoneEventArgs(this));
				}

				OnPropertyChanged(new PropertyChangedEventArgs("State"));
			}

			/// <summary>
			/// Raises the property changed notification for the phone name.
			/// </summary>
			private void OnNameChanged()
			{


				OnPropertyChanged(new PropertyChangedEventArgs("PhoneName"));
			}

			/// <summary>
			/// Raises the <see cref="AddressInfoChanged"/> event.
			/// </summary>
			private void OnAddressInfoChanged()
			{
				if (AddressInfoChanged != null)
				{
					AddressInfoChanged(this, new PhoneEventArgs(this));
				}

				OnPropertyChanged(new PropertyChangedEventArgs("PhoneAddress"));
			}

			/// <summary>
			/// Raises the <see cref="DescriptionChanged"/> event.
			/// </summary>
			private void OnDescriptionChanged()
			{
				if (DescriptionChanged != null)
				{
					DescriptionChanged(this, new PhoneEventArgs(this));
				}

				OnPropertyChanged(new PropertyChangedEventArgs("PhoneDescription"));
			}

			/// <summary>
			/// Raises the <see cref="UseAsDefaultChanged"/> event.
			/// </summary>
			private void OnUseAsDefaultChanged()
			{
				if (UseAsDefaultChanged != null)
				{
					UseAsDefaultChanged(this, new PhoneEventArgs(this));
				}

				OnPropertyChanged(new PropertyChangedEventArgs("UseAsDefault"));
			}

			#endregion

			#region Connection Event Handlers

			/// <summary>
			/// Handles the Opening event of the conn control.
			/// </summary>
			/// <param name="sender">The source of the event.</param>
			/// <param name="e">The <see cref="CtxEventArgs"/> instance containing the event data.</param>
			private void conn_Opening(object sender, CtxEventArgs e)
			{
				// Each handler raises StateChanged only when the state actually changes, so
				// repeated events from the connection produce a single notification.
				if (state != ComProxyNative.CP_DEVICE.CP_OPENING)
				{
					state = ComProxyNative.CP_DEVICE.CP_OPENING;
					OnStateChanged();
				}
			}

			/// <summary>
			/// Handles the Opened event of the conn control.
			/// </summary>
			/// <param name="sender">The source of the event.</param>
			/// <param name="e">The <see cref="CtxEventArgs"/> instance containing the event data.</param>
			private void conn_Opened(object sender, CtxEventArgs e)
			{
				if (state != ComProxyNative.CP_DEVICE.CP_OPEN)
				{
					state = ComProxyNative.CP_DEVICE.CP_OPEN;
					OnStateChanged();
				}
			}

			/// <summary>
			/// Handles the Connected event of the conn control.
			/// </summary>
			/// <param name="sender">The source of the event.</param>
			/// <param name="e">The <see cref="CtxEventArgs"/> instance containing the event data.</param>
			private void conn_Connected(object sender, CtxEventArgs e)
			{
				if (state != ComProxyNative.CP_DEVICE.CP_CONNECTED)
				{
					state = ComProxyNative.CP_DEVICE.CP_CONNECTED;
					OnStateChanged();
				}
			}

			/// <summary>
			///  Handles the Lost event of the conn control.
			/// </summary>
			/// <param name="sender">The source of the event.</param>
			/// <param name="e">The <see cref="CtxEventArgs"/> instance containing the event data.</param>
			private void conn_Lost(object sender, CtxEventArgs e)
			{
			}

			/// <summary>
			/// Handles the Closed event of the conn control.
			/// </summary>
			/// <param name="sender">The source of the event.</param>
			/// <param name="e">The <see cref="CtxEventArgs"/> instance containing the event data.</param>
			private void conn_Closed(object sender, CtxEventArgs e)
			{
				// A close returns the phone to disconnected. The connection stays attached, so a
				// later Opening event on the same connection can move the state forward again.
				if (state != ComProxyNative.CP_DEVICE.CP_DISCONNECTED)
				{
					state = ComProxyNative.CP_DEVICE.CP_DISCONNECTED;
					OnStateChanged();
				}
			}

			/// <summary>
			/// Handles the Probing event of the conn control.
			/// </summary>
			/// <param name="sender">The source of the event.</param>
			/// <param name="e">The <see cref="CtxEventArgs"/> instance containing the event data.</param>
			private void conn_Probing(object sender, CtxEventArgs e)
			{
				// The state field is not changed here, so this raises StateChanged with the
				// previous state still in place. Listeners therefore see a notification but no new
				// State value.
				if (state != ComProxyNative.CP_DEVICE.CP_PROBING)
				{
					OnStateChanged();
				}
			}

			/// <summary>
			/// Handles the Probed event of the conn control.
			/// </summary>
			/// <param name="sender">The source of the event.</param>
			/// <param name="e">The <see cref="CtxEventArgs"/> instance containing the event data.</param>
			private void conn_Probed(object sender, CtxEventArgs e)
			{
				// As with probing, the notification is raised while State keeps its previous
				// value.
				if (state != ComProxyNative.CP_DEVICE.CP_PINGED)
				{
					OnStateChanged();
				}
			}

			#endregion

			#region IXmlSerializable Members

			/// <summary>
			/// This method is reserved and should not be used. When implementing the IXmlSerializable interface, you should return null (Nothing in Visual Basic) from this method, and instead, if specifying a custom schema is required, apply the <see cref="XmlSchemaProviderAttribute"/> to the class.
			/// </summary>
			/// <returns>An <see cref="XmlSchema"/> that describes the XML representation of the object that is produced by the <see cref="M:System.Xml.Serialization.IXmlSerializable.WriteXml(System.Xml.XmlWriter)"/> method and consumed by the <see cref="M:System.Xml.Serialization.IXmlSerializable.ReadXml(System.Xml.XmlReader)"/> method.</returns>
			public XmlSchema GetSchema()
			{
				// The XML shape is fixed by ReadXml and WriteXml, so no schema is supplied.
				return null;
			}

			/// <summary>
			/// Generates an object from its XML representation.
			/// </summary>
			/// <param name="reader">An <see cref="XmlReader"/> stream from which the object is deserialized.</param>
			public void ReadXml(XmlReader reader)
			{
				Deserialize(reader);
			}

			/// <summary>
			/// Converts an object into its XML representation.
			/// </summary>
			/// <param name="writer">An <see cref="XmlWriter"/> stream to which the object is serialized.</param>
			public void WriteXml(XmlWriter writer)
			{
				Serialize(writer);
			}

			#endregion

			#region ISerializable Members

			/// <summary>
			/// Populates a <see cref="SerializationInfo"/> with the data needed to serialize the phone.
			/// </summary>
			/// <param name="info">The <see cref="SerializationInfo"/> to populate with data.</param>
			/// <param name="context">The destination <see cref="StreamingContext"/> for this serialization.</param>
			public void GetObjectData(SerializationInfo info, StreamingContext context)
			{
				// Binary serialization delegates to the virtual Serialize, so subclasses can add
				// their own entries after calling the base version.
				Serialize(info, context);
			}

			#endregion
    }
}
