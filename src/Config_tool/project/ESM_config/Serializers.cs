using System.Xml.Serialization;

namespace Xml2CSharp {
	/// <summary>
	/// Maps one Param element. XML names are case-sensitive, so each attribute name below must
	/// match the file exactly, including the mixed casing of "ID" and "Name" next to "address" and
	/// "size".
	/// </summary>
	[XmlRoot(ElementName="Param")]
	public class Param {
		/// <summary>
		/// Unlike Params.Param, this list starts as null, so code that builds a Param by hand must
		/// assign a list before adding options. Only Option children are kept here; other child
		/// elements are not mapped.
		/// </summary>
		private System.Collections.Generic.List<Option> option;
		///<summary>
		///Gets or sets the Option
		///</summary>
		[XmlElement(ElementName="Option")]
		public System.Collections.Generic.List<Option> Option {
			get { return this.option; }
			set { this.option = value; }
		}
		private string id;
		///<summary>
		///Gets or sets the ID
		///</summary>
		[XmlAttribute(AttributeName="ID")]
		public string ID {
			get { return this.id; }
			set { this.id = value; }
		}
		
		/// <summary>
		/// Address, size, bit fields, k, min, max and step are kept as raw attribute text. Nothing
		/// is parsed or range-checked on read, so any format in the file passes through unchanged.
		/// </summary>
		private string address;
		///<summary>
		///Gets or sets the Address
		///</summary>
		[XmlAttribute(AttributeName="address")]
		public string Address {
			get { return this.address; }
			set { this.address = value; }
		}
		
		private string size;
		///<summary>
		///Gets or sets the Size
		///</summary>
		[XmlAttribute(AttributeName="size")]
		public string Size {
			get { return this.size; }
			set { this.size = value; }
		}
		
		private string bitIndex;
		///<summary>
		///Gets or sets the BitIndex
		///</summary>
		[XmlAttribute(AttributeName="bitIndex")]
		public string BitIndex {
			get { return this.bitIndex; }
			set { this.bitIndex = value; }
		}
		
		private string bitLength;
		///<summary>
		///Gets or sets the BitLength
		///</summary>
		[XmlAttribute(AttributeName="bitLength")]
		public string BitLength {
			get { return this.bitLength; }
			set { this.bitLength = value; }
		}
		
		private string k;
		///<summary>
		///Gets or sets the K
		///</summary>
		[XmlAttribute(AttributeName="k")]
		public string K {
			get { return this.k; }
			set { this.k = value; }
		}
		
		private string name;
		///<summary>
		///Gets or sets the Name
		///</summary>
		[XmlAttribute(AttributeName="Name")]
		public string Name {
			get { return this.name; }
			set { this.name = value; }
		}
		
		private string group;
		///<summary>
		///Gets or sets the Group
		///</summary>
		[XmlAttribute(AttributeName="Group")]
		public string Group {
			get { return this.group; }
			set { this.group = value; }
		}
		
		private string min;
		///<summary>
		///Gets or sets the Min
		///</summary>
		[XmlAttribute(AttributeName="min")]
		public string Min {
			get { return this.min; }
			set { this.min = value; }
		}
		
		private string max;
		///<summary>
		///Gets or sets the Max
		///</summary>
		[XmlAttribute(AttributeName="max")]
		public string Max {
			get { return this.max; }
			set { this.max = value; }
		}
		
		private string step;
		///<summary>
		///Gets or sets the Step
		///</summary>
		[XmlAttribute(AttributeName="step")]
		public string Step {
			get { return this.step; }
			set { this.step = value; }
		}
		
		private string linkID;
		///<summary>
		///Gets or sets the LinkID
		///</summary>
		[XmlAttribute(AttributeName="LinkID")]
		public string LinkID {
			get { return this.linkID; }
			set { this.linkID = value; }
		}
		
		private string doNotVerify;
		///<summary>
		///Gets or sets the DoNotVerify
		///</summary>
		[XmlAttribute(AttributeName="DoNotVerify")]
		public string DoNotVerify {
			get { return this.doNotVerify; }
			set { this.doNotVerify = value; }
		}
		
		private string additionalParam;
		///<summary>
		///Gets or sets the AdditionalParam
		///</summary>
		[XmlAttribute(AttributeName="AdditionalParam")]
		public string AdditionalParam {
			get { return this.additionalParam; }
			set { this.additionalParam = value; }
		}
		
