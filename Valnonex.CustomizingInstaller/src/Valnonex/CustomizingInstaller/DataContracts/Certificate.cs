/*
 * Verifies signed license certificate files against a fixed public DSA key, turns their XML into
 * Certificate objects and picks the best license for the product names a caller asks for.
 * CheckLicense collects *.certificate files and passes each to LoadCertificate, which calls
 * SignedFile.GetData to split off and verify the signature before the constructor reads the XML.
 * The loaded certificates are cached in the static _certificates list. Each Certificate resolves
 * its Product against the static KnownCertificates table by key prefix to get its display prefix,
 * name, kind and flags. The flag-less-folder CheckLicense overload needs the cache filled first.
 */
using Valnonex.CustomizingInstaller;
using Valnonex.CustomizingInstaller.Utility;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Xml;

namespace Valnonex.CustomizingInstaller.DataContracts
{
	/// <summary>
	/// Outside this class an instance can only come from the internal constructor, which here is
	/// reached through LoadCertificate. Values read from the XML have private setters and are fixed
	/// at construction. Eval, FullPath and ResolvedCertificate have public setters, so code in the
	/// same program can change them later.
	/// </summary>
	public sealed class Certificate
	{
		#region Internal

		/// <summary>
		/// Built on first access and then reused for every signature check in the process. The
		/// provider opens its container in the machine key store, because the flag passes
		/// UseMachineKeyStore, and is then filled from _publicDsaKey. Only verification is done
		/// with it, through DSAVerifyHash.
		/// </summary>
		internal static DSACryptoServiceProvider DSA {
			get {
				if (_dsa == null) {
					// Create a signing object using the keys in the DSA Cryptographic Service Provider.
					CspParameters dsaKeyInfo = new CspParameters(13) {
						Flags = CspProviderFlags.UseMachineKeyStore,
					};
					// The provider type number passed to CspParameters and the machine-store flag
					// only decide which CSP container backs this object. The key material that
					// decides whether a signature verifies comes solely from the XML import on the
					// next step.
					_dsa = new DSACryptoServiceProvider(dsaKeyInfo);

					// Import DSA Key Info from XML
					_dsa.FromXmlString(_publicDsaKey);
				}
				return _dsa;
			}
		} private static DSACryptoServiceProvider _dsa = null;

		/// <summary>
		/// Reads every required value from fixed XPaths under the authorization root before parsing
		/// any of them, so a missing attribute is reported as malformed even if another value would
		/// also fail to parse. Parsing then runs in a fixed order: Count, Method, ValidUntil,
		/// CreationDate. The first step that fails aborts with its own CertificateException, which
		/// wraps the parser error. Because the exception leaves the constructor, no half-filled
		/// instance reaches a caller.
		/// </summary>
		internal Certificate(XmlDocument certDoc)
		{
			// A null document, or one with no root element, is rejected before any XPath query.
			// Such a document would otherwise return no nodes and end in the malformed path below.
			if (certDoc == null || certDoc.DocumentElement == null) {
				throw new ArgumentNullException("The Certificate file is malformed");
			}

			// These four raw strings are captured inside the first try block and parsed only
			// afterwards, each in a try of its own. That way each parse failure gets a message
			// naming the field that was bad.
			string createdDate;
			string validUntil;
			string licensingMethod;
			string licenseCount;
			try {
				// SelectSingleNode returns null for an absent attribute, and reading Value on null
				// throws NullReferenceException. The catch below uses this to turn any missing
				// required attribute into one malformed-file CertificateException, including id,
				// dates, license data and credentials. The customer attribute is the one
				// exception.
				ID = certDoc.SelectSingleNode("/authorization/@id").Value;
				createdDate = certDoc.SelectSingleNode("/authorization/@createdDate").Value;
				validUntil = certDoc.SelectSingleNode("/authorization/@validUntil").Value;
				// With several option elements, each XPath picks the first option in document
				// order that carries that particular attribute. licensingMethod, Option and
				// licenseCount therefore come from the same element only when the first option
				// carries all three.
				licensingMethod = certDoc.SelectSingleNode("/authorization/product/options/option/@licensingMethod").Value;
				LicenseKey = certDoc.SelectSingleNode("/authorization/credentials/@key").Value;
				UniqueInstallationID = certDoc.SelectSingleNode("/authorization/credentials/@uiid").Value;
				var full = certDoc.SelectSingleNode("/authorization/product/@name").Value;
				// The test ignores case, and the next line cuts off exactly six characters, the
				// length of Eval30. Example: a product name of m42ServiceDeskEval30 gives Eval
				// true and Product m42ServiceDesk, which then resolves to the Service Desk table
				// entry. The name m42ServiceDesk alone gives Eval false and leaves Product
				// unchanged.
				Eval = full.EndsWith("Eval30", StringComparison.OrdinalIgnoreCase);
				Product = Eval ? full.Substring(0, full.Length - 6) : full;
				Option = certDoc.SelectSingleNode("/authorization/product/options/option/@name").Value;
				licenseCount = certDoc.SelectSingleNode("/authorization/product/options/option/@licenseCount").Value;
				// The customer attribute is optional: when it is absent, CustomerName is an empty
				// string rather than null, and loading goes on. A present value is URL-decoded, so
				// %XX escapes and plus signs are converted. For example, A%26B+C becomes A&B C.
				var xn = certDoc.SelectSingleNode("/authorization/customer/@name");
				if (xn != null)
					CustomerName = HttpUtility.UrlDecode(xn.Value);
				else
					CustomerName = String.Empty;
			} catch (NullReferenceException ex) {
				// Only NullReferenceException is translated here. Any other exception thrown while
				// evaluating the XPath expressions leaves the constructor as it is.
				throw new CertificateException("The Certificate file is malformed", ex);
			}

			// Version elements are optional. Whatever the query returns, Versions is given a list,
			// so it is never null after construction. With no version elements the list stays
			// empty.
			XmlNodeList versionsNode = certDoc.SelectNodes("/authorization/product/versions/version");
			Versions = new List<string>();
			if (versionsNode != null)
			{
				foreach (XmlNode version in versionsNode)
					Versions.Add(version.Value);
			}

			try	{
				// Int32.Parse accepts surrounding whitespace and a leading sign. It rejects empty
				// text, decimals and values outside the Int32 range. Example: 25 gives Count 25,
				// while an empty licenseCount or 1.5 ends in the invalid Count exception.
				Count = Int32.Parse(licenseCount);
			} catch (Exception ex) 	{
				throw new CertificateException("The Certificate has an invalid Count value", ex);
			}

			try	{
				// With ignoreCase set to true, Enum.Parse accepts a member name in any letter
				// case. It also accepts a numeric string and converts it even when no member has
				// that value. Text that is neither a name nor a number throws, and is reported as
				// an invalid licensing method.
				Method = (LicensingMethod)Enum.Parse(typeof(LicensingMethod), licensingMethod, true);
			} catch (Exception ex) {
				throw new CertificateException("The Certificate has an invalid licensing Method", ex);
			}

			// An empty validUntil attribute means no end date. The MaxValue set here is kept,
			// Expired can never become true, and ToString prints (unlimited) instead of a date.
			// The attribute itself is still required by the XPath step above; only its text may be
			// empty.
			ValidUntil = DateTime.MaxValue;
			if (validUntil.Length > 0)
			{
				try {
					// Format s is the sortable pattern yyyy-MM-ddTHH:mm:ss, read with invariant
					// culture so that regional settings do not change the result. Text with
					// fractions or a zone suffix does not match and is reported as an invalid
					// Valid-Until date. The parsed value has unspecified kind and is later
					// compared with local time.
					ValidUntil = DateTime.ParseExact(validUntil, "s", DateTimeFormatInfo.InvariantInfo);
				} catch (Exception ex) {
					throw new CertificateException("The Certificate has an invalid Valid-Until date.", ex);
				}
			}

			try {
				// The creation date uses the same sortable format but has no empty-text fallback,
				// so an empty createdDate fails here.
				CreationDate = DateTime.ParseExact(createdDate, "s", DateTimeFormatInfo.InvariantInfo);
			} catch (Exception ex) {
				throw new CertificateException("The Certificate has an invalid Creation-Date", ex);
			}
		}

		/// <summary>
		/// Runs the whole load for one file. GetData reads the file and throws CertificateException
		/// unless the signature over the data section verifies. LoadXml parses only that verified
		/// data section, and the constructor validates the fields. A parse error from LoadXml comes
		/// out as an XmlException rather than a CertificateException; CheckLicense discards both
		/// alike. FullPath is set after construction so callers can tell which file a certificate
		/// came from.
		/// </summary>
		public static Certificate LoadCertificate(string filePath)
		{
			string data = SignedFile.GetData(filePath, DSA);
			XmlDocument certDoc = new XmlDocument();
			certDoc.LoadXml(data);
			return new Certificate(certDoc) { FullPath = filePath };
		}

		/// <summary>
		/// Handles the certificate file layout: a leading XML comment holding a Base64 DSA
		/// signature, followed by the XML text that was signed. GetData is the entry point, and
		/// DSAVerifyHash is its private helper.
		/// </summary>
		internal class SignedFile
		{
			/// <summary>
			/// Returns the data section only after the signature check passes. After the argument
			/// checks, every failure reaches the caller as a CertificateException. The exception is
			/// opening or reading the file: StreamReader throws those errors before the try block
			/// starts.
			/// </summary>
			public static string GetData(string fileName, DSACryptoServiceProvider dsa)
			{
				if (string.IsNullOrEmpty(fileName))
					throw new ArgumentNullException("fileName");
				if (dsa == null)
					throw new ArgumentNullException("dsa");

				string content = null;
				// The whole file is read as text with StreamReader's default encoding detection.
				// The hash below is taken over the ASCII bytes of that text, where each non-ASCII
				// character becomes a question mark. A signature therefore verifies only if it was
				// computed over those same bytes.
				using (StreamReader reader = new StreamReader(fileName)) {
					content = reader.ReadToEnd();
				}

				// check if a signature exist
				int iSigStart = content.IndexOf(" -->");
				// The first occurrence of the closing marker ends the signature comment, and a
				// file without it is rejected at once. Because the search stops at the first
				// match, the signature comment has to come before any other XML comment in the
				// file.
				if (iSigStart == -1) {
					throw new CertificateException("Certificate file '" + fileName + "' is not properly signed");
				}

				// The signature starts after the first five characters and runs up to the marker.
				// The data starts four characters after the marker's index, just past the marker.
				// Example: with the marker at index 65, the signature is the 60 characters from
				// index 5 to 64, and the data begins at index 69. A marker found before index 5
				// makes Substring throw, and the catch below turns that into the corrupted-file
				// error.
				try {
					// signature without xml comment tags
					var signature = content.Substring(5, iSigStart - 5);

					// data section after xml comment endtag (-->)
					var data = content.Substring(iSigStart + 4);
					// Leading spaces, tabs and line breaks between the comment and the XML are
					// removed before hashing. The signature therefore covers the data from its
					// first visible character. Trailing whitespace stays part of the hashed text.
					data = data.TrimStart(new char[] { ' ', '\n', '\r', '\t' });

					// calculate hash with data section
					HashAlgorithm hashAlgorithm = new SHA1CryptoServiceProvider();
					// The digest is SHA-1, which must agree with the SHA1 name passed to
					// DSAVerifyHash. The deformatter checks the signature against this digest, not
					// against the raw text.
					var hash = hashAlgorithm.ComputeHash(Encoding.ASCII.GetBytes(data));
					// Invalid Base64 in the signature throws FormatException. The plain Exception
					// thrown for a failed check is also caught below. A bad signature, a bad hash
					// and any other failure in this block therefore all reach the caller as the
					// same corrupted-file CertificateException, with the actual cause kept in
					// InnerException.
					if (!DSAVerifyHash(hash, Convert.FromBase64String(signature), "SHA1", dsa))
						throw new Exception("Certificate file has an invalid hash.");

					// cleared data section
					return data;
				} catch (Exception ex) {
					throw new CertificateException("Cerificate file is corrupted.", ex);
				}
			}

			/// <summary>
			/// Wraps DSASignatureDeformatter so that any exception counts as a failed check, such
			/// as a signature of the wrong length or an unknown hash name. GetData treats false and
			/// such failures the same way.
			/// </summary>
			static bool DSAVerifyHash(byte[] hashValue, byte[] signedHashValue, string hashAlg, DSACryptoServiceProvider dsa)
			{
				try {
					DSASignatureDeformatter signatureDeformatter = new DSASignatureDeformatter(dsa);
					signatureDeformatter.SetHashAlgorithm(hashAlg);
					return signatureDeformatter.VerifySignature(hashValue, signedHashValue);
				} catch {
					return false;
				}
			}
		}
		#endregion

