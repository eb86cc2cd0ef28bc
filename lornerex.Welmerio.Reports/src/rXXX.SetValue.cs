/*
 * Static helpers that move report parameters between a parameter store and a report object. The
 * holder-aware methods pick a branch by comparing the runtime type's simple name,
 * o.GetType().Name, with strings from a.bm. They then cast o with as to bbKONTROLA,
 * bbKONTROLARIDICI, bbKONTROLAVOZIDLA or bbKONTROLAUZIVATEL and use its Params, or use REPParams
 * in the a.bm.췟췿() branch. XUtc and XUserInterval open a dialog and write the user's choice back
 * under keys built from reportid, so later SetValue* calls on those keys read it. The SetValue*
 * family formats stored values and pushes them into rep.SetValue: text goes to the property named
 * by a.bm.췥(), and a flag goes to the one named by a.bm.췊().
 */
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Forms;
using lornerex.Welmerio.Objects;


namespace lornerex.Welmerio.Reports
{
	public partial class rXXX : bbReport
	{
		/// <summary>
		/// Opens frmReportCombo and, on OK, stores one string under reportid + a.bm.춫춲(). That
		/// string is a.bm.춐() when frm.NUM equals a.bm.췓춱(), and string.Empty otherwise. Cancelling
		/// leaves the stored value as it was. bbKONTROLAUZIVATEL has no branch here and reaches the
		/// default message.
		/// </summary>
		public static void XUtc(object o, string reportid)
		{
			// Any exception is swallowed and replaced by a generic message box, so callers never
			// see a failure. This includes the NullReferenceException from o.GetType() when o is
			// null.
			try
			{
				// Matching uses Type.Name without its namespace; the as cast in each branch relies
				// on this name check having picked the class that matches it.
				switch (o.GetType().Name)
				{
					// The four branches show the same dialog and compute the same value; they
					// differ only in which store receives it.
					case string n when n == a.bm.췟췸():
						using (frmReportCombo frm = new frmReportCombo(a.bm.춫췟()))
						{
							if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
								(o as bbKONTROLA).Params.SetString(reportid + a.bm.춫춲(),
									(frm.NUM == a.bm.췓춱()) ? a.bm.춐() : string.Empty);
						}

						break;
					case string n when n == a.bm.췟춼():
						using (frmReportCombo frm = new frmReportCombo(a.bm.춫췟()))
						{
							if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
								(o as bbKONTROLARIDICI).Params.SetString(reportid + a.bm.춫춲(),
									(frm.NUM == a.bm.췓춱()) ? a.bm.춐() : string.Empty);
						}

						break;
					case string n when n == a.bm.췟춥():
						using (frmReportCombo frm = new frmReportCombo(a.bm.춫췟()))
						{
							if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
								(o as bbKONTROLAVOZIDLA).Params.SetString(reportid + a.bm.춫춲(),
									(frm.NUM == a.bm.췓춱()) ? a.bm.춐() : string.Empty);
						}

						break;
					// REPParams is not reached through o, so in this branch o matters only for its
					// type name.
					case string n when n == a.bm.췟췿():
						using (frmReportCombo frm = new frmReportCombo(a.bm.춫췟()))
						{
							if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
								REPParams.SetParam(reportid + a.bm.춫춲(),
									(frm.NUM == a.bm.췓춱()) ? a.bm.춐() : string.Empty);
						}

						break;
					default:
						// An unrecognised type only gets a message that includes its type name;
						// nothing is stored.
						TG_MESSAGE.Show(a.bm.춫춐(),
							a.bm.췟춟() + o.GetType().Name, a.bm.췧췸());
						break;
				}
			}
			catch
			{
				TG_MESSAGE.Show(a.bm.췟췞(),
					a.bm.췟췯(), a.bm.췧췸());
			}
		}