		private string licenseIndex;
		///<summary>
		///Gets or sets the LicenseIndex
		///</summary>
		[XmlAttribute(AttributeName="LicenseIndex")]
		public string LicenseIndex {
			get { return this.licenseIndex; }
			set { this.licenseIndex = value; }
		}
		
		private string available;
		///<summary>
		///Gets or sets the Available
		///</summary>
		[XmlAttribute(AttributeName="Available")]
		public string Available {
			get { return this.available; }
			set { this.available = value; }
		}
		/// <summary>
		/// This property carries no XmlAttribute, so the serializer reads and writes it as a child
		/// element named Visible, not as an attribute. A missing element leaves it false.
		/// </summary>
		private bool visible;
		///<summary>
		///Gets or sets the Visible
		///</summary>
		public bool Visible {
			get { return this.visible; }
			set { this.visible = value; }
		}
		
		/// <summary>
		/// CategoryId, ValueType, UnitId and Condition are ints. A missing attribute leaves 0, and
		/// text that is not an integer (including an empty string) makes deserialization throw. On
		/// write they are always emitted, even when 0.
		/// </summary>
		private int categoryId;
		///<summary>
		///Gets or sets the CategoryId
		///</summary>
		[XmlAttribute(AttributeName="CategoryId")]
		public int CategoryId {
			get { return this.categoryId; }
			set { this.categoryId = value; }
		}
		
		private string value;
		///<summary>
		///Gets or sets the Value
		///</summary>
		[XmlAttribute(AttributeName="Value")]
		public string Value {
			// The this. prefix is required. Inside a setter the bare name value means the incoming
			// argument, so without it the field would never change.
			get { return this.value; }
			set { this.value = value; }
		}
		
		private int valueType;
		///<summary>
		///Gets or sets the ValueType
		///</summary>
		[XmlAttribute(AttributeName="ValueType")]
		public int ValueType {
			get { return this.valueType; }
			set { this.valueType = value; }
		}
		
		private int unitId;
		///<summary>
		///Gets or sets the UnitId
		///</summary>
		[XmlAttribute(AttributeName="UnitId")]
		public int UnitId {
			get { return this.unitId; }
			set { this.unitId = value; }
		}
		
		private int condition;
		///<summary>
		///Gets or sets the Condition
		///</summary>
		[XmlAttribute(AttributeName="Condition")]
		public int Condition {
			get { return this.condition; }
			set { this.condition = value; }
		}
	}

	[XmlRoot(ElementName="Params")]
	public class Params {
		/// <summary>
		/// Starts as an empty list so callers can add entries without a null check. An empty list
		/// writes no Param elements.
		/// </summary>
		private System.Collections.Generic.List<Param> param = new System.Collections.Generic.List<Param>();
		///<summary>
		///Gets or sets the Param
		///</summary>
		[XmlElement(ElementName="Param")]
		public System.Collections.Generic.List<Param> Param {
			get { return this.param; }
			set { this.param = value; }
		}
		
		private string machineName;
		///<summary>
		///Gets or sets the MachineName
		///</summary>
		[XmlAttribute(AttributeName="MachineName")]
		public string MachineName {
			get { return this.machineName; }
			set { this.machineName = value; }
		}
		
		private string product;
		///<summary>
		///Gets or sets the Product
		///</summary>
		[XmlAttribute(AttributeName="Product")]
		public string Product {
			get { return this.product; }
			set { this.product = value; }
		}
		
		private string purchaseDate;
		///<summary>
		///Gets or sets the PurchaseDate
		///</summary>
		[XmlAttribute(AttributeName="PurchaseDate")]
		public string PurchaseDate {
			get { return this.purchaseDate; }
			set { this.purchaseDate = value; }
		}
		
		private string mode;
		///<summary>
		///Gets or sets the Mode
		///</summary>
		[XmlAttribute(AttributeName="Mode")]
		public string Mode {
			get { return this.mode; }
			set { this.mode = value; }
		}
		
		private string version;
		///<summary>
		///Gets or sets the Version
		///</summary>
		[XmlAttribute(AttributeName="Version")]
		public string Version {
			get { return this.version; }
			set { this.version = value; }
		}
	}

