// Hidden-string holder: only the members the code calls, each returning its own name.
namespace lornerex.IO
{
    /// <summary>
    /// Provides a fixed set of message texts as static read-only string properties. Each getter
    /// returns the identifier of its own property through nameof, so ToBool returns "ToBool". No
    /// state is held, and the properties can be read in any order.
    /// </summary>
    public static class bbPropStreamFormatterTypeStrings
    {
        /// <summary>
        /// nameof is resolved at compile time, so renaming a property also changes the text it
        /// returns to callers.
        /// </summary>
        public static string AttemptedToReadAfterTheStreamEnded => nameof(AttemptedToReadAfterTheStreamEnded);
        public static string But => nameof(But);
        public static string CannotConvert => nameof(CannotConvert);
        public static string KeysMustBeLessThan256CharactersLong => nameof(KeysMustBeLessThan256CharactersLong);
        public static string NullValuesCannotBeConvertedToBools => nameof(NullValuesCannotBeConvertedToBools);
        public static string NullValuesCannotBeConvertedToBytes => nameof(NullValuesCannotBeConvertedToBytes);
        public static string NullValuesCannotBeConvertedToDWords => nameof(NullValuesCannotBeConvertedToDWords);
        public static string NullValuesCannotBeConvertedToDateTimes => nameof(NullValuesCannotBeConvertedToDateTimes);
        public static string NullValuesCannotBeConvertedToDoubles => nameof(NullValuesCannotBeConvertedToDoubles);
        public static string NullValuesCannotBeConvertedToFloats => nameof(NullValuesCannotBeConvertedToFloats);
        public static string NullValuesCannotBeConvertedToInts => nameof(NullValuesCannotBeConvertedToInts);
        public static string NullValuesCannotBeConvertedToLongs => nameof(NullValuesCannotBeConvertedToLongs);
        public static string NullValuesCannotBeConvertedToShorts => nameof(NullValuesCannotBeConvertedToShorts);
        public static string NullValuesCannotBeConvertedToWords => nameof(NullValuesCannotBeConvertedToWords);
        public static string ReadingValue => nameof(ReadingValue);
        public static string ToBool => nameof(ToBool);
        public static string ToByte => nameof(ToByte);
        public static string ToBytes => nameof(ToBytes);
        public static string ToDWord => nameof(ToDWord);
        public static string ToDateTime => nameof(ToDateTime);
        public static string ToDouble => nameof(ToDouble);
        public static string ToFloat => nameof(ToFloat);
        public static string ToInt => nameof(ToInt);
        public static string ToLong => nameof(ToLong);
        public static string ToShort => nameof(ToShort);
        /// <summary>
        /// nameof here refers to this static property, not to object.ToString, and still yields
        /// "ToString".
        /// </summary>
        public static string ToString => nameof(ToString);
        public static string ToWord => nameof(ToWord);
        public static string UnexpectedCharacterFoundInStream => nameof(UnexpectedCharacterFoundInStream);
        public static string UnrecognizedDataType => nameof(UnrecognizedDataType);
        public static string UnrecognizedType => nameof(UnrecognizedType);
    }
}