		/// <summary>
		/// Reads two dates stored under reportid + a.bm.췟췚() and reportid + a.bm.췟춮(). It passes
		/// them as starting values to frmREPSelect, limited to the Interval parameter type. On OK
		/// it writes frm.CASOD and frm.CASDO back under the same two keys. exactinterval is only
		/// forwarded to the dialog.
		/// </summary>
		public static void XUserInterval(object o, bbDBAppInfo info, milaBexReportParams reppar,
			string reportid, bool exactinterval)
		{
			try

			{
				// Both dates start at DateTime.MinValue, so the dialog still receives defined
				// values when the type is not recognised.
				System.DateTime casod = System.DateTime.MinValue, casdo = System.DateTime.MinValue;

				switch (o.GetType().Name)
				{
					case string n when n == a.bm.췟췸():
						casod = (o as bbKONTROLA).Params.GetDateTime(reportid + a.bm.췟췚());
						casdo = (o as bbKONTROLA).Params.GetDateTime(reportid + a.bm.췟춮());
						break;
					case string n when n == a.bm.췟춼():
						casod = (o as bbKONTROLARIDICI).Params.GetDateTime(reportid + a.bm.췟췚());
						casdo = (o as bbKONTROLARIDICI).Params.GetDateTime(reportid + a.bm.췟춮());
						break;
					case string n when n == a.bm.췟춥():
						casod = (o as bbKONTROLAVOZIDLA).Params.GetDateTime(reportid + a.bm.췟췚());
						casdo = (o as bbKONTROLAVOZIDLA).Params.GetDateTime(reportid + a.bm.췟춮());
						break;
					case string n when n == a.bm.췟췿():
						// Values in this store are strings. If either conversion throws, because
						// the key is missing or the text cannot be parsed, both dates are replaced
						// by reppar.CAS_OD and reppar.CAS_DO. This happens even when the first
						// conversion had already succeeded.
						try
						{
							casod = System.Convert.ToDateTime(REPParams.GetParam(reportid + a.bm.췟췚()));
							casdo = System.Convert.ToDateTime(REPParams.GetParam(reportid + a.bm.췟춮()));
						}
						catch
						{
							casod = reppar.CAS_OD;
							casdo = reppar.CAS_DO;
						}

						break;
					default:
						// Execution continues after this message. The dialog still opens with both
						// dates at MinValue, and pressing OK shows the same message again from the
						// second switch.
						TG_MESSAGE.Show(a.bm.춫춐(),
							a.bm.췟춾() + o.GetType().Name +
							a.bm.췟춛(), a.bm.췧췸());
						break;
				}

				using (frmREPSelect frm = new frmREPSelect(info, reppar,
					       new milaBexReportParams.ReportParamType[]
						       { milaBexReportParams.ReportParamType.Interval }, a.bm.췧췅(), casod,
					       casdo, exactinterval))
				{
					if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
					{
						// The type is switched on a second time, so the dates are written back to
						// the same store they were read from.
						switch (o.GetType().Name)
						{
							case string n when n == a.bm.췟췸():
								(o as bbKONTROLA).Params.SetDateTime(reportid + a.bm.췟췚(), frm.CASOD);
								(o as bbKONTROLA).Params.SetDateTime(reportid + a.bm.췟춮(), frm.CASDO);
								break;
							case string n when n == a.bm.췟춼():
								(o as bbKONTROLARIDICI).Params.SetDateTime(reportid + a.bm.췟췚(), frm.CASOD);
								(o as bbKONTROLARIDICI).Params.SetDateTime(reportid + a.bm.췟춮(), frm.CASDO);
								break;
							case string n when n == a.bm.췟춥():
								(o as bbKONTROLAVOZIDLA).Params.SetDateTime(reportid + a.bm.췟췚(), frm.CASOD);
								(o as bbKONTROLAVOZIDLA).Params.SetDateTime(reportid + a.bm.췟춮(), frm.CASDO);
								break;
							case string n when n == a.bm.췟췿():
								// ToString formats with the current culture, which is also what
								// Convert.ToDateTime parses with above. The round trip therefore
								// holds only while the culture stays the same between calls.
								REPParams.SetParam(reportid + a.bm.췟췚(), frm.CASOD.ToString());
								REPParams.SetParam(reportid + a.bm.췟춮(), frm.CASDO.ToString());

								break;
							default:
								TG_MESSAGE.Show(a.bm.춫춐(),
									a.bm.췟춾() + o.GetType().Name +
									a.bm.췟춛(), a.bm.췧췸());
								break;
						}
					}
				}
			}
			catch
			{
				TG_MESSAGE.Show(a.bm.췟췞(),
					a.bm.췟췯(), a.bm.췧췸());
			}
		}


