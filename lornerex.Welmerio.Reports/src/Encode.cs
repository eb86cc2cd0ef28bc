/*
 * Turns a byte array in one of several single-byte encodings into a .NET string by looking up each
 * byte in a per-encoding table. Every public method has the same shape: it walks the array once,
 * passes each byte to its own private switch helper, and appends the returned code point to a
 * StringBuilder. A helper returns the byte value itself for any byte it has no case for, so only
 * the listed bytes change. The class holds no fields, so the methods share no state and can be
 * called in any order on one instance.
 */
using System.Text;

namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// Encoding for the following code pages:
    ///
    /// IANA-code   Code page
    /// ISO-8859-2  Eastern-European characters
    /// ISO-8859-3  Esperanto characters
    /// ISO-8859-4  Baltic characters
    /// ISO-8859-5  Character set with Cyrillic alphabets
    /// ISO-8859-7  Greek
    /// ISO-8859-9  Latin-5
    /// ISO-8859-13 Baltic Latin
    /// ISO-8859-15 Latin-9
    /// KOI8-R      Russian
    /// KOI8-U      Ukrainian
    /// </summary>
    public class Encode
    {
        /// <summary>
        /// Decodes through the rn table and gives exactly one char per input byte. Every value rn
        /// can return is below 65536 and outside the surrogate range, so each lookup becomes a
        /// single char. For example, the bytes {65, 169} give code points 65 and 352, a two-char
        /// string. An empty array gives an empty string, and a null array throws as soon as foreach
        /// reads it.
        /// </summary>
        public string Encode_from_8859_2(byte[] arr)
        {
            // One builder collects all the chars, so no intermediate string is made per byte. Its
            // final length equals the array length.
            StringBuilder b = new StringBuilder();
            // The loop variable is a byte, so every value handed to rn lies in 0 to 255. It widens
            // to int implicitly at the call.
            foreach (byte unicode in arr)
            {
                // ConvertFromUtf32 throws for values above 0x10FFFF or inside the surrogate range.
                // No table in this class returns such a value, so this call does not throw for any
                // byte.
                b.Append(char.ConvertFromUtf32(rn(unicode)));
            }

            return b.ToString();
        }
        /// <summary>
        /// Maps one byte value to a code point for Encode_from_8859_2. Only selected bytes from 161
        /// to 255 have a case. Every other value, including all of 0 to 160, falls to default and
        /// comes back unchanged. For example, 169 returns 352, while 168 has no case and returns
        /// 168.
        /// </summary>
        private int rn(int unicode)
        {
            // C# requires distinct constant case labels, so each byte value has at most one
            // mapping in this switch. The order of the cases does not affect the result.
            switch (unicode)
            {
                case 161: return 260;
                case 162: return 728;
                case 163: return 321;
                case 165: return 317;
                case 166: return 346;
                case 169: return 352;
                case 170: return 350;
                case 171: return 356;
                case 172: return 377;
                case 174: return 381;
                case 175: return 379;
                case 177: return 261;
                case 178: return 731;
                case 179: return 322;
                case 181: return 318;
                case 182: return 347;
                case 183: return 711;
                case 185: return 353;
                case 186: return 351;
                case 187: return 357;
                case 188: return 378;
                case 189: return 733;
                case 190: return 382;
                case 191: return 380;
                case 192: return 340;
                case 195: return 258;
                case 197: return 313;
                case 198: return 262;
                case 200: return 268;
                case 202: return 280;
                case 204: return 282;
                case 207: return 270;
                case 208: return 272;
                case 209: return 323;
                case 210: return 327;
                case 213: return 336;
                case 216: return 344;
                case 217: return 366;
                case 219: return 368;
                case 222: return 354;
                case 224: return 341;
                case 227: return 259;
                case 229: return 314;
                case 230: return 263;
                case 232: return 269;
                case 234: return 281;
                case 236: return 283;
                case 239: return 271;
                case 240: return 273;
                case 241: return 324;
                case 242: return 328;
                case 245: return 337;
                case 248: return 345;
                case 249: return 367;
                case 251: return 369;
                case 254: return 355;
                case 255: return 729;
                // The identity fallback lets the low bytes keep their numbers. Byte 65 returns 65,
                // so plain ASCII text comes out as the same characters.
                default: return unicode;
            }
        }

        /// <summary>
        /// Same loop as Encode_from_8859_2 but through rn3, so output length again equals input
        /// length. Only the table differs.
        /// </summary>
        public string Encode_from_8859_3(byte[] arr)
        {
            StringBuilder b = new StringBuilder();
            foreach (byte unicode in arr)
            {
                b.Append(char.ConvertFromUtf32(rn3(unicode)));
            }

            return b.ToString();
        }
        /// <summary>
        /// Lookup table for Encode_from_8859_3. Only bytes with a case change: 171 returns 286 and
        /// 172 returns 308, while 173 has no case and returns 173. Cases 162, 170, 175, 186, 191
        /// and 255 return the same code points as the same bytes do in rn. Each helper is a
        /// separate switch, so editing one never affects another.
        /// </summary>
        private int rn3(int unicode)
        {
            switch (unicode)
            {
                case 161: return 294;
                case 162: return 728;
                case 166: return 292;
                case 169: return 304;
                case 170: return 350;
                case 171: return 286;
                case 172: return 308;
                case 175: return 379;
                case 177: return 295;
                case 182: return 293;
                case 185: return 305;
                case 186: return 351;
                case 187: return 287;
                case 188: return 309;
                case 191: return 380;
                case 197: return 266;
                case 198: return 264;
                case 213: return 288;
                case 216: return 284;
                case 221: return 364;
                case 222: return 348;
                case 229: return 267;
                case 230: return 265;
                case 245: return 289;
                case 248: return 285;
                case 253: return 365;
                case 254: return 349;
                // Byte 255 maps to 729 here, in rn and in rn4 alike.
                case 255: return 729;
                default: return unicode;
            }
        }

        /// <summary>
        /// Same loop as the other decoders, using rn4. Each byte yields one char.
        /// </summary>
        public string Encode_from_8859_4(byte[] arr)
        {
            StringBuilder b = new StringBuilder();
            foreach (byte unicode in arr)
            {
                b.Append(char.ConvertFromUtf32(rn4(unicode)));
            }

            return b.ToString();
        }
        /// <summary>
        /// Lookup table for Encode_from_8859_4. As in rn, 161 returns 260 and 177 returns 261, but
        /// many other bytes differ between the two tables. For example, 162 returns 312 here
        /// against 728 in rn, and 192 returns 256 here against 340 in rn. Bytes with no case, such
        /// as 164 or 193, come back unchanged.
        /// </summary>
        private int rn4(int unicode)
        {
            switch (unicode)
            {
                case 161: return 260;
                case 162: return 312;
                case 163: return 342;
                case 165: return 296;
                case 166: return 315;
                case 169: return 352;
                case 170: return 274;
                case 171: return 290;
                case 172: return 358;
                case 174: return 381;
                case 177: return 261;
                case 178: return 731;
                case 179: return 343;
                case 181: return 297;
                case 182: return 316;
                case 183: return 711;
                case 185: return 353;
                case 186: return 275;
                case 187: return 291;
                case 188: return 359;
                case 189: return 330;
                case 190: return 382;
                case 191: return 331;
                case 192: return 256;
                case 199: return 302;
                case 200: return 268;
                case 202: return 280;
                case 204: return 278;
                case 207: return 298;
                case 208: return 272;
                case 209: return 325;
                case 210: return 332;
                case 211: return 310;
                case 217: return 370;
                case 221: return 360;
                case 222: return 362;
                case 224: return 257;
                case 231: return 303;
                case 232: return 269;
                case 234: return 281;
                case 236: return 279;
                case 239: return 299;
                case 240: return 273;
                case 241: return 326;
                case 242: return 333;
                case 243: return 311;
                case 249: return 371;
                case 253: return 361;
                case 254: return 363;
                case 255: return 729;
                // Unlisted bytes, including all of 0 to 160, return as is.
                default: return unicode;
            }
        }

        /// <summary>
        /// Same loop shape, using rn5. Every byte yields one char, and bytes up to 160 keep their
        /// own value.
        /// </summary>
        public string Encode_from_8859_5(byte[] arr)
        {
            StringBuilder b = new StringBuilder();
            foreach (byte unicode in arr)
            {
                b.Append(char.ConvertFromUtf32(rn5(unicode)));
            }

            return b.ToString();
        }
        /// <summary>
        /// Lookup table for Encode_from_8859_5. It has a case for every byte from 161 to 255. Most
        /// cases follow code point = byte + 864: 161 gives 1025, 176 gives 1040 and 239 gives 1103.
        /// Bytes 160 and below have no case and return unchanged.
        /// </summary>
        private int rn5(int unicode)
        {
            switch (unicode)
            {
                case 161: return 1025;
                case 162: return 1026;
                case 163: return 1027;
                case 164: return 1028;
                case 165: return 1029;
                case 166: return 1030;
                case 167: return 1031;
                case 168: return 1032;
                case 169: return 1033;
                case 170: return 1034;
                case 171: return 1035;
                case 172: return 1036;
                case 173: return 1037;
                case 174: return 1038;
                // From 241 on, the +864 rule resumes: 241 + 864 = 1105.
                case 175: return 1039;
                case 176: return 1040;
                case 177: return 1041;
                case 178: return 1042;
                case 179: return 1043;
                case 180: return 1044;
                case 181: return 1045;
                case 182: return 1046;
                case 183: return 1047;
                case 184: return 1048;
                case 185: return 1049;
                case 186: return 1050;
                case 187: return 1051;
                case 188: return 1052;
                case 189: return 1053;
                case 190: return 1054;
                case 191: return 1055;
                case 192: return 1056;
                case 193: return 1057;
                case 194: return 1058;
                case 195: return 1059;
                case 196: return 1060;
                case 197: return 1061;
                case 198: return 1062;
                case 199: return 1063;
                case 200: return 1064;
                case 201: return 1065;
                case 202: return 1066;
                case 203: return 1067;
                case 204: return 1068;
                case 205: return 1069;
                case 206: return 1070;
                case 207: return 1071;
                case 208: return 1072;
                case 209: return 1073;
                case 210: return 1074;
                case 211: return 1075;
                case 212: return 1076;
                case 213: return 1077;
                case 214: return 1078;
                case 215: return 1079;
                case 216: return 1080;
                case 217: return 1081;
                case 218: return 1082;
                case 219: return 1083;
                case 220: return 1084;
                case 221: return 1085;
                case 222: return 1086;
                case 223: return 1087;
                case 224: return 1088;
                case 225: return 1089;
                case 226: return 1090;
                case 227: return 1091;
                case 228: return 1092;
                case 229: return 1093;
                case 230: return 1094;
                case 231: return 1095;
                case 232: return 1096;
                case 233: return 1097;
                case 234: return 1098;
                case 235: return 1099;
                case 236: return 1100;
                case 237: return 1101;
                case 238: return 1102;
                case 239: return 1103;
                // Byte 240 breaks the +864 rule: it returns 8470 rather than 1104.
                case 240: return 8470;
                case 241: return 1105;
                case 242: return 1106;
                case 243: return 1107;
                case 244: return 1108;
                case 245: return 1109;
                case 246: return 1110;
                case 247: return 1111;
                case 248: return 1112;
                case 249: return 1113;
                case 250: return 1114;
                case 251: return 1115;
                case 252: return 1116;
                // Byte 253 also breaks the rule: it returns 167, a value below 256, rather than
                // 1117.
                case 253: return 167;
                case 254: return 1118;
                case 255: return 1119;
                default: return unicode;
            }
        }

        /// <summary>
        /// Same loop shape, using rn7. Output length equals input length.
        /// </summary>
        public string Encode_from_8859_7(byte[] arr)
        {
            StringBuilder b = new StringBuilder();
            foreach (byte unicode in arr)
            {
                b.Append(char.ConvertFromUtf32(rn7(unicode)));
            }

            return b.ToString();
        }
        /// <summary>
        /// Lookup table for Encode_from_8859_7. From 180 to 254 the cases return byte + 720: 180
        /// gives 900, 193 gives 913 and 254 gives 974. Below 180 only 161, 162 and 175 have cases.
        /// Any byte without a case, including 255, is returned unchanged.
        /// </summary>
        private int rn7(int unicode)
        {
            switch (unicode)
            {
                // These two run in the reverse order of their bytes: 161 gives 701 and 162 gives
                // 700, unlike the ascending run that starts at 180.
                case 161: return 701;
                case 162: return 700;
                // Byte 175 is the only case here whose result is above 1000.
                case 175: return 8213;
                case 180: return 900;
                case 181: return 901;
                case 182: return 902;
                case 184: return 904;
                case 185: return 905;
                case 186: return 906;
                case 188: return 908;
                case 190: return 910;
                case 191: return 911;
                case 192: return 912;
                case 193: return 913;
                case 194: return 914;
                case 195: return 915;
                case 196: return 916;
                case 197: return 917;
                case 198: return 918;
                case 199: return 919;
                case 200: return 920;
                case 201: return 921;
                case 202: return 922;
                case 203: return 923;
                case 204: return 924;
                case 205: return 925;
                case 206: return 926;
                case 207: return 927;
                case 208: return 928;
                case 209: return 929;
                case 211: return 931;
                case 212: return 932;
                case 213: return 933;
                case 214: return 934;
                case 215: return 935;
                case 216: return 936;
                case 217: return 937;
                case 218: return 938;
                case 219: return 939;
                case 220: return 940;
                case 221: return 941;
                case 222: return 942;
                case 223: return 943;
                case 224: return 944;
                case 225: return 945;
                case 226: return 946;
                case 227: return 947;
                case 228: return 948;
                case 229: return 949;
                case 230: return 950;
                case 231: return 951;
                case 232: return 952;
                case 233: return 953;
                case 234: return 954;
                case 235: return 955;
                case 236: return 956;
                case 237: return 957;
                case 238: return 958;
                case 239: return 959;
                case 240: return 960;
                case 241: return 961;
                case 242: return 962;
                case 243: return 963;
                case 244: return 964;
                case 245: return 965;
                case 246: return 966;
                case 247: return 967;
                case 248: return 968;
                case 249: return 969;
                case 250: return 970;
                case 251: return 971;
                case 252: return 972;
                case 253: return 973;
                case 254: return 974;
                default: return unicode;
            }
        }

        /// <summary>
        /// Same loop shape, using rn9.
        /// </summary>
        public string Encode_from_8859_9(byte[] arr)
        {
            StringBuilder b = new StringBuilder();
            foreach (byte unicode in arr)
            {
                b.Append(char.ConvertFromUtf32(rn9(unicode)));
            }

            return b.ToString();
        }
        /// <summary>
        /// Lookup table for Encode_from_8859_9. It has just six cases: 208, 221, 222, 240, 253 and
        /// 254. Every other byte passes through with its own value, so this decoder changes only
        /// those six. For example, 240 returns 287, while 241 returns 241.
        /// </summary>
        private int rn9(int unicode)
        {
            switch (unicode)
            {
                case 208: return 286;
                case 221: return 304;
                case 222: return 350;
                case 240: return 287;
                case 253: return 305;
                case 254: return 351;
                default: return unicode;
            }
        }

        /// <summary>
        /// Same loop shape, using rn13.
        /// </summary>
        public string Encode_from_8859_13(byte[] arr)
        {
            StringBuilder b = new StringBuilder();
            foreach (byte unicode in arr)
            {
                b.Append(char.ConvertFromUtf32(rn13(unicode)));
            }

            return b.ToString();
        }
        /// <summary>
        /// Lookup table for Encode_from_8859_13. Some cases map a byte to a different value that is
        /// still below 256: 168 returns 216 and 175 returns 198. In this table, a result below 256
        /// does not mean the byte went through unchanged. Bytes without a case, such as 160 or 196,
        /// do return themselves.
        /// </summary>
        private int rn13(int unicode)
        {
            switch (unicode)
            {
                // Four cases return values above 8000: 161 gives 8221, 165 gives 8222, 180 gives
                // 8220 and 255 gives 8217.
                case 161: return 8221;
                case 165: return 8222;
                case 168: return 216;
                case 170: return 342;
                case 175: return 198;
                case 180: return 8220;
                case 184: return 248;
                case 186: return 343;
                case 191: return 230;
                case 192: return 260;
                case 193: return 302;
                case 194: return 256;
                case 195: return 262;
                case 198: return 280;
                case 199: return 274;
                case 200: return 268;
                case 202: return 377;
                case 203: return 278;
                case 204: return 290;
                case 205: return 310;
                case 206: return 298;
                case 207: return 315;
                case 208: return 352;
                case 209: return 323;
                case 210: return 325;
                case 212: return 332;
                case 216: return 370;
                case 217: return 321;
                case 218: return 346;
                case 219: return 362;
                case 221: return 379;
                case 222: return 381;
                case 224: return 261;
                case 225: return 303;
                case 226: return 257;
                case 227: return 263;
                case 230: return 281;
                case 231: return 275;
                case 232: return 269;
                case 234: return 378;
                case 235: return 279;
                case 236: return 291;
                case 237: return 311;
                case 238: return 299;
                case 239: return 316;
                case 240: return 353;
                case 241: return 324;
                case 242: return 326;
                case 244: return 333;
                case 248: return 371;
                case 249: return 322;
                case 250: return 347;
                case 251: return 363;
                case 253: return 380;
                case 254: return 382;
                // The last case, 255, gives 8217; every other case from 192 on stays below 400.
                case 255: return 8217;
                default: return unicode;
            }
        }

        /// <summary>
        /// Same loop shape, using rn15.
        /// </summary>
        public string Encode_from_8859_15(byte[] arr)
        {
            StringBuilder b = new StringBuilder();
            foreach (byte unicode in arr)
            {
                b.Append(char.ConvertFromUtf32(rn15(unicode)));
            }

            return b.ToString();
        }
        /// <summary>
        /// Lookup table for Encode_from_8859_15. It has eight cases, all between 164 and 190. Every
        /// other byte is returned as is, so this table differs from the identity mapping in only
        /// eight places.
        /// </summary>
        private int rn15(int unicode)
        {
            switch (unicode)
            {
                // The only case whose result exceeds 382: 164 gives 8364.
                case 164: return 8364;
                case 166: return 352;
                case 168: return 353;
                case 180: return 381;
                case 184: return 382;
                case 188: return 338;
                case 189: return 339;
                case 190: return 376;
                default: return unicode;
            }
        }

        /// <summary>
        /// Same loop shape, using rn2.
        /// </summary>
        public string Encode_from_KOI8_R(byte[] arr)
        {
            StringBuilder b = new StringBuilder();
            foreach (byte unicode in arr)
            {
                b.Append(char.ConvertFromUtf32(rn2(unicode)));
            }

            return b.ToString();
        }
        /// <summary>
        /// Lookup table for Encode_from_KOI8_R. Unlike the 8859 tables, it has cases below 161: 156
        /// to 159. Every byte from 192 to 255 has a case, and bytes with no case, such as 128 or
        /// 200 - no, such as 128 or 160, are returned unchanged.
        /// </summary>
        private int rn2(int unicode)
        {
            switch (unicode)
            {
                // These four map to values below 256: 156 gives 176, 157 gives 178, 158 gives 183
                // and 159 gives 247.
                case 156: return 176;
                case 157: return 178;
                case 158: return 183;
                case 159: return 247;
                // Between 160 and 191 only 163, 179 and 191 have cases: 163 gives 1105, 179 gives
                // 1025 and 191 gives 169.
                case 163: return 1105;
                case 179: return 1025;
                case 191: return 169;
                // Bytes 192 to 223 return values from 1072 to 1103, and bytes 224 to 255 return
                // values from 1040 to 1071. These results are not in byte order, since 192 gives
                // 1102 and 193 gives 1072. Each byte b in the first block returns exactly 32 more
                // than byte b + 32: 193 gives 1072 and 225 gives 1040, and 209 gives 1103 and 241
                // gives 1071.
                case 192: return 1102;
                case 193: return 1072;
                case 194: return 1073;
                case 195: return 1094;
                case 196: return 1076;
                case 197: return 1077;
                case 198: return 1092;
                case 199: return 1075;
                case 200: return 1093;
                case 201: return 1080;
                case 202: return 1081;
                case 203: return 1082;
                case 204: return 1083;
                case 205: return 1084;
                case 206: return 1085;
                case 207: return 1086;
                case 208: return 1087;
                case 209: return 1103;
                case 210: return 1088;
                case 211: return 1089;
                case 212: return 1090;
                case 213: return 1091;
                case 214: return 1078;
                case 215: return 1074;
                case 216: return 1100;
                case 217: return 1099;
                case 218: return 1079;
                case 219: return 1096;
                case 220: return 1101;
                case 221: return 1097;
                case 222: return 1095;
                case 223: return 1098;
                case 224: return 1070;
                case 225: return 1040;
                case 226: return 1041;
                case 227: return 1062;
                case 228: return 1044;
                case 229: return 1045;
                case 230: return 1060;
                case 231: return 1043;
                case 232: return 1061;
                case 233: return 1048;
                case 234: return 1049;
                case 235: return 1050;
                case 236: return 1051;
                case 237: return 1052;
                case 238: return 1053;
                case 239: return 1054;
                case 240: return 1055;
                case 241: return 1071;
                case 242: return 1056;
                case 243: return 1057;
                case 244: return 1058;
                case 245: return 1059;
                case 246: return 1046;
                case 247: return 1042;
                case 248: return 1068;
                case 249: return 1067;
                case 250: return 1047;
                case 251: return 1064;
                case 252: return 1069;
                case 253: return 1065;
                case 254: return 1063;
                case 255: return 1066;
                default: return unicode;
            }
        }

        /// <summary>
        /// Same loop shape, using rnu.
        /// </summary>
        public string Encode_from_KOI8_U(byte[] arr)
        {
            StringBuilder b = new StringBuilder();
            foreach (byte unicode in arr)
            {
                b.Append(char.ConvertFromUtf32(rnu(unicode)));
            }

            return b.ToString();
        }
        /// <summary>
        /// Lookup table for Encode_from_KOI8_U. It repeats every case of rn2 with the same results
        /// and adds eight more: 164, 166, 167, 173, 180, 182, 183 and 189. For any other byte, both
        /// decoders produce the same string. The two switches are independent copies, so a change
        /// made in one has to be repeated in the other to keep them aligned.
        /// </summary>
        private int rnu(int unicode)
        {
            switch (unicode)
            {
                case 156: return 176;
                case 157: return 178;
                case 158: return 183;
                case 159: return 247;
                case 163: return 1105;
                // The added cases give 164 → 1108, 166 → 1110, 167 → 1111, 180 → 1028, 182 → 1030
                // and 183 → 1031. Each byte from 180 returns 80 less than the byte 16 below it.
                case 164: return 1108;
                case 166: return 1110;
                case 167: return 1111;
                // The remaining pair, 173 and 189, return 1169 and 1168, one apart.
                case 173: return 1169;
                case 179: return 1025;
                case 180: return 1028;
                case 182: return 1030;
                case 183: return 1031;
                case 189: return 1168;
                case 191: return 169;
                case 192: return 1102;
                case 193: return 1072;
                case 194: return 1073;
                case 195: return 1094;
                case 196: return 1076;
                case 197: return 1077;
                case 198: return 1092;
                case 199: return 1075;
                case 200: return 1093;
                case 201: return 1080;
                case 202: return 1081;
                case 203: return 1082;
                case 204: return 1083;
                case 205: return 1084;
                case 206: return 1085;
                case 207: return 1086;
                case 208: return 1087;
                case 209: return 1103;
                case 210: return 1088;
                case 211: return 1089;
                case 212: return 1090;
                case 213: return 1091;
                case 214: return 1078;
                case 215: return 1074;
                case 216: return 1100;
                case 217: return 1099;
                case 218: return 1079;
                case 219: return 1096;
                case 220: return 1101;
                case 221: return 1097;
                case 222: return 1095;
                case 223: return 1098;
                case 224: return 1070;
                case 225: return 1040;
                case 226: return 1041;
                case 227: return 1062;
                case 228: return 1044;
                case 229: return 1045;
                case 230: return 1060;
                case 231: return 1043;
                case 232: return 1061;
                case 233: return 1048;
                case 234: return 1049;
                case 235: return 1050;
                case 236: return 1051;
                case 237: return 1052;
                case 238: return 1053;
                case 239: return 1054;
                case 240: return 1055;
                case 241: return 1071;
                case 242: return 1056;
                case 243: return 1057;
                case 244: return 1058;
                case 245: return 1059;
                case 246: return 1046;
                case 247: return 1042;
                case 248: return 1068;
                case 249: return 1067;
                case 250: return 1047;
                case 251: return 1064;
                case 252: return 1069;
                case 253: return 1065;
                case 254: return 1063;
                case 255: return 1066;
                // As in every helper, an unlisted byte such as 128 returns itself.
                default: return unicode;
            }
        }
    }
}
