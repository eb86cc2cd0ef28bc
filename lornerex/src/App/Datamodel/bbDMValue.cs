/*
 * Describes one value in the data model. It holds settings, reads and writes the value on a data
 * object, prepares and validates strings and dates, and converts dates to and from text. User
 * settings live in _user. Each change builds a new effective node, _todirect, by adding the
 * connection's context and then _user, and then raises OnDMValueChanged. The properties without
 * the User prefix all read _todirect. Setting DMAddress makes a connection through the owning
 * model, and GetValue and SetValue work only when that connection accepts the data object.
 */
namespace lornerex.App.Datamodel
{
    public class bbDMValue
    {
        #region constructor

        /// <summary>
        /// The owning model is kept so that DMAddress can create connections through it.
        /// </summary>
        internal bbDMValue(bbDatamodel model)
        {
            @this = model;
        }

        #endregion constructor

        #region events

        public delegate void DMValueChangedDelegate(bbDMValue value);

        /// <summary>
        /// Raised after _todirect has been rebuilt, on each real change to a user setting or to the
        /// address.
        /// </summary>
        public event DMValueChangedDelegate OnDMValueChanged;

        #endregion events

        #region definitions

        // user
        private XML.XNode _user = new XML.XNode();

        //todirect
        private XML.XNode _todirect = new XML.XNode();

        #endregion definitions

        #region public

        #region user

        public string UserCaption
        {
            get => _user.Caption.Value;
            set
            {
                // An unchanged value returns early, so nothing is rebuilt and no event fires; null
                // deletes the stored caption rather than storing null.
                if (_user.Caption.HasValue && _user.Caption.Value == value) return;
                // Setting null when no caption is stored does nothing.
                if (!_user.Caption.HasValue && value == null) return;
                if (value == null) _user.Caption.Delete();
                else _user.Caption.Set(value);
                XMLChanged();
            }
        }

        public string UserMeasureText
        {
            get => _user.Measure.Value;
            set
            {
                if (_user.Measure.HasValue && _user.Measure.Value == value) return;
                if (!_user.Measure.HasValue && value == null) return;
                if (value == null) _user.Measure.Delete();
                else _user.Measure.Set(value);
                XMLChanged();
            }
        }

        public int UserMaxStringLength
        {
            get => _user.StringMaxStringLength.Value;
            set
            {
                // Unlike the string setters, this has no delete path: every int, including zero,
                // is stored.
                if (_user.StringMaxStringLength.HasValue && _user.StringMaxStringLength.Value == value) return;
                _user.StringMaxStringLength.Set(value);
                XMLChanged();
            }
        }

        /// <summary>
        /// Reads the user node only; nothing in this class sets it.
        /// </summary>
        public bool UserEnableNull => _user.EnableNull.Value;

        public string UserValueFormat
        {
            get => _user.DefaultValueFormat.Value;
            set
            {
                if (_user.DefaultValueFormat.HasValue && _user.DefaultValueFormat.Value == value) return;
                // A null format goes through Set here and is not deleted as in UserCaption.
                _user.DefaultValueFormat.Set(value);
                XMLChanged();
            }
        }

        #endregion user

        #region todirect

        /// <summary>
        /// The effective properties read the node that XMLChanged builds; before the first change
        /// it is a new, empty node.
        /// </summary>
        public string Caption => _todirect.Caption.Value;

        public string MeasureText => _todirect.Measure.Value;

        public int MaxStringLength => _todirect.StringMaxStringLength.Value;

        public bool EnableNull => _todirect.EnableNull.Value;

        public DateTime DateTimeMinValue => _todirect.DateTimeMinValue.Value;

        public DateTime DateTimeMaxValue => _todirect.DateTimeMaxValue.Value;

        public DateTime DateTimeNullValue => _todirect.DateTimeNullValue.Value;

        public bbDMTrimMode StringTrimMode => _todirect.StringTrimMode.Value;

        public bbDMCaseMode StringCaseMode => _todirect.StringCaseMode.Value;

        public bool StringEmptyToNull => _todirect.StringEmptyToNull.Value;

        public bool StringFistUpperTrimStart => _todirect.StringFistUpperTrimStart.Value;

        public string ValueFormat => _todirect.DefaultValueFormat.Value;

        public string ReferenceActionID => _todirect.ReferenceActionID.Value;

        public string ReferenceDescriptionAddress => _todirect.ReferenceDescriptionAddress.Value;

        public bbDMReferenceDescriptionAttribute ReferenceDescriptionAttribute => _todirect.ReferenceDescriptionAttribute.Value;

        public bbDMComboValuesAttribute ComboValuesAttribute => _todirect.ComboValuesAttribute.Value;

        #endregion todirect

        /// <summary>
        /// Returns false with value null when there is no connection or it does not connect to
        /// dataObject. The bool tells that case apart from a connected value that is itself null.
        /// </summary>
        public bool GetValue(object dataObject, out object value)
        {
            if (DMConnection != null && DMConnection.Connect(dataObject))
            {
                value = DMConnection.GetValue(dataObject);
                return true;
            }
            value = null;
            return false;
        }