		/// <summary>
		/// Copies the stored string for item into the report property named by a.bm.췥(), using the
		/// same key to look up the value and to name the report element. Unlike the two dialog
		/// methods, it also handles bbKONTROLAUZIVATEL. There is no try/catch, so a null o or a
		/// failing lookup throws to the caller.
		/// </summary>
		public static void SetValue(lornerex.Libs.Report.bbReport rep, object o, string item)
		{
			switch (o.GetType().Name)
			{
				case string n when n == a.bm.췟췸():
					rep.SetValue(item, a.bm.췥(), (o as bbKONTROLA).Params.GetString(item));
					break;
				case string n when n == a.bm.췟춼():
					rep.SetValue(item, a.bm.췥(), (o as bbKONTROLARIDICI).Params.GetString(item));
					break;
				case string n when n == a.bm.췟춥():
					rep.SetValue(item, a.bm.췥(), (o as bbKONTROLAVOZIDLA).Params.GetString(item));
					break;
				case string n when n == a.bm.췟출():
					rep.SetValue(item, a.bm.췥(), (o as bbKONTROLAUZIVATEL).Params.GetString(item));
					break;
				case string n when n == a.bm.췟췿():
					rep.SetValue(item, a.bm.췥(),
						REPParams.GetParam(item));
					break;
				default:
					TG_MESSAGE.Show(a.bm.춫춐(),
						a.bm.췟춟() + o.GetType().Name,
						a.bm.췧췸());
					break;
			}
		}

		/// <summary>
		/// Applies the same lookup to every key in items. A single string argument binds to the
		/// non-params overload above. An empty array writes nothing, but an unknown type still
		/// shows the message.
		/// </summary>
		public static void SetValue(lornerex.Libs.Report.bbReport rep, object o, params string[] items)
		{
			switch (o.GetType().Name)
			{
				case string n when n == a.bm.췟췸():
					foreach (string i in items)
					{
						rep.SetValue(i, a.bm.췥(), (o as bbKONTROLA).Params.GetString(i));
					}

					break;
				case string n when n == a.bm.췟춼():
					foreach (string i in items)
					{
						rep.SetValue(i, a.bm.췥(), (o as bbKONTROLARIDICI).Params.GetString(i));
					}

					break;
				case string n when n == a.bm.췟춥():
					foreach (string i in items)
					{
						rep.SetValue(i, a.bm.췥(), (o as bbKONTROLAVOZIDLA).Params.GetString(i));
					}

					break;
				case string n when n == a.bm.췟출():
					foreach (string i in items)
					{
						rep.SetValue(i, a.bm.췥(), (o as bbKONTROLAUZIVATEL).Params.GetString(i));
					}

					break;
				case string n when n == a.bm.췟췿():
					foreach (string i in items)
					{
						rep.SetValue(i, a.bm.췥(), REPParams.GetParam(i));
					}

					break;
				default:
					TG_MESSAGE.Show(a.bm.춫춐(),
						a.bm.췟춟() + o.GetType().Name,
						a.bm.췧췸());
					break;
			}
		}


		/// <summary>
		/// Blanks one report element by writing string.Empty; no parameter holder is involved.
		/// </summary>
		public static void SetValueEmpty(lornerex.Libs.Report.bbReport rep, string item)
		{
			rep.SetValue(item, a.bm.췥(), string.Empty);
		}

		public static void SetValueEmpty(lornerex.Libs.Report.bbReport rep, params string[] items)
		{
			foreach (string i in items)
			{
				SetValueEmpty(rep, i);
			}
		}


