/*
 * Base for login rows: an email kept unique by an index, a password hash and an optional cookie
 * GUID. RegisterLogin and Login look the user up by lower-cased email and go through HashOf, which
 * derives a salted PBKDF2 value. Login re-derives that value with the salt held in PASSWORD_HASH
 * and compares the strings. Generic methods let derived login classes load and create their own
 * type.
 */
using lornerex.App;
using lornerex.Core.Crypto;
using System;
using System.Dynamic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace lornerex.DBII
{
	[bbDBIndex("UQ_SYS_LOGIN_EMAIL", bbDBIndexType.uniqueIndex, "EMAIL")]
	public class bbSYS_LOGIN_BASE : bbTABLE_BASE
	{
		private long _ID;
		private string _LEMAIL = "";
		private string _PASSWORD_HASH = "";
		private string _COOKIE_GUID = "";

		public override string ToString()
		{
			if (_LEMAIL == null) return "";
			return _LEMAIL;
		}

		// login
		[bbDBFieldIdentity()]
		public long ID
		{
			get { return _ID; }
			set { _ID = value; }
		}
		[bbDBFieldValue(64, bbDBStringType.STRING, false), bbDBStringFormat(bbDBStringFormatAttribute.enTrimMode.startend, bbDBStringFormatAttribute.enCase.lowercase, true, false)]
		public string EMAIL
		{
			get { return _LEMAIL; }
			set { _LEMAIL = value; }
		}
		[bbDBFieldValue(32, bbDBStringType.STRING, false)]
		public string PASSWORD_HASH
		{
			get { return _PASSWORD_HASH; }
			set { _PASSWORD_HASH = value; }
		}

		[bbDBFieldValue(40, bbDBStringType.STRING_ASCII, true)]
		public string COOKIE_GUID
		{
			get { return _COOKIE_GUID; }
			set { _COOKIE_GUID = value; }
		}

        public static T[] Load<T>(bbDBCommander cmd) where T : bbSYS_LOGIN_BASE
        {
            return cmd.Select<T>(-1);
        }
        public static T LoadByID<T>(bbDBCommander cmd, long ID) where T : bbSYS_LOGIN_BASE
		{
			return cmd.SelectFirst<T>(ID, true, true);
		}
		public static T LoadByCookieGUID<T>(bbDBCommander cmd, string guid) where T : bbSYS_LOGIN_BASE
		{
			bbDBSelectParams prms = new bbDBSelectParams(false,true);
			prms.Condition.AndEquals(lornerex.Constants.FIELD_COOKIE_GUID, guid);
			return cmd.SelectFirst<T>(prms);
		}
		/// <summary>
		/// Only lower-cases the address and does not trim it; a null email throws here.
		/// </summary>
		public static T LoadByEmail<T>(bbDBCommander cmd, string email) where T : bbSYS_LOGIN_BASE
		{
			email = email.ToLowerInvariant();

			bbDBSelectParams prms = new bbDBSelectParams(false,true);
			prms.Condition.AndEquals(lornerex.Constants.FIELD_EMAIL,email);
            return cmd.SelectFirst<T>(prms);
		}
		/// <summary>
		/// A null or blank address, or one already in use, throws. The stored email is trimmed and
		/// lower-cased, and the hash gets a fresh random salt.
		/// </summary>
		public static T RegisterLogin<T>(bbDBCommander cmd, string email, string password) where T : bbSYS_LOGIN_BASE
		{
			if (email == null) throw new Exception (lornerex.Constants.STR_EMAIL_ADDRESS_IS_EMPTY);
			email = email.ToLowerInvariant().Trim();
			if (email == lornerex.Constants.STR_EMPTY) throw new Exception (lornerex.Constants.STR_EMAIL_ADDRESS_IS_EMPTY);
			if (LoadByEmail<T>(cmd, email) != null) throw new Exception (lornerex.Constants.STR_EMAIL_ADDRESS + email + lornerex.Constants.STR_IS_ALREADY_TAKEN);

			T o = Activator.CreateInstance<T>();
			o.EMAIL = email;
            o.PASSWORD_HASH = HashOf(password, null);
            cmd.Insert(o,bbDBUpdateMode.MarkDatChange);
			return o;
		}
		/// <summary>
		/// A missing user and a wrong password throw the same message, and a null password is
		/// checked as the empty string.
		/// </summary>
		public static T Login<T>(bbDBCommander cmd, string email, string password) where T : bbSYS_LOGIN_BASE
		{
			if (email == null) throw new Exception (lornerex.Constants.STR_EMAIL_ADDRESS_IS_EMPTY);
			if (password == null)
			{
				password = lornerex.Constants.STR_EMPTY;
			}

			T entity = LoadByEmail<T>(cmd, email);
			if (entity == null) throw new Exception (lornerex.Constants.STR_INCORRECT_USERNAME_OR_PASSWORD);

            // HashOf takes its salt from the stored value, so the right password reproduces the
            // stored string exactly.
            if (entity.PASSWORD_HASH != HashOf(password, entity.PASSWORD_HASH))
            {
                throw new Exception (lornerex.Constants.STR_INCORRECT_USERNAME_OR_PASSWORD);
            }
            return entity;
        }
		public static void Delete<T>(bbDBCommander cmd, long id) where T : bbSYS_LOGIN_BASE
		{
			T user = LoadByID<T>(cmd,id);
			if (user != null)
			{
				cmd.DeleteCascade(user);
			}
		}
		/// <summary>
		/// Stores a new GUID string and updates the row before returning, so the returned value is
		/// already saved.
		/// </summary>
		public string GenerateCookieGuid(bbDBCommander cmd)
		{
			COOKIE_GUID = Guid.NewGuid().ToString();
			cmd.Update(this,true,bbDBUpdateMode.MarkDatChange);
			return COOKIE_GUID;
		}

		/// <summary>
		/// True only for a saved row (nonzero ID) whose email equals ADMIN_LEMAIL exactly, case
		/// included.
		/// </summary>
		public bool IsAdmin
		{
			get
			{
				if (ID == 0) return false;
				if (_LEMAIL != lornerex.Constants.ADMIN_LEMAIL) return false;
				return true;
			}
		}
        /// <summary>
        /// Sets only the field; the caller must update the row for the new hash to be saved.
        /// </summary>
        public void SetPasswordHash(string password)
        {
            _PASSWORD_HASH = HashOf(password, null);
        }
		/// <summary>
		/// PBKDF2-SHA256 of the password with the salt of the stored hash, or a new random salt;
		/// the base64 of salt (8 bytes) and hash (16 bytes) fills the 32 characters of PASSWORD_HASH.
		/// </summary>
		private static string HashOf(string password, string stored)
		{
			// A 32-character stored value decodes to 24 bytes, and Take(8) keeps just the salt.
			// Any other length, empty included, draws fresh salt, and since the result is always
			// 32 characters, a Login against such a row cannot match.
			byte[] salt = (stored != null && stored.Length == 32 ? Convert.FromBase64String(stored) : bbCryptoCompat.GetBytes(8)).Take(8).ToArray();
			// Each call runs 600,000 iterations, so registration and each login take noticeable
			// CPU time.
			byte[] hash = bbCryptoCompat.Pbkdf2(Encoding.UTF8.GetBytes(password), salt, 600_000, HashAlgorithmName.SHA256, 16);
			return Convert.ToBase64String(salt.Concat(hash).ToArray());
		}
    }
}