        /// <summary>
        /// Writes only when the connection accepts dataObject; false means nothing was written.
        /// </summary>
        public bool SetValue(object dataObject, object value)
        {
            if (DMConnection != null && DMConnection.Connect(dataObject))
            {
                DMConnection.SetValue(dataObject, value);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Steps run in a fixed order: trim, then case, then empty-to-null, then first-upper. For
        /// example, with trim startend and upper case, "  ab " becomes "AB".
        /// </summary>
        public string PrepareString(string oldstring)
        {
            if (oldstring == null) return null;
            if (StringTrimMode == bbDMTrimMode.startend) oldstring = oldstring.Trim();
            if (StringTrimMode == bbDMTrimMode.start) oldstring = oldstring.TrimStart();
            if (StringTrimMode == bbDMTrimMode.end) oldstring = oldstring.TrimEnd();
            if (StringTrimMode == bbDMTrimMode.anywhere) oldstring = bbString.TrimAnywhere(oldstring);

            if (StringCaseMode == bbDMCaseMode.lower) oldstring = oldstring.ToLower();
            if (StringCaseMode == bbDMCaseMode.upper) oldstring = oldstring.ToUpper();

            if (StringEmptyToNull && oldstring == d.dp.stringEmpty) oldstring = null;
            // Runs after the empty-to-null step, so it may be passed null.
            if (StringFistUpperTrimStart) oldstring = bbString.FirstUpperOnlyTrimStart(oldstring);
            return oldstring;
        }

        public void ValidateString(string str, bbDMValidationResult result)
        {
            if (str == null)
            {
                // Only null is checked, and it adds an error only when nulls are not enabled.
                if (!EnableNull) result.AddError(d.dp.stringIsEmptyNull);
            }
        }

        public void ValidateDateTime(DateTime value, bbDMValidationResult result)
        {
            // When nulls are enabled, the null sentinel counts as valid even if it lies outside
            // the min/max range.
            if (EnableNull && value == DateTimeNullValue) return;
            if (value < DateTimeMinValue)
            {
                result.AddError(d.dp.valueTooEarly);
                // An out-of-range value is replaced by the sentinel, so a value below the minimum
                // with nulls disabled also gets the cannot-be-null error at the end.
                value = DateTimeNullValue;
            }

            if (value > DateTimeMaxValue)
            {
                result.AddError(d.dp.valueTooLater);
                value = DateTimeNullValue;
            }

            if (!EnableNull && value == DateTimeNullValue)
            {
                result.AddError(d.dp.valueStringCantBeNull);
                return;
            }
        }

        public string ValueToString(object val)
        {
            // Null becomes the shared empty text; a DateTime goes through the configured format,
            // and any other value goes through ToString.
            if (val == null) return d.dp.stringEmpty;
            if (val is DateTime) return DateTimeToString((DateTime)val);
            return val.ToString();
        }

        public string DateTimeToString(DateTime dt)
        {
            string format = this.ValueFormat;
            // With nulls enabled the sentinel date shows as the empty text, matching how
            // ValidateDateTime accepts it.
            if (EnableNull && dt == _todirect.DateTimeNullValue.Value) return d.dp.stringEmpty;
            // Without a format, the current culture's default pattern is used; otherwise the
            // custom format is used under the current culture.
            if (format == null) return dt.ToString(System.Globalization.CultureInfo.CurrentCulture);
            else return dt.ToString(format, System.Globalization.CultureInfo.CurrentCulture);
        }

        public DateTime StringToDateTime(string str)
        {
            string format = ValueFormat;
            // Parse throws on text it cannot read, and ParseExact throws when the text does not
            // match the format exactly; nothing here catches either.
            if (format == null) return DateTime.Parse(str, System.Globalization.CultureInfo.CurrentCulture);
            return DateTime.ParseExact(str, format, System.Globalization.CultureInfo.CurrentCulture);
        }

        public string DMAddress
        {
            get => _DMAddress;
            set
            {
                // The same address returns early: no reconnect and no event.
                if (_DMAddress == value) return;
                _DMAddress = value;
                // Null clears the connection, so GetValue and SetValue then return false. Any
                // other address gets a new connection from the owning model, and this happens
                // before XMLChanged because the rebuild reads the connection's context.
                if (value == null) DMConnection = null;
                else DMConnection = @this.CreateConnection(_DMAddress);
                XMLChanged();
            }
        }

        #endregion public

        #region private fields

        private bbDatamodel @this;
        private bbDMConnection DMConnection;
        private string _DMAddress;

        #endregion private fields

        #region private methods

        /// <summary>
        /// Builds a new node each time so that settings deleted from _user, or dropped with an old
        /// connection, do not remain.
        /// </summary>
        private void XMLChanged()
        {
            _todirect = new XML.XNode();
            if (DMConnection != null) _todirect.AddValue(DMConnection.UserContext());
            _todirect.AddValue(_user);
            if (OnDMValueChanged != null) OnDMValueChanged(this);
        }

        #endregion private methods
    }
}