		/// <summary>
		/// Writes the stored string only when it differs from string.Empty. An empty value
		/// therefore leaves whatever the report element already held, whereas SetValue would
		/// overwrite it with the empty string.
		/// </summary>
		public static void SetValueNoEmpty(lornerex.Libs.Report.bbReport rep, object o, string item)
		{
			switch (o.GetType().Name)
			{
				case string n when n == a.bm.췟췸():
					if ((o as bbKONTROLA).Params.GetString(item) != string.Empty)
						rep.SetValue(item, a.bm.췥(), (o as bbKONTROLA).Params.GetString(item));
					break;
				case string n when n == a.bm.췟춼():
					if ((o as bbKONTROLARIDICI).Params.GetString(item) != string.Empty)
						rep.SetValue(item, a.bm.췥(), (o as bbKONTROLARIDICI).Params.GetString(item));
					break;
				case string n when n == a.bm.췟춥():
					if ((o as bbKONTROLAVOZIDLA).Params.GetString(item) != string.Empty)
						rep.SetValue(item, a.bm.췥(), (o as bbKONTROLAVOZIDLA).Params.GetString(item));
					break;
				case string n when n == a.bm.췟출():
					if ((o as bbKONTROLAUZIVATEL).Params.GetString(item) != string.Empty)
						rep.SetValue(item, a.bm.췥(), (o as bbKONTROLAUZIVATEL).Params.GetString(item));
					break;
				case string n when n == a.bm.췟췿():
					if (REPParams.GetParam(item) != string.Empty)
						rep.SetValue(item, a.bm.췥(),
							REPParams.GetParam(item));
					break;
				default:
					TG_MESSAGE.Show(a.bm.춫춐(),
						a.bm.췟춟() + o.GetType().Name,
						a.bm.췧췸());
					break;
			}
		}

		/// <summary>
		/// Array form of the method above. items is a plain array, not params, so callers must
		/// build the array themselves.
		/// </summary>
		public static void SetValueNoEmpty(lornerex.Libs.Report.bbReport rep, object o, string[] items)
		{
			switch (o.GetType().Name)
			{
				case string n when n == a.bm.췟췸():
					foreach (string i in items)
					{
						if ((o as bbKONTROLA).Params.GetString(i) != string.Empty)
							rep.SetValue(i, a.bm.췥(), (o as bbKONTROLA).Params.GetString(i));
					}

					break;
				case string n when n == a.bm.췟춼():
					foreach (string i in items)
					{
						if ((o as bbKONTROLARIDICI).Params.GetString(i) != string.Empty)
							rep.SetValue(i, a.bm.췥(), (o as bbKONTROLARIDICI).Params.GetString(i));
					}

					break;
				case string n when n == a.bm.췟춥():
					foreach (string i in items)
					{
						if ((o as bbKONTROLAVOZIDLA).Params.GetString(i) != string.Empty)
							rep.SetValue(i, a.bm.췥(), (o as bbKONTROLAVOZIDLA).Params.GetString(i));
					}

					break;
				case string n when n == a.bm.췟출():
					foreach (string i in items)
					{
						if ((o as bbKONTROLAUZIVATEL).Params.GetString(i) != string.Empty)
							rep.SetValue(i, a.bm.췥(), (o as bbKONTROLAUZIVATEL).Params.GetString(i));
					}

					break;
				case string n when n == a.bm.췟췿():
					foreach (string i in items)
					{
						if (REPParams.GetParam(i) != string.Empty)
							rep.SetValue(i, a.bm.췥(),
								REPParams.GetParam(i));
					}

					break;
				default:
					TG_MESSAGE.Show(a.bm.춫춐(),
						a.bm.췟춟() + o.GetType().Name,
						a.bm.췧췸());
					break;
			}
		}