		#region App

		/// <summary>
		/// Holds the KnownCertificates entry found for Product, shared by Prefix, KnownProduct,
		/// ResolvedCertificate, Obsolete, V6 and Kind. A null lookup result is not remembered. For
		/// a product with no table entry, every read of those properties searches the table again.
		/// </summary>
		private Certificate.KnownCertificate _kc;

		public string ID { get; private set; }
		public DateTime CreationDate { get; private set; }
		/// <summary>
		/// DateTime.MaxValue here means an open-ended certificate. Both Expired and ToString rely
		/// on that value, and the CheckLicense ordering puts such certificates first.
		/// </summary>
		public DateTime ValidUntil { get; private set; }
		public string LicenseKey { get; private set; }
		public string UniqueInstallationID { get; private set; }
		private List<string> Versions { get; set; }
		public LicensingMethod Method { get; private set; }
		public int Count { get; private set; }
		public string Option { get; private set; }
		/// <summary>
		/// The product name with any Eval30 suffix removed. It is the key for the KnownCertificates
		/// lookup and the value the CheckLicense overloads filter on.
		/// </summary>
		public string Product { get; private set; }
		/// <summary>
		/// Set by the constructor from the product-name suffix. Unlike the values read from the
		/// XML, it also has a public setter.
		/// </summary>
		public bool Eval {
			get; set;
		}

		/// <summary>
		/// Returns null when Product has no table entry, and also when the matching entry sets no
		/// Prefix, as many Platform entries do. ToString passes that null into a join that drops
		/// empty parts.
		/// </summary>
		public string Prefix
		{
			get
			{
				if (_kc == null)
					_kc = GetKnownCertificate(Product);
				return _kc == null ? null : _kc.Prefix;
			}
		}

		/// <summary>
		/// Falls back to the raw Product when no entry matches, so display text always has a name.
		/// Example: Product m42DataModeler shows as Data Modeler, while an unknown product XYZ
		/// shows as XYZ.
		/// </summary>
		public string KnownProduct
		{
			get
			{
				if (_kc == null)
					_kc = GetKnownCertificate(Product);
				return _kc == null ? Product : _kc.Name;
			}
		}

		/// <summary>
		/// Reading does the same lazy lookup as the other derived properties. Setting a value
		/// replaces the entry used by Prefix, KnownProduct, Obsolete, V6 and Kind. Setting null
		/// makes the next read look Product up again.
		/// </summary>
		public Certificate.KnownCertificate ResolvedCertificate {
			get {
				return _kc ?? (
					_kc = GetKnownCertificate(Product)
				);
			}
			set {
				_kc = value;
			}
		}

		/// <summary>
		/// False when Product matches no entry, so an unknown product is never reported as
		/// obsolete.
		/// </summary>
		public bool Obsolete {
			get {
				if (_kc == null)
					_kc = GetKnownCertificate(Product);
				return _kc != null && _kc.Obsolete;
			}
		}

		/// <summary>
		/// False when Product matches no entry. Otherwise it copies the V6 flag set on the matched
		/// table row.
		/// </summary>
		public bool V6
		{
			get
			{
				if (_kc == null)
					_kc = GetKnownCertificate(Product);
				return _kc != null && _kc.V6;
			}
		}

		/// <summary>
		/// With no matching entry the value is cast from 0, which is FeatureKind.Undefined. The
		/// cast adds nothing when an entry exists, because its Kind is already a FeatureKind.
		/// </summary>
		public FeatureKind Kind {
			get {
				if (_kc == null)
					_kc = GetKnownCertificate(Product);
				return (FeatureKind)(_kc == null ? 0 : _kc.Kind);
			}
		}

		/// <summary>
		/// Compares against local DateTime.Now on every read, so the same instance can turn from
		/// valid to expired while the process runs. A ValidUntil of MaxValue never compares as
		/// earlier, so unlimited certificates never expire.
		/// </summary>
		public bool Expired {
			get { return ValidUntil < DateTime.Now; }
		}

		public string CustomerName { get; private set; }

		/// <summary>
		/// Set by LoadCertificate to the path the file was read from. It is not part of the signed
		/// data.
		/// </summary>
		public string FullPath { get; set; }

		/// <summary>
		/// Returns a new array on each call, so callers cannot add to or remove from the cache
		/// through it. Before any load has filled _certificates it returns an empty array, not
		/// null.
		/// </summary>
		public static Certificate[] LastLoadedCertificates {
			get {
				return _certificates == null
					? new Certificate[0]
					: _certificates.ToArray()
				;
			}
		}

		/// <summary>
		/// Makes the next call to the CheckLicense overload without a reload argument rescan the
		/// certificate folders. Within this class Reloading is only ever set to true, so this
		/// matters only after other code has cleared that public field.
		/// </summary>
		public static void ResetReloading() {
			Reloading = true;
		}

		public override string ToString()
		{
			// The kind text is left out for Undefined, Platform and Product, and shown for all
			// other kinds through their Description text.
			string kind = Kind.In(Certificate.FeatureKind.Undefined, Certificate.FeatureKind.Platform, Certificate.FeatureKind.Product)
				? null 
				: Kind.ToString(EnumStringChoice.Description);

			// Example: Prefix MPL, kind FrameworkExtension and KnownProduct Advanced Search with
			// no end date give MPL Framework Extension Advanced Search (unlimited). A
			// m42ServiceDesk certificate has a null prefix and a suppressed Platform kind, both
			// dropped by RemoveEmptyEntries, and reads Service Desk (unlimited). A dated
			// certificate instead ends with a comma, a space, a four-digit year, an English
			// three-letter month and a two-digit day, formatted with invariant culture.
			return Strings.Join(" ", StringSplitOptions.RemoveEmptyEntries, Prefix, kind, KnownProduct)
				+ (ValidUntil < DateTime.MaxValue ? ValidUntil.ToString(", yyyy-MMM-dd", CultureInfo.InvariantCulture) : " (unlimited)")
			;
		}

		/// <summary>
		/// One row of the static product table. Key is what GetKnownCertificate matches against a
		/// certificate's Product, and Prefix, Kind and Name build the display texts. The other
		/// members describe version bounds, API target, scan key, configuration file and deployable
		/// files for the row. They are plain public fields and properties with no validation.
		/// </summary>
		public class KnownCertificate
		{
			public Certificate.CertificateMetric Metric { get; set; }
			public string Key;
			public string Prefix;
			public string Name;
			public FeatureKind Kind;
			/// <summary>
			/// Defaults to Common, meaning both the Legacy and Uux bits, when an initializer leaves
			/// it out.
			/// </summary>
			public FeatureTarget Target { get; set; } = FeatureTarget.Common;
			public bool Obsolete;
			public bool Hidden;
			public bool NonPublic;
			public bool V6;
			public string SortKey;
			/// <summary>
			/// Left null when a table row sets no bound. Rows in the table build these either from
			/// numbers or from a dotted string, and the two forms compare equal for the same parts.
			/// </summary>
			public Version MinVersion, MaxVersion;
			public int Identifier;
			public bool AppWithoutCertificate;
			public string ScanKey;
			public string ConfigXml;
			public string[] Files;
			/// <summary>
			/// Builds a one-line label from the customer, prefix, kind, name and credentials key.
			/// Example: customer C, Prefix MPL, kind PortalExtension, Name Where-clause and key K1
			/// give C - MPL (Portal Extension) Where-clause (K1). With a blank prefix and key and
			/// kind Undefined, the result is just the customer part, the separator and the name.
			/// </summary>
			public string Feature(string customerName, string credentialsKey)
			{
				var sb = new StringBuilder();

				// Strings.CoalesceW decides whether customerName is used or the fixed default text
				// replaces it. The separator with surrounding spaces is appended in both cases.
				sb.Append(Strings.CoalesceW(customerName, "Valnonex AG") + " - ");
				if (!string.IsNullOrWhiteSpace(Prefix))
					sb.Append(Prefix + " ");
				// Undefined is skipped so that no empty parentheses appear. Every other kind is
				// shown by its Description text inside parentheses.
				if (Kind != Certificate.FeatureKind.Undefined)
					sb.Append("(" + Kind.ToString(EnumStringChoice.Description) + ") ");
				sb.Append(Name);
				// Null, empty or whitespace-only keys add nothing. Any other key is appended in
				// parentheses after the name.
				if (!string.IsNullOrWhiteSpace(credentialsKey))
					sb.Append(" (" + credentialsKey + ")");

				return sb.ToString();
			}
			/// <summary>
			/// Unlike Certificate.ToString, this always passes the kind text, so Platform and
			/// Product rows show it too. Undefined carries an empty Description and adds nothing.
			/// </summary>
			public override string ToString()
			{
				return Strings.Join(" ", StringSplitOptions.RemoveEmptyEntries,
					Prefix,
					Kind.ToString(EnumStringChoice.Description),
					Name
				);
			}
		}

		/// <summary>
		/// Backing cache for KnownCertificates. Because the field is public, any code that assigns
		/// it replaces the whole table used by every lookup.
		/// </summary>
		public static Certificate.KnownCertificate[] _knownCertificates;