	[XmlRoot(ElementName="Option")]
	public class Option {
		private string id;
		///<summary>
		///Gets or sets the ID
		///</summary>
		[XmlAttribute(AttributeName="ID")]
		public string ID {
			get { return this.id; }
			set { this.id = value; }
		}
		
		private string value;
		///<summary>
		///Gets or sets the Value
		///</summary>
		[XmlAttribute(AttributeName="Value")]
		public string Value {
			// As in Param.Value, this. selects the field rather than the setter argument.
			get { return this.value; }
			set { this.value = value; }
		}
		private System.Collections.Generic.List<Values> values;
		///<summary>
		///Gets or sets the Values
		///</summary>
		[XmlElement(ElementName="Values")]
		public System.Collections.Generic.List<Values> Values {
			get { return this.values; }
			set { this.values = value; }
		}
	}

	[XmlRoot(ElementName="Values")]
	public class Values {
		private string displayValue;
		///<summary>
		///Gets or sets the DisplayValue
		///</summary>
		[XmlAttribute(AttributeName="DisplayValue")]
		public string DisplayValue {
			get { return this.displayValue; }
			set { this.displayValue = value; }
		}
	}

	/// <summary>
	/// Mode, AdapterType and SupportList have no members, so only the presence of the element is
	/// kept. Any attributes or children they carry in the file are skipped on read and written back
	/// as an empty element.
	/// </summary>
	[XmlRoot(ElementName="Mode")]
	public class Mode {
	}

	[XmlRoot(ElementName="AdapterType")]
	public class AdapterType {
	}

	[XmlRoot(ElementName="SupportList")]
	public class SupportList {
	}

	[XmlRoot(ElementName="Modes")]
	public class Modes {
		private System.Collections.Generic.List<Mode> mode;
		///<summary>
		///Gets or sets the Mode
		///</summary>
		[XmlElement(ElementName="Mode")]
		public System.Collections.Generic.List<Mode> Mode {
			get { return this.mode; }
			set { this.mode = value; }
		}
	}

	[XmlRoot(ElementName="Adapters")]
	public class Adapters {
		private System.Collections.Generic.List<AdapterType> adapterType;
		///<summary>
		///Gets or sets the AdapterType
		///</summary>
		[XmlElement(ElementName="AdapterType")]
		public System.Collections.Generic.List<AdapterType> AdapterType {
			get { return this.adapterType; }
			set { this.adapterType = value; }
		}
	}

	/// <summary>
	/// ImmoControl keeps just its SupportList and Adapters children; see the empty classes above
	/// for what survives inside them.
	/// </summary>
	[XmlRoot(ElementName="ImmoControl")]
	public class ImmoControl {
		private SupportList supportList;
		///<summary>
		///Gets or sets the SupportList
		///</summary>
		[XmlElement(ElementName="SupportList")]
		public SupportList SupportList {
			get { return this.supportList; }
			set { this.supportList = value; }
		}
		private Adapters adapters;
		///<summary>
		///Gets or sets the Adapters
		///</summary>
		[XmlElement(ElementName="Adapters")]
		public Adapters Adapters {
			get { return this.adapters; }
			set { this.adapters = value; }
		}
	}

	[XmlRoot(ElementName="IOMap")]
	public class IOMap {
		private string deviceOMappingData;
		///<summary>
		///Gets or sets the DeviceOMappingData
		///</summary>
		[XmlAttribute(AttributeName="DeviceOMappingData")]
		public string DeviceOMappingData {
			// DeviceOMappingData and its _Default counterpart are separate attributes, each kept
			// as plain text.
			get { return this.deviceOMappingData; }
			set { this.deviceOMappingData = value; }
		}
		
		private string deviceOMappingDataDefault;
		///<summary>
		///Gets or sets the DeviceOMappingData_Default
		///</summary>
		[XmlAttribute(AttributeName="DeviceOMappingData_Default")]
		public string DeviceOMappingData_Default {
			get { return this.deviceOMappingDataDefault; }
			set { this.deviceOMappingDataDefault = value; }
		}
		
		private string freeOutputs;
		///<summary>
		///Gets or sets the FreeOutputs
		///</summary>
		[XmlAttribute(AttributeName="FreeOutputs")]
		public string FreeOutputs {
			get { return this.freeOutputs; }
			set { this.freeOutputs = value; }
		}
	}