		/// <summary>
		/// Reads the value as a double and writes its ToString() text only when it is greater than
		/// zero. Zero, negatives and NaN all produce an empty string. For example, 12.5 becomes
		/// "12.5" or "12,5" depending on the current culture, while 0 blanks the element. The
		/// REPParams branch passes the raw string through without the positive check.
		/// bbKONTROLAUZIVATEL has no branch and reaches the default message.
		/// </summary>
		public static void SetValueDouble(lornerex.Libs.Report.bbReport rep, object o, string item)
		{
			switch (o.GetType().Name)
			{
				case string n when n == a.bm.췟췸():
					if ((o as bbKONTROLA).Params.GetDouble(item) > 0)
						rep.SetValue(item, a.bm.췥(), (o as bbKONTROLA).Params.GetDouble(item).ToString());
					else
						rep.SetValue(item, a.bm.췥(), string.Empty);
					break;
				case string n when n == a.bm.췟춼():
					if ((o as bbKONTROLARIDICI).Params.GetDouble(item) > 0)
						rep.SetValue(item, a.bm.췥(), (o as bbKONTROLARIDICI).Params.GetDouble(item).ToString());
					else
						rep.SetValue(item, a.bm.췥(), string.Empty);
					break;
				case string n when n == a.bm.췟춥():
					if ((o as bbKONTROLAVOZIDLA).Params.GetDouble(item) > 0)
						rep.SetValue(item, a.bm.췥(), (o as bbKONTROLAVOZIDLA).Params.GetDouble(item).ToString());
					else
						rep.SetValue(item, a.bm.췥(), string.Empty);
					break;
				case string n when n == a.bm.췟췿():
					rep.SetValue(item, a.bm.췥(),
						REPParams.GetParam(item));
					break;
				default:
					TG_MESSAGE.Show(a.bm.춫춐(),
						a.bm.췟춟() + o.GetType().Name,
						a.bm.췧췸());
					break;
			}
		}

		/// <summary>
		/// Same as the overload above, but appends a.bm.췧춾() and note after a positive number. In
		/// the REPParams branch the suffix and note are appended even when the stored string is
		/// empty.
		/// </summary>
		public static void SetValueDouble(lornerex.Libs.Report.bbReport rep, object o, string item, string note)
		{
			switch (o.GetType().Name)
			{
				case string n when n == a.bm.췟췸():
					if ((o as bbKONTROLA).Params.GetDouble(item) > 0)
						rep.SetValue(item, a.bm.췥(), (o as bbKONTROLA).Params.GetDouble(item).ToString() +
						                           a.bm.췧춾() + note);
					else
						rep.SetValue(item, a.bm.췥(), string.Empty);
					break;
				case string n when n == a.bm.췟춼():
					if ((o as bbKONTROLARIDICI).Params.GetDouble(item) > 0)
						rep.SetValue(item, a.bm.췥(), (o as bbKONTROLARIDICI).Params.GetDouble(item).ToString() +
						                           a.bm.췧춾() + note);
					else
						rep.SetValue(item, a.bm.췥(), string.Empty);
					break;
				case string n when n == a.bm.췟춥():
					if ((o as bbKONTROLAVOZIDLA).Params.GetDouble(item) > 0)
						rep.SetValue(item, a.bm.췥(), (o as bbKONTROLAVOZIDLA).Params.GetDouble(item).ToString() +
						                           a.bm.췧춾() + note);
					else
						rep.SetValue(item, a.bm.췥(), string.Empty);
					break;
				case string n when n == a.bm.췟췿():
					rep.SetValue(item, a.bm.췥(), REPParams.GetParam(item) +
					                           a.bm.췧춾() + note);
					break;
				default:
					TG_MESSAGE.Show(a.bm.춫춐(),
						a.bm.췟춟() + o.GetType().Name,
						a.bm.췧췸());
					break;
			}
		}

