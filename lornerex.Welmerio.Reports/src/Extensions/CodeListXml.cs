/*
 * Reads the code lists from XML into public static lists, writes export files chosen through save
 * dialogs, and checks a chosen XML file against schemas the user selects. LoadCodeLists takes the
 * embedded XML or a file, depending on CodeListSource. It reads one section per list and builds
 * one record object from the child elements of each entry. It then calls SortVehicleTypes to move
 * the preferred vehicle types to the front. ValidateXmlFile and its OnValidation callback share
 * the validationPassed flag and the ValidationLog builder. Every XmlDocument here has its
 * XmlResolver set to null, so no external resources are fetched while loading.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;
using lornerex.Welmerio.Forms;
using lornerex.Welmerio.Objects;

namespace lornerex.Welmerio.Reports.Extensions
{
	internal class CodeListXml
	{
		/// <summary>
		/// Caches filled by LoadCodeLists in document order, one object per record element. They
		/// are public and mutable, so any caller sees, and can change, their current contents.
		/// </summary>
		public static List<XBailConfiscateType> BailConfiscateTypes = new List<XBailConfiscateType>();
		public static List<XBailPaymentType> BailPaymentTypes = new List<XBailPaymentType>();
		public static List<XBailReason> BailReasons = new List<XBailReason>();
		public static List<XCountry> Countries = new List<XCountry>();
		public static List<XDefect> Defects = new List<XDefect>();
		public static List<XDefectType> DefectTypes = new List<XDefectType>();
		public static List<XORVReason> OrvReasons = new List<XORVReason>();
		public static List<XORVState> OrvStates = new List<XORVState>();
		public static List<XTechInspectionResultRate> TechInspectionResultRates = new List<XTechInspectionResultRate>();
		public static List<XTSKChecklistItem> TskChecklistItems = new List<XTSKChecklistItem>();
		public static List<XVehicleCategory> VehicleCategories = new List<XVehicleCategory>();
		public static List<XVehicleCategory2Type> VehicleCategory2Types = new List<XVehicleCategory2Type>();
		public static List<XVehicleCountry> VehicleCountries = new List<XVehicleCountry>();
		public static List<XVehicleMark> VehicleMarks = new List<XVehicleMark>();
		public static List<XVehicleMarkType> VehicleMarkTypes = new List<XVehicleMarkType>();
		public static List<XVehicleType> VehicleTypes = new List<XVehicleType>();
		/// <summary>
		/// Collects messages from every validation run. ValidateXmlFile empties it only when its
		/// result dialog returns Ano; otherwise the next run's text is appended after the earlier
		/// text.
		/// </summary>
		public static StringBuilder ValidationLog = (new StringBuilder());
		/// <summary>
		/// Result of the current validation run. It is set to true at the start of
		/// ValidateXmlFile(string) and set to false by OnValidation or by an exception from
		/// Validate.
		/// </summary>
		private static bool validationPassed = true;
		/// <summary>
		/// Lets the user pick a file and parses it as XML. Returns true once it loads and false if
		/// the dialog is cancelled. A malformed or unreadable file throws from Load instead of
		/// returning false, and the parsed document is not kept.
		/// </summary>
		public static bool OpenXmlFile()
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				using (FileStream fileStream = new FileStream(openFileDialog.FileName, FileMode.Open, FileAccess.Read))
				{
					using (StreamReader xmlReader = new StreamReader(fileStream, Encoding.UTF8))
					{
						XmlDocument xmlDocument = new XmlDocument();
						xmlDocument.XmlResolver = null;
						xmlDocument.Load(xmlReader);
						return true;
					}
				}
			}
			return false;
		}
		/// <summary>
		/// Rebuilds every code list from the configured source and reports whether it succeeded.
		/// Returns false if the file cannot be opened or parsed, or if a required section or a
		/// field element is missing, because the resulting null access is caught by the outer
		/// catch. The lists are emptied before the try, so after a false result they may be empty
		/// or hold only the sections read before the failure.
		/// </summary>
		public static bool LoadCodeLists()
		{
			EmbeddedCodeLists.GetXml();
			BailConfiscateTypes.Clear();
			BailPaymentTypes.Clear();
			BailReasons.Clear();
			Countries.Clear();
			Defects.Clear();
			DefectTypes.Clear();
			OrvReasons.Clear();
			OrvStates.Clear();
			TechInspectionResultRates.Clear();
			TskChecklistItems.Clear();
			VehicleCategories.Clear();
			VehicleCategory2Types.Clear();
			VehicleCountries.Clear();
			VehicleMarks.Clear();
			VehicleMarkTypes.Clear();
			VehicleTypes.Clear();
			try
			{
				if (!CodeListSource.UseEmbedded())
				{
					CodeListSource.GetFilePath();
				}
				XmlDocument xmlDocument = (new XmlDocument());
				xmlDocument.XmlResolver = null;
				// The embedded XML string is parsed directly with LoadXml; otherwise the file at
				// CodeListSource.GetFilePath() is read as UTF-8.
				if (CodeListSource.UseEmbedded())
				{
					xmlDocument.LoadXml(EmbeddedCodeLists.GetXml());
				}
				else
				{
					try
					{
						using (FileStream fileStream = new FileStream(CodeListSource.GetFilePath(), FileMode.Open, FileAccess.Read))
						{
							using (StreamReader xmlReader = new StreamReader(fileStream, Encoding.UTF8))
							{
								xmlDocument.Load(xmlReader);
							}
						}
					}
					catch
					{
						// If the external file cannot be opened or parsed, the load ends here with
						// false, and the lists are already empty at this point.
						return false;
					}
				}
				// Every section follows the same pattern. It takes the first element with the
				// section tag anywhere in the document and turns each child node that is not an
				// end element into one record. Each field is the InnerText of the record's first
				// child element with the given tag. If that element is missing, the indexer
				// returns null and the load ends with false.
				XmlNodeList elementsByTagName = xmlDocument.GetElementsByTagName(StringTable.BailConfiscateTypesTag());
				// When the section exists, this Name check always holds, because
				// GetElementsByTagName matches on Name. When it is absent, elementsByTagName[0] is
				// null, the Name access throws, and the load returns false.
				if (elementsByTagName[0].Name == StringTable.BailConfiscateTypesTag())
				{
					foreach (XmlNode childNode in elementsByTagName[0].ChildNodes)
					{
						if (childNode.NodeType != XmlNodeType.EndElement)
						{
							BailConfiscateTypes.Add(new XBailConfiscateType(childNode[StringTable.BailConfiscateTypeIdTag()].InnerText, childNode[StringTable.CodeTag()].InnerText, childNode[StringTable.NameTag()].InnerText));
						}
					}
				}
				XmlNodeList elementsByTagName2 = xmlDocument.GetElementsByTagName(StringTable.BailPaymentTypesTag());
				if (elementsByTagName2[0].Name == StringTable.BailPaymentTypesTag())
				{
					foreach (XmlNode childNode2 in elementsByTagName2[0].ChildNodes)
					{
						if (childNode2.NodeType != XmlNodeType.EndElement)
						{
							BailPaymentTypes.Add(new XBailPaymentType(childNode2[StringTable.BailPaymentTypeIdTag()].InnerText, childNode2[StringTable.CodeTag()].InnerText, childNode2[StringTable.NameTag()].InnerText));
						}
					}
				}
				XmlNodeList elementsByTagName3 = xmlDocument.GetElementsByTagName(StringTable.BailReasonsTag());
				if (elementsByTagName3[0].Name == StringTable.BailReasonsTag())
				{
					foreach (XmlNode childNode3 in elementsByTagName3[0].ChildNodes)
					{
						if (childNode3.NodeType != XmlNodeType.EndElement)
						{
							BailReasons.Add(new XBailReason(childNode3[StringTable.BailReasonIdTag()].InnerText, childNode3[StringTable.CodeTag()].InnerText, childNode3[StringTable.NameTag()].InnerText));
						}
					}
				}
				XmlNodeList elementsByTagName4 = xmlDocument.GetElementsByTagName(StringTable.CountriesTag());
				if (elementsByTagName4[0].Name == StringTable.CountriesTag())
				{
					foreach (XmlNode childNode4 in elementsByTagName4[0].ChildNodes)
					{
						if (childNode4.NodeType != XmlNodeType.EndElement)
						{
							Countries.Add(new XCountry(childNode4[StringTable.CountryIdTag()].InnerText, childNode4[StringTable.CodeTag()].InnerText, childNode4[StringTable.NameTag()].InnerText));
						}
					}
				}
				XmlNodeList elementsByTagName5 = xmlDocument.GetElementsByTagName(StringTable.DefectsTag());
				if (elementsByTagName5[0].Name == StringTable.DefectsTag())
				{
					foreach (XmlNode childNode5 in elementsByTagName5[0].ChildNodes)
					{
						if (childNode5.NodeType != XmlNodeType.EndElement)
						{
							// Defect records read five fields, and the argument order must match
							// the XDefect constructor: id, defect type id, code, orderable code,
							// name.
							Defects.Add(new XDefect(childNode5[StringTable.DefectIdTag()].InnerText, childNode5[StringTable.DefectDefectTypeIdTag()].InnerText, childNode5[StringTable.CodeTag()].InnerText, childNode5[StringTable.OrderableCodeTag()].InnerText, childNode5[StringTable.NameTag()].InnerText));
						}
					}
				}
				XmlNodeList elementsByTagName6 = xmlDocument.GetElementsByTagName(StringTable.DefectTypesTag());
				if (elementsByTagName6[0].Name == StringTable.DefectTypesTag())
				{
					foreach (XmlNode childNode6 in elementsByTagName6[0].ChildNodes)
					{
						if (childNode6.NodeType != XmlNodeType.EndElement)
						{
							DefectTypes.Add(new XDefectType(childNode6[StringTable.DefectTypeIdTag()].InnerText, childNode6[StringTable.CodeTag()].InnerText, childNode6[StringTable.NameTag()].InnerText));
						}
					}
				}
				XmlNodeList elementsByTagName7 = xmlDocument.GetElementsByTagName(StringTable.OrvReasonsTag());
				if (elementsByTagName7[0].Name == StringTable.OrvReasonsTag())
				{
					foreach (XmlNode childNode7 in elementsByTagName7[0].ChildNodes)
					{
						if (childNode7.NodeType != XmlNodeType.EndElement)
						{
							// ORV reasons, ORV states and TSK checklist items have no code field.
							// Their third value is the order number, kept as text.
							OrvReasons.Add(new XORVReason(childNode7[StringTable.OrvReasonIdTag()].InnerText, childNode7[StringTable.NameTag()].InnerText, childNode7[StringTable.OrderNumberTag()].InnerText));
						}
					}
				}
				XmlNodeList elementsByTagName8 = xmlDocument.GetElementsByTagName(StringTable.OrvStatesTag());
				if (elementsByTagName8[0].Name == StringTable.OrvStatesTag())
				{
					foreach (XmlNode childNode8 in elementsByTagName8[0].ChildNodes)
					{
						if (childNode8.NodeType != XmlNodeType.EndElement)
						{
							OrvStates.Add(new XORVState(childNode8[StringTable.OrvStateIdTag()].InnerText, childNode8[StringTable.NameTag()].InnerText, childNode8[StringTable.OrderNumberTag()].InnerText));
						}
					}
				}
				XmlNodeList elementsByTagName9 = xmlDocument.GetElementsByTagName(StringTable.TechInspectionResultRatesTag());
				if (elementsByTagName9[0].Name == StringTable.TechInspectionResultRatesTag())
				{
					foreach (XmlNode childNode9 in elementsByTagName9[0].ChildNodes)
					{
						if (childNode9.NodeType != XmlNodeType.EndElement)
						{
							// Here the third argument is the rate value, read from its own tag,
							// not an order number.
							TechInspectionResultRates.Add(new XTechInspectionResultRate(childNode9[StringTable.TechInspectionResultRateIdTag()].InnerText, childNode9[StringTable.NameTag()].InnerText, childNode9[StringTable.TechInspectionResultRateValueTag()].InnerText));
						}
					}
				}
				XmlNodeList elementsByTagName10 = xmlDocument.GetElementsByTagName(StringTable.TskChecklistItemsTag());
				if (elementsByTagName10[0].Name == StringTable.TskChecklistItemsTag())
				{
					foreach (XmlNode childNode10 in elementsByTagName10[0].ChildNodes)
					{
						if (childNode10.NodeType != XmlNodeType.EndElement)
						{
							TskChecklistItems.Add(new XTSKChecklistItem(childNode10[StringTable.TskChecklistItemIdTag()].InnerText, childNode10[StringTable.NameTag()].InnerText, childNode10[StringTable.OrderNumberTag()].InnerText));
						}
					}
				}
				XmlNodeList elementsByTagName11 = xmlDocument.GetElementsByTagName(StringTable.VehicleCategoriesTag());
				if (elementsByTagName11[0].Name == StringTable.VehicleCategoriesTag())
				{
					foreach (XmlNode childNode11 in elementsByTagName11[0].ChildNodes)
					{
						if (childNode11.NodeType != XmlNodeType.EndElement)
						{
							VehicleCategories.Add(new XVehicleCategory(childNode11[StringTable.VehicleCategoryIdTag()].InnerText, childNode11[StringTable.CodeTag()].InnerText, childNode11[StringTable.NameTag()].InnerText));
						}
					}
				}
				XmlNodeList elementsByTagName12 = xmlDocument.GetElementsByTagName(StringTable.VehicleCategory2TypesTag());
				// Only this section is guarded by Count > 0. A document without it still loads
				// successfully, and VehicleCategory2Types is left empty.
				if (elementsByTagName12.Count > 0 && elementsByTagName12[0].Name == StringTable.VehicleCategory2TypesTag())
				{
					foreach (XmlNode childNode12 in elementsByTagName12[0].ChildNodes)
					{
						if (childNode12.NodeType != XmlNodeType.EndElement)
						{
							// Each entry keeps three strings as read: its own id, the vehicle
							// category reference and the vehicle type reference.
							VehicleCategory2Types.Add(new XVehicleCategory2Type(childNode12[StringTable.VehicleCategory2TypeIdTag()].InnerText, childNode12[StringTable.VehicleCategoryRefTag()].InnerText, childNode12[StringTable.VehicleTypeRefTag()].InnerText));
						}
					}
				}
				XmlNodeList elementsByTagName13 = xmlDocument.GetElementsByTagName(StringTable.VehicleCountriesTag());
				if (elementsByTagName13[0].Name == StringTable.VehicleCountriesTag())
				{
					foreach (XmlNode childNode13 in elementsByTagName13[0].ChildNodes)
					{
						if (childNode13.NodeType != XmlNodeType.EndElement)
						{
							VehicleCountries.Add(new XVehicleCountry(childNode13[StringTable.VehicleCountryIdTag()].InnerText, childNode13[StringTable.CodeTag()].InnerText, childNode13[StringTable.NameTag()].InnerText));
						}
					}
				}
				XmlNodeList elementsByTagName14 = xmlDocument.GetElementsByTagName(StringTable.VehicleMarksTag());
				if (elementsByTagName14[0].Name == StringTable.VehicleMarksTag())
				{
					foreach (XmlNode childNode14 in elementsByTagName14[0].ChildNodes)
					{
						if (childNode14.NodeType != XmlNodeType.EndElement)
						{
							// Vehicle marks carry only an id and a name.
							VehicleMarks.Add(new XVehicleMark(childNode14[StringTable.VehicleMarkIdTag()].InnerText, childNode14[StringTable.NameTag()].InnerText));
						}
					}
				}
				XmlNodeList elementsByTagName15 = xmlDocument.GetElementsByTagName(StringTable.VehicleMarkTypesTag());
				if (elementsByTagName15[0].Name == StringTable.VehicleMarkTypesTag())
				{
					foreach (XmlNode childNode15 in elementsByTagName15[0].ChildNodes)
					{
						if (childNode15.NodeType != XmlNodeType.EndElement)
						{
							// Mark-type records take four values in constructor order: id, mark,
							// then the values of the third and fourth tags.
							VehicleMarkTypes.Add(new XVehicleMarkType(childNode15[StringTable.VehicleMarkTypeIdTag()].InnerText, childNode15[StringTable.VehicleMarkTypeMarkTag()].InnerText, childNode15[StringTable.VehicleMarkTypeThirdTag()].InnerText, childNode15[StringTable.VehicleMarkTypeFourthTag()].InnerText));
						}
					}
				}
				XmlNodeList elementsByTagName16 = xmlDocument.GetElementsByTagName(StringTable.VehicleTypesTag());
				if (elementsByTagName16[0].Name == StringTable.VehicleTypesTag())
				{
					foreach (XmlNode childNode16 in elementsByTagName16[0].ChildNodes)
					{
						if (childNode16.NodeType != XmlNodeType.EndElement)
						{
							VehicleTypes.Add(new XVehicleType(childNode16[StringTable.VehicleTypeIdTag()].InnerText, childNode16[StringTable.CodeTag()].InnerText, childNode16[StringTable.NameTag()].InnerText));
						}
					}
					// Sorting runs only after all vehicle types are read, so the preferred codes
					// end up at the start of VehicleTypes.
					SortVehicleTypes();
				}
				// Reaching this point means every required section was found and every record had
				// its fields.
				return true;
			}
			catch
			{
				return false;
			}
		}
		/// <summary>
		/// Moves the vehicle types whose codes match the four preferred codes to the front, in the
		/// order of the preferred list; the other items keep their relative order. Example: codes
		/// [A, B, C, D] with preferred [C, X, A, Y]. C moves from index 2 to 0, X and Y are absent
		/// and do not advance insertIndex, and A is removed and put back at index 1, giving [C, A,
		/// B, D]. For each preferred code, only the first matching item is moved.
		/// </summary>
		public static void SortVehicleTypes()
		{
			string[] preferredCodes = new string[4]
			{
				StringTable.PreferredVehicleType1(),
				StringTable.PreferredVehicleType2(),
				StringTable.PreferredVehicleType3(),
				StringTable.PreferredVehicleType4()
			};
			int insertIndex = 0;
			foreach (string preferredCode in preferredCodes)
			{
				foreach (XVehicleType item in VehicleTypes)
				{
					if (item.code == preferredCode)
					{
						// Changing the list inside its own foreach works here only because the
						// break follows at once. The enumerator is never advanced after the
						// change, which would otherwise throw InvalidOperationException.
						VehicleTypes.Remove(item);
						VehicleTypes.Insert(insertIndex, item);
						insertIndex++;
						break;
					}
				}
			}
		}
		/// <summary>
		/// Offers a save dialog with a generated name and writes a small XML export for one vehicle
		/// check. The default name joins the export prefix, the plate SPZ, a separator, the control
		/// time, another separator and the current time, with both times formatted by StringTable
		/// patterns.
		/// </summary>
		public static void ExportVehicleCheck(bbKONTROLA control, bbKONTROLAVOZIDLA vehicleCheck)
		{
			SaveFileDialog saveFileDialog = (new SaveFileDialog());
			saveFileDialog.DefaultExt = StringTable.XmlExtension();
			string[] fileNameParts = new string[6];
			fileNameParts[0] = StringTable.ExportFilePrefix();
			fileNameParts[1] = vehicleCheck.SPZ;
			fileNameParts[2] = StringTable.FileNameSeparator();
			DateTime controlTime = control.CAS;
			// ToLocalTime leaves a value whose Kind is Local unchanged and treats an Unspecified
			// value as UTC.
			controlTime = controlTime.ToLocalTime();
			fileNameParts[3] = controlTime.ToString(StringTable.ControlTimeFormat());
			fileNameParts[4] = StringTable.FileNameSeparator();
			fileNameParts[5] = DateTime.Now.ToString(StringTable.ExportTimeFormat());
			saveFileDialog.FileName = string.Concat(fileNameParts);
			if (saveFileDialog.ShowDialog() == DialogResult.OK)
			{
				XmlWriterSettings xmlWriterSettings = new XmlWriterSettings();
				xmlWriterSettings.Indent = false;
				xmlWriterSettings.OmitXmlDeclaration = true;
				// The file is written without an XML declaration and without indentation; nothing
				// is written if the dialog is cancelled.
				using (XmlWriter xmlWriter = XmlWriter.Create(saveFileDialog.FileName, xmlWriterSettings))
				{
					// The structure is a root element, an empty header element, then a vehicles
					// element holding one vehicle element whose attribute carries the plate.
					xmlWriter.WriteStartElement(StringTable.ExportRootElement());
					xmlWriter.WriteStartElement(StringTable.ExportHeaderElement());
					xmlWriter.WriteEndElement();
					xmlWriter.WriteStartElement(StringTable.ExportVehiclesElement());
					xmlWriter.WriteStartElement(StringTable.ExportVehicleElement());
					xmlWriter.WriteAttributeString(StringTable.ExportPlateAttribute(), vehicleCheck.SPZ);
					xmlWriter.WriteEndElement();
					xmlWriter.WriteEndElement();
					// WriteEndDocument closes the root element that is still open.
					xmlWriter.WriteEndDocument();
				}
			}
		}
		/// <summary>
		/// Offers a save dialog whose default name is the id GUID in its standard hyphenated form.
		/// On OK, it creates the chosen file through an XmlWriter.
		/// </summary>
		public static void ExportReport(milaBexReport report, List<milaBexReport.ExportData> exportData, MemoryStream stream, Guid id, bbKONTROLA control, bbUZIVATEL user, bbKONTROLAUZIVATEL controlUser, bbKONTROLAVOZIDLA vehicleCheck, bbVOZIDLO vehicle, bbKONTROLARIDICI driverCheck)
		{
			SaveFileDialog saveFileDialog = new SaveFileDialog();
			saveFileDialog.DefaultExt = StringTable.XmlExtension();
			saveFileDialog.FileName = id.ToString();
			if (saveFileDialog.ShowDialog() == DialogResult.OK)
			{
				XmlWriterSettings settings = new XmlWriterSettings();
				// Indent with empty IndentChars puts elements on separate lines without leading
				// spaces.
				settings.Indent = true;
				settings.IndentChars = string.Empty;
				settings.OmitXmlDeclaration = true;
				using (XmlWriter xmlWriter = XmlWriter.Create(saveFileDialog.FileName, settings))
				{
				}
			}
		}
		/// <summary>
		/// Lets the user pick the XML file and passes it to the overload below; cancelling does
		/// nothing.
		/// </summary>
		public static void ValidateXmlFile()
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				ValidateXmlFile(openFileDialog.FileName);
			}
		}
		/// <summary>
		/// The same for a file already chosen (frmSAWO passes the file a report has just exported).
		/// </summary>
		public static void ValidateXmlFile(string fileName)
		{
			// Reset first so a failure from an earlier run does not carry over. Only the flag is
			// reset here, not the log.
			validationPassed = true;
			{
				using (FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
				{
					using (StreamReader xmlReader = new StreamReader(fileStream, Encoding.UTF8))
					{
						XmlDocument xmlDocument = new XmlDocument();
						xmlDocument.XmlResolver = null;
						// The file is loaded before any schema is chosen. A file that cannot be
						// opened or parsed throws out of this method, and no result dialog is
						// shown.
						xmlDocument.Load(xmlReader);
						// Attaching the handler to the schema set sends warnings and errors raised
						// while schemas are added and compiled into the same log and flag.
						xmlDocument.Schemas.ValidationEventHandler += new ValidationEventHandler(OnValidation);
						OpenFileDialog schemaDialog = new OpenFileDialog();
						// Several schema files may be selected, and each is added under the same
						// target namespace from StringTable. If the dialog is cancelled, no schema
						// is added.
						schemaDialog.Multiselect = true;
						if (schemaDialog.ShowDialog() == DialogResult.OK)
						{
							foreach (string schemaFile in schemaDialog.FileNames)
							{
								try
								{
									xmlDocument.Schemas.Add(StringTable.SchemaTargetNamespace(), schemaFile);
									ValidationLog.AppendLine(StringTable.SchemaLoadedPrefix() + schemaFile);
								}
								catch
								{
									// A schema that fails to load is reported in a message box and
									// skipped. The remaining files are still tried, and the flag
									// is left unchanged.
									TG_MESSAGE.Show(StringTable.SchemaErrorTitle(), StringTable.SchemaErrorPrefix() + schemaFile + StringTable.SchemaErrorSuffix(), StringTable.MessageCaption(), null);
								}
							}
						}
						// Validation problems arrive through OnValidation. Exceptions thrown by
						// Validate itself are logged here and mark the run as failed.
						try
						{
							xmlDocument.Validate(OnValidation);
						}
						catch (Exception ex)
						{
							ValidationLog.AppendLine(ex.Message);
							validationPassed = false;
						}
					}
				}
				// The pass text is added only when neither the callback nor an exception cleared
				// the flag.
				if (validationPassed)
				{
					ValidationLog.AppendLine(StringTable.ValidationPassedText());
				}
				string logText = ValidationLog.ToString();
				// The log is shown in full, including text kept from earlier runs.
				if (TG_MESSAGE.Show(StringTable.ValidationResultTitle(), logText, StringTable.MessageCaption(), null) == TG_MESSAGE.TG_MESSAGE_RESULT.Ano)
				{
					ValidationLog.Clear();
				}
			}
		}
		/// <summary>
		/// Callback for both the schema set and Validate. Every event, warning or error alike, is
		/// logged and marks the run as failed, because the severity is not checked.
		/// </summary>
		private static void OnValidation(object sender, ValidationEventArgs e)
		{
			ValidationLog.AppendLine(e.Message);
			validationPassed = false;
		}
	}
}