	[XmlRoot(ElementName="Features")]
	public class Features {
		private string available;
		///<summary>
		///Gets or sets the Available
		///</summary>
		[XmlAttribute(AttributeName="Available")]
		public string Available {
			get { return this.available; }
			set { this.available = value; }
		}
		
		private string inaccessible;
		///<summary>
		///Gets or sets the Inaccessible
		///</summary>
		[XmlAttribute(AttributeName="Inaccessible")]
		public string Inaccessible {
			get { return this.inaccessible; }
			set { this.inaccessible = value; }
		}
	}

	[XmlRoot(ElementName="AdditionalSettings")]
	public class AdditionalSettings {
		private string fullFWVersion;
		///<summary>
		///Gets or sets the FullFWVersion
		///</summary>
		[XmlAttribute(AttributeName="FullFWVersion")]
		public string FullFWVersion {
			get { return this.fullFWVersion; }
			set { this.fullFWVersion = value; }
		}
		
		private string fwid;
		///<summary>
		///Gets or sets the FWID
		///</summary>
		[XmlAttribute(AttributeName="FWID")]
		public string FWID {
			get { return this.fwid; }
			set { this.fwid = value; }
		}
		
		private string canBaudrate;
		///<summary>
		///Gets or sets the CANBaudrate
		///</summary>
		[XmlAttribute(AttributeName="CANBaudrate")]
		public string CANBaudrate {
			get { return this.canBaudrate; }
			set { this.canBaudrate = value; }
		}
		private Features features;
		///<summary>
		///Gets or sets the Features
		///</summary>
		[XmlElement(ElementName="Features")]
		public Features Features {
			get { return this.features; }
			set { this.features = value; }
		}
		private IOMap ioMap;
		///<summary>
		///Gets or sets the IOMap
		///</summary>
		[XmlElement(ElementName="IOMap")]
		public IOMap IOMap {
			get { return this.ioMap; }
			set { this.ioMap = value; }
		}
		/// <summary>
		/// When nested here, the element is read and written as ForcedParams. The XmlRoot name
		/// "Params" applies only when a Params object is serialized as the document root.
		/// </summary>
		private Params forcedParams;
		///<summary>
		///Gets or sets the ForcedParams
		///</summary>
		[XmlElement(ElementName="ForcedParams")]
		public Params ForcedParams {
			get { return this.forcedParams; }
			set { this.forcedParams = value; }
		}
	}

	[XmlRoot(ElementName="Update")]
	public class Update {
		private string deviceSN;
		///<summary>
		///Gets or sets the DeviceSN
		///</summary>
		[XmlAttribute(AttributeName="DeviceSN")]
		public string DeviceSN {
			get { return this.deviceSN; }
			set { this.deviceSN = value; }
		}
		
		private string updateIndex;
		///<summary>
		///Gets or sets the UpdateIndex
		///</summary>
		[XmlAttribute(AttributeName="UpdateIndex")]
		public string UpdateIndex {
			get { return this.updateIndex; }
			set { this.updateIndex = value; }
		}
		private UpdateItem updateItem;
		///<summary>
		///Gets or sets the UpdateItem
		///</summary>
		[XmlElement(ElementName="UpdateItem")]
		public UpdateItem UpdateItem {
			get { return this.updateItem; }
			set { this.updateItem = value; }
		}
	}

	/// <summary>
	/// Only ElementsCount and Item_0 are mapped. Any further attributes on UpdateItem are skipped
	/// on read and lost on write, whatever ElementsCount says.
	/// </summary>
	[XmlRoot(ElementName="UpdateItem")]
	public class UpdateItem {
		private string elementsCount;
		///<summary>
		///Gets or sets the ElementsCount
		///</summary>
		[XmlAttribute(AttributeName="ElementsCount")]
		public string ElementsCount {
			get { return this.elementsCount; }
			set { this.elementsCount = value; }
		}
		
		private string item0;
		///<summary>
		///Gets or sets the Item_0
		///</summary>
		[XmlAttribute(AttributeName="Item_0")]
		public string Item_0 {
			get { return this.item0; }
			set { this.item0 = value; }
		}
	}
}