		/// <summary>
		/// Array form of the three-argument SetValueDouble, applying the same positive-only rule to
		/// each item. Every item is written, either with its number or with an empty string.
		/// </summary>
		public static void SetValueDouble(lornerex.Libs.Report.bbReport rep, object o, string[] items)
		{
			switch (o.GetType().Name)
			{
				case string n when n == a.bm.췟췸():
					foreach (string i in items)
					{
						if ((o as bbKONTROLA).Params.GetDouble(i) > 0)
							rep.SetValue(i, a.bm.췥(), (o as bbKONTROLA).Params.GetDouble(i).ToString());
						else
							rep.SetValue(i, a.bm.췥(), string.Empty);
					}

					break;
				case string n when n == a.bm.췟춼():
					foreach (string i in items)
					{
						if ((o as bbKONTROLARIDICI).Params.GetDouble(i) > 0)
							rep.SetValue(i, a.bm.췥(), (o as bbKONTROLARIDICI).Params.GetDouble(i).ToString());
						else
							rep.SetValue(i, a.bm.췥(), string.Empty);
					}

					break;
				case string n when n == a.bm.췟춥():
					foreach (string i in items)
					{
						if ((o as bbKONTROLAVOZIDLA).Params.GetDouble(i) > 0)
							rep.SetValue(i, a.bm.췥(), (o as bbKONTROLAVOZIDLA).Params.GetDouble(i).ToString());
						else
							rep.SetValue(i, a.bm.췥(), string.Empty);
					}

					break;
				case string n when n == a.bm.췟췿():
					foreach (string i in items)
					{
						rep.SetValue(i, a.bm.췥(), REPParams.GetParam(i));
					}

					break;
				default:
					TG_MESSAGE.Show(a.bm.춫춐(),
						a.bm.췟춟() + o.GetType().Name,
						a.bm.췧췸());
					break;
			}
		}

		/// <summary>
		/// Writes only items whose value is positive, or non-empty for REPParams, and leaves the
		/// rest of the report untouched. Unlike SetValueDouble, this method has a
		/// bbKONTROLAUZIVATEL branch.
		/// </summary>
		public static void SetValueDoubleNoEmpty(lornerex.Libs.Report.bbReport rep, object o, string[] items)
		{
			switch (o.GetType().Name)
			{
				case string n when n == a.bm.췟췸():
					foreach (string i in items)
					{
						if ((o as bbKONTROLA).Params.GetDouble(i) > 0)
							rep.SetValue(i, a.bm.췥(), (o as bbKONTROLA).Params.GetDouble(i).ToString());
					}

					break;
				case string n when n == a.bm.췟춼():
					foreach (string i in items)
					{
						if ((o as bbKONTROLARIDICI).Params.GetDouble(i) > 0)
							rep.SetValue(i, a.bm.췥(), (o as bbKONTROLARIDICI).Params.GetDouble(i).ToString());
					}

					break;
				case string n when n == a.bm.췟춥():
					foreach (string i in items)
					{
						if ((o as bbKONTROLAVOZIDLA).Params.GetDouble(i) > 0)
							rep.SetValue(i, a.bm.췥(), (o as bbKONTROLAVOZIDLA).Params.GetDouble(i).ToString());
					}

					break;
				case string n when n == a.bm.췟출():
					foreach (string i in items)
					{
						if ((o as bbKONTROLAUZIVATEL).Params.GetDouble(i) > 0)
							rep.SetValue(i, a.bm.췥(), (o as bbKONTROLAUZIVATEL).Params.GetDouble(i).ToString());
					}

					break;
				case string n when n == a.bm.췟췿():
					foreach (string i in items)
					{
						if (REPParams.GetParam(i) != string.Empty)
							rep.SetValue(i, a.bm.췥(), REPParams.GetParam(i));
					}

					break;


				default:
					TG_MESSAGE.Show(a.bm.춫춐(),
						a.bm.췟춟() + o.GetType().Name,
						a.bm.췧췸());
					break;
			}
		}





		/// <summary>
		/// Always writes the double as text, so 0 appears as "0" instead of being blanked as in
		/// SetValueDouble. REPParams values pass through unchanged. bbKONTROLAUZIVATEL reaches the
		/// default message.
		/// </summary>
		public static void SetValueNum(lornerex.Libs.Report.bbReport rep, object o, string item)
		{
			switch (o.GetType().Name)
			{
				case string n when n == a.bm.췟췸():
					rep.SetValue(item, a.bm.췥(), (o as bbKONTROLA).Params.GetDouble(item).ToString());
					break;
				case string n when n == a.bm.췟춼():
					rep.SetValue(item, a.bm.췥(), (o as bbKONTROLARIDICI).Params.GetDouble(item).ToString());
					break;
				case string n when n == a.bm.췟춥():
					rep.SetValue(item, a.bm.췥(), (o as bbKONTROLAVOZIDLA).Params.GetDouble(item).ToString());
					break;
				case string n when n == a.bm.췟췿():
					rep.SetValue(item, a.bm.췥(),
						REPParams.GetParam(item));
					break;
				default:
					TG_MESSAGE.Show(a.bm.춫춐(),
						a.bm.췟춟() + o.GetType().Name,
						a.bm.췧췸());
					break;
			}
		}