		/// <summary>
		/// Builds the table on first read and keeps it. Row order matters, because
		/// GetKnownCertificate returns the first Key that starts with the requested product.
		/// Example: M42CDEV6ActionChangeObjectValue is a prefix of both its own key and the
		/// Extended key that follows it. It resolves to its own row only because that row comes
		/// first.
		/// </summary>
		public static Certificate.KnownCertificate[] KnownCertificates {
			get {
				KnownCertificate[] list = _knownCertificates;
				if (list == null) {
					// Several Names appear under more than one Key, often as an Obsolete row
					// beside a current one; Asset Manager, for instance, is listed under both
					// AssetManager and m42AssetManager. The key, not the name, decides which row a
					// certificate resolves to.
					list = new KnownCertificate[] {
						new KnownCertificate { Name = "Administration Business Rules", Key = "AdminRules", Kind = FeatureKind.Platform, Target = FeatureTarget.Common, Obsolete = true  },
						new KnownCertificate { Name = "Asset Manager", Key = "AssetManager", Kind = FeatureKind.Platform, Target = FeatureTarget.Common, Obsolete = true  },
						new KnownCertificate { Name = "Contract Manager", Key = "ContractManager", Kind = FeatureKind.Platform, Target = FeatureTarget.Common, Obsolete = true  },
						new KnownCertificate { Name = "Cost Manager", Key = "CostManager", Kind = FeatureKind.Platform, Target = FeatureTarget.Common, Obsolete = true  },
						new KnownCertificate { Name = "update4u Suite  Platform License", Key = "DefaultProduct", Kind = FeatureKind.Platform, Target = FeatureTarget.Common, Obsolete = true  },
						new KnownCertificate { Name = "External Device Management", Key = "EDM", Kind = FeatureKind.Platform, Target = FeatureTarget.Common, Obsolete = true  },
						new KnownCertificate { Name = "Empirum Connector", Key = "EmpirumConnector", Kind = FeatureKind.Connector, Target = FeatureTarget.Common, Obsolete = true  },
						new KnownCertificate { Name = "Contract Manager", Key = "FreeContractManager", Kind = FeatureKind.Product, Target = FeatureTarget.Common, Obsolete = true  },
						new KnownCertificate { Name = "Inventory Option", Key = "InventoryOption", Kind = FeatureKind.Platform, Target = FeatureTarget.Common, Obsolete = true  },
						new KnownCertificate { Name = "License Manager", Key = "LicenseManager", Kind = FeatureKind.Platform, Target = FeatureTarget.Common, Obsolete = true  },
						new KnownCertificate { Name = "License Intelligence Service", Key = "LicenseManagerLIP", Kind = FeatureKind.Platform, Target = FeatureTarget.Common, Obsolete = true  },
						new KnownCertificate { Name = "Administration Business Rules", Key = "m42AdminRules", Kind = FeatureKind.Platform, Target = FeatureTarget.Common },
						new KnownCertificate { Name = "Altiris Connector", Key = "M42AltirisConnector", Kind = FeatureKind.Connector, Target = FeatureTarget.Common, Obsolete = true  },
						new KnownCertificate { Name = "Asset Manager", Key = "m42AssetManager", Kind = FeatureKind.Platform, Target = FeatureTarget.Common },
						new KnownCertificate { Name = "Change Object Value", Key = "M42CDEV6ActionChangeObjectValue", Prefix = "MPL", Kind = FeatureKind.Action, Target = FeatureTarget.Common, V6=true, MinVersion = new Version(6, 0, 0),
							ScanKey = "Action_ChangeObjectValue", ConfigXml = "ChangeObjectValue.xml", Files = new string[] { "Valnonex.SPS.WebUI.Actions.ChangeObjectValue.dll" }
						},
						new KnownCertificate { Name = "Change Object Value Extended", Key = "M42CDEV6ActionChangeObjectValueExtended", Prefix = "MPL", Kind = FeatureKind.Action, Target = FeatureTarget.Common, V6=true, MinVersion = new Version(6, 0, 0),
							ScanKey = "Action_ChangeObjectValueExtended", ConfigXml = "ChangeObjectValueExt.xml", Files = new string[] { "Valnonex.CUST.ChangeObjectValueExt.WebUI.dll" }
						},
						new KnownCertificate { Name = "Copy Structure", Key = "M42CDEV6ActionCopyStructure", Prefix = "MPL", Kind = FeatureKind.Wizard, Target = FeatureTarget.Common, V6=true, MinVersion = new Version(6, 0, 0) },
						new KnownCertificate { Name = "CoRu SendMail", Key = "M42CDEV6ActionCoRuSendMail", Prefix = "MPL", Kind = FeatureKind.Wizard, Target = FeatureTarget.Common, V6=true, MinVersion = new Version(6, 0, 0) },
						new KnownCertificate { Name = "Create New Object", Key = "M42CDEV6ActionCreateNewObject", Prefix = "MPL", Kind = FeatureKind.Action, Target = FeatureTarget.Common, V6=true, MinVersion = new Version(6, 0, 0),
							ScanKey = "Action_CreateNewObject", ConfigXml = "CreateNewObject.xml", Files = new string[] { "Valnonex.CUST.CreateNewObject.Bizlayer.dll", "Valnonex.CUST.CreateNewObject.WebUI.dll" }
						},
						new KnownCertificate { Name = "Data-file Downloader", Key = "M42CDEV6ActionDataFileDownloader", Prefix = "MPL", Kind = FeatureKind.Action, Target = FeatureTarget.Common, V6=true, MinVersion = new Version(6, 0, 0),
							ScanKey = "Action_DownloadAction", ConfigXml = "DownloadAction.xml", Files = new string[] { "Valnonex.CUST.DownloadAction.BizLayer.dll", "Valnonex.CUST.DownloadAction.WebUI.dll" }
						},
						new KnownCertificate { Name = "Extended Copy", Key = "M42CDEV6ActionExtendedCopy", Prefix = "MPL", Kind = FeatureKind.Action, Target = FeatureTarget.Common, V6=true, MinVersion = new Version(6, 0, 0),
							ScanKey = "Action_ExtendedCopyUUX", ConfigXml = "MPLApps.CopyObjects.xml", Files = new string[] { "Valnonex.MPLApps.CopyObjects.Services.dll", "update4u.SPS.WebUI.Wizards.CopyObjects.dll" }
						},
						new KnownCertificate { Name = "Open URL", Key = "M42CDEV6ActionOpenURL", Prefix = "MPL", Kind = FeatureKind.Action, Target = FeatureTarget.Common, V6=true, MinVersion = new Version(6, 0, 0),
							ScanKey = "Action_OpenURL", ConfigXml = "OpenURL.xml", Files = new string[] { "Valnonex.CUST.OpenURL.BizLayer.dll", "Valnonex.CUST.OpenURL.WebUI.dll" }
						},
						new KnownCertificate { Name = "Show Type Report", Key = "M42CDEV6ActionShowTypeReport", Prefix = "MPL", Kind = FeatureKind.Action, Target = FeatureTarget.Common, V6=true, MinVersion = new Version(6, 0, 0),
							ScanKey = "Action_ShowTypeReport", ConfigXml = "ShowTypeReport.xml", Files = new string[] { "Valnonex.CUST.ShowTypeReport.WebUI.dll" }
						},
						new KnownCertificate { Name = "Address-Book", Key = "M42CDEV6Addressbook", Prefix = "MPL", Kind = FeatureKind.Application, Target = FeatureTarget.Legacy, V6=true, MinVersion = new Version(6, 0, 0), MaxVersion = new Version(8, 1, 0) },
						new KnownCertificate { Name = "Bound Wizard Framework", Key = "M42CDEV6BoundWizardFramework", Prefix = "MPL", Kind = FeatureKind.FrameworkExtension, Target = FeatureTarget.Legacy, V6=true, MinVersion = new Version(6, 0, 0), MaxVersion = new Version(8, 1, 0),
							ScanKey = "Framework_BoundWizard", ConfigXml = "CUSTBoundWizard.xml", Files = new string[] { "Valnonex.CUST.BoundWizard.BizLayer.dll", "Valnonex.CUST.BoundWizard.WebUI.dll" }
						},
						new KnownCertificate { Name = "DSM7", Key = "M42CDEV6ConnectorDSM7", Prefix = "MPL", Kind = FeatureKind.Connector, Target = FeatureTarget.Legacy, V6=true, MinVersion = new Version(6, 0, 0), MaxVersion = new Version("8.1.1"), Obsolete = true },
						new KnownCertificate { Name = "Dynamic Approval Workflow", Key = "M42CDEV6DynamicApprovalWorkflow", Prefix = "MPL", Kind = FeatureKind.ApprovalWorkflow, Target = FeatureTarget.Common, V6=true, MinVersion = new Version(6, 0, 0), Obsolete = true },
						new KnownCertificate { Name = "Dynamic Provisioning Workflow", Key = "M42CDEV6DynamicProvisioningWorkflow", Prefix = "MPL", Kind = FeatureKind.ProvisioningWorkflow, Target = FeatureTarget.Common, V6=true, MinVersion = new Version(6, 0, 0), Obsolete = true },
						new KnownCertificate { Name = "Garbage Collector", Key = "M42CDEV6EngineGarbageCollector", Prefix = "MPL", Kind = FeatureKind.Engine, Target = FeatureTarget.Common, V6=true, MinVersion = new Version(6, 0, 0),
							ScanKey = "Engine_GarbageCollector", ConfigXml = "CUSTM42GarbageCollector.xml", Files = new string[] { "Valnonex.CUST.GarbageCollector.Engine.dll" }
						},
						new KnownCertificate { Name = "Simple History", Key = "M42CDEV6EngineSimpleHistory", Prefix = "MPL", Kind = FeatureKind.Engine, Target = FeatureTarget.Common, V6=true, MinVersion = new Version(6, 0, 0),
							ScanKey = "Engine_SimpleHistory", ConfigXml = "CUSTM42SimpleHistory.xml", Files = new string[] { "Valnonex.CUSTM42SimpleHistory.BizLayer.dll", "Valnonex.CUSTM42SimpleHistory.Engines.dll", "Valnonex.CUSTM42SimpleHistory.WebUI.dll" }
						},
						new KnownCertificate { Name = "Activity to Custom-Form", Key = "M42CDEV6FrameworkActivityToCustomForm", Prefix = "MPL", Kind = FeatureKind.FrameworkExtension, Target = FeatureTarget.Common, V6=true, MinVersion = new Version(6, 0, 0), Obsolete = true,
							ScanKey = "Framework_ActivityToCustomForm", ConfigXml = "ActivityToCustomForm.xml", Files = new string[] { "Valnonex.CUST.ActivityToCustomForm.BizLayer.dll", "Valnonex.CUST.ActivityToCustomForm.WebUI.dll" }
						},
						new KnownCertificate { Name = "Advanced Search", Key = "M42CDEV6FrameworkAdvancedSearch", Prefix = "MPL", Kind = FeatureKind.FrameworkExtension, Target = FeatureTarget.Common, V6=true, MinVersion = new Version(6, 0, 0),
							ScanKey = "Framework_AdvancedSearch", ConfigXml = "CUSTM42AdvancedSearch.xml", Files = new string[] { "Valnonex.CUSTM42AdvancedSearch.BizLayer.dll", "Valnonex.CUSTM42AdvancedSearch.WebUI.dll", "Valnonex.CUSTUtility.Core.dll" }
						},
						new KnownCertificate { Name = "JumpShell", Key = "M42CDEV6FrameworkJumpShell", Prefix = "MPL", Kind = FeatureKind.FrameworkExtension, Target = FeatureTarget.Common, V6=true, MinVersion = new Version(6, 0, 0),
							ScanKey = "Framework_JumpShell", ConfigXml = "M42JS.xml", Files = new string[] { "JumpShell.BizLogic.Common.dll", "JumpShell.BizLogic.dll", "JumpShell.Engines.dll" }
						},
						new KnownCertificate { Name = "Framework Object Template", Key = "M42CDEV6FrameworkObjectTemplate", Prefix = "MPL", Kind = FeatureKind.Wizard, Target = FeatureTarget.Common, V6=true, MinVersion = new Version(6, 0, 0),
							ScanKey = "Framework_ObjectTemplate", ConfigXml = "ObjectTemplate.xml", Files = new string[] { "Valnonex.CUST.ObjectTemplate.Bizlayer.dll", "Valnonex.CUST.ObjectTemplate.WebUI.dll" }
						},
						new KnownCertificate { Name = "TreeSearch", Key = "M42CDEV6FrameworkTreeSearch", Prefix = "MPL", Kind = FeatureKind.FrameworkExtension, Target = FeatureTarget.Common, V6=true, MinVersion = new Version(6, 0, 0) },
						new KnownCertificate { Name = "GDIE Action Framework", Key = "M42CDEV6GDIActionFramework", Prefix = "MPL", Kind = FeatureKind.FrameworkExtension, Target = FeatureTarget.Common, V6=true, MinVersion = new Version(6, 0, 0), Obsolete = true },
						new KnownCertificate { Name = "ICS-Renderer", Key = "M42CDEV6ICSRenderer", Prefix = "MPL", Kind = FeatureKind.Application, Target = FeatureTarget.Common, V6=true, MinVersion = new Version(6, 0, 0),
							ScanKey = "Application_ICSRenderer", Files = new string[] { "Valnonex.CUSTICSRenderer.WebUI.dll" }
						},
						new KnownCertificate { Name = "MailRobot Extention", Key = "M42CDEV6MailRobotExt", Prefix = "MPL", Kind = FeatureKind.FrameworkExtension, Target = FeatureTarget.Common, V6=true, MinVersion = new Version(6, 0, 0),
							ScanKey = "Engine_MailRobotExt", ConfigXml = "MailRobotExt.xml", Files = new string[] { "Valnonex.CUST.MailRobotExt.BizLogic.Common.dll", "Valnonex.CUST.MailRobotExt.Engines.dll", "Valnonex.CUST.MailRobotExt.WebUI.dll" }
						},
						new KnownCertificate { Name = "Mobile Approval", Key = "M42CDEV6MobileApproval", Prefix = "MPL", Kind = FeatureKind.Platform, Target = FeatureTarget.Common, V6=true, MinVersion = new Version(6, 0, 0),
							ScanKey = "Application_MobileApproval", ConfigXml = "CUSTMobileApproval.xml", Files = new string[] { "Valnonex.CUSTMobileApproval.BizLayer.dll", "Valnonex.CUSTMobileApproval.WebUI.dll" }
						},
						new KnownCertificate { Name = "Assistance function", Key = "M42CDEV6PortalAssistanceFunction", Prefix = "MPL", Kind = FeatureKind.PortalExtension, Target = FeatureTarget.Common, V6=true, MinVersion = new Version(6, 0, 0)
						},
						new KnownCertificate { Name = "Disable Incident Rating", Key = "M42CDEV6PortalDisableIncidentRating", Prefix = "MPL", Kind = FeatureKind.PortalExtension, Target = FeatureTarget.Common, V6=true, MinVersion = new Version(6, 0, 0),
							ScanKey = "Portal_DisableIncidentRating", Files = new string[] { "Valnonex.CUST.Portal.DisableIncidentRating.BizLayer.dll", "Valnonex.CUST.Portal.DisableIncidentRating.WebUI.dll" }
						},
						new KnownCertificate { Name = "Extended Incident Description", Key = "M42CDEV6PortalExtendedIncidentDescription", Prefix = "MPL", Kind = FeatureKind.PortalExtension, Target = FeatureTarget.Common, V6=true, MinVersion = new Version(6, 0, 0), Obsolete = true },
						new KnownCertificate { Name = "Extended Journals", Key = "M42CDEV6PortalExtendedJournals", Prefix = "MPL", Kind = FeatureKind.PortalExtension, Target = FeatureTarget.Common, V6=true, MinVersion = new Version(6, 0, 0), Obsolete = true },
						new KnownCertificate { Name = "Service-Recipient Restriction", Key = "M42CDEV6PortalServiceRecipientRestriction", Prefix = "MPL", Kind = FeatureKind.Connector, Target = FeatureTarget.Common, V6=false, AppWithoutCertificate = true,
							ScanKey = "Portal_ServiceRecipientRestriction", ConfigXml = "CUST.Portal.ServiceRecipientRestriction.xml", Files = new string[] { "Valnonex.CUST.Portal.ServiceRecipientRestriction.BizLayer.dll", "Valnonex.CUST.Portal.ServiceRecipientRestriction.WebUI.dll" }
						},
						new KnownCertificate { Name = "Technical Target", Key = "M42CDEV6PortalTechnicalTarget", Prefix = "MPL", Kind = FeatureKind.PortalExtension, Target = FeatureTarget.Common, V6=true, MinVersion = new Version(6, 0, 0), Obsolete = true,
							ScanKey = "Portal_TechnicalTarget", ConfigXml = "CUST.Portal.TechnicalTarget.xml", Files = new string[] { "Valnonex.CUST.Portal.TechnicalTarget.WebUI.dll" }
						},
						new KnownCertificate { Name = "Where-clause", Key = "M42CDEV6PortalWhereClause", Prefix = "MPL", Kind = FeatureKind.PortalExtension, Target = FeatureTarget.Common, V6=true, MinVersion = new Version(6, 0, 0),
							ScanKey = "Portal_WhereClause", Files = new string[] { "Valnonex.CUST.Portal.WhereClause.WebUI.dll" }
						},
						new KnownCertificate { Name = "Duplicate-Merger", Key = "M42CDEV6ToolDuplicateMerger", Prefix = "MPL", Kind = FeatureKind.Tool, Target = FeatureTarget.Common, V6=true, MinVersion = new Version(6, 0, 0), NonPublic = true },
						new KnownCertificate { Name = "Copy Service", Key = "M42CDEV6WizardCopyService", Prefix = "MPL", Kind = FeatureKind.Action, Target = FeatureTarget.Common, V6=true, MinVersion = new Version(6, 0, 0),
							ScanKey = "Wizard_CopyService", ConfigXml = "CUSTM42CopyService.xml", Files = new string[] { "Valnonex.CUSTM42.CopyService.BizLayer.dll", "Valnonex.CUSTM42.CopyService.WebUI.dll" }
						},
						new KnownCertificate { Name = "CoRu Tester", Key = "M42CDEV6WizardCoRuTester", Prefix = "MPL", Kind = FeatureKind.Action, Target = FeatureTarget.Common, V6=true, MinVersion = new Version(6, 0, 0) },
						new KnownCertificate { Name = "Extended Search", Key = "M42CDEV6WizardExtendedSearch", Prefix = "MPL", Kind = FeatureKind.Action, Target = FeatureTarget.Common, V6=true, MinVersion = new Version(6, 0, 0) },
						new KnownCertificate { Name = "Forward to user with role", Key = "M42CDEV6WizardForwardToUserWithRole", Prefix = "MPL", Kind = FeatureKind.Action, Target = FeatureTarget.Common, V6=true, MinVersion = new Version(6, 0, 0), Obsolete = true },
						new KnownCertificate { Name = "Track working time minutes", Key = "M42CDEV6WizardTrackWorkingTimeMin", Prefix = "MPL", Kind = FeatureKind.Action, Target = FeatureTarget.Common, V6=true, MinVersion = new Version(6, 0, 0), Obsolete = true },
						new KnownCertificate { Name = "Create User with Account", Key = "M42CDEV6WorkflowProvisioningCreateUserWithAccount", Prefix = "MPL", Kind = FeatureKind.ProvisioningWorkflow, Target = FeatureTarget.Common, V6=true, MinVersion = new Version(6, 0, 0),
							ScanKey = "Workflow_CreateUserWithAccount", ConfigXml = "CreateUserWithAccount.xml", Files = new string[] { "Valnonex.CUST.BizLayer.CreateUserWithAccount.dll", "Valnonex.CUST.Schema.CreateUserWithAccount.dll", "Valnonex.CUST.WebUI.CreateUserWithAccount.dll", "Valnonex.CUST.WflActivities.CreateUserWithAccount.dll" }
						},
						new KnownCertificate { Name = "Calculate Ticket-SLA", Key = "M42CDEVActionCalculateTicketSLA", Prefix = "MPL", Kind = FeatureKind.Action, Target = FeatureTarget.Common,
							ScanKey = "Action_CalculateTicketSLA", ConfigXml = "CalculateTicketSLA.xml", Files = new string[] { "Valnonex.CUST.CalculateTicketSLA.BizLayer.dll", "Valnonex.CUST.CalculateTicketSLA.WebUI.dll" }
						},
						new KnownCertificate { Name = "Change Object Status", Key = "M42CDEVActionChangeObjectStatus", Prefix = "MPL", Kind = FeatureKind.Action, Target = FeatureTarget.Common },
						new KnownCertificate { Name = "Change Object Value", Key = "M42CDEVActionChangeObjectValue", Prefix = "MPL", Kind = FeatureKind.Action, Target = FeatureTarget.Common, Obsolete = true },
						new KnownCertificate { Name = "Change Object Value Extended", Key = "M42CDEVActionChangeObjectValueExtended", Prefix = "MPL", Kind = FeatureKind.Action, Target = FeatureTarget.Common, Obsolete = true },
						new KnownCertificate { Name = "Copy Structure", Key = "M42CDEVActionCopyStructure", Prefix = "MPL", Kind = FeatureKind.Wizard, Target = FeatureTarget.Common, Obsolete = true },
						new KnownCertificate { Name = "CoRu SendMail", Key = "M42CDEVActionCoRuSendMail", Prefix = "MPL", Kind = FeatureKind.Wizard, Target = FeatureTarget.Common, Obsolete = true },
						new KnownCertificate { Name = "Compliance-Rule Testing", Key = "M42CDEVActionCoRuTester", Prefix = "MPL", Kind = FeatureKind.Action, Target = FeatureTarget.Common, Obsolete = true },
						new KnownCertificate { Name = "Create New Object", Key = "M42CDEVActionCreateNewObject", Prefix = "MPL", Kind = FeatureKind.Action, Target = FeatureTarget.Common, Obsolete = true },
						new KnownCertificate { Name = "Data-file Downloader", Key = "M42CDEVActionDataFileDownloader", Prefix = "MPL", Kind = FeatureKind.Action, Target = FeatureTarget.Common, Obsolete = true },
						new KnownCertificate { Name = "Extended Copy", Key = "M42CDEVActionExtendedCopy", Prefix = "MPL", Kind = FeatureKind.Action, Target = FeatureTarget.Common, Obsolete = true },
						new KnownCertificate { Name = "Open URL", Key = "M42CDEVActionOpenURL", Prefix = "MPL", Kind = FeatureKind.Action, Target = FeatureTarget.Common, Obsolete = true },
						new KnownCertificate { Name = "Show Type Report", Key = "M42CDEVActionShowTypeReport", Prefix = "MPL", Kind = FeatureKind.Action, Target = FeatureTarget.Common, Obsolete = true },
						new KnownCertificate { Name = "Activity Cloud", Key = "M42CDEVActivityCloud", Prefix = "MPL", Kind = FeatureKind.FrameworkExtension, Target = FeatureTarget.Common,
							ScanKey = "Tool_WorkflowActivityCloud", ConfigXml = "Transport_Operations.xml",
							Files = new string[] { "Valnonex.CUSTSchemaTransfer.WfActivities.dll", "Valnonex.CUSTUtility.Core.dll", "Valnonex.CUSTUtility.Transfer.dll", "Valnonex.CUSTUtility.WorkflowActivities.dll" }
						},
						new KnownCertificate { Name = "Address-Book", Key = "M42CDEVAddressbook", Prefix = "MPL", Kind = FeatureKind.Application, Target = FeatureTarget.Common, Obsolete = true },
						new KnownCertificate { Name = "Assistance Function", Key = "M42CDEVAssistanceFunction", Prefix = "MPL", Kind = FeatureKind.PortalExtension, Target = FeatureTarget.Common, Obsolete = true,
							ScanKey = "Portal_Assistance", ConfigXml = "CUSTAssistance.xml", Files = new string[] { "Valnonex.CUSTAssistance.BizLayer.dll", "Valnonex.CUSTAssistance.WebUI.dll" }
						},
						new KnownCertificate { Name = "Barcode Label", Key = "M42CDEVBarcodeLabel", Prefix = "MPL", Kind = FeatureKind.Action, Target = FeatureTarget.Common },
						new KnownCertificate { Name = "Bound Wizard Framework", Key = "M42CDEVBoundWizardFramework", Prefix = "MPL", Kind = FeatureKind.FrameworkExtension, Target = FeatureTarget.Common, Obsolete = true },
						new KnownCertificate { Name = "Change Object Value", Key = "M42CDEVChangeObjectValue", Prefix = "MPL", Kind = FeatureKind.Action, Target = FeatureTarget.Common },
						new KnownCertificate { Name = "DSM7", Key = "M42CDEVConnectorDSM7", Prefix = "MPL", Kind = FeatureKind.Connector, Target = FeatureTarget.Common, MaxVersion = new Version("8.1.1"), Obsolete = true },
						new KnownCertificate { Name = "Create Incident by URL", Key = "M42CDEVCreateIncidentByUrl", Prefix = "MPL", Kind = FeatureKind.PortalExtension, Target = FeatureTarget.Common,
							ScanKey = "Framework_CreateIncidentByUrl", ConfigXml = "CUSTCreateIncidentByUrl.xml", Files = new string[] { "Valnonex.CUSTCreateIncidentByUrl.WebUI.dll", "Valnonex.MPLApps.CreateIncidentByUrl.Webservices.dll" }
						},
						new KnownCertificate { Name = "Dynamic Approval Workflow", Key = "M42CDEVDynamicApprovalWorkflow", Prefix = "MPL", Kind = FeatureKind.ApprovalWorkflow, Target = FeatureTarget.Common, Obsolete = true },
						new KnownCertificate { Name = "Dynamic Provisioning Workflow", Key = "M42CDEVDynamicProvisioningWorkflow", Prefix = "MPL", Kind = FeatureKind.ProvisioningWorkflow, Target = FeatureTarget.Common, Obsolete = true },
						new KnownCertificate { Name = "Garbage Collector", Key = "M42CDEVEngineGarbageCollector", Prefix = "MPL", Kind = FeatureKind.Engine, Target = FeatureTarget.Common, Obsolete = true },
						new KnownCertificate { Name = "Simple History", Key = "M42CDEVEngineSimpleHistory", Prefix = "MPL", Kind = FeatureKind.Engine, Target = FeatureTarget.Common, Obsolete = true },
						new KnownCertificate { Name = "Extended Journals", Key = "M42CDEVExtendedJournals", Prefix = "MPL", Kind = FeatureKind.FrameworkExtension, Target = FeatureTarget.Common, Obsolete = true },
						new KnownCertificate { Name = "Activity to Custom-Form", Key = "M42CDEVFrameworkActivityToCustomForm", Prefix = "MPL", Kind = FeatureKind.FrameworkExtension, Target = FeatureTarget.Common, Obsolete = true },
						new KnownCertificate { Name = "DB-Logging", Key = "M42CDEVFrameworkDbLogging", Prefix = "MPL", Kind = FeatureKind.FrameworkExtension, Target = FeatureTarget.Common,
							ScanKey = "Utility_DbLogging", ConfigXml = "MPL_Utility_DbLog.xml", Files = new string[] {
								"DbLoggingViewer.exe", "Valnonex.CUSTUtility.Core.dll", "Valnonex.CUSTUtility.DbLogging.dll", "Valnonex.CUSTUtility.DbLoggingArchiver.dll",
								"Valnonex.CUSTUtility.DbLoggingDataLayer.dll", "Valnonex.CUSTUtility.DbLoggingWeb.dll", "Valnonex.CUSTUtility.Web.dll", "Valnonex.CUSTUtility.WinForms.dll" }
						},
						new KnownCertificate { Name = "JumpShell", Key = "M42CDEVFrameworkJumpShell", Prefix = "MPL", Kind = FeatureKind.FrameworkExtension, Target = FeatureTarget.Common, Obsolete = true },
						new KnownCertificate { Name = "Framework Object Template", Key = "M42CDEVFrameworkObjectTemplate", Prefix = "MPL", Kind = FeatureKind.Wizard, Target = FeatureTarget.Common, Obsolete = true },
						new KnownCertificate { Name = "GDIE Action Framework", Key = "M42CDEVGDIActionFramework", Prefix = "MPL", Kind = FeatureKind.FrameworkExtension, Target = FeatureTarget.Common, Obsolete = true },
						new KnownCertificate { Name = "ICS-Renderer", Key = "M42CDEVICSRenderer", Prefix = "MPL", Kind = FeatureKind.Application, Target = FeatureTarget.Common, Obsolete = true },
						new KnownCertificate { Name = "Mobile Approval", Key = "M42CDEVMobileApproval", Prefix = "MPL", Kind = FeatureKind.Platform, Target = FeatureTarget.Common, Obsolete = true },
						new KnownCertificate { Name = "Assistance function", Key = "M42CDEVPortalAssistanceFunction", Prefix = "MPL", Kind = FeatureKind.PortalExtension, Target = FeatureTarget.Common, Obsolete = true },
						new KnownCertificate { Name = "Custom Where-clause", Key = "M42CDEVPortalCustomWhereClause", Prefix = "MPL", Kind = FeatureKind.PortalExtension, Target = FeatureTarget.Common, Obsolete = true },
						new KnownCertificate { Name = "Disable Incident Rating", Key = "M42CDEVPortalDisableIncidentRating", Prefix = "MPL", Kind = FeatureKind.PortalExtension, Target = FeatureTarget.Common, Obsolete = true },
						new KnownCertificate { Name = "Extended Journals", Key = "M42CDEVPortalExtendedJournals", Prefix = "MPL", Kind = FeatureKind.PortalExtension, Target = FeatureTarget.Common, Obsolete = true },
						new KnownCertificate { Name = "Mobile Approval", Key = "M42CDEVPortalMobileApproval", Prefix = "MPL", Kind = FeatureKind.PortalExtension, Target = FeatureTarget.Common, Obsolete = true },
						new KnownCertificate { Name = "Technical Target", Key = "M42CDEVPortalTechnicalTarget", Prefix = "MPL", Kind = FeatureKind.PortalExtension, Target = FeatureTarget.Common, Obsolete = true },
						new KnownCertificate { Name = "Where-clause", Key = "M42CDEVPortalWhereClause", Prefix = "MPL", Kind = FeatureKind.PortalExtension, Target = FeatureTarget.Common, Obsolete = true },
						new KnownCertificate { Name = "Duplicate-Merger", Key = "M42CDEVToolDuplicateMerger", Prefix = "MPL", Kind = FeatureKind.Tool, Target = FeatureTarget.Common, Obsolete = true, NonPublic = true },
						new KnownCertificate { Name = "Event-Caller", Key = "M42CDEVToolEventCaller", Prefix = "MPL", Kind = FeatureKind.Tool, Target = FeatureTarget.Common,
							ScanKey = "Tool_EventCaller", Files = new string[] { "EventCaller.exe", "EventCallerCA.exe" }
						},
						new KnownCertificate { Name = "SchemaViewer", Key = "M42CDEVToolSchemaViewer", Prefix = "MPL", Kind = FeatureKind.Tool, Target = FeatureTarget.Common, MinVersion = new Version(5, 1, 0),
							ScanKey = "Tool_SchemaViewer", ConfigXml = "Transport_Operations.xml", Files = new string[] {
								"CascDel.exe", "DbLoggingViewer.exe", "Interop.IWshRuntimeLibrary.dll", "Valnonex.CUSTCascDel.Core.dll", "Valnonex.CUSTCascDel.WebUI.dll",
								"Valnonex.CUSTUtility.BarcodeLib.dll", "Valnonex.CUSTUtility.Core.dll", "Valnonex.CUSTUtility.DbLogging.dll", "Valnonex.CUSTUtility.DbLoggingArchiver.dll",
								"Valnonex.CUSTUtility.GeoLocWeb.dll", "Valnonex.CUSTUtility.ModelScript.dll", "Valnonex.CUSTUtility.SgiWin.dll", "Valnonex.CUSTUtility.Transfer.dll",
								"Valnonex.CUSTUtility.Web.dll", "Valnonex.CUSTUtility.WinForms.dll", "Valnonex.CUSTUtility.WM.dll", "Valnonex.Localisator.exe", "Valnonex.Localisator.Forms.dll",
								"Valnonex.MultiUpload.exe", "Valnonex.MultiUpload.Forms.dll", "Valnonex.PortalThemes.exe", "Valnonex.PortalThemes.Forms.dll",
								"Valnonex.SchemaDoc.WebUI.dll", "Microsoft.ColorCode.dll", "SchemaViewer.exe"
							}
						},
						new KnownCertificate { Name = "AssetManager WebService", Key = "M42CDEVWebServiceAssetManager", Prefix = "MPL", Kind = FeatureKind.Connector, Target = FeatureTarget.Common,
							ScanKey = "WebServices_AssetManager", ConfigXml = "ServiceDesk_Webservice.xml", Files = new string[] {
								"Valnonex.CUST.WebServices.ServiceDesk.BizLayer.dll", "Valnonex.CUST.WebServices.ServiceDesk.Services.dll",
								"Valnonex.CUST.WebServices.WebUI.dll", "Valnonex.CUSTUtility.Core.dll", "Valnonex.CUSTUtility.Web.dll"
							}
						},
						new KnownCertificate { Name = "Service-Desk WebService", Key = "M42CDEVWebServiceServiceDesk", Prefix = "MPL", Kind = FeatureKind.Connector, Target = FeatureTarget.Common,
							ScanKey = "WebServices_ServiceDesk", ConfigXml = "ServiceDesk_Webservice.xml", Files = new string[] {
								"Valnonex.CUST.WebServices.ServiceDesk.BizLayer.dll", "Valnonex.CUST.WebServices.ServiceDesk.Services.dll",
								"Valnonex.CUST.WebServices.WebUI.dll", "Valnonex.CUSTUtility.Core.dll", "Valnonex.CUSTUtility.Web.dll"
							}
						},
						new KnownCertificate { Name = "Copy Service", Key = "M42CDEVWizardCopyService", Prefix = "MPL", Kind = FeatureKind.Action, Target = FeatureTarget.Common, Obsolete = true },
						new KnownCertificate { Name = "CoRu Tester", Key = "M42CDEVWizardCoRuTester", Prefix = "MPL", Kind = FeatureKind.Action, Target = FeatureTarget.Common, MaxVersion = new Version("7.2.3"), Obsolete = true },
						new KnownCertificate { Name = "Extended Search", Key = "M42CDEVWizardExtendedSearch", Prefix = "MPL", Kind = FeatureKind.Action, Target = FeatureTarget.Common, Obsolete = true },
						new KnownCertificate { Name = "Forward to user with role", Key = "M42CDEVWizardForwardToUserWithRole", Prefix = "MPL", Kind = FeatureKind.Action, Target = FeatureTarget.Common, Obsolete = true },
						new KnownCertificate { Name = "Track working time minutes", Key = "M42CDEVWizardTrackWorkingTimeMin", Prefix = "MPL", Kind = FeatureKind.Action, Target = FeatureTarget.Common, Obsolete = true },
						new KnownCertificate { Name = "Create user with Account", Key = "M42CDEVWorkflowProvisioningCreateUserWithAccount", Prefix = "MPL", Kind = FeatureKind.ProvisioningWorkflow, Target = FeatureTarget.Common, Obsolete = true },
						new KnownCertificate { Name = "Remote Password Reset", Key = "M42CDEVWorkflowRemotePasswordReset", Prefix = "MPL", Kind = FeatureKind.ProvisioningWorkflow, Target = FeatureTarget.Common, Obsolete = true,
							ScanKey = "Workflow_RemotePasswordReset", ConfigXml = "CUST_M42_RPR.xml", Files = new string[] {
								"Valnonex.CUSTRemotePasswordReset.BizLogic.Common.dll", "Valnonex.CUSTRemotePasswordReset.BizLogic.dll",
								"Valnonex.CUSTRemotePasswordReset.Engines.dll", "Valnonex.CUSTRemotePasswordReset.WebUI.dll", "Valnonex.CUSTUtility.Core.dll", "Valnonex.CUSTUtility.Web.dll"
							}
						},
						new KnownCertificate { Name = "Co-Authoring LIS", Key = "M42CoAuthoringLIS", Kind = FeatureKind.Platform, Target = FeatureTarget.Common },
						new KnownCertificate { Name = "Compliance Master-data", Key = "m42ComplianceMasterData", Kind = FeatureKind.Platform, Target = FeatureTarget.Common },
						new KnownCertificate { Name = "Contract Manager", Key = "m42ContractManager", Kind = FeatureKind.Platform, Target = FeatureTarget.Common },
						new KnownCertificate { Name = "Valnonex Datacenter Compliance", Key = "m42DatacenterCompliance", Kind = FeatureKind.Undefined, Target = FeatureTarget.Common },
						new KnownCertificate { Name = "Data Modeler", Key = "m42DataModeler", Kind = FeatureKind.Platform, Target = FeatureTarget.Common },
						new KnownCertificate { Name = "Field Service Management", Key = "M42FieldServiceManagement", Kind = FeatureKind.Application, Target = FeatureTarget.Uux, MinVersion = new Version(9, 1, 0) },
						new KnownCertificate { Name = "Frontrange Connector", Key = "M42FrontrangeConnector", Kind = FeatureKind.Connector, Target = FeatureTarget.Common },
						new KnownCertificate { Name = "Holiday Connector [BETA]", Key = "m42HolidayConnector_Beta", Kind = FeatureKind.FrameworkExtension, Target = FeatureTarget.Common },
						new KnownCertificate { Name = "INTERNAL DEVELOPMENT", Key = "m42InternalDEV", Kind = FeatureKind.Platform, Target = FeatureTarget.Common, Hidden = true },
						new KnownCertificate { Name = "Inventory Option", Key = "m42InventoryOption", Kind = FeatureKind.Platform, Target = FeatureTarget.Common },
						new KnownCertificate { Name = "License Intelligence Service", Key = "m42LicenseIntelligenceService", Kind = FeatureKind.Platform, Target = FeatureTarget.Common },
						new KnownCertificate { Name = "License Manager", Key = "m42LicenseManager", Kind = FeatureKind.Platform, Target = FeatureTarget.Common },
						new KnownCertificate { Name = "MDM Airwatch Connector (REST) [BETA]", Key = "m42MdmAirwatchConnector_Beta", Kind = FeatureKind.Connector, Target = FeatureTarget.Common },
						new KnownCertificate { Name = "Mobile Device Management", Key = "m42MobileDeviceManagement", Kind = FeatureKind.Platform, Target = FeatureTarget.Common },
						new KnownCertificate { Name = "Mobile Web-Service", Key = "m42MobileWebService", Kind = FeatureKind.Platform, Target = FeatureTarget.Common },
						new KnownCertificate { Name = "Edit User-Profile", Key = "M42MPLActionEditUserProfile", Prefix = "MPL", Kind = FeatureKind.Action, Target = FeatureTarget.Common,
							ScanKey = "Action_EditUserProfile", ConfigXml = "EditUserProfile.xml", Files = new string[] { "Valnonex.MPL.EditUserProfile.Bizlayer.dll", "Valnonex.MPL.EditUserProfile.WebUI.dll" }
						},
						new KnownCertificate { Name = "Send E-Mail", Key = "M42MPLActionSendEmail", Prefix = "MPL", Kind = FeatureKind.Action, Target = FeatureTarget.Common,
							ScanKey = "Action_SendEmailWithJournal", ConfigXml = "ValnonexCUSTSendEmail.xml", Files = new string[] { "Valnonex.CUST.SendEmail.WebUI.dll" }
						},
						new KnownCertificate { Name = "Status-Changer", Key = "M42MPLActionStatusChanger", Prefix = "MPL", Kind = FeatureKind.Action, Target = FeatureTarget.Common,
							ScanKey = "Action_StatusChanger", ConfigXml = "StatusChanger.xml", Files = new string[] {
								"Valnonex.CUSTUtility.Core.dll", "Valnonex.CUSTUtility.Web.dll", "Valnonex.MPL.StatusChanger.Bizlayer.dll", "Valnonex.MPL.StatusChanger.WebUI.dll"
							}
						},
						new KnownCertificate { Name = "Time-Tracking", Key = "M42MPLActionTimeTracking", Prefix = "MPL", Kind = FeatureKind.Action, Target = FeatureTarget.Common },
						new KnownCertificate { Name = "Workflow-Starter", Key = "M42MPLActionWorkflowStarter", Prefix = "MPL", Kind = FeatureKind.Action, Target = FeatureTarget.Common,
							ScanKey = "Action_WorkflowStarter", ConfigXml = "WorkflowStarter.xml", Files = new string[] {
								"Valnonex.CUSTUtility.Core.dll", "Valnonex.CUSTUtility.Web.dll", "Valnonex.MPL.WorkflowStarter.Bizlayer.dll", "Valnonex.MPL.WorkflowStarter.WebUI.dll"
							}
						},
						new KnownCertificate { Name = "Attachment Counter", Key = "M42MPLAttachmentCounter", Prefix = "MPL", Kind = FeatureKind.FrameworkExtension, Target = FeatureTarget.Common,
							AppWithoutCertificate = true, ScanKey = "Framework_AttachmentCounter", ConfigXml = "AttachmentCounter.xml", Files = new string[] { "Valnonex.CUSTAttachmentCounter.WebUI.dll" }
						},
						new KnownCertificate { Name = "Attachment Search", Key = "M42MPLAttachmentSearch", Prefix = "MPL", Kind = FeatureKind.Tool, Target = FeatureTarget.Common,
							ConfigXml = "AttachmentSearch.xml", Files = new string[] { "Valnonex.CUST.AttachmentSearch.BizLogic.dll", "Valnonex.CUST.AttachmentSearch.Engines.dll" }
						},
						new KnownCertificate { Name = "Cascading Deletion", Key = "M42MPLCascadingDeletion", Prefix = "MPL", Kind = FeatureKind.Tool, Target = FeatureTarget.Common,
							AppWithoutCertificate = true, ScanKey = "CascDel", Files = new string[] { "Valnonex.CUSTCascDel.Core.dll", "Valnonex.CUSTCascDel.WebUI.dll" }
						},
						new KnownCertificate { Name = "Clean Database", Key = "M42MPLCleanDatabase", Prefix = "MPL", Kind = FeatureKind.Tool, Target = FeatureTarget.Common,
							AppWithoutCertificate = true, ScanKey = "Tool_CleanDatabase", Files = new string[] { "CleanDatabase.exe" }
						},
						new KnownCertificate { Name = "Clone Solution", Key = "M42MPLCloneSolution", Prefix = "MPL", Kind = FeatureKind.Tool, Target = FeatureTarget.Common, NonPublic = true,
							AppWithoutCertificate = true, ScanKey = "CloneSolution", Files = new string[] { "CloneSolution.exe" }
						},
						new KnownCertificate { Name = "Close Task", Key = "M42MPLCloseTask", Prefix = "MPL", Kind = FeatureKind.Tool, Target = FeatureTarget.Common,
							AppWithoutCertificate = true, ScanKey = "Tool_CloseTask", Files = new string[] { "CloseTask.exe" }
						},
						new KnownCertificate { Name = "AppSphere", Key = "M42MPLConnectorAppSphere", Prefix = "MPL", Kind = FeatureKind.Connector, Target = FeatureTarget.Common,
							ScanKey = "Connector_AppSphere", ConfigXml = "AppSphere.xml", Files = new string[] {
								"Valnonex.CUST.AppSphereConnector.BizLogic.dll", "Valnonex.CUST.AppSphereConnector.WebUI.dll", "Valnonex.CUST.AppSphereConnector.WorkflowActivities.dll", "RestSharp.dll"
							}
						},
						new KnownCertificate { Name = "BPMN", Key = "M42MPLConnectorBPMN", Prefix = "MPL", Kind = FeatureKind.Connector, Target = FeatureTarget.Common,
							ScanKey = "Wizard_RegisterNewBpmnWorkflow", ConfigXml = "CUSTM42.RegisterNewBpmnWorkflow.xml", Files = new string[] {
								"Valnonex.CUSTM42.RegisterNewBpmnWorkflow.BizLogic.Common.dll", "Valnonex.CUSTM42.RegisterNewBpmnWorkflow.BizLogic.dll",
								"Valnonex.CUSTM42.RegisterNewBpmnWorkflow.Engines.dll", "Valnonex.CUSTM42.RegisterNewBpmnWorkflow.WebUI.dll"
							}
						},
						new KnownCertificate { Name = "HEAT/DSM Inventory", Key = "M42MPLConnectorHEATDSMInventory", Prefix = "MPL", Kind = FeatureKind.Connector, Target = FeatureTarget.Common, MinVersion = new Version("8.1.2"),
							ScanKey = "Connector_HEAT", ConfigXml = "DSMConnector.xml", Files = new string[] {
								"Valnonex.HEATDSM.Connector.BizLogic.dll", "Valnonex.HEATDSM.Connector.Contracts.dll", "Valnonex.HEATDSM.Connector.StageRep.dll",
								"Valnonex.HEATDSM.Connector.WebUI.dll", "Valnonex.HEATDSM.Connector.WorkflowActivities.dll"
							}
						},
						new KnownCertificate { Name = "JIRA Connector", Key = "M42MPLConnectorJIRA", Prefix = "MPL", Kind = FeatureKind.Connector, Target = FeatureTarget.Common, MinVersion = new Version("8.1.5") },
						new KnownCertificate { Name = "LANDesk Inventory", Key = "M42MPLConnectorLandeskInventory", Prefix = "MPL", Kind = FeatureKind.Connector, Target = FeatureTarget.Common,
							ScanKey = "Connector_Landesk", ConfigXml = "CUSTMPL.LandeskConnector.xml", Files = new string[] { "Valnonex.CUSTMPL.LandeskConnector.WebUI.dll", "Valnonex.CUSTMPL.LandeskConnector.WorkflowActivities.dll" }
						},
						new KnownCertificate { Name = "MyWorkspace", Key = "M42MPLConnectorMyWorkspace", Prefix = "MPL", Kind = FeatureKind.Connector, Target = FeatureTarget.Common, AppWithoutCertificate = true,
							ScanKey = "Connector_MyWorkspace", ConfigXml = "CUSTMyWorkspaceConnector.xml", Files = new string[] {
								"Valnonex.CUSTMyWorkspaceConnector.BizLogic.dll", "Valnonex.CUSTMyWorkspaceConnector.Contracts.dll", "Valnonex.CUSTMyWorkspaceConnector.WebUI.dll", "Valnonex.CUSTMyWorkspaceConnector.WorkflowActivities.dll", "RestSharp.dll"
							}
						},
						new KnownCertificate { Name = "SAP Solution Manager", Key = "M42MPLConnectorSAPSolMan", Prefix = "MPL", Kind = FeatureKind.Connector, Target = FeatureTarget.Common,
							ScanKey = "WebServices_SolMan", ConfigXml = "MPL_Utility_Core.xml", Files = new string[] {
								"Valnonex.CUSTUtility.Core.dll", "Valnonex.CUSTUtility.Web.dll", "Valnonex.CUSTUtility.WorkflowActivities.dll",
								"Valnonex.Mpl.SMWS.Services.dll", "Valnonex.Mpl.SMWS.WebUI.dll", "Valnonex.Mpl.SMWS.WorkflowActivities.dll"
							}
						},
						new KnownCertificate { Name = "enSilo & EgoSecure", Key = "M42MPLConnectorSecurity", Prefix = "MPL", Kind = FeatureKind.Connector, Target = FeatureTarget.Common },
						new KnownCertificate { Name = "Create Schema File", Key = "M42MPLCreateSchemaFile", Prefix = "MPL", Kind = FeatureKind.Tool, Target = FeatureTarget.Common,
							AppWithoutCertificate = true, ScanKey = "Tool_CreateSchemaFile", Files = new string[] { "CreateSchemaFile.exe" }
						},
						new KnownCertificate { Name = "Create Work-Packages", Key = "M42MPLCreateWorkingPackages", Prefix = "MPL", Kind = FeatureKind.Tool, Target = FeatureTarget.Common, NonPublic = true,
							AppWithoutCertificate = true, ScanKey = "Tool_CreateWorkingPackages", Files = new string[] { "CreateWorkingPackages.exe" }
						},
						new KnownCertificate { Name = "Customizing Installer", Key = "M42MPLCustomizingInstaller", Prefix = "MPL", Kind = FeatureKind.Tool, Target = FeatureTarget.Common,
							AppWithoutCertificate = true
						},
						new KnownCertificate { Name = "CUST-Utility", Key = "M42MPLCustUtility", Prefix = "MPL", Kind = FeatureKind.Platform, Target = FeatureTarget.Common,
							AppWithoutCertificate = true, ScanKey = "CUSTUtility_for", ConfigXml = "Transport_Operations.xml",
							Files = new string[] { "Valnonex.CUSTUtility.BarcodeLib.dll", "Valnonex.CUSTUtility.Core.dll", "Valnonex.CUSTUtility.GeoLocWeb.dll", "Valnonex.CUSTUtility.ModelScript.dll", "Valnonex.CUSTUtility.SgiWin.dll", "Valnonex.CUSTUtility.Transfer.dll", "Valnonex.CUSTUtility.TransferServices.dll", "Valnonex.CUSTUtility.Web.dll", "Valnonex.CUSTUtility.WinForms.dll", "Valnonex.CUSTUtility.WM.dll", "Valnonex.CUSTUtility.WorkflowActivities.dll", "Microsoft.ColorCode.dll" }
						},
						new KnownCertificate { Name = "DB Info", Key = "M42MPLDBInfo", Prefix = "MPL", Kind = FeatureKind.Tool, Target = FeatureTarget.Common,
							AppWithoutCertificate = true, ScanKey = "Tool_DBInfo",
							Files = new string[] { "DBInfo.exe" }
						},
						new KnownCertificate { Name = "Customization Documentation Tracking", Key = "M42MPLDocumentationPackage", Prefix = "MPL", Kind = FeatureKind.FrameworkExtension, Target = FeatureTarget.Common,
							AppWithoutCertificate = true, ScanKey = "AddOn_DocumentationPackage", ConfigXml = "CUSTM42DocumentationPackage.xml",
							Files = new string[] { "Valnonex.CUSTM42DocumentationPackage.WebUI.dll" }
						},
						new KnownCertificate { Name = "Fill Database", Key = "M42MPLFillDatabase", Prefix = "MPL", Kind = FeatureKind.Tool, Target = FeatureTarget.Common, NonPublic = true,
							AppWithoutCertificate = true, ScanKey = "FillDatabase",
							Files = new string[] { "FillDatabase.exe" }
						},
						new KnownCertificate { Name = "Mail-Approval", Key = "M42MPLFrameworkMailApproval", Prefix = "MPL", Kind = FeatureKind.FrameworkExtension, Target = FeatureTarget.Common },
						new KnownCertificate { Name = "ISS Webservice Check", Key = "M42MPLISSWebserviceCheck", Prefix = "MPL", Kind = FeatureKind.Tool, Target = FeatureTarget.Common, NonPublic = true,
							AppWithoutCertificate = true, ScanKey = "Tool_ISSWebserviceCheck", Files = new string[] { "ISSWebserviceCheck.exe" }
						},
						new KnownCertificate { Name = "MARVIN Virtual Support Agent", Key = "M42MPLMarvin", Prefix = "MPL", Kind = FeatureKind.Application, Target = FeatureTarget.Uux, MinVersion = new Version(9, 1, 0) },
						new KnownCertificate { Name = "OEM License Creator", Key = "M42MPLOemLicenseCreator", Prefix = "MPL", Kind = FeatureKind.Action, Target = FeatureTarget.Common,
							AppWithoutCertificate = true, ScanKey = "Action_OEMLicenseCreator", ConfigXml = "CUST_M42_LCM.xml",
							Files = new string[] { "Valnonex.CUSTTLCM.WebUI.dll" }
						},
						new KnownCertificate { Name = "Package Uploader", Key = "M42MPLPackageUploader", Prefix = "MPL", Kind = FeatureKind.Tool, Target = FeatureTarget.Common,
							AppWithoutCertificate = true, ScanKey = "Tools_MPLPackageUploader",
							Files = new string[] { "M42MPLPackageUploader.exe", "Valnonex.Marketplace.AzureStorage.dll", "Valnonex.Marketplace.ConfigEncryptor.exe", "Valnonex.Marketplace.WooCommApi.Bizlayer.dll" }
						},
						new KnownCertificate { Name = "Portal ServiceRecipientRestriction", Key = "M42MPLPortalServiceRecipientRestriction", Kind = FeatureKind.Undefined, Target = FeatureTarget.Common
						},
						new KnownCertificate { Name = "Show Category Description", Key = "M42MPLPortalShowCatDesc", Prefix = "MPL", Kind = FeatureKind.PortalExtension, Target = FeatureTarget.Common,
							ScanKey = "Portal_ShowCatDesc", ConfigXml = "CUST.Portal.ShowCatDesc.xml",
							Files = new string[] { "Valnonex.CUST.Portal.ShowCatDesc.BizLogic.dll", "Valnonex.CUST.Portal.ShowCatDesc.Contracts.dll", "Valnonex.CUST.Portal.ShowCatDesc.WebUI.dll" }
						},
						new KnownCertificate { Name = "Security Reports", Key = "M42MPLSecurityReports", Prefix = "MPL", Kind = FeatureKind.Tool, Target = FeatureTarget.Common, AppWithoutCertificate = true },
						new KnownCertificate { Name = "Service-Desk Analytics", Key = "M42MPLServiceDeskAnalytics", Prefix = "MPL", Kind = FeatureKind.Application, Target = FeatureTarget.Uux, MinVersion = new Version(9, 1, 0) },
						new KnownCertificate { Name = "Service-Desk Hub", Key = "M42MPLServiceDeskHub", Prefix = "MPL", Kind = FeatureKind.Connector, Target = FeatureTarget.Common, AppWithoutCertificate = true,
							ScanKey = "Connector_SDHub", ConfigXml = "CUSTSDHub.xml", Files = new string[] {
								"Valnonex.CUSTSDHub.BizLogic.dll", "Valnonex.CUSTSDHub.Engines.dll", "Valnonex.CUSTSDHub.Services.dll", "Valnonex.CUSTSDHub.UUX.Services.dll", "Valnonex.CUSTSDHub.WebUI.dll", "Valnonex.CUSTUtility.Core.dll", "Valnonex.CUSTUtility.DbLogging.dll"
							}
						},
						new KnownCertificate { Name = "Incident Visibility", Key = "M42MPLSetPortalIncidentVisibility", Prefix = "MPL", Kind = FeatureKind.PortalExtension, Target = FeatureTarget.Common, AppWithoutCertificate = true,
							ScanKey = "Framework_SetPortalIncidentVisibility", ConfigXml = "SetVisibility.xml", Files = new string[] { "Valnonex.MPL.SetVisibility.Bizlayer.dll", "Valnonex.MPL.SetVisibility.WebUI.dll" }
						},
						new KnownCertificate { Name = "SwyxIt calls ISS", Key = "M42MPLSwyxItCallsIss", Prefix = "MPL", Kind = FeatureKind.Tool, Target = FeatureTarget.Common, AppWithoutCertificate = true,
							ScanKey = "Tool_SwyxItCallsISS",
							Files = new string[] { "Valnonex.Services.Description.Contracts.dll", "SwyxItCallsISS.exe", "System.ValueTuple.dll", "update4u.SPS.DatabaseFileStorage.dll" }
						},
						new KnownCertificate { Name = "Translator", Key = "M42MPLTicketTranslator", Prefix = "MPL", Kind = FeatureKind.Connector, Target = FeatureTarget.Common, AppWithoutCertificate = true,
							ScanKey = "MPL_Translator", ConfigXml = "MPLTranslator.xml", Files = new string[] {
								"Valnonex.MPL.Translator.BizLayer.dll", "Valnonex.MPL.Translator.WebServices.dll", "Valnonex.MPL.Translator.WebUI.dll"
							}
						},
						new KnownCertificate { Name = "SchemaDoc", Key = "M42MPLToolSchemaDoc", Prefix = "MPL", Kind = FeatureKind.Tool, Target = FeatureTarget.Common, AppWithoutCertificate = true,
							ScanKey = "Tool_SchemaDoc",
							Files = new string[] { "Valnonex.CUSTUtility.Core.dll", "Valnonex.CUSTUtility.Web.dll", "Valnonex.SchemaDoc.WebUI.dll" }
						},
						new KnownCertificate { Name = "SchemaWorker", Key = "M42MPLToolSchemaWorker", Prefix = "MPL", Kind = FeatureKind.Tool, Target = FeatureTarget.Common, AppWithoutCertificate = true,
							ScanKey = "Tool_SchemaWorker",
							Files = new string[] { "SchemaWorker.Control.dll", "SchemaWorker.exe" }
						},
						new KnownCertificate { Name = "Start Approval-Workflow", Key = "M42MPLToolStartApprovalWorkflow", Prefix = "MPL", Kind = FeatureKind.Tool, Target = FeatureTarget.Common,
							ScanKey = "Tool_StartApprovalWorkflow",
							Files = new string[] { "StartApprovalWorkflow.exe" }
						},
						new KnownCertificate { Name = "Start Provisioning-Workflow", Key = "M42MPLToolStartProvisioningWorkflow", Prefix = "MPL", Kind = FeatureKind.Tool, Target = FeatureTarget.Common,
							ScanKey = "Tool_StartProvisioningWorkflow",
							Files = new string[] { "StartProvisioningWorkflow.exe" }
						},
						new KnownCertificate { Name = "Write Form-Data", Key = "M42MPLWriteFormData", Prefix = "MPL", Kind = FeatureKind.Tool, Target = FeatureTarget.Common, AppWithoutCertificate = true,
							ScanKey = "Tool_WriteFormData",
							Files = new string[] { "WriteFormData.exe" }
						},
						new KnownCertificate { Name = "Oracle Database Compliance", Key = "m42OracleDatabaseCompliance", Kind = FeatureKind.Platform, Target = FeatureTarget.Common },
						new KnownCertificate { Name = "Oracle Inventory", Key = "M42OracleInventory", Kind = FeatureKind.Platform, Target = FeatureTarget.Common },
						new KnownCertificate { Name = "PLATFORM DEVELOPMENT", Key = "m42PlatformDev", Kind = FeatureKind.Platform, Target = FeatureTarget.Common },
						new KnownCertificate { Name = "Power Management", Key = "m42PowerManagement", Kind = FeatureKind.Platform, Target = FeatureTarget.Common },
						new KnownCertificate { Name = "Best practice ICA", Key = "M42PSO6BestPracticeICA", Prefix = "PSO", Kind = FeatureKind.FrameworkExtension, Target = FeatureTarget.Common, V6=true, MinVersion = new Version(6, 0, 0), Obsolete = true },
						new KnownCertificate { Name = "Best Practice Implementation", Key = "M42PSO6BestPracticeImplementation", Prefix = "PSO", Kind = FeatureKind.FrameworkExtension, Target = FeatureTarget.Common, V6=true, MinVersion = new Version(6, 0, 0), Obsolete = true },
						new KnownCertificate { Name = "Spirit42", Key = "M42PSO6Spirit42", Prefix = "PSO", Kind = FeatureKind.FrameworkExtension, Target = FeatureTarget.Common, V6=true, MinVersion = new Version(6, 0, 0), Obsolete = true },
						new KnownCertificate { Name = "Best practice ICA", Key = "M42PSOBestPracticeICA", Prefix = "PSO", Kind = FeatureKind.FrameworkExtension, Target = FeatureTarget.Common, Obsolete = true },
						new KnownCertificate { Name = "Best Practice Implementation", Key = "M42PSOBestPracticeImplementation", Prefix = "PSO", Kind = FeatureKind.FrameworkExtension, Target = FeatureTarget.Common, Obsolete = true },
						new KnownCertificate { Name = "Spirit42", Key = "M42PSOSpirit42", Prefix = "PSO", Kind = FeatureKind.FrameworkExtension, Target = FeatureTarget.Common, Obsolete = true },
						new KnownCertificate { Name = "State Notifier", Key = "M42PSOStateNotifier", Prefix = "MPL", Kind = FeatureKind.Tool, Target = FeatureTarget.Common, AppWithoutCertificate = true,
							ScanKey = "Tool_StateNotifierPSO",
							Files = new string[] { "StateNotifierPSO.exe" }
						},
						new KnownCertificate { Name = "SCCM Connector", Key = "M42SCCMConnector", Kind = FeatureKind.Connector, Target = FeatureTarget.Common },
						new KnownCertificate { Name = "Valnonex SCCM Enterprise Manager 2.0", Key = "m42SCCMEnterpriseManager", Kind = FeatureKind.Product, Target = FeatureTarget.Common },
						new KnownCertificate { Name = "Service Catalog", Key = "m42ServiceCatalog", Kind = FeatureKind.Platform, Target = FeatureTarget.Common, Identifier = 3 },
						new KnownCertificate { Name = "Service Desk", Key = "m42ServiceDesk", Kind = FeatureKind.Platform, Target = FeatureTarget.Common, Identifier = 2 },
						new KnownCertificate { Name = "Service Management Platform", Key = "m42ServiceManagementPlatform", Kind = FeatureKind.Platform, Target = FeatureTarget.Common, Identifier = 1 },
						new KnownCertificate { Name = "Service Store Webinterface (internal)", Key = "m42ServiceStoreWebInterface", Kind = FeatureKind.Platform, Target = FeatureTarget.Common },
						new KnownCertificate { Name = "Software Manager [SOM]", Key = "m42SOM", Kind = FeatureKind.Platform, Target = FeatureTarget.Common },
						new KnownCertificate { Name = "Workflow Designer", Key = "m42WorkflowDesigner", Kind = FeatureKind.Product, Target = FeatureTarget.Common },
						new KnownCertificate { Name = "Workflow Studio [TRIAL]", Key = "m42WorkflowStudio_Trial", Kind = FeatureKind.Product, Target = FeatureTarget.Common },
						new KnownCertificate { Name = "Option Change Management", Key = "OptionChangeManagement", Kind = FeatureKind.Platform, Target = FeatureTarget.Common, Obsolete = true  },
						new KnownCertificate { Name = "Option Knowledge-Base", Key = "OptionKnowledgeBase", Kind = FeatureKind.Platform, Target = FeatureTarget.Common, Obsolete = true  },
						new KnownCertificate { Name = "Option Online Ticketing", Key = "OptionOnlineTicketing", Kind = FeatureKind.Platform, Target = FeatureTarget.Common, Obsolete = true  },
						new KnownCertificate { Name = "Option Problem-Management", Key = "OptionProblemManagement", Kind = FeatureKind.Platform, Target = FeatureTarget.Common, Obsolete = true  },
						new KnownCertificate { Name = "Best Practice Implementation", Key = "PSOBestPracticeImplementation", Prefix = "PSO", Kind = FeatureKind.FrameworkExtension, Target = FeatureTarget.Common, Obsolete = true  },
						new KnownCertificate { Name = "Service Manager", Key = "ServiceManager", Kind = FeatureKind.Platform, Target = FeatureTarget.Common, Obsolete = true  },
						new KnownCertificate { Name = "Service Portal", Key = "ServicePortal", Kind = FeatureKind.Platform, Target = FeatureTarget.Common, Obsolete = true  },
						new KnownCertificate { Name = "Software Manager", Key = "SoftwareManager", Kind = FeatureKind.Platform, Target = FeatureTarget.Common, Obsolete = true  },
						new KnownCertificate { Name = "User Manager", Key = "UserManager", Kind = FeatureKind.Platform, Target = FeatureTarget.Common, Obsolete = true  },
						new KnownCertificate { Name = "Workflow Manager", Key = "WorkflowManager", Kind = FeatureKind.Platform, Target = FeatureTarget.Common, Obsolete = true  },
					};
					// The array is stored only after it is fully built, so a reader never finds a
					// partly filled table in the field.
					_knownCertificates = list;
				}
				return list;
			}
		}

