/*
 * Simple holder classes for code list records, each built by LoadCodeLists from the InnerText of
 * one XML record element. Every field is a string, including ids and order numbers. Each
 * constructor assigns its arguments, in parameter order, through the matching properties.
 * XBailConfiscateType, XBailPaymentType, XBailReason, XCountry and XDefect expose public get/set
 * properties. XDefectType, XORVReason, XORVState and XTSKChecklistItem keep their properties
 * private, so outside code can create them but not read their values.
 */
namespace lornerex.Welmerio.Reports {
	public class XBailConfiscateType {
		private string pK_bailConfiscateTypeID;

		private string codeValue;

		private string nameValue;

		/// <summary>
		/// The constructor sets the field through this property, so any logic added to the setter
		/// also runs at construction.
		/// </summary>
		public string pk_bailconfiscatetypeID {
			get {
				return pK_bailConfiscateTypeID;
			}
			set {
				pK_bailConfiscateTypeID = value;
			}
		}

		public string code {
			get {
				return this.codeValue;
			}
			set {
				this.codeValue = value;
			}
		}

		public string name {
			get {
				return this.nameValue;
			}
			set {
				this.nameValue = value;
			}
		}

		/// <summary>
		/// Arguments are stored as given, with no trimming or checking, in the order id, code,
		/// name.
		/// </summary>
		public XBailConfiscateType(string PK_bailConfiscateTypeID, string Code, string Name) {
			this.pk_bailconfiscatetypeID = PK_bailConfiscateTypeID;
			this.code = Code;
			this.name = Name;
		}
	}
	/// <summary>
	/// Same id, code, name layout and constructor order as XBailConfiscateType.
	/// </summary>
	public class XBailPaymentType {
		private string pK_bailPaymentTypeID;

		private string codeValue;

		private string nameValue;

		public string pk_bailpaymenttypeID {
			get {
				return pK_bailPaymentTypeID;
			}
			set {
				pK_bailPaymentTypeID = value;
			}
		}

		public string code {
			get {
				return this.codeValue;
			}
			set {
				this.codeValue = value;
			}
		}

		public string name {
			get {
				return this.nameValue;
			}
			set {
				this.nameValue = value;
			}
		}

		public XBailPaymentType(string PK_bailPaymentTypeID, string Code, string Name) {
			this.pk_bailpaymenttypeID = PK_bailPaymentTypeID;
			this.code = Code;
			this.name = Name;
		}
	}
	/// <summary>
	/// Same three-field layout again; LoadCodeLists passes the values in the order id, code, name.
	/// </summary>
	public class XBailReason {
		private string pK_bailReasonID;

		private string codeValue;

		private string nameValue;

		public string pk_bailreasonID {
			get {
				return pK_bailReasonID;
			}
			set {
				pK_bailReasonID = value;
			}
		}

		public string code {
			get {
				return this.codeValue;
			}
			set {
				this.codeValue = value;
			}
		}

		public string name {
			get {
				return this.nameValue;
			}
			set {
				this.nameValue = value;
			}
		}

		public XBailReason(string PK_bailReasonID, string Code, string Name) {
			this.pk_bailreasonID = PK_bailReasonID;
			this.code = Code;
			this.name = Name;
		}
	}
	/// <summary>
	/// Country records follow the same id, code, name order as the bail records above.
	/// </summary>
	public class XCountry {
		private string pK_countryID;

		private string codeValue;

		private string nameValue;

		public string pk_countryID {
			get {
				return pK_countryID;
			}
			set {
				pK_countryID = value;
			}
		}

		public string code {
			get {
				return this.codeValue;
			}
			set {
				this.codeValue = value;
			}
		}

		public string name {
			get {
				return this.nameValue;
			}
			set {
				this.nameValue = value;
			}
		}

		public XCountry(string PK_countryID, string Code, string Name) {
			this.pk_countryID = PK_countryID;
			this.code = Code;
			this.name = Name;
		}
	}
	/// <summary>
	/// The only class here with five fields. Besides its own id, code and name, it keeps a defect
	/// type id and an orderable code, all as strings, so an ordinal comparison of orderable codes
	/// is textual: "10" sorts before "9".
	/// </summary>
	public class XDefect {
		private string pK_defectID;

		private string fK_defectTypeID;

		private string codeValue;

		private string orderableCode;

		private string nameValue;

		public string pk_defectID {
			get {
				return pK_defectID;
			}
			set {
				pK_defectID = value;
			}
		}