		/// <summary>
		/// Writes data unchanged, then sets the a.bm.췊() flag. The flag is false when data has
		/// visible characters, and true when data is null, empty or whitespace only. For example, "
		/// " trims to empty and sets true, yet the untrimmed "  " is still what gets written.
		/// </summary>
		public static void SetValueTable(lornerex.Libs.Report.bbReport rep, string item, string data)
		{
			rep.SetValue(item, a.bm.췥(), data);
			if (data != null)
			{
				if (data.Trim() != string.Empty)
				{
					rep.SetValue(item, a.bm.췊(), false);
				}
				else
				{
					rep.SetValue(item, a.bm.췊(), true);
				}
			}
			else
			{
				rep.SetValue(item, a.bm.췊(), true);
			}
		}

		/// <summary>
		/// Joins the entries of data that are not string.Empty, with a.bm.췍() between them. For
		/// example, {"", "A", "", "B"} gives "A", the separator, then "B", with no leading or
		/// doubled separator. Whitespace-only entries are kept.
		/// </summary>
		public static void SetValueTable(lornerex.Libs.Report.bbReport rep, string item, params string[] data)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			foreach (string i in data)
			{
				if (i != string.Empty)
				{
					// The first appended entry gets no separator; every later entry is prefixed
					// with one.
					if (sb.Length == 0)
					{
						sb.Append(i);
					}
					else
					{
						sb.Append(a.bm.췍() + i);
					}
				}
			}

			// The a.bm.췊() flag is false when the joined text is non-empty, and true when nothing
			// was appended, including when data has no entries.
			if (sb.Length > 0)
			{
				rep.SetValue(item, a.bm.췥(), sb.ToString());
				rep.SetValue(item, a.bm.췊(), false);
			}
			else
			{
				rep.SetValue(item, a.bm.췥(), string.Empty);
				rep.SetValue(item, a.bm.췊(), true);
			}
		}

		/// <summary>
		/// Same join as above, but with a caller-supplied separator; with ", " the input {"x", "",
		/// "y"} gives "x, y".
		/// </summary>
		public static void SetValueTable(lornerex.Libs.Report.bbReport rep, string item, string[] data, string separator)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			foreach (string i in data)
			{
				if (i != string.Empty)
				{
					if (sb.Length == 0)
					{
						sb.Append(i);
					}
					else
					{
						sb.Append(separator + i);
					}
				}
			}