		/// <summary>
		/// Returns the first table row whose Key starts with the given text, ignoring case, or null
		/// when none does. Because this is a prefix test, a shortened product still resolves:
		/// m42Asset finds m42AssetManager, and M42CDEV finds the first M42CDEV6 row. An empty key
		/// matches the first row in the table. A null key makes StartsWith throw
		/// ArgumentNullException.
		/// </summary>
		public static KnownCertificate GetKnownCertificate(string key)
		{
			return
				KnownCertificates.FirstOrDefault(a =>
					a.Key.StartsWith(key, StringComparison.OrdinalIgnoreCase)
				);
		}

		/// <summary>
		/// A flags enum: Common is the union of Legacy and Uux, 0x01 | 0x02 = 3. A test such as
		/// (Target &amp; FeatureTarget.Uux) != 0 is therefore true for both Uux and Common rows.
		/// </summary>
		[Flags]
		public enum FeatureTarget
		{
			/// <summary>
			/// No API target.
			/// </summary>
			None = 0x00,
			/// <summary>
			/// Legacy API target.
			/// </summary>
			Legacy = 0x01,
			/// <summary>
			/// Unified-UX API target.
			/// </summary>
			[Description("UUX")]
			Uux = 0x02,
			/// <summary>
			/// Legacy and Unified-UX API target.
			/// </summary>
			Common = Legacy | Uux,
		}