		public string fk_defecttypeID {
			get {
				return fK_defectTypeID;
			}
			set {
				fK_defectTypeID = value;
			}
		}

		public string code {
			get {
				return this.codeValue;
			}
			set {
				this.codeValue = value;
			}
		}

		public string orderablecode {
			get {
				return orderableCode;
			}
			set {
				orderableCode = value;
			}
		}

		public string name {
			get {
				return this.nameValue;
			}
			set {
				this.nameValue = value;
			}
		}

		public XDefect(string PK_defectID, string FK_defectTypeID, string Code, string OrderableCode, string Name) {
			this.pk_defectID = PK_defectID;
			this.fk_defecttypeID = FK_defectTypeID;
			this.code = Code;
			this.orderablecode = OrderableCode;
			this.name = Name;
		}
	}
	public class XDefectType {
		private string pK_defectTypeID;

		private string codeValue;

		private string nameValue;

		private string pk_defectTypeID {
			get {
				return pK_defectTypeID;
			}
			set {
				pK_defectTypeID = value;
			}
		}

		private string code {
			get {
				return this.codeValue;
			}
			set {
				this.codeValue = value;
			}
		}

		private string name {
			get {
				return this.nameValue;
			}
			set {
				this.nameValue = value;
			}
		}

		/// <summary>
		/// Values go through the private properties, which are the only members that read or write
		/// the three fields.
		/// </summary>
		public XDefectType(string PK_defectTypeID, string Code, string Name) {
			this.pk_defectTypeID = PK_defectTypeID;
			this.code = Code;
			this.name = Name;
		}
	}
	/// <summary>
	/// Has no code field; orderNumber is stored as text, so comparing two order numbers as strings
	/// puts "10" before "2".
	/// </summary>
	public class XORVReason {
		private string pK_ORVReasonID;

		private string nameValue;

		private string orderNumberValue;

		private string pk_ORVReasonID {
			get {
				return pK_ORVReasonID;
			}
			set {
				pK_ORVReasonID = value;
			}
		}

		private string name {
			get {
				return this.nameValue;
			}
			set {
				this.nameValue = value;
			}
		}

		private string orderNumber {
			get {
				return this.orderNumberValue;
			}
			set {
				this.orderNumberValue = value;
			}
		}

		/// <summary>
		/// The second argument is the name and the third the order number, unlike the code-bearing
		/// records, where the second argument is the code.
		/// </summary>
		public XORVReason(string PK_ORVReasonID, string Name, string OrderNumber) {
			this.pk_ORVReasonID = PK_ORVReasonID;
			this.name = Name;
			this.orderNumber = OrderNumber;
		}
	}
	public class XORVState {
		private string pK_ORVStateID;

		private string nameValue;

		private string orderNumberValue;

		private string pk_ORVStateID {
			get {
				return pK_ORVStateID;
			}
			set {
				pK_ORVStateID = value;
			}
		}

		private string name {
			get {
				return this.nameValue;
			}
			set {
				this.nameValue = value;
			}
		}

		private string orderNumber {
			get {
				return this.orderNumberValue;
			}
			set {
				this.orderNumberValue = value;
			}
		}

		/// <summary>
		/// Same argument order as XORVReason: id, name, order number.
		/// </summary>
		public XORVState(string PK_ORVStateID, string Name, string OrderNumber) {
			this.pk_ORVStateID = PK_ORVStateID;
			this.name = Name;
			this.orderNumber = OrderNumber;
		}
	}
	public class XTSKChecklistItem {
		private string pK_TSKChecklistItemID;

		private string nameValue;

		private string orderNumberValue;

		private string pk_TSKChecklistItemID {
			get {
				return pK_TSKChecklistItemID;
			}
			set {
				pK_TSKChecklistItemID = value;
			}
		}

		private string name {
			get {
				return this.nameValue;
			}
			set {
				this.nameValue = value;
			}
		}

		private string orderNumber {
			get {
				return this.orderNumberValue;
			}
			set {
				this.orderNumberValue = value;
			}
		}

		/// <summary>
		/// Same id, name, order-number layout as the two ORV classes, with the values held in
		/// private properties.
		/// </summary>
		public XTSKChecklistItem(string PK_TSKChecklistItemID, string Name, string OrderNumber) {
			this.pk_TSKChecklistItemID = PK_TSKChecklistItemID;
			this.name = Name;
			this.orderNumber = OrderNumber;
		}
	}
}