			if (sb.Length > 0)
			{
				rep.SetValue(item, a.bm.췥(), sb.ToString());
				rep.SetValue(item, a.bm.췊(), false);
			}
			else
			{
				rep.SetValue(item, a.bm.췥(), string.Empty);
				rep.SetValue(item, a.bm.췊(), true);
			}
		}


		/// <summary>
		/// Sets only the a.bm.췊() flag to false and writes no text.
		/// </summary>
		public static void SetValueDeActive(lornerex.Libs.Report.bbReport rep, string name)
		{
			rep.SetValue(name, a.bm.췊(), false);
		}

		public static void SetValueDeActive(lornerex.Libs.Report.bbReport rep, params string[] names)
		{
			foreach (string i in names)
			{
				SetValueDeActive(rep, i);
			}
		}


		/// <summary>
		/// Formats the stored date with ToShortDateString in the current culture and treats
		/// DateTime.MinValue as unset, so the holder branches write an empty string for it. Unknown
		/// types fall into a default branch that does nothing and shows no message.
		/// </summary>
		public static void SetValueDateShort(lornerex.Libs.Report.bbReport rep, object o, string item)
		{
			switch (o.GetType().Name)
			{
				case string n when n == a.bm.췟춼():
					if ((o as bbKONTROLARIDICI).Params.GetDateTime(item) == System.DateTime.MinValue)
						rep.SetValue(item, a.bm.췥(), string.Empty);
					else
						rep.SetValue(item, a.bm.췥(),
							(o as bbKONTROLARIDICI).Params.GetDateTime(item).ToShortDateString());
					break;
				case string n when n == a.bm.췟춥():
					if ((o as bbKONTROLAVOZIDLA).Params.GetDateTime(item) == System.DateTime.MinValue)
						rep.SetValue(item, a.bm.췥(), string.Empty);
					else
						rep.SetValue(item, a.bm.췥(),
							(o as bbKONTROLAVOZIDLA).Params.GetDateTime(item).ToShortDateString());
					break;
				case string n when n == a.bm.췟출():
					if ((o as bbKONTROLAUZIVATEL).Params.GetDateTime(item) == System.DateTime.MinValue)
						rep.SetValue(item, a.bm.췥(), string.Empty);
					else
						rep.SetValue(item, a.bm.췥(),
							(o as bbKONTROLAUZIVATEL).Params.GetDateTime(item).ToShortDateString());
					break;
				case string n when n == a.bm.췟췸():
					if ((o as bbKONTROLA).Params.GetDateTime(item) == System.DateTime.MinValue)
						rep.SetValue(item, a.bm.췥(), string.Empty);
					else
						rep.SetValue(item, a.bm.췥(),
							(o as bbKONTROLA).Params.GetDateTime(item).ToShortDateString());
					break;
				case string n when n == a.bm.췟췿():
					// In this branch the MinValue test is inverted. A stored date is shown as is,
					// and an unset one is replaced by DateTime.Today, so this element is never
					// left blank.
					if (REPParams.GetDateTime(item) != System.DateTime.MinValue)
						rep.SetValue(item, a.bm.췥(),
							REPParams.GetDateTime(item).ToShortDateString());
					else
						rep.SetValue(item, a.bm.췥(),
							System.DateTime.Today.ToShortDateString());
					break;


				default:
					break;
			}


		}

		/// <summary>
		/// Reads the date under param but writes it to the report element named item, so the stored
		/// key and the report name can differ. There is no a.bm.췟췿() branch, so that type falls
		/// into the silent default and nothing is written.
		/// </summary>
		public static void SetValueDateShort(lornerex.Libs.Report.bbReport rep, object o, string param, string item)
		{
			switch (o.GetType().Name)
			{
				case string n when n == a.bm.췟춼():
					if ((o as bbKONTROLARIDICI).Params.GetDateTime(param) == System.DateTime.MinValue)
						rep.SetValue(item, a.bm.췥(), string.Empty);
					else
						rep.SetValue(item, a.bm.췥(),
							(o as bbKONTROLARIDICI).Params.GetDateTime(param).ToShortDateString());
					break;
				case string n when n == a.bm.췟춥():
					if ((o as bbKONTROLAVOZIDLA).Params.GetDateTime(param) == System.DateTime.MinValue)
						rep.SetValue(item, a.bm.췥(), string.Empty);
					else
						rep.SetValue(item, a.bm.췥(),
							(o as bbKONTROLAVOZIDLA).Params.GetDateTime(param).ToShortDateString());
					break;
				case string n when n == a.bm.췟출():
					if ((o as bbKONTROLAUZIVATEL).Params.GetDateTime(param) == System.DateTime.MinValue)
						rep.SetValue(item, a.bm.췥(), string.Empty);
					else
						rep.SetValue(item, a.bm.췥(),
							(o as bbKONTROLAUZIVATEL).Params.GetDateTime(param).ToShortDateString());
					break;
				case string n when n == a.bm.췟췸():
					if ((o as bbKONTROLA).Params.GetDateTime(param) == System.DateTime.MinValue)
						rep.SetValue(item, a.bm.췥(), string.Empty);
					else
						rep.SetValue(item, a.bm.췥(),
							(o as bbKONTROLA).Params.GetDateTime(param).ToShortDateString());
					break;

				default:
					break;
			}


		}
	}
}