		/// <summary>
		/// Numeric kind codes with a gap between Product and Action. Value 0 also serves as the
		/// no-entry result of Certificate.Kind. Description attributes supply the display texts
		/// read through ToString with EnumStringChoice.Description.
		/// </summary>
		public enum FeatureKind
		{
			/// <summary>
			/// The empty Description means an Undefined kind contributes nothing to the joined
			/// display texts.
			/// </summary>
			[Description("")]
			Undefined = 0,
			Platform = 0x01,
			Product = 0x02,
			Action = 0x0b,
			Wizard = 0x0c,
			Application = 0x0d,
			[Description("Provisioning Workflow")]
			ProvisioningWorkflow = 0x0e,
			Adapter = 0x0f,
			Engine = 0x10,
			/// <summary>
			/// That <i>Co</i> stands for: <i>compliance</i>.
			/// </summary>
			[Description("CoRu-Extension")]
			CoRuExtension = 0x11,
			[Description("Portal Extension")]
			PortalExtension = 0x12,
			[Description("Framework Extension")]
			FrameworkExtension = 0x13,
			[Description("Approval Workflow")]
			ApprovalWorkflow = 0x14,
			[Description("Best-Practice Implementation")]
			BestPracticeImplementation = 0x15,
			Tool = 0x16,
			Connector = 0x17,
			/// <summary>
			/// The Obsolete attribute steers new code to Connector. The table classifies its
			/// web-service rows as Connector.
			/// </summary>
			[Description("Web-Service")]
			[Obsolete("Please use Connector instead.")]
			WebService = 0x18,
			[Description("Workflow Activity")]
			WorkflowActivity = 0x19,
		}

