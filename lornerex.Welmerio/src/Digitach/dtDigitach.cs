/*
 * Models first-generation digital tachograph security data: CA references, RSA moduli and
 * exponents, certificates, signatures and G2 key identifiers, each read field by field from a
 * stream in fixed order. Signature checking runs as a chain. A public key embedded as a resource
 * decrypts the member state certificate, the key recovered from it decrypts the data certificate,
 * and that key opens the signature, whose trailing SHA-1 must equal the hash of the signed data.
 * ValbevoSignatureInfo carries a verification outcome that can be merged across several checks.
 * Every loader throws or misreads if the stream does not hold the exact layout expected.
 */
using System;
using System.Collections.Generic;
using System.IO;
using lornerex.App;

namespace lornerex.Welmerio.Digitach
	{
	public static class dtDigitachVersion
		{
		public static bbVersionText v00=new bbVersionText("0","2026.02.15");
		}
	
	/// <summary>
	/// Static display texts for tachograph labels; each bbL is built from an English text and an
	/// empty second argument.
	/// </summary>
	public static class dtDigitachClassesLNG
		{
		public static bbL codriverslot			= new bbL("CO-DRIVER SLOT","");
		public static bbL driverslot				= new bbL("DRIVER SLOT","");
		public static bbL dtacPohotovost		= new bbL("BREAK","");
		public static bbL dtacPrace					= new bbL("WORK","");
		public static bbL dtacPrestavka			= new bbL("REST BREAK","");
		public static bbL dtacRizeni				= new bbL("DRIVING","");
		public static bbL dtasKartaNevlozena= new bbL("CARD NOT INSERTED","");
		public static bbL dtasKartaVlozena	= new bbL("CARD INSERTED","");
		public static bbL dtasManualne			= new bbL("MANUALLY ENTERED","");
		public static bbL dtasNeznamy				= new bbL("UNKNOWN","");
		public static bbL dtasOsadka				= new bbL("CREW","");
		public static bbL dtasSamotnyRidic	= new bbL("SINGLE DRIVER","");
		public static bbL dtasSlotDruhyRidic= new bbL("CO-DRIVER SLOT","");
		public static bbL dtasSlotRidic			= new bbL("DRIVER SLOT","");
		public static bbL dtControlType_Displej				= new bbL("DISPLAY","");
		public static bbL dtControlType_KontrolaKalibrace	= new bbL("CALIBRATION CONTROL","");
		public static bbL dtControlType_JV					= new bbL("EXTERNAL UNIT","");
		public static bbL dtControlType_Karta				= new bbL("CARD","");
		public static bbL dtControlType_Tisk				= new bbL("PRINT","");
		public static bbL dtcsDilenskaKarta		= new bbL("WORKSHOP CARD","");
		public static bbL dtcsKartaRidice			= new bbL("DRIVER CARD","");
		public static bbL dtcsKontrolniKarta	= new bbL("CONTROL CARD","");
		public static bbL dtcsNone						= new bbL("UNKNOWN","");
		public static bbL dtcsPodnikovaKarta	= new bbL("COMPANY CARD","");
		public static bbL dtetCompanyCard			= new bbL("COMPANY CARD N.APP.V2","");
		public static bbL dtetControlCard			= new bbL("CONTROL CARD N.APP.V2","");
		public static bbL dtetDriverCard			= new bbL("DRIVER CARD N.APP.V2","");
		public static bbL dtetManufactoringCard	= new bbL("MANUFACTORING CARD N.APP.V2","");
		public static bbL dtetMotionSensor		= new bbL("MOTION SENSOR N.APP.V2","");
		public static bbL dtetGNSSFacility = new bbL("GNSS FACIILTY N.APP.V2","");
		public static bbL dtetRemoteCommunicationModule = new bbL("REMOTE COMMUNICATION MODULE N.APP.V2","");
		public static bbL dtetITSInterfaceModule = new bbL("ITS INTERFACE MODULE N.APP.V2","");
		public static bbL dtetPlaque				= new bbL("PLAQUE N.APP.V2","");
		public static bbL dtetM1N1Adapter			= new bbL("M1+N1 ADAPTER N.APP.V2","");
		public static bbL dtetEuropeanRootCA    = new bbL("EUROPEAN ROOT CA N.APP.V2","");
		public static bbL dtetMemberStateCA     = new bbL("MEMBER STATE CA N.APP.V2","");
		public static bbL dtetExternalGNSSConnection = new bbL("EXTERNAL GNSS CONNECTION N.APP.V2","");
		public static bbL dtltUndefined    = new bbL("UNDEFINED","");
		public static bbL dtltGoods        = new bbL("GOODS","");
		public static bbL dtltPassengers   = new bbL("PASSENGERS","");
		public static bbL dtetUnused                = new bbL("UNUSED N.APP.V2","");
		public static bbL dtetDriverCardSign        = new bbL("DRIVER CARD SIGN N.APP.V2","");
		public static bbL dtetWorkshopCardSign      = new bbL("WORKSHOP CARD SIGN N.APP.V2","");
		public static bbL dtetVehicleUnitSign       = new bbL("VEHICLE UNIT (VU) SIGN N.APP.V2","");
		public static bbL dtetReserved              = new bbL("RESERVED N.APP.V2","");
		public static bbL dtetVehicleUnit           = new bbL("VEHICLE UNIT (VU) N.APP.V2","");
		public static bbL dtetRFU                   = new bbL("RFU","");
		public static bbL dtetWorkshopCard          = new bbL("WORKSHOP CARD N.APP.V2","");
		public static bbL dtmiManualEntries         = new bbL("MANUAL ENTRIES","");
		public static bbL dtmiNoEnty                = new bbL("NO ENTRY (BAD CARD)","");
		public static bbL dtsnCoDriverSlot      = new bbL("CO-DRIVER SLOT","");
		public static bbL dtsnDriverSlot        = new bbL("DRIVER SLOT","");
		//NATION NUMERIC
		public static bbL NationNumeric00        = new bbL("UNKNOWN","");
		public static bbL NationNumeric01        = new bbL("A","");
		public static bbL NationNumeric02        = new bbL("AL","");
		public static bbL NationNumeric03        = new bbL("AND","");
		public static bbL NationNumeric04        = new bbL("ARM","");
		public static bbL NationNumeric05        = new bbL("ANY","");
		public static bbL NationNumeric06        = new bbL("AZ","");
		public static bbL NationNumeric07        = new bbL("B","");
		public static bbL NationNumeric08        = new bbL("BG","");
		public static bbL NationNumeric09        = new bbL("BIH","");
		public static bbL NationNumeric0A        = new bbL("BY","");
		public static bbL NationNumeric0B        = new bbL("BH","");
		public static bbL NationNumeric0C        = new bbL("C","");
		public static bbL NationNumeric0D        = new bbL("CDN","");
		public static bbL NationNumeric0E        = new bbL("CH","");
		public static bbL NationNumeric0F        = new bbL("CL","");
		public static bbL NationNumeric10        = new bbL("CY","");
		public static bbL NationNumeric11        = new bbL("CZ","");
		public static bbL NationNumeric12        = new bbL("D/DK","");
		public static bbL NationNumeric13        = new bbL("DZ","");
		public static bbL NationNumeric14        = new bbL("E","");
		public static bbL NationNumeric15        = new bbL("EAK","");
		public static bbL NationNumeric16        = new bbL("EAT","");
		public static bbL NationNumeric17        = new bbL("EAU","");
		public static bbL NationNumeric18        = new bbL("EC","");
		public static bbL NationNumeric19        = new bbL("EE","");
		public static bbL NationNumeric1A        = new bbL("ET","");
		public static bbL NationNumeric1B        = new bbL("F","");
		public static bbL NationNumeric1C        = new bbL("FIN","");
		public static bbL NationNumeric1D        = new bbL("FL","");
		public static bbL NationNumeric1E        = new bbL("FR","");
		public static bbL NationNumeric1F        = new bbL("GB/GBJ/GBJE/GBJER/GBG/GBA","");
		public static bbL NationNumeric20        = new bbL("GBZ","");
		public static bbL NationNumeric21        = new bbL("GE","");
		public static bbL NationNumeric22        = new bbL("GH","");
		public static bbL NationNumeric23        = new bbL("GR","");
		public static bbL NationNumeric24        = new bbL("H","");
		public static bbL NationNumeric25        = new bbL("I/VAT","");
		public static bbL NationNumeric26        = new bbL("IL","");
		public static bbL NationNumeric27        = new bbL("IND","");
		public static bbL NationNumeric28        = new bbL("IR","");
		public static bbL NationNumeric29        = new bbL("IRL","");
		public static bbL NationNumeric2A        = new bbL("IRQ","");
		public static bbL NationNumeric2B        = new bbL("IS","");
		public static bbL NationNumeric2C        = new bbL("J","");
		public static bbL NationNumeric2D        = new bbL("JOR","");
		public static bbL NationNumeric2E        = new bbL("KW","");
		public static bbL NationNumeric2F        = new bbL("KZ","");
		public static bbL NationNumeric30        = new bbL("L","");
		public static bbL NationNumeric31        = new bbL("LAO","");
		public static bbL NationNumeric32        = new bbL("LR","");
		public static bbL NationNumeric33        = new bbL("LT","");
		public static bbL NationNumeric34        = new bbL("LV","");
		public static bbL NationNumeric35        = new bbL("LAR","");
		public static bbL NationNumeric36        = new bbL("M","");
		public static bbL NationNumeric37        = new bbL("MA","");
		public static bbL NationNumeric38        = new bbL("MC","");
		public static bbL NationNumericFD        = new bbL("OTHER","");
		public static bbL NationNumericFE        = new bbL("ERROR","");
		public static bbL NationNumericFF        = new bbL("NOTVALID","");
		public static bbL NationNumericXX        = new bbL("RFU","");
		}
	
	public static class dt_lang
		{
		/// <summary>
		/// Shared base DateTime; it has DateTimeKind.Unspecified because the constructor is given
		/// no kind.
		/// </summary>
		public static DateTime dtTimeBase                  = new DateTime(1970,1,1);
		}
	
	/// <summary>
	/// Outcome of a signature check: a state plus free text that only the Failed state shows in
	/// ToString.
	/// </summary>
	public class ValbevoSignatureInfo
		{
		public static bbL locOK = new bbL("OK","");
		public static bbL locNetestovano = new bbL("Not tested","");
		public static bbL locEmptyData = new bbL("Data empty","");
		public static bbL locSignetureNotAvailable = new bbL("Signature not available","");
		public static bbL locVerifycationFailed = new bbL("Verification failed!\r\n","");
		
		/// <summary>
		/// Each of these factory properties builds a new instance on every read, so Merge on one
		/// result never changes a value another caller got.
		/// </summary>
		public static ValbevoSignatureInfo NotTested
			{
			get { return new ValbevoSignatureInfo(ValbevoSignatureState.NotTested,locNetestovano); }
			}

		public static ValbevoSignatureInfo EmptyData
			{
			get { return new ValbevoSignatureInfo(ValbevoSignatureState.EmptyData, locEmptyData); }
			}
		
		public static ValbevoSignatureInfo SignatureNotAvailable
			{
			get { return new ValbevoSignatureInfo(ValbevoSignatureState.SignatureNotAvailable, locSignetureNotAvailable); }
			}

		public static ValbevoSignatureInfo OK
			{
			get { return new ValbevoSignatureInfo(ValbevoSignatureState.OK, locOK); }
			}

		/// <summary>
		/// Same result as the single-string constructor: a Failed state carrying the message.
		/// </summary>
		public static ValbevoSignatureInfo Failed(string message)
			{
			return new ValbevoSignatureInfo(ValbevoSignatureState.Failed, message);
			}

		/// <summary>
		/// Failed is the only state whose text includes information, after the verification-failed
		/// label, which ends in CRLF. The other states return their fixed label and ignore
		/// information. The bbL fields are returned as strings, so bbL must convert to string.
		/// </summary>
		public override string ToString()
			{
			if (state == ValbevoSignatureState.Failed)
				{
				return locVerifycationFailed + information;
				}
			if (state == ValbevoSignatureState.NotTested)
				{
				return locNetestovano;
				}
			if (state == ValbevoSignatureState.EmptyData)
				{
				return locEmptyData;
				}
			if (state == ValbevoSignatureState.SignatureNotAvailable)
				{
				return locSignetureNotAvailable;
				}
			if (state == ValbevoSignatureState.OK)
				{
				return locOK;
				}
			// Reached for enum values not matched above, such as a value cast from an out-of-range
			// integer.
			return "Unknown state "+state.ToString();
			}
		
		private ValbevoSignatureState state;
		public ValbevoSignatureState State
			{
			get { return state; }
			}
		private string information="";
		public string Information
			{
			get { return information; }
			}

		public bool IsOK
			{
			get { return state == ValbevoSignatureState.OK; }
			}

		/// <summary>
		/// Keeps whichever state has the higher underlying enum value, taking its information
		/// along. Merging a list of results therefore ends with the highest-ranked state. Equal
		/// states keep the first information. The other instance is never changed.
		/// </summary>
		public void Merge(ValbevoSignatureInfo other)
			{
			if (state < other.state)
				{
				state = other.state;
				information = other.information;
				}
			}

		public ValbevoSignatureInfo(string failInformation)
			{
			state = ValbevoSignatureState.Failed;
			information = failInformation;
			}

		public ValbevoSignatureInfo(ValbevoSignatureState state, string information)
			{
			this.state = state;
			this.information = information;
			}

		}

	/// <summary>
	/// CA key reference, read and written in this field order: nation numeric, three nation alpha
	/// bytes, key serial, two additional-info bytes, CA identifier.
	/// </summary>
	public class ValbevoCAReference
		{
		public ValbevoNationNumeric NationNumeric=new ValbevoNationNumeric();
		public byte[] NationAlpha=new byte[3];
		public byte[] keySerialNumber=new byte[1];
		public byte[] additionalInfo=new byte[2];
		public byte[] caIdentifier=new byte[1];

		/// <summary>
		/// Reads into the preallocated arrays, so the array sizes set the field widths; the byte
		/// counts stream.Read returns are not checked.
		/// </summary>
		public void LoadFromStream(Stream stream)
			{
			NationNumeric.LoadFromStream(stream);
			stream.Read(NationAlpha, 0, 3);
			stream.Read(keySerialNumber, 0, 1);
			stream.Read(additionalInfo, 0, 2);
			stream.Read(caIdentifier, 0, 1);
			}

		/// <summary>
		/// Writes the fields in the same order LoadFromStream reads them, so a saved reference
		/// reloads unchanged.
		/// </summary>
		public void SaveToStream(Stream stream)
			{
			NationNumeric.SaveToStream(stream);
			dtDigitachUtils.dtWriteBytes(stream,NationAlpha,3);
			dtDigitachUtils.dtWriteBytes(stream,keySerialNumber,1);
			dtDigitachUtils.dtWriteBytes(stream,additionalInfo,2);
			dtDigitachUtils.dtWriteBytes(stream,caIdentifier,1);
			}

		/// <summary>
		/// Concatenates the fields in stream order, each as uppercase hex with at least two digits,
		/// with no separators.
		/// </summary>
		public string HexDumpValue
			{
			get { return NationNumeric.Value.ToString("X2") +
					     NationAlpha[0].ToString("X2") + NationAlpha[1].ToString("X2") + NationAlpha[2].ToString("X2") +
					     keySerialNumber[0].ToString("X2") +
					     additionalInfo[0].ToString("X2") + additionalInfo[1].ToString("X2") + 
					     caIdentifier[0].ToString("X2"); 
				}
			}

		public override string ToString()
			{
			return this.HexDumpValue;
			}
		}

	/// <summary>
	/// RSA modulus held as its 128 raw bytes; Value builds a new BigInteger from them on each read.
	/// </summary>
	public class ValbevoModulus
		{
		public byte[] bytes=new byte[128];
		public void LoadFromStream(Stream stream)
			{
			stream.Read(bytes, 0, 128);
			}

		public lornerex.Calc.BigInteger Value
			{
			get
				{
				return new lornerex.Calc.BigInteger(bytes);
				}
			}

		}

	/// <summary>
	/// RSA public exponent held as 8 raw bytes; Value builds a new BigInteger on each read.
	/// </summary>
	public class ValbevoExponent
		{
		public byte[] bytes = new byte[8];
		public void LoadFromStream(Stream stream)
			{
			stream.Read(bytes, 0, 8);
			}

		public lornerex.Calc.BigInteger Value
			{
			get { return new lornerex.Calc.BigInteger(bytes); }
			}
		}

	/// <summary>
	/// Public key of the root CA as stored in the ec_public resource: a CA reference, then a
	/// 128-byte modulus, then an 8-byte exponent, in that order.
	/// </summary>
	public class ValbevoEC_PK
		{
		public ValbevoCAReference CAReference = new ValbevoCAReference();
		public ValbevoModulus Modulus = new ValbevoModulus();
		public ValbevoExponent Exponent = new ValbevoExponent();

		public void LoadFromStream(Stream stream)
			{
			CAReference.LoadFromStream(stream);
			Modulus.LoadFromStream(stream);
			Exponent.LoadFromStream(stream);
			}
		}

	/// <summary>
	/// Certificate body recovered by DecryptContent: profile identifier, CA reference, 7-byte
	/// holder authorisation, 4-byte end of validity, 8-byte holder reference, then the holder's
	/// modulus and exponent.
	/// </summary>
	public class ValbevoCertificateContent
		{
		public byte[] CertificateProfileIdentifier = new byte[1];
		public ValbevoCAReference CAReference = new ValbevoCAReference();
		public byte[] CertificateHolderAuthorization = new byte[7];
		public ValbevoTimeReal EndOfValidity = new ValbevoTimeReal();
		public byte[] CertificateHolderReference = new byte[8];
		public ValbevoModulus Modulus = new ValbevoModulus();
		public ValbevoExponent Exponent = new ValbevoExponent();

		public void LoadFromStream(Stream stream)
			{
			stream.Read(CertificateProfileIdentifier, 0, 1);
			CAReference.LoadFromStream(stream);
			stream.Read(CertificateHolderAuthorization, 0, 7);
			EndOfValidity.LoadFromStream(stream,4);
			stream.Read(CertificateHolderReference, 0, 8);
			Modulus.LoadFromStream(stream);
			Exponent.LoadFromStream(stream);
			}

		/// <summary>
		/// Wraps the buffer in a MemoryStream and parses from position 0; bytes left after the
		/// exponent are ignored.
		/// </summary>
		public void LoadFromBytes(byte[] bytes)
			{
			this.LoadFromStream(new MemoryStream(bytes));
			}
		}

	/// <summary>
	/// Stored first-generation certificate: a 128-byte signature, the 58 key bytes not recovered
	/// from it, and the reference of the CA that signed it.
	/// </summary>
	public class ValbevoCertificate_G1
		{
		public byte[] Signature;
		public byte[] PublicKey;
		public ValbevoCAReference CAReference = new ValbevoCAReference();

		/// <summary>
		/// FileMode.CreateNew makes this throw an IOException if the file already exists, so an
		/// existing certificate is never overwritten.
		/// </summary>
		public void SaveToFile(string name)
			{
			using (FileStream fs = new FileStream(name, FileMode.CreateNew, FileAccess.Write, FileShare.None))
				{
				this.SaveToStream(fs);
				}
			}

		/// <summary>
		/// Each field is written with its fixed width, in the same order LoadFromStream reads them.
		/// </summary>
		public void SaveToStream(Stream stream)
			{
			dtDigitachUtils.dtWriteBytes(stream,Signature,128);
			dtDigitachUtils.dtWriteBytes(stream,PublicKey,58);
			CAReference.SaveToStream(stream);
			}

		public void LoadFromStream(Stream stream)
			{
			dtDigitachUtils.dtReadBytes(stream,out Signature,128);
			dtDigitachUtils.dtReadBytes(stream,out PublicKey,58);
			CAReference.LoadFromStream(stream);
			}

		/// <summary>
		/// Rejects input with trailing bytes. With the 8-byte CA reference a certificate is 128 +
		/// 58 + 8 = 194 bytes, so a 194-byte buffer passes and a 195-byte one throws.
		/// </summary>
		public void LoadFromBytes(byte[] data)
			{
			using (MemoryStream s = new MemoryStream(data))
				{
				this.LoadFromStream(s);
				if (s.Position != data.Length)
					{
					throw new Exception(@"File not fully read");
					}
				}
			}

		public override string ToString()
			{
			return CAReference.NationAlpha.ToString();
			}

		/// <summary>
		/// Opens the signature with the signer's public key (RSA: Signature^e mod n) and checks the
		/// recovered block. The 128 bytes must start with 0x6A and end with 0xBC. Bytes 1–106 are
		/// certificate content and bytes 107–126 are a SHA-1 of that content followed by the 58
		/// stored PublicKey bytes. Any failed check throws, so a returned content has passed all of
		/// them.
		/// </summary>
		public ValbevoCertificateContent DecryptContent(ValbevoExponent publicExponent, ValbevoModulus publicModulus)
			{
			byte[] decrypted = (new lornerex.Calc.BigInteger(this.Signature)).modPow(publicExponent.Value, publicModulus.Value).getBytes();

			// A recovered value with leading zero bytes comes out shorter than 128 bytes and is
			// rejected here.
			if (decrypted.Length != 128)
				{
				throw new Exception(@"Extracted data are not on the correct length (128)");
				}

			if (decrypted[0] != 0x6a)
				{
				throw new Exception(@"First byte of extracted data is not 0x6A");
				}

			if (decrypted[127] != 0xBC)
				{
				throw new Exception(@"Last byte of extracted data is not 0xBC");
				}

			byte[] plainData = new byte[106];
			Array.Copy(decrypted,1,plainData,0,106);

			// 107 + 20 = 127, so the hash sits immediately before the 0xBC trailer.
			byte[] shaToCheck = new byte[20];
			Array.Copy(decrypted,107,shaToCheck,0,20);

			// 106 recovered bytes plus 58 stored bytes give the full 164-byte certificate body
			// that the hash covers.
			byte[] data = new byte[164];
			plainData.CopyTo(data, 0);
			this.PublicKey.CopyTo(data,106);


			if (!dtDigitachUtils.CompareHashes(System.Security.Cryptography.SHA1.Create().ComputeHash(data), shaToCheck))
				{
				throw new Exception(@"Hash does not match");
				}

			ValbevoCertificateContent cc = new ValbevoCertificateContent(); 
			// 164 bytes fill ValbevoCertificateContent as 1 + 8 + 7 + 4 + 8 + 128 + 8, when the CA
			// reference takes 8 bytes.
			cc.LoadFromBytes(data);

			return cc;
			}
		}

	/// <summary>
	/// Empty subclasses that tell certificate kinds apart only by type; all parsing and decryption
	/// come from ValbevoCertificate_G1.
	/// </summary>
	public class ValbevoCardCertificate_G1 : ValbevoCertificate_G1
		{
		}

	public class ValbevoMemberStateCertificate_G1 : ValbevoCertificate_G1
		{
		}

	public class ValbevoVUCertificate_G1 : ValbevoCertificate_G1
		{
		}

	/// <summary>
	/// Raw 128-byte first-generation signature over some data block, checked through a two-level
	/// certificate chain.
	/// </summary>
	public class ValbevoSignature_G1
		{
		public byte[] Data;

		/// <summary>
		/// Parses the embedded root public key again on each call, so every CheckSignature starts
		/// from a fresh copy.
		/// </summary>
		ValbevoEC_PK getPK()
			{
			using (MemoryStream ms = new MemoryStream(Resources.ec_public))
				{
				ValbevoEC_PK EuropeanPK = new ValbevoEC_PK();

				EuropeanPK.LoadFromStream(ms);

				return EuropeanPK;
				}
			}

		/// <summary>
		/// A signature is always 128 bytes here; a shorter stream is not detected at this point.
		/// </summary>
		public void LoadFromStream(Stream stream)
			{
			dtDigitachUtils.dtReadBytes(stream,out Data,128);
			}

		public void LoadFromBytes(byte[] data)
			{
			using (MemoryStream ms = new MemoryStream(data))
				{
				this.LoadFromStream(ms);
				if (ms.Position != data.Length)
					{
					throw new Exception(@"File not fully read");
					}
				}
			}

		/// <summary>
		/// Writes however many bytes Data holds, unlike LoadFromStream, which always reads 128.
		/// </summary>
		public void SaveToStream(Stream stream)
			{
            dtDigitachUtils.dtWriteBytes(stream,this.Data,this.Data.Length);
            }

		/// <summary>
		/// Returns normally only when the whole chain holds. The root key opens
		/// memberStateCertificate. The key recovered from it opens dataCertificate. The key from
		/// that opens this signature. Each DecryptContent throws on a bad block, so a broken chain
		/// fails before the hash comparison. Only the last 20 bytes of the opened signature are
		/// used as the SHA-1. Its leading bytes are not examined.
		/// </summary>
		public void CheckSignature(ValbevoCertificate_G1 memberStateCertificate, ValbevoCertificate_G1 dataCertificate, byte[] dataToVerify)
			{
			if (this.Data == null)
				{
				throw new Exception("No signature data present");
				}

			ValbevoEC_PK ECPK = this.getPK();

			ValbevoCertificateContent sc = memberStateCertificate.DecryptContent(ECPK.Exponent, ECPK.Modulus);

			ValbevoCertificateContent datac = dataCertificate.DecryptContent(sc.Exponent, sc.Modulus);

			// getBytes may drop leading zero bytes, but taking the hash from the end keeps its
			// position fixed whatever the length.
			byte[] HEvalue = (new lornerex.Calc.BigInteger(this.Data)).modPow(datac.Exponent.Value, datac.Modulus.Value).getBytes();

			byte[] shaFromSig = new byte[20];
			Array.Copy(HEvalue, HEvalue.Length - 20, shaFromSig, 0, 20);

			if (!dtDigitachUtils.CompareHashes( System.Security.Cryptography.SHA1.Create().ComputeHash(dataToVerify),shaFromSig))
				{
				throw new Exception("Hash mismatch");
				}
			}
		}

	/// <summary>
	/// Key request identifier: 4-byte serial number, 2-byte month/year, 1-byte identifier, then the
	/// manufacturer code, read in that order.
	/// </summary>
	public class ValbevoCertificateRequestID
		{
		public uint requestSerialNumber;
		public ushort requestMonthYear;
		public byte crIdentifier;
		public ValbevoManufacturerCode manufacturerCode = new ValbevoManufacturerCode();

		public void LoadFromStream(Stream stream)
			{
			dtDigitachUtils.dtReadDWord(stream, out requestSerialNumber);
			dtDigitachUtils.dtReadWord(stream, out requestMonthYear);
			dtDigitachUtils.dtReadByte(stream, out crIdentifier);
			manufacturerCode.LoadFromStream(stream);

			//Pokud je datum BCD, tak se upraví na dec čísla - problém s daty před rokem 2000 / 2010
			int m1 = (requestMonthYear & 0xF000) >> 12;
			// Each nibble is read as one decimal digit. For example, 0x1223 (4643) becomes 1223. A
			// nibble above 9 still gets multiplied in, so 0x00A0 becomes 100.
			int m2 = (requestMonthYear & 0x0F00) >> 8;
			int m3 = (requestMonthYear & 0x00F0) >> 4;
			int m4 = (requestMonthYear & 0x000F);
			requestMonthYear = (ushort)(m1 * 1000 + m2 * 100 + m3 * 10 + m4);
			}
		}

	/// <summary>
	/// CA key identifier laid out like ValbevoCAReference, but with the single-byte fields held as
	/// plain bytes.
	/// </summary>
	public class ValbevoCertificationAuthorityKID
		{
		public ValbevoNationNumeric nationNumeric = new ValbevoNationNumeric();
		public byte[] NationAlpha = new byte[3];
		public byte keySerialNumber;
		/// <summary>
		/// The zero-length initial array is replaced by a new 2-byte array when LoadFromStream
		/// runs.
		/// </summary>
		public byte[] aditionalInfo = new byte[0];
		public byte caIdentifier;

		public void LoadFromStream(Stream stream)
			{
			nationNumeric.LoadFromStream(stream);
			dtDigitachUtils.dtReadBytes(stream,out NationAlpha, 3);
			dtDigitachUtils.dtReadByte(stream,out keySerialNumber);
			dtDigitachUtils.dtReadBytes(stream,out aditionalInfo, 2);
			dtDigitachUtils.dtReadByte(stream,out caIdentifier);
			}
		}

	/// <summary>
	/// G2 key identifier read as three consecutive parts from the same stream: extended serial
	/// number, certificate request ID, then CA key ID. The order must match the data.
	/// </summary>
	public class ValbevoKeyIdentifier
		{
		public ValbevoExtendedSerialNumber_G2 ExtendedSerialNumber = new ValbevoExtendedSerialNumber_G2();
		public ValbevoCertificateRequestID CertificateRequestID = new ValbevoCertificateRequestID();
		public ValbevoCertificationAuthorityKID CertificationAuthorityKID = new ValbevoCertificationAuthorityKID();

		public void LoadFromStream(Stream stream)
			{
			ExtendedSerialNumber.LoadFromStream(stream);
			CertificateRequestID.LoadFromStream(stream);
			CertificationAuthorityKID.LoadFromStream(stream);
			}
		}

	public class ValbevoCertificateHolderAuthorisation
		{
		/// <summary>
		/// Replaced by a 6-byte array on load, so its length stays zero until LoadFromStream runs.
		/// </summary>
		public byte[] TachographApplicationID = new byte[0];
		public ValbevoEquipmentType EquipmentType = new ValbevoEquipmentType();

		public void LoadFromStream(Stream stream)
			{
			dtDigitachUtils.dtReadBytes(stream,out TachographApplicationID, 6);
			EquipmentType.LoadFromStream(stream);
			}
		}

	}