		/// <summary>
		/// Undefined is -1 so that 0 can be a real value, Other. KnownCertificate.Metric holds this
		/// type, and no row in the table sets it, so every row carries Other.
		/// </summary>
		public enum CertificateMetric
		{
			Undefined = -1,
			Other = 0,
			CPU = 1,
			[Description("Device Access")]
			DeviceAccess = 2,
			[Description("Concurrent User Access")]
			ConcurrentUserAccess = 3,
			[Description("Named User")]
			NamedUser = 4,
			Installation = 5,
		}

		/// <summary>
		/// Passes the shared Reloading flag as the reload decision, so ResetReloading controls
		/// whether this call rescans the folders.
		/// </summary>
		public static GenericResult<Certificate> CheckLicense(string certFolder, string executablePath, string localInstallationPath, params string[] names)
		{
			return CheckLicense(Reloading, certFolder, executablePath, localInstallationPath, names);
		}

		/// <summary>
		/// Scans for certificate files when required, then picks one certificate whose Product
		/// starts with any of the given names. The success flag is true only when the chosen
		/// certificate is not expired. The message is null on success, an expiry notice for an
		/// expired pick, and a not-found text when nothing matches. Files that fail signature or
		/// field checks never take part.
		/// </summary>
		public static GenericResult<Certificate> CheckLicense(bool reload, string certFolder, string executablePath, string localInstallationPath, params string[] names)
		{
			// The folder scan and file loading run only when nothing is cached yet or a reload is
			// asked for. Otherwise the filter below works on the cached list from an earlier call.
			if (_certificates == null || reload) {
				string modulePath = null;
				List<string> fileList = new List<string>();
				// Without an explicit folder, two places are searched: the nearest Certificates
				// folder found by walking up from executablePath, and a Certificates folder
				// directly under localInstallationPath. An explicit certFolder replaces both, and
				// Directory.GetFiles throws if that folder does not exist.
				if (string.IsNullOrWhiteSpace(certFolder)) {
					if (!string.IsNullOrWhiteSpace(executablePath)) {
						// certFolder is reassigned to the folder found, or to null, so the
						// no-files message below names the folder that was actually searched.
						certFolder = FindFolder(executablePath, "Certificates");
						if (!string.IsNullOrWhiteSpace(certFolder)) {
							fileList.AddRange(
								Directory.GetFiles(certFolder, "*.certificate")
							);
						}
					}

					if (!string.IsNullOrWhiteSpace(localInstallationPath)) {
						// Here the folder has to sit directly under localInstallationPath, with no
						// upward search. If both routes reach the same folder, its files are
						// listed twice and each copy loads as a separate Certificate.
						modulePath = Path.Combine(localInstallationPath, "Certificates");
						if (Directory.Exists(modulePath)) {
							fileList.AddRange(
								Directory.GetFiles(modulePath, "*.certificate")
							);
						}
					}
				} else {
					fileList.AddRange(
						Directory.GetFiles(certFolder, "*.certificate")
					);
				}

				// With no files found, the method returns before touching _certificates. An
				// earlier cached list stays in place, and later calls without a reload still use
				// it.
				if (fileList.Count < 1) {
					return new GenericResult<Certificate>(false, null, "No Certificates were found in " + certFolder + (String.IsNullOrWhiteSpace(modulePath) ? "" : " or " + modulePath));
				}

				// A new list replaces the cache before loading, so a reload drops certificates
				// whose files are gone. A file that throws while loading is left out without any
				// record, so a tampered or malformed file is simply missing from the results.
				_certificates = new List<Certificate>();
				foreach (string fp in fileList) {
					try {
						Certificate certificate = Certificate.LoadCertificate(fp);
						_certificates.Add(certificate);
					} catch (Exception) {
						// Do nothing
					}
				}
			}

			// A certificate is kept when its Product starts with any given name, ignoring case.
			// The comparison puts the later ValidUntil first. Example: names m42ServiceDesk keeps
			// products m42ServiceDesk and m42ServiceDeskX but not m42SOM. An empty name keeps
			// every certificate, and an empty names array keeps none.
			var certificates =
				(_certificates
					.Where(a => names.Any(b => a.Product.StartsWith(b, StringComparison.OrdinalIgnoreCase)))
					.Sorted((a, b) => DateTime.Compare(b.ValidUntil, a.ValidUntil))
				);

			// Since the list is ordered latest expiry first, an expired first entry means every
			// entry is expired. The fallback therefore only applies when all matches have expired,
			// and then it returns the one that expired last.
			var certificate0 = (
				certificates.FirstOrDefault(a => !a.Expired) ?? certificates.FirstOrDefault()
			);

			// Example: an unlimited and an expired certificate for the same product give the
			// unlimited one, success true and a null message. Only expired matches give the latest
			// of them with success false and an expired message. No match at all gives null with
			// the not-found text.
			var retVal = new GenericResult<Certificate>(
				certificate0 != null && !(certificate0.Expired),
				certificate0,
				certificate0 != null
					? (certificate0.Expired
						? "Certificate '" + certificate0.Product + "' has expired."
						: null
					)
					: "No valid Certificate was found."
			);

			return retVal;
		}

		/// <summary>
		/// Never loads files. It fails with a fixed message when no loading overload has filled the
		/// cache. Instead of the prefix test it compares whole product names through In, ignoring
		/// case, and then applies the same ordering and pick as the loading overload.
		/// </summary>
		public static GenericResult<Certificate> CheckLicense(params string[] names)
		{
			if (_certificates == null)
				return new GenericResult<Certificate>(false, null, "Certificates were not loaded.");

			var certificates =
				_certificates
					.Where(a => a.Product.In(StringComparison.OrdinalIgnoreCase, names))
					.Sorted((a, b) => DateTime.Compare(b.ValidUntil, a.ValidUntil));

			var certificate0 = (
				certificates.FirstOrDefault(a => !a.Expired) ?? certificates.FirstOrDefault()
			);

			return new GenericResult<Certificate>(
				certificate0 != null && !(certificate0.Expired),
				certificate0,
				certificate0 != null
					? (certificate0.Expired
						? "Certificate '" + certificate0.Product + "' has expired."
						: null
					)
					: "No valid Certificate was found."
			);
		}

		/// <summary>
		/// Starts as true, so the first call through the flag-less CheckLicense overload loads
		/// files.
		/// </summary>
		public static bool Reloading = true;

		/// <summary>
		/// Looks for folderName inside path, then inside each parent of path in turn, and returns
		/// the first one that exists or null. Example: from D:\a\b it tries D:\a\b\Certificates,
		/// D:\a\Certificates and D:\Certificates. It then stops because the root has no parent. A
		/// file path also works, since the first attempt simply fails and the search moves to the
		/// file's folder.
		/// </summary>
		private static string FindFolder(string path, string folderName)
		{
			string retVal = Path.Combine(path, folderName);
			while (!String.IsNullOrWhiteSpace(retVal) && !Directory.Exists(retVal)) {
				path = Path.GetDirectoryName(path);
				// Path.GetDirectoryName gives null at a root, which sets retVal to null and ends
				// the loop. The check after the loop then returns null.
				retVal = String.IsNullOrWhiteSpace(path) ? null : Path.Combine(path, folderName);
			}
			return
				!String.IsNullOrWhiteSpace(retVal) && Directory.Exists(retVal)
					? retVal
					: null
			;
		}

		/// <summary>
		/// The public DSA key in XML form that DSA imports for every signature check. Certificates
		/// verify only when signed for this exact key; with any other key, every existing file
		/// fails GetData and CheckLicense skips it.
		/// </summary>
		private static string _publicDsaKey = "<DSAKeyValue><P>uGFu6hUT4taK8Auu/4dlMFCagf9CARQPVCrYz5iOr8H7fsInLDO9mpah0irBF8X1/80zdEVVPkW1rF+3uI6k4OQCkLtZD6RIN5kfZqy4TlvjPtLYksazzDN+++8G25akSPH/DZajOnjkeYP/k26NhSc11unYNsheEucHNoL7IcE=</P><Q>1RBsLXcSCDMrZY37yryhylEeOi0=</Q><G>D7XF4U1FDsrrzpob9T7AtZHektTSqmgnDYk5nVDILiy7UnE56jlutgfjca1QbiWTdaMVGUXzVjVO0CCJFOXJJ/4a2zAYNLgeKHurDDktGca6szzrZFJCiTAtIqovV9xq63/J6VN9N0Ck9V1nVU+CPjcJTvxjR5Q9MYb/EbOvk6g=</G><Y>htPcG1Y4lVvlqJc08f1UA9vhzYtiVP1XeH1/X8BkimaWdBxmF5lJfEvWfU55981oWavvI4BACjT4jXDRhtcXldaORCXyTW5VFv6lbcdhZdLiaWAX5oK8q+KZ8WdI57Khp9US78+uqHfo0w4lwCWWqdEqNL6o5zcMlY567cz3CCM=</Y><J>3YlHxrburLaUf4rVFUhywpb5bVTHbP3XJgX7bDWOAZNfvtREqc1cq9aD3Xbkye3auNqBqM/QFBd3k4rnYCZKvAQqgF6r8jAo4jranEnfHFNt1FvGCr++q8KoCLOkPF0hNCrxfmBH9Y2MvYDA</J><Seed>7YApmqm6FsNnPjJnwfVCje5qNWQ=</Seed><PgenCounter>DQ==</PgenCounter></DSAKeyValue>";

		/// <summary>
		/// Cache shared by both CheckLicense paths and LastLoadedCertificates. It stays null until
		/// a loading call finds at least one file, and it is replaced as a whole on each reload.
		/// </summary>
		private static List<Certificate> _certificates = null;

		#endregion
	}
}
