/*
 * Loads license certificate files that carry a DSA signature ahead of their XML body, verifies
 * them and turns them into Certificate objects that CheckLicense filters by product name. The
 * scanning CheckLicense overloads collect *.certificate files and pass each one to
 * LoadCertificate. LoadCertificate uses SignedFile.GetData with the lazily built DSA provider to
 * check the SHA-1 signature and strip it off, and the constructor then reads the authorization
 * XML. The loaded certificates sit in one static list shared by all overloads, so the names-only
 * overload gives results only after a scanning overload has filled it. Each certificate resolves
 * its product name, by key prefix, to an entry of the static KnownCertificates table, which
 * supplies its display prefix, name, kind and flags.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.ComponentModel;
using System.Xml;
using System.Web;
using talnerex.SPS.Licensing;
using Valnonex.Contracts.Platform.Licensing;

namespace Valnonex.CUSTUtility.Core
{
	/// <summary>
	/// Immutable once built, apart from Eval, FullPath and ResolvedCertificate. Instances come only
	/// from the internal constructor, which LoadCertificate calls after the signature check. The
	/// static members hold the shared verification key, the cache of loaded certificates and the
	/// table of known products.
	/// </summary>
	public sealed class Certificate : ICertificate
	{
		/// <summary>
		/// Snapshot of the list filled by the last scanning CheckLicense call. ToArray makes a new
		/// array, so callers can't add to or remove from the shared cache, though the Certificate
		/// objects themselves are shared. Before any scan it returns an empty array rather than
		/// null.
		/// </summary>
		public static Certificate[] LastLoadedCertificates
		{
			get
			{
				return (Certificate._certificates != null) ? Certificate._certificates.ToArray() : new Certificate[0];
			}
		}

		/// <summary>
		/// Verifier shared by every LoadCertificate call. It is created on first use and reused
		/// afterwards. It holds only the embedded public key, so it is used for signature
		/// verification and not for signing.
		/// </summary>
		internal static DSACryptoServiceProvider DSA
		{
			get
			{
				// The provider is built lazily, so nothing touches the crypto service provider
				// until the first certificate is loaded.
				if (Certificate._dsa == null)
				{
					// The machine key store flag makes the provider use the machine-wide key
					// container instead of the current user's profile.
					CspParameters cspParameters = new CspParameters(13)
					{
						Flags = CspProviderFlags.UseMachineKeyStore
					};
					Certificate._dsa = new DSACryptoServiceProvider(cspParameters);
					// Loads the public parameters from the embedded XML. Replacing that XML makes
					// every certificate file signed for the old key fail verification.
					Certificate._dsa.FromXmlString(Certificate._publicDsaKey);
				}
				return Certificate._dsa;
			}
		}

		/// <summary>
		/// Parses an already verified authorization document. A required attribute that is missing
		/// ends in CertificateInvalidException, and so does a value that can't be parsed. Each
		/// message names the field that failed. Raw strings are read first and converted
		/// afterwards, each conversion inside its own try, so the error says which value was bad.
		/// </summary>
		internal Certificate(XmlDocument certDoc)
		{
			// An empty document or one without a root element is rejected before any XPath query
			// runs.
			if (certDoc == null || certDoc.DocumentElement == null)
			{
				throw new ArgumentNullException("The Certificate file is malformed");
			}
			string value;
			string value2;
			string value4;
			XmlNodeList xmlNodeList;
			string value3;
			// SelectSingleNode returns null for a missing node, and reading Value then throws
			// NullReferenceException. The catch below turns that into CertificateInvalidException.
			// Every attribute read inside this block is therefore required, except the customer
			// name, which is checked explicitly.
			try
			{
				this.ID = certDoc.SelectSingleNode("/authorization/@id").Value;
				value = certDoc.SelectSingleNode("/authorization/@createdDate").Value;
				// An empty validUntil attribute is allowed and means "no end date". A missing
				// attribute is not allowed and is caught as malformed.
				value2 = certDoc.SelectSingleNode("/authorization/@validUntil").Value;
				// Only the first option element counts. licensingMethod, name and licenseCount are
				// all taken from that same first option.
				value4 = certDoc.SelectSingleNode("/authorization/product/options/option/@licensingMethod").Value;
				this.LicenseKey = certDoc.SelectSingleNode("/authorization/credentials/@key").Value;
				this.UniqueInstallationID = certDoc.SelectSingleNode("/authorization/credentials/@uiid").Value;
				string text = certDoc.SelectSingleNode("/authorization/product/@name").Value;
				// Evaluation licenses are marked by a trailing "Eval30" in the product name,
				// compared case-insensitively. For example, "SampleEval30" gives Eval true and
				// Product "Sample": 12 characters minus the 6 of the suffix.
				this.Eval = text.EndsWith("Eval30", StringComparison.OrdinalIgnoreCase);
				// Stripping the suffix lets an evaluation certificate match the same
				// KnownCertificate entries and CheckLicense name prefixes as the full product.
				this.Product = (this.Eval ? text.Substring(0, text.Length - 6) : text);
				this.Option = certDoc.SelectSingleNode("/authorization/product/options/option/@name").Value;
				value3 = certDoc.SelectSingleNode("/authorization/product/options/option/@licenseCount").Value;
				XmlNode xmlNode;
				// The customer name is optional. When present it is URL-decoded, so encoded
				// characters such as "%20" come out as spaces. When absent it becomes an empty
				// string, never null.
				if ((xmlNode = certDoc.SelectSingleNode("/authorization/customer/@name")) != null)
				{
					CustomerName = HttpUtility.UrlDecode(xmlNode.Value);
				}
				else
				{
					CustomerName = string.Empty;
				}
			}
			catch (NullReferenceException innerException)
			{
				// Keeps the NullReferenceException as inner exception so the missing node can
				// still be traced.
				throw new CertificateInvalidException("The Certificate file is malformed", innerException);
			}
			// Versions may be absent. The list is always created, so it is empty rather than null
			// when no version elements exist.
			xmlNodeList = certDoc.SelectNodes("/authorization/product/versions/version");
			this.Versions = new List<string>();
			if (xmlNodeList != null)
			{
				foreach (XmlNode xmlNode2 in xmlNodeList)
				{
					this.Versions.Add(xmlNode2.Value);
				}
			}
			try
			{
				// int.Parse uses the current culture. Non-numeric text, an empty string or a value
				// outside the Int32 range all end here as an invalid Count.
				this.Count = int.Parse(value3);
			}
			catch (Exception innerException2)
			{
				throw new CertificateInvalidException("The Certificate has an invalid Count value", innerException2);
			}
			try
			{
				// Parsing ignores case, so "floating" and "Floating" both map to the same
				// LicensingMethod member. A name that isn't a member of the enum is reported as an
				// invalid licensing method.
				this.Method = (LicensingMethod)Enum.Parse(typeof(LicensingMethod), value4, true);
			}
			catch (Exception innerException3)
			{
				throw new CertificateInvalidException("The Certificate has an invalid licensing Method", innerException3);
			}
			// DateTime.MaxValue stands for an unlimited certificate. Expired is never true for it,
			// and ToString prints " (unlimited)".
			this.ValidUntil = DateTime.MaxValue;
			if (value2.Length != 0)
			{
				try
				{
					// The "s" pattern is the sortable yyyy-MM-ddTHH:mm:ss form, read with the
					// invariant culture. Fractional seconds or a zone suffix make the parse fail.
					// The result has no time zone and is compared as local clock time.
					this.ValidUntil = DateTime.ParseExact(value2, "s", DateTimeFormatInfo.InvariantInfo);
				}
				catch (Exception innerException4)
				{
					throw new CertificateInvalidException("The Certificate has an invalid Valid-Until date.", innerException4);
				}
			}
			try
			{
				// Unlike validUntil, the creation date must always be present and well-formed. An
				// empty value fails here.
				this.CreationDate = DateTime.ParseExact(value, "s", DateTimeFormatInfo.InvariantInfo);
			}
			catch (Exception innerException5)
			{
				throw new CertificateInvalidException("The Certificate has an invalid Creation-Date", innerException5);
			}
		}

		/// <summary>
		/// The only public way to build a certificate. It verifies the signature, parses the signed
		/// XML and records where the file came from. Unsigned or tampered files throw from GetData.
		/// Malformed content throws from the constructor.
		/// </summary>
		public static Certificate LoadCertificate(string filePath)
		{
			// GetData returns only the signed text after the signature block, so the XML parsed
			// below is exactly the part that was hashed.
			string data = Certificate.SignedFile.GetData(filePath, Certificate.DSA);
			XmlDocument certDoc = new XmlDocument();
			// LoadXml throws XmlException for signed text that isn't well-formed XML.
			certDoc.LoadXml(data);
			// FullPath is assigned after construction, so certificates built straight from a
			// document keep a null FullPath.
			return new Certificate(certDoc)
			{
				FullPath = filePath
			};
		}

		/// <summary>
		/// Taken from the id attribute of the root authorization element.
		/// </summary>
		public string ID { get; private set; }

		public DateTime CreationDate { get; private set; }

		public DateTime ValidUntil { get; private set; }

		/// <summary>
		/// Taken from the key attribute of the credentials element.
		/// </summary>
		public string LicenseKey { get; private set; }

		/// <summary>
		/// Taken from the uiid attribute of the credentials element.
		/// </summary>
		public string UniqueInstallationID { get; private set; }

		/// <summary>
		/// One entry per version element under product/versions, in document order.
		/// </summary>
		private List<string> Versions { get; set; }

		public LicensingMethod Method { get; private set; }

		/// <summary>
		/// The licenseCount of the first option, as parsed by int.Parse.
		/// </summary>
		public int Count { get; private set; }

		public string Option { get; private set; }

		/// <summary>
		/// Product name with any "Eval30" suffix removed. It is used both for the KnownCertificates
		/// lookup and for CheckLicense name matching.
		/// </summary>
		public string Product { get; private set; }

		/// <summary>
		/// Set by the constructor from the product-name suffix. The public setter lets callers
		/// change it later without touching Product.
		/// </summary>
		public bool Eval { get; set; }

		/// <summary>
		/// Display prefix of the matched KnownCertificate entry. It is null when no entry matches,
		/// and also when the matched entry has no prefix.
		/// </summary>
		public string Prefix
		{
			get
			{
				// The lookup result is cached in _kc and shared by all the resolving properties.
				// When nothing matches, _kc stays null and the table is searched again on every
				// access.
				if (this._kc == null)
				{
					this._kc = Certificate.GetKnownCertificate(this.Product);
				}
				if (this._kc != null)
				{
					return this._kc.Prefix;
				}
				// Returning null lets ToString drop the prefix part entirely.
				return null;
			}
		}

		/// <summary>
		/// Friendly name from the matched entry, falling back to the raw Product when the table has
		/// no match.
		/// </summary>
		public string KnownProduct
		{
			get
			{
				if (this._kc == null)
				{
					this._kc = Certificate.GetKnownCertificate(this.Product);
				}
				if (this._kc != null)
				{
					return this._kc.Name;
				}
				return this.Product;
			}
		}

		/// <summary>
		/// Same lazy lookup as the other properties, written with ??=-style assignment. The setter
		/// lets callers pin a chosen entry, which then overrides the prefix match for Prefix,
		/// KnownProduct, Obsolete, V6 and Kind.
		/// </summary>
		public Certificate.KnownCertificate ResolvedCertificate
		{
			get
			{
				return this._kc ?? (this._kc = Certificate.GetKnownCertificate(this.Product));
			}
			set
			{
				// Assigning null clears the pin, and the next read performs the table lookup
				// again.
				this._kc = value;
			}
		}

		/// <summary>
		/// False both when the matched entry isn't flagged obsolete and when no entry matches.
		/// </summary>
		public bool Obsolete
		{
			get
			{
				if (this._kc == null)
				{
					this._kc = Certificate.GetKnownCertificate(this.Product);
				}
				// The null check comes first because an unmatched product leaves _kc null.
				return this._kc != null && this._kc.Obsolete;
			}
		}

		/// <summary>
		/// True only when the matched entry has its V6 flag set. An unmatched product gives false.
		/// </summary>
		public bool V6
		{
			get
			{
				if (this._kc == null)
				{
					this._kc = Certificate.GetKnownCertificate(this.Product);
				}
				return this._kc != null && this._kc.V6;
			}
		}

		/// <summary>
		/// Category of the matched entry, used by ToString to decide whether to show a kind label.
		/// </summary>
		public Certificate.FeatureKind Kind
		{
			get
			{
				if (this._kc == null)
				{
					this._kc = Certificate.GetKnownCertificate(this.Product);
				}
				if (this._kc == null)
				{
					// Undefined doubles as "not in the table", so callers can't tell an unmatched
					// product from an entry whose Kind is Undefined.
					return Certificate.FeatureKind.Undefined;
				}
				return this._kc.Kind;
			}
		}

		/// <summary>
		/// Recomputed on each read, so a certificate can turn expired while the program runs.
		/// CheckLicense relies on this when choosing a certificate.
		/// </summary>
		public bool Expired
		{
			get
			{
				// A strict less-than against local time. An unlimited certificate, whose
				// ValidUntil is MaxValue, can never satisfy it.
				return this.ValidUntil < DateTime.Now;
			}
		}

		/// <summary>
		/// URL-decoded customer attribute, or an empty string when the attribute is absent.
		/// </summary>
		public string CustomerName { get; private set; }

		/// <summary>
		/// Path the certificate was loaded from, set by LoadCertificate.
		/// </summary>
		public string FullPath { get; set; }

		/// <summary>
		/// Makes the next CheckLicense call without a reload argument rescan the certificate
		/// folders instead of using the cached list.
		/// </summary>
		public static void ResetReloading()
		{
			Certificate.Reloading = true;
		}

		/// <summary>
		/// Builds a one-line label: prefix, kind description and product name, followed by the
		/// expiry date or " (unlimited)".
		/// </summary>
		public override string ToString()
		{
			// The kind label is left out when the kind is Undefined, Platform or Product, and text
			// becomes null in those cases. Every other kind contributes its description text.
			string text = (from a in new Certificate.FeatureKind[]
			{
				Certificate.FeatureKind.Undefined,
				Certificate.FeatureKind.Platform,
				Certificate.FeatureKind.Product
			}
			where a == this.Kind
			select a).Any<Certificate.FeatureKind>() ? null : this.Kind.ToString(EnumStringChoice.Description);
			// The three parts go to Strings.Join with RemoveEmptyEntries and a single-space
			// separator. The date is appended with the invariant culture, so month abbreviations
			// are always English. A certificate valid until MaxValue prints " (unlimited)"
			// instead.
			return Strings.Join(" ", StringSplitOptions.RemoveEmptyEntries, new string[]
			{
				this.Prefix,
				text,
				this.KnownProduct
			}) + ((this.ValidUntil < DateTime.MaxValue) ? this.ValidUntil.ToString(", yyyy-MMM-dd", CultureInfo.InvariantCulture) : " (unlimited)");
		}

		/// <summary>
		/// Convenience overload. Whether it rescans depends on the static Reloading field. The
		/// field starts true and ResetReloading sets it true again, so this overload scans on every
		/// call until other code sets the field to false.
		/// </summary>
		public static GenericResult<Certificate> CheckLicense(string certFolder, string executablePath, string localInstallationPath, params string[] names)
		{
			return Certificate.CheckLicense(Certificate.Reloading, certFolder, executablePath, localInstallationPath, names);
		}

		/// <summary>
		/// Loads certificates, if needed, and picks the best one whose product starts with any of
		/// the given names. The scan runs when nothing is cached yet or when reload is true. The
		/// result carries success, the chosen certificate and an error message. An expired match is
		/// still returned as the certificate so the caller can report it, but with success false.
		/// </summary>
		public static GenericResult<Certificate> CheckLicense(bool reload, string certFolder, string executablePath, string localInstallationPath, params string[] names)
		{
			// With reload false and a cached list present, the folder arguments are ignored
			// entirely and only the filter below runs.
			if (Certificate._certificates == null || reload)
			{
				string text = null;
				List<string> list = new List<string>();
				// With no explicit folder, two places are searched: the nearest Certificates
				// folder at or above executablePath, and the Certificates folder directly under
				// localInstallationPath. Files from both are combined.
				if (string.IsNullOrWhiteSpace(certFolder))
				{
					if (!string.IsNullOrWhiteSpace(executablePath))
					{
						// FindFolder walks up the directory tree, so the Certificates folder may
						// sit in any ancestor of executablePath. The result replaces certFolder
						// and is later used in the "not found" message.
						certFolder = Certificate.FindFolder(executablePath, "Certificates");
						if (!string.IsNullOrWhiteSpace(certFolder))
						{
							list.AddRange(Directory.GetFiles(certFolder, "*.certificate"));
						}
					}
					if (!string.IsNullOrWhiteSpace(localInstallationPath))
					{
						// Unlike the executable path, the local installation path is checked only
						// at exactly this level, with no walking up.
						text = Path.Combine(localInstallationPath, "Certificates");
						if (Directory.Exists(text))
						{
							list.AddRange(Directory.GetFiles(text, "*.certificate"));
						}
					}
				}
				else
				{
					// An explicit folder is used alone. Directory.GetFiles throws if that folder
					// doesn't exist, and the exception is not caught here.
					list.AddRange(Directory.GetFiles(certFolder, "*.certificate"));
				}
				// Returning here leaves any earlier cached list in place. A rescan that finds no
				// files doesn't clear certificates loaded before.
				if (list.Count == 0)
				{
					// Names both searched locations. The " or ..." part appears only when the
					// local installation folder was tried.
					return new GenericResult<Certificate>(false, null, "No Certificates were found in " + certFolder + (string.IsNullOrWhiteSpace(text) ? "" : " or " + text));
				}
				// The cache is replaced before loading. Files that fail are left out, so the new
				// list can be shorter than the file list, or even empty.
				Certificate._certificates = new List<Certificate>();
				foreach (string text2 in list)
				{
					// Any failure loading a single file skips just that file without reporting it:
					// unreadable, unsigned, bad signature, malformed XML or bad field values. If
					// every file fails, the caller sees "No valid Certificate was found."
					try
					{
						Certificate item = Certificate.LoadCertificate(text2);
						Certificate._certificates.Add(item);
					}
					catch (Exception)
					{
					}
				}
			}
			// A certificate matches when its Product starts with any of the names, ignoring case,
			// so the name "Prod" matches both "Prod" and "ProdExtra". Matches are sorted by
			// ValidUntil, latest first, with unlimited certificates ahead of dated ones. An empty
			// names array matches nothing.
			List<Certificate> list2 = (from a in Certificate._certificates.Where((Certificate a) => names.Any((string b) => a.Product.StartsWith(b, StringComparison.OrdinalIgnoreCase)))
			select a).Sorted((Certificate a, Certificate b) => DateTime.Compare(b.ValidUntil, a.ValidUntil));
			// Prefers a certificate that hasn't expired and falls back to the newest expired one.
			// Because of the descending sort, any unexpired certificate comes before every expired
			// one. For example, with an unlimited certificate and an expired one, the unlimited
			// one is chosen. With only the expired one, that one is returned and success is false.
			Certificate certificate = list2.FirstOrDefault((Certificate a) => !a.Expired) ?? list2.FirstOrDefault<Certificate>();
			// Three outcomes: a live certificate gives success with a null message, an expired one
			// gives failure naming its product, and no match gives failure with a null
			// certificate.
			return new GenericResult<Certificate>((certificate != null) ? (!certificate.Expired) : false, certificate, (certificate != null) ? (certificate.Expired ? ("Certificate '" + certificate.Product + "' has expired.") : null) : "No valid Certificate was found.");
		}

		/// <summary>
		/// Filters only the cache left by an earlier scanning call and never touches the file
		/// system. Matching goes through the In helper with an ordinal case-insensitive comparison
		/// rather than the prefix match used by the scanning overload.
		/// </summary>
		public static GenericResult<Certificate> CheckLicense(params string[] names)
		{
			// Guards against use before any scan. A scan that found no files also leaves the cache
			// null when it was never filled before.
			if (Certificate._certificates == null)
			{
				return new GenericResult<Certificate>(false, null, "Certificates were not loaded.");
			}
			// Same newest-first ordering as the scanning overload, so the choice rules below match
			// it.
			List<Certificate> list = (from a in Certificate._certificates.Where((Certificate a) => a.Product.In(StringComparison.OrdinalIgnoreCase, names))
			select a).Sorted((Certificate a, Certificate b) => DateTime.Compare(b.ValidUntil, a.ValidUntil));
			// Same choice as the scanning overload: the first unexpired certificate, otherwise the
			// newest expired one, otherwise null.
			Certificate certificate = list.FirstOrDefault((Certificate a) => !a.Expired) ?? list.FirstOrDefault<Certificate>();
			return new GenericResult<Certificate>((certificate != null) ? (!certificate.Expired) : false, certificate, (certificate != null) ? (certificate.Expired ? ("Certificate '" + certificate.Product + "' has expired.") : null) : "No valid Certificate was found.");
		}

		/// <summary>
		/// Returns the nearest existing folder named folderName in path or one of its ancestors, or
		/// null when the walk reaches the root without finding one.
		/// </summary>
		private static string FindFolder(string path, string folderName)
		{
			// Each pass moves path one level up and rebuilds the candidate. For "C:\a\b" it tries
			// "C:\a\b\Certificates", then "C:\a\Certificates", then "C:\Certificates".
			// GetDirectoryName("C:\") gives null, which makes the candidate null and ends the
			// loop. path must be non-null on entry, because the first Path.Combine runs before any
			// check.
			for (string text = Path.Combine(path, folderName); !string.IsNullOrWhiteSpace(text) && !Directory.Exists(text); text = (string.IsNullOrWhiteSpace(path) ? null : Path.Combine(path, folderName)))
			{
				path = Path.GetDirectoryName(path);
			}
			// The loop also ends when the candidate becomes null, so existence is checked again to
			// tell success from running out of parents.
			if (!string.IsNullOrWhiteSpace(text) && Directory.Exists(text))
			{
				return text;
			}
			return null;
		}

		/// <summary>
		/// Returns the first table entry whose Key starts with the given product name, ignoring
		/// case, or null. Order in the table decides ties. The name "X" matches both a key "X" and
		/// a key "XExtended", and whichever comes first is returned. When the same key appears
		/// twice, the earlier entry always wins.
		/// </summary>
		public static Certificate.KnownCertificate GetKnownCertificate(string key)
		{
			// The table key must start with the product name, not the other way round. A product
			// name longer than every key therefore matches nothing.
			return Certificate.KnownCertificates.FirstOrDefault((Certificate.KnownCertificate a) => a.Key.StartsWith(key, StringComparison.OrdinalIgnoreCase));
		}

		/// <summary>
		/// Static lookup table of every product key this code recognises, with its display data and
		/// flags. It is built once on first access, and the same array is returned afterwards.
		/// </summary>
		public static Certificate.KnownCertificate[] KnownCertificates
		{
			get
			{
				// The backing field is public, so other code can replace the whole table.
				// GetKnownCertificate and every resolving property would then use the replacement.
				if (Certificate._knownCertificates == null)
				{
					// Entries are listed in lookup order, which matters because
					// GetKnownCertificate takes the first key that starts with the product name.
					// Fields an entry doesn't set keep their defaults: null strings, arrays and
					// versions, false flags, Identifier 0 and Kind Undefined.
					Certificate._knownCertificates = new Certificate.KnownCertificate[]
					{
						new Certificate.KnownCertificate
						{
							// Name is the display text used by KnownProduct and Feature. Key is
							// what certificate product names are matched against. Prefix, Kind and
							// the boolean flags feed the corresponding Certificate properties.
							Name = "Activity Cloud",
							Key = "M42CDEVActivityCloud",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.FrameworkExtension,
							ScanKey = "Tool_WorkflowActivityCloud",
							ConfigXml = "MPL_Utility_WAC.xml",
							Files = new string[]
							{
								"Valnonex.CUSTSchemaTransfer.WfActivities.dll",
								"Valnonex.CUSTUtility.Core.dll",
								"Valnonex.CUSTUtility.Transfer.dll",
								"Valnonex.CUSTUtility.WorkflowActivities.dll"
							}
						},
						new Certificate.KnownCertificate
						{
							Name = "Activity to Custom-Form",
							Key = "M42CDEVFrameworkActivityToCustomForm",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.FrameworkExtension,
							Obsolete = true
						},
						new Certificate.KnownCertificate
						{
							Name = "Activity to Custom-Form",
							Key = "M42CDEV6FrameworkActivityToCustomForm",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.FrameworkExtension,
							V6 = true,
							MinVersion = new Version(6, 0, 0),
							Obsolete = true,
							ScanKey = "Framework_ActivityToCustomForm",
							ConfigXml = "ActivityToCustomForm.xml",
							Files = new string[]
							{
								"Valnonex.CUST.ActivityToCustomForm.BizLayer.dll",
								"Valnonex.CUST.ActivityToCustomForm.WebUI.dll"
							}
						},
						new Certificate.KnownCertificate
						{
							Name = "Addressbook",
							Key = "M42CDEVAddressbook",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Application,
							Obsolete = true
						},
						new Certificate.KnownCertificate
						{
							Name = "Addressbook",
							Key = "M42CDEV6Addressbook",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Application,
							V6 = true,
							MinVersion = new Version(6, 0, 0)
						},
						new Certificate.KnownCertificate
						{
							Name = "Administration Business Rules",
							Key = "AdminRules",
							Kind = Certificate.FeatureKind.Undefined,
							Obsolete = true
						},
						new Certificate.KnownCertificate
						{
							Name = "Administration Business Rules",
							Key = "m42AdminRules",
							Kind = Certificate.FeatureKind.Platform
						},
						new Certificate.KnownCertificate
						{
							Name = "Advanced Search",
							Key = "M42CDEV6FrameworkAdvancedSearch",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.FrameworkExtension,
							V6 = true,
							MinVersion = new Version(6, 0, 0),
							ScanKey = "Framework_AdvancedSearch",
							ConfigXml = "CUSTM42AdvancedSearch.xml",
							Files = new string[]
							{
								"Valnonex.CUSTM42AdvancedSearch.BizLayer.dll",
								"Valnonex.CUSTM42AdvancedSearch.WebUI.dll",
								"Valnonex.CUSTUtility.Core.dll"
							}
						},
						new Certificate.KnownCertificate
						{
							Name = "Altiris Connector",
							Key = "M42AltirisConnector",
							Kind = Certificate.FeatureKind.Connector,
							Obsolete = true
						},
						new Certificate.KnownCertificate
						{
							Name = "Asset Manager",
							Key = "AssetManager",
							Kind = Certificate.FeatureKind.Undefined,
							Obsolete = true
						},
						new Certificate.KnownCertificate
						{
							Name = "Asset Manager",
							Key = "m42AssetManager",
							Kind = Certificate.FeatureKind.Platform
						},
						new Certificate.KnownCertificate
						{
							Name = "Assistance Function",
							Key = "M42CDEVAssistanceFunction",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Platform,
							ScanKey = "Portal_Assistance",
							ConfigXml = "CUSTAssistance.xml",
							Files = new string[]
							{
								"Valnonex.CUSTAssistance.BizLayer.dll",
								"Valnonex.CUSTAssistance.WebUI.dll"
							}
						},
						new Certificate.KnownCertificate
						{
							Name = "Assistance function",
							Key = "M42CDEVPortalAssistanceFunction",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.PortalExtension,
							Obsolete = true
						},
						new Certificate.KnownCertificate
						{
							Name = "Assistance function",
							Key = "M42CDEV6PortalAssistanceFunction",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.PortalExtension,
							V6 = true,
							MinVersion = new Version(6, 0, 0)
						},
						new Certificate.KnownCertificate
						{
							Name = "Barcode Label",
							Key = "M42CDEVBarcodeLabel",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Action
						},
						new Certificate.KnownCertificate
						{
							Name = "Best practice ICA",
							Key = "M42PSOBestPracticeICA",
							Prefix = "PSO",
							Kind = Certificate.FeatureKind.FrameworkExtension,
							Obsolete = true
						},
						new Certificate.KnownCertificate
						{
							Name = "Best practice ICA",
							Key = "M42PSO6BestPracticeICA",
							Prefix = "PSO",
							Kind = Certificate.FeatureKind.FrameworkExtension,
							V6 = true,
							MinVersion = new Version(6, 0, 0),
							Obsolete = true
						},
						new Certificate.KnownCertificate
						{
							Name = "Best Practice Implementation",
							Key = "M42PSOBestPracticeImplementation",
							Prefix = "PSO",
							Kind = Certificate.FeatureKind.FrameworkExtension,
							Obsolete = true
						},
						new Certificate.KnownCertificate
						{
							Name = "Best Practice Implementation",
							Key = "PSOBestPracticeImplementation",
							Prefix = "PSO",
							Kind = Certificate.FeatureKind.BestPracticeImplementation,
							Obsolete = true
						},
						new Certificate.KnownCertificate
						{
							Name = "Best Practice Implementation",
							Key = "M42PSO6BestPracticeImplementation",
							Prefix = "PSO",
							Kind = Certificate.FeatureKind.FrameworkExtension,
							V6 = true,
							MinVersion = new Version(6, 0, 0),
							Obsolete = true
						},
						new Certificate.KnownCertificate
						{
							Name = "Bound Wizard Framework",
							Key = "M42CDEVBoundWizardFramework",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.FrameworkExtension,
							Obsolete = true
						},
						new Certificate.KnownCertificate
						{
							Name = "Bound Wizard Framework",
							Key = "M42CDEV6BoundWizardFramework",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.FrameworkExtension,
							V6 = true,
							MinVersion = new Version(6, 0, 0),
							ScanKey = "Framework_BoundWizard",
							ConfigXml = "CUSTBoundWizard.xml",
							Files = new string[]
							{
								"Valnonex.CUST.BoundWizard.BizLayer.dll",
								"Valnonex.CUST.BoundWizard.WebUI.dll"
							}
						},
						new Certificate.KnownCertificate
						{
							Name = "Calculate Ticket-SLA",
							Key = "M42CDEVActionCalculateTicketSLA",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Action,
							ScanKey = "Action_CalculateTicketSLA",
							ConfigXml = "CalculateTicketSLA.xml",
							Files = new string[]
							{
								"Valnonex.CUST.CalculateTicketSLA.BizLayer.dll",
								"Valnonex.CUST.CalculateTicketSLA.WebUI.dll"
							}
						},
						new Certificate.KnownCertificate
						{
							Name = "Change Object Status",
							Key = "M42CDEVActionChangeObjectStatus",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Action
						},
						new Certificate.KnownCertificate
						{
							Name = "Change Object Value",
							Key = "M42CDEVActionChangeObjectValue",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Action,
							Obsolete = true
						},
						new Certificate.KnownCertificate
						{
							Name = "Change Object Value",
							Key = "M42CDEVChangeObjectValue",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Action
						},
						new Certificate.KnownCertificate
						{
							Name = "Change Object Value",
							Key = "M42CDEV6ActionChangeObjectValue",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Action,
							V6 = true,
							MinVersion = new Version(6, 0, 0),
							ScanKey = "Action_ChangeObjectValue",
							ConfigXml = "ChangeObjectValue.xml",
							Files = new string[]
							{
								"Valnonex.SPS.WebUI.Actions.ChangeObjectValue.dll"
							}
						},
						new Certificate.KnownCertificate
						{
							Name = "Change Object Value Extended",
							Key = "M42CDEVActionChangeObjectValueExtended",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Action,
							Obsolete = true
						},
						new Certificate.KnownCertificate
						{
							Name = "Change Object Value Extended",
							Key = "M42CDEV6ActionChangeObjectValueExtended",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Action,
							V6 = true,
							MinVersion = new Version(6, 0, 0),
							ScanKey = "Action_ChangeObjectValueExtended",
							ConfigXml = "ChangeObjectValueExt.xml",
							Files = new string[]
							{
								"Valnonex.CUST.ChangeObjectValueExt.WebUI.dll"
							}
						},
						new Certificate.KnownCertificate
						{
							Name = "Co-Authoring LIS",
							Key = "M42CoAuthoringLIS",
							Kind = Certificate.FeatureKind.Undefined
						},
						new Certificate.KnownCertificate
						{
							Name = "Compliance Master-data",
							Key = "m42ComplianceMasterData",
							Kind = Certificate.FeatureKind.Platform
						},
						new Certificate.KnownCertificate
						{
							Name = "FrontRange",
							Key = "M42FrontrangeConnector",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Connector
						},
						new Certificate.KnownCertificate
						{
							Name = "DSM7",
							Key = "M42CDEVConnectorDSM7",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Connector,
							Obsolete = true
						},
						new Certificate.KnownCertificate
						{
							Name = "DSM7",
							Key = "M42CDEV6ConnectorDSM7",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Connector,
							V6 = true,
							MinVersion = new Version(6, 0, 0),
							ScanKey = "Connector_DSM7",
							ConfigXml = "DTS.xml",
							Files = new string[]
							{
								"talnerex.Connectors.Centenniel.dll",
								"talnerex.Connectors.Centenniel.WebUI.dll",
								"talnerex.Connectors.EnteoAPI.dll"
							}
						},
						new Certificate.KnownCertificate
						{
							Name = "HEAT Inventory",
							Key = "M42MPLConnectorHEATDSMInventory",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Connector,
							MinVersion = new Version(8, 1, 2)
						},
						new Certificate.KnownCertificate
						{
							Name = "Contract Manager",
							Key = "ContractManager",
							Kind = Certificate.FeatureKind.Undefined,
							Obsolete = true
						},
						new Certificate.KnownCertificate
						{
							Name = "Contract Manager",
							Key = "m42ContractManager",
							Kind = Certificate.FeatureKind.Platform
						},
						new Certificate.KnownCertificate
						{
							Name = "Copy Service",
							Key = "M42CDEVWizardCopyService",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Action,
							Obsolete = true
						},
						new Certificate.KnownCertificate
						{
							Name = "Copy Service",
							Key = "M42CDEV6WizardCopyService",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Action,
							V6 = true,
							MinVersion = new Version(6, 0, 0),
							ScanKey = "Wizard_CopyService",
							ConfigXml = "CUSTM42CopyService.xml",
							Files = new string[]
							{
								"Valnonex.CUSTM42.CopyService.BizLayer.dll",
								"Valnonex.CUSTM42.CopyService.WebUI.dll"
							}
						},
						new Certificate.KnownCertificate
						{
							Name = "Copy Structure",
							Key = "M42CDEVActionCopyStructure",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Wizard,
							Obsolete = true
						},
						new Certificate.KnownCertificate
						{
							Name = "Copy Structure",
							Key = "M42CDEV6ActionCopyStructure",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Wizard,
							V6 = true,
							MinVersion = new Version(6, 0, 0)
						},
						new Certificate.KnownCertificate
						{
							Name = "CoRu SendMail",
							Key = "M42CDEVActionCoRuSendMail",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Wizard,
							Obsolete = true
						},
						new Certificate.KnownCertificate
						{
							Name = "CoRu SendMail",
							Key = "M42CDEV6ActionCoRuSendMail",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Wizard,
							V6 = true,
							MinVersion = new Version(6, 0, 0)
						},
						new Certificate.KnownCertificate
						{
							Name = "CoRu Tester",
							Key = "M42CDEVWizardCoRuTester",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Action,
							Obsolete = true
						},
						new Certificate.KnownCertificate
						{
							Name = "CoRu Tester",
							Key = "M42CDEV6WizardCoRuTester",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Action,
							V6 = true,
							MinVersion = new Version(6, 0, 0)
						},
						new Certificate.KnownCertificate
						{
							Name = "Cost Manager",
							Key = "CostManager",
							Kind = Certificate.FeatureKind.Undefined,
							Obsolete = true
						},
						new Certificate.KnownCertificate
						{
							Name = "Create Incident by URL",
							Key = "M42CDEVCreateIncidentByUrl",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.PortalExtension,
							ScanKey = "Framework_CreateIncidentByUrl",
							ConfigXml = "CUSTCreateIncidentByUrl.xml",
							Files = new string[]
							{
								"Valnonex.CUSTCreateIncidentByUrl.WebUI.dll"
							}
						},
						new Certificate.KnownCertificate
						{
							Name = "Create New Object",
							Key = "M42CDEVActionCreateNewObject",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Action,
							Obsolete = true
						},
						new Certificate.KnownCertificate
						{
							Name = "Create New Object",
							Key = "M42CDEV6ActionCreateNewObject",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Action,
							V6 = true,
							MinVersion = new Version(6, 0, 0),
							ScanKey = "Action_CreateNewObject",
							ConfigXml = "CreateNewObject.xml",
							Files = new string[]
							{
								"Valnonex.CUST.CreateNewObject.Bizlayer.dll",
								"Valnonex.CUST.CreateNewObject.WebUI.dll"
							}
						},
						new Certificate.KnownCertificate
						{
							Name = "Create user with Account",
							Key = "M42CDEVWorkflowProvisioningCreateUserWithAccount",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.ProvisioningWorkflow,
							Obsolete = true
						},
						new Certificate.KnownCertificate
						{
							Name = "Create User with Account",
							Key = "M42CDEV6WorkflowProvisioningCreateUserWithAccount",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.ProvisioningWorkflow,
							V6 = true,
							MinVersion = new Version(6, 0, 0),
							ScanKey = "Workflow_CreateUserWithAccount",
							ConfigXml = "CreateUserWithAccount.xml",
							Files = new string[]
							{
								"Valnonex.CUST.BizLayer.CreateUserWithAccount.dll",
								"Valnonex.CUST.Schema.CreateUserWithAccount.dll",
								"Valnonex.CUST.WebUI.CreateUserWithAccount.dll",
								"Valnonex.CUST.WflActivities.CreateUserWithAccount.dll"
							}
						},
						new Certificate.KnownCertificate
						{
							Name = "Custom Where-clause",
							Key = "M42CDEVPortalCustomWhereClause",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.PortalExtension,
							Obsolete = true
						},
						new Certificate.KnownCertificate
						{
							Name = "Data Modeler",
							Key = "m42DataModeler",
							Kind = Certificate.FeatureKind.Platform
						},
						new Certificate.KnownCertificate
						{
							Name = "Data-file Downloader",
							Key = "M42CDEVActionDataFileDownloader",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Action,
							Obsolete = true
						},
						new Certificate.KnownCertificate
						{
							Name = "Data-file Downloader",
							Key = "M42CDEV6ActionDataFileDownloader",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Action,
							V6 = true,
							MinVersion = new Version(6, 0, 0),
							ScanKey = "Action_DownloadAction",
							ConfigXml = "DownloadAction.xml",
							Files = new string[]
							{
								"Valnonex.CUST.DownloadAction.BizLayer.dll",
								"Valnonex.CUST.DownloadAction.WebUI.dll"
							}
						},
						new Certificate.KnownCertificate
						{
							Name = "DB-Logging",
							Key = "M42CDEVFrameworkDbLogging",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.FrameworkExtension,
							ScanKey = "Utility_DbLogging",
							ConfigXml = "MPL_Utility_DbLog.xml",
							Files = new string[]
							{
								"DbLoggingViewer.exe",
								"Valnonex.CUSTUtility.Core.dll",
								"Valnonex.CUSTUtility.DbLogging.dll",
								"Valnonex.CUSTUtility.DbLoggingArchiver.dll",
								"Valnonex.CUSTUtility.DbLoggingDataLayer.dll",
								"Valnonex.CUSTUtility.DbLoggingWeb.dll",
								"Valnonex.CUSTUtility.Web.dll",
								"Valnonex.CUSTUtility.WinForms.dll"
							}
						},
						new Certificate.KnownCertificate
						{
							Name = "Disable Incident Rating",
							Key = "M42CDEVPortalDisableIncidentRating",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.PortalExtension,
							Obsolete = true
						},
						new Certificate.KnownCertificate
						{
							Name = "Disable Incident Rating",
							Key = "M42CDEV6PortalDisableIncidentRating",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.PortalExtension,
							V6 = true,
							MinVersion = new Version(6, 0, 0),
							ScanKey = "Portal_DisableIncidentRating",
							Files = new string[]
							{
								"Valnonex.CUST.Portal.DisableIncidentRating.BizLayer.dll",
								"Valnonex.CUST.Portal.DisableIncidentRating.WebUI.dll"
							}
						},
						new Certificate.KnownCertificate
						{
							Name = "Duplicate-Merger",
							Key = "M42CDEVToolDuplicateMerger",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Tool,
							Obsolete = true,
							NonPublic = true
						},
						new Certificate.KnownCertificate
						{
							Name = "Duplicate-Merger",
							Key = "M42CDEV6ToolDuplicateMerger",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Tool,
							V6 = true,
							MinVersion = new Version(6, 0, 0),
							NonPublic = true
						},
						new Certificate.KnownCertificate
						{
							Name = "Dynamic Approval Workflow",
							Key = "M42CDEVDynamicApprovalWorkflow",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.ApprovalWorkflow,
							Obsolete = true
						},
						new Certificate.KnownCertificate
						{
							Name = "Dynamic Approval Workflow",
							Key = "M42CDEV6DynamicApprovalWorkflow",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.ApprovalWorkflow,
							V6 = true,
							MinVersion = new Version(6, 0, 0),
							Obsolete = true
						},
						new Certificate.KnownCertificate
						{
							Name = "Dynamic Provisioning Workflow",
							Key = "M42CDEVDynamicProvisioningWorkflow",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.ProvisioningWorkflow,
							Obsolete = true
						},
						new Certificate.KnownCertificate
						{
							Name = "Dynamic Provisioning Workflow",
							Key = "M42CDEV6DynamicProvisioningWorkflow",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.ProvisioningWorkflow,
							V6 = true,
							MinVersion = new Version(6, 0, 0),
							Obsolete = true
						},
						new Certificate.KnownCertificate
						{
							Name = "EDM",
							Key = "EDM",
							Kind = Certificate.FeatureKind.Undefined,
							Obsolete = true
						},
						new Certificate.KnownCertificate
						{
							Name = "Empirum Connector",
							Key = "EmpirumConnector",
							Kind = Certificate.FeatureKind.Connector,
							Obsolete = true
						},
						new Certificate.KnownCertificate
						{
							Name = "EventCaller",
							Key = "M42CDEVToolEventCaller",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Tool,
							ScanKey = "Tool_EventCaller",
							Files = new string[]
							{
								"EventCaller.exe",
								"EventCallerCA.exe"
							}
						},
						new Certificate.KnownCertificate
						{
							Name = "Extended Copy",
							Key = "M42CDEVActionExtendedCopy",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Action,
							Obsolete = true
						},
						new Certificate.KnownCertificate
						{
							Name = "Extended Copy",
							Key = "M42CDEV6ActionExtendedCopy",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Action,
							V6 = true,
							MinVersion = new Version(6, 0, 0),
							ScanKey = "Action_ExtendedCopy",
							ConfigXml = "CopyObjects.xml",
							Files = new string[]
							{
								"talnerex.SPS.WebUI.Wizards.CopyObjects.dll"
							}
						},
						new Certificate.KnownCertificate
						{
							Name = "Extended Incident Description",
							Key = "M42CDEV6PortalExtendedIncidentDescription",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.PortalExtension,
							V6 = true,
							MinVersion = new Version(6, 0, 0),
							Obsolete = true
						},
						new Certificate.KnownCertificate
						{
							Name = "Extended Journals",
							Key = "M42CDEVPortalExtendedJournals",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.PortalExtension,
							Obsolete = true
						},
						new Certificate.KnownCertificate
						{
							Name = "Extended Journals",
							Key = "M42CDEV6PortalExtendedJournals",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.PortalExtension,
							V6 = true,
							MinVersion = new Version(6, 0, 0),
							Obsolete = true
						},
						new Certificate.KnownCertificate
						{
							Name = "Extended Search",
							Key = "M42CDEVWizardExtendedSearch",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Action,
							Obsolete = true
						},
						new Certificate.KnownCertificate
						{
							Name = "Extended Search",
							Key = "M42CDEV6WizardExtendedSearch",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Action,
							V6 = true,
							MinVersion = new Version(6, 0, 0)
						},
						new Certificate.KnownCertificate
						{
							Name = "Forward to user with role",
							Key = "M42CDEVWizardForwardToUserWithRole",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Action,
							Obsolete = true
						},
						new Certificate.KnownCertificate
						{
							Name = "Forward to user with role",
							Key = "M42CDEV6WizardForwardToUserWithRole",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Action,
							V6 = true,
							MinVersion = new Version(6, 0, 0),
							Obsolete = true
						},
						new Certificate.KnownCertificate
						{
							Name = "Framework Object Template",
							Key = "M42CDEVFrameworkObjectTemplate",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Wizard,
							Obsolete = true
						},
						new Certificate.KnownCertificate
						{
							Name = "Framework Object Template",
							Key = "M42CDEV6FrameworkObjectTemplate",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Wizard,
							V6 = true,
							MinVersion = new Version(6, 0, 0),
							ScanKey = "Framework_ObjectTemplate",
							ConfigXml = "ObjectTemplate.xml",
							Files = new string[]
							{
								"Valnonex.CUST.ObjectTemplate.Bizlayer.dll",
								"Valnonex.CUST.ObjectTemplate.WebUI.dll"
							}
						},
						new Certificate.KnownCertificate
						{
							Name = "Frontrange Connector",
							Key = "M42FrontrangeConnector",
							Kind = Certificate.FeatureKind.Connector
						},
						new Certificate.KnownCertificate
						{
							Name = "Garbage Collector",
							Key = "M42CDEVEngineGarbageCollector",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Engine,
							Obsolete = true
						},
						new Certificate.KnownCertificate
						{
							Name = "Garbage Collector",
							Key = "M42CDEV6EngineGarbageCollector",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Engine,
							V6 = true,
							MinVersion = new Version(6, 0, 0),
							ScanKey = "Engine_GarbageCollector",
							ConfigXml = "CUSTM42GarbageCollector.xml",
							Files = new string[]
							{
								"Valnonex.CUST.GarbageCollector.Engine.dll"
							}
						},
						new Certificate.KnownCertificate
						{
							Name = "GDIE Action Framework",
							Key = "M42CDEVGDIActionFramework",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.FrameworkExtension,
							Obsolete = true
						},
						new Certificate.KnownCertificate
						{
							Name = "GDIE Action Framework",
							Key = "M42CDEV6GDIActionFramework",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.FrameworkExtension,
							V6 = true,
							MinVersion = new Version(6, 0, 0),
							Obsolete = true
						},
						new Certificate.KnownCertificate
						{
							Name = "Holiday Connector [BETA]",
							Key = "m42HolidayConnector_Beta",
							Kind = Certificate.FeatureKind.FrameworkExtension
						},
						new Certificate.KnownCertificate
						{
							Name = "ICS-Renderer",
							Key = "M42CDEVICSRenderer",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Application,
							Obsolete = true
						},
						new Certificate.KnownCertificate
						{
							Name = "ICS-Renderer",
							Key = "M42CDEV6ICSRenderer",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Application,
							V6 = true,
							MinVersion = new Version(6, 0, 0),
							ScanKey = "Application_ICSRenderer",
							Files = new string[]
							{
								"Valnonex.CUSTICSRenderer.WebUI.dll"
							}
						},
						new Certificate.KnownCertificate
						{
							Name = "INTERNAL DEVELOPMENT",
							Key = "m42InternalDEV",
							Kind = Certificate.FeatureKind.Platform,
							Hidden = true
						},
						new Certificate.KnownCertificate
						{
							Name = "Inventory Option",
							Key = "InventoryOption",
							Kind = Certificate.FeatureKind.Undefined,
							Obsolete = true
						},
						new Certificate.KnownCertificate
						{
							Name = "Inventory Option",
							Key = "m42InventoryOption",
							Kind = Certificate.FeatureKind.Platform
						},
						new Certificate.KnownCertificate
						{
							Name = "JumpShell",
							Key = "M42CDEVFrameworkJumpShell",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.FrameworkExtension,
							Obsolete = true
						},
						new Certificate.KnownCertificate
						{
							Name = "JumpShell",
							Key = "M42CDEV6FrameworkJumpShell",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.FrameworkExtension,
							V6 = true,
							MinVersion = new Version(6, 0, 0),
							ScanKey = "Framework_JumpShell",
							ConfigXml = "M42JS.xml",
							Files = new string[]
							{
								"JumpShell.BizLogic.Common.dll",
								"JumpShell.BizLogic.dll",
								"JumpShell.Engines.dll"
							}
						},
						new Certificate.KnownCertificate
						{
							Name = "License Intelligence Service",
							Key = "m42LicenseIntelligenceService",
							Kind = Certificate.FeatureKind.Platform
						},
						new Certificate.KnownCertificate
						{
							Name = "License Intelligence Service 30 days",
							Key = "LicenseManagerLIP",
							Kind = Certificate.FeatureKind.Undefined,
							Obsolete = true
						},
						new Certificate.KnownCertificate
						{
							Name = "License Manager",
							Key = "LicenseManager",
							Kind = Certificate.FeatureKind.Undefined,
							Obsolete = true
						},
						new Certificate.KnownCertificate
						{
							Name = "License Manager",
							Key = "m42LicenseManager",
							Kind = Certificate.FeatureKind.Platform
						},
						new Certificate.KnownCertificate
						{
							Name = "MailRobot Extention",
							Key = "M42CDEV6MailRobotExt",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.FrameworkExtension,
							V6 = true,
							MinVersion = new Version(6, 0, 0),
							ScanKey = "Engine_MailRobotExt",
							ConfigXml = "MailRobotExt.xml",
							Files = new string[]
							{
								"Valnonex.CUST.MailRobotExt.BizLogic.Common.dll",
								"Valnonex.CUST.MailRobotExt.Engines.dll",
								"Valnonex.CUST.MailRobotExt.WebUI.dll"
							}
						},
						new Certificate.KnownCertificate
						{
							Name = "Valnonex SCCM Enterprise Manager 2.0",
							Key = "m42SCCMEnterpriseManager",
							Kind = Certificate.FeatureKind.Product
						},
						new Certificate.KnownCertificate
						{
							Name = "MDM Airwatch Connector (REST) [BETA]",
							Key = "m42MdmAirwatchConnector_Beta",
							Kind = Certificate.FeatureKind.Connector
						},
						new Certificate.KnownCertificate
						{
							Name = "Mobile Approval",
							Key = "M42CDEVMobileApproval",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Platform,
							Obsolete = true
						},
						new Certificate.KnownCertificate
						{
							Name = "Mobile Approval",
							Key = "M42CDEV6MobileApproval",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Platform,
							V6 = true,
							MinVersion = new Version(6, 0, 0),
							ScanKey = "Application_MobileApproval",
							ConfigXml = "CUSTMobileApproval.xml",
							Files = new string[]
							{
								"Valnonex.CUSTMobileApproval.BizLayer.dll",
								"Valnonex.CUSTMobileApproval.WebUI.dll"
							}
						},
						new Certificate.KnownCertificate
						{
							Name = "Mobile Device Management",
							Key = "m42MobileDeviceManagement",
							Kind = Certificate.FeatureKind.Platform
						},
						new Certificate.KnownCertificate
						{
							Name = "Mobile Web-Service",
							Key = "m42MobileWebService",
							Kind = Certificate.FeatureKind.Platform
						},
						new Certificate.KnownCertificate
						{
							Name = "Open URL",
							Key = "M42CDEVActionOpenURL",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Action,
							Obsolete = true
						},
						new Certificate.KnownCertificate
						{
							Name = "Open URL",
							Key = "M42CDEV6ActionOpenURL",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Action,
							V6 = true,
							MinVersion = new Version(6, 0, 0),
							ScanKey = "Action_OpenURL",
							ConfigXml = "OpenURL.xml",
							Files = new string[]
							{
								"Valnonex.CUST.OpenURL.BizLayer.dll",
								"Valnonex.CUST.OpenURL.WebUI.dll"
							}
						},
						new Certificate.KnownCertificate
						{
							Name = "Option Change Management",
							Key = "OptionChangeManagement",
							Kind = Certificate.FeatureKind.Undefined,
							Obsolete = true
						},
						new Certificate.KnownCertificate
						{
							Name = "Option Knowledge-Base",
							Key = "OptionKnowledgeBase",
							Kind = Certificate.FeatureKind.Undefined,
							Obsolete = true
						},
						new Certificate.KnownCertificate
						{
							Name = "Option Online Ticketing",
							Key = "OptionOnlineTicketing",
							Kind = Certificate.FeatureKind.Undefined,
							Obsolete = true
						},
						new Certificate.KnownCertificate
						{
							Name = "Option Problem-Management",
							Key = "OptionProblemManagement",
							Kind = Certificate.FeatureKind.Undefined,
							Obsolete = true
						},
						new Certificate.KnownCertificate
						{
							Name = "Oracle Database Compliance",
							Key = "m42OracleDatabaseCompliance",
							Kind = Certificate.FeatureKind.Platform
						},
						new Certificate.KnownCertificate
						{
							Name = "Oracle Inventory",
							Key = "M42OracleInventory",
							Kind = Certificate.FeatureKind.Platform
						},
						new Certificate.KnownCertificate
						{
							Name = "PLATFORM DEVELOPMENT",
							Key = "m42PlatformDev",
							Kind = Certificate.FeatureKind.Platform
						},
						new Certificate.KnownCertificate
						{
							Name = "Power Management",
							Key = "m42PowerManagement",
							Kind = Certificate.FeatureKind.Platform
						},
						new Certificate.KnownCertificate
						{
							Name = "SCCM Connector",
							Key = "M42SCCMConnector",
							Kind = Certificate.FeatureKind.Connector
						},
						new Certificate.KnownCertificate
						{
							Name = "SchemaViewer",
							Key = "M42CDEVToolSchemaViewer",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Tool,
							ScanKey = "Tool_SchemaViewer",
							ConfigXml = "SchemaViewer.xml",
							Files = new string[]
							{
								"CascDel.exe",
								"DbLoggingViewer.exe",
								"Valnonex.CUSTCascDel.Core.dll",
								"Valnonex.CUSTCascDel.WebUI.dll",
								"Valnonex.CUSTUtility.BarcodeLib.dll",
								"Valnonex.CUSTUtility.Core.dll",
								"Valnonex.CUSTUtility.DbLogging.dll",
								"Valnonex.CUSTUtility.DbLoggingArchiver.dll",
								"Valnonex.CUSTUtility.GeoLocWeb.dll",
								"Valnonex.CUSTUtility.ModelScript.dll",
								"Valnonex.CUSTUtility.SgiWin.dll",
								"Valnonex.CUSTUtility.Transfer.dll",
								"Valnonex.CUSTUtility.Web.dll",
								"Valnonex.CUSTUtility.WinForms.dll",
								"Valnonex.CUSTUtility.WM.dll",
								"Valnonex.Localisator.exe",
								"Valnonex.Localisator.Forms.dll",
								"Valnonex.MultiUpload.exe",
								"Valnonex.MultiUpload.Forms.dll",
								"Valnonex.PortalThemes.exe",
								"Valnonex.PortalThemes.Forms.dll",
								"Valnonex.SchemaDoc.WebUI.dll",
								"Microsoft.ColorCode.dll",
								"SchemaViewer.exe"
							}
						},
						new Certificate.KnownCertificate
						{
							Name = "Service Catalog",
							Key = "m42ServiceCatalog",
							Kind = Certificate.FeatureKind.Platform,
							Identifier = 3
						},
						new Certificate.KnownCertificate
						{
							Name = "Service Desk",
							Key = "m42ServiceDesk",
							Kind = Certificate.FeatureKind.Platform,
							Identifier = 2
						},
						new Certificate.KnownCertificate
						{
							Name = "Service Management Platform",
							Key = "m42ServiceManagementPlatform",
							Kind = Certificate.FeatureKind.Platform,
							Identifier = 1
						},
						new Certificate.KnownCertificate
						{
							Name = "Service Manager",
							Key = "ServiceManager",
							Kind = Certificate.FeatureKind.Undefined,
							Obsolete = true
						},
						new Certificate.KnownCertificate
						{
							Name = "Service Portal",
							Key = "ServicePortal",
							Kind = Certificate.FeatureKind.Undefined,
							Obsolete = true
						},
						new Certificate.KnownCertificate
						{
							Name = "Service Store Webinterface (internal)",
							Key = "m42ServiceStoreWebInterface",
							Kind = Certificate.FeatureKind.Undefined
						},
						new Certificate.KnownCertificate
						{
							Name = "Show Type Report",
							Key = "M42CDEVActionShowTypeReport",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Action,
							Obsolete = true
						},
						new Certificate.KnownCertificate
						{
							Name = "Show Type Report",
							Key = "M42CDEV6ActionShowTypeReport",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Action,
							V6 = true,
							MinVersion = new Version(6, 0, 0),
							ScanKey = "Action_ShowTypeReport",
							ConfigXml = "ShowTypeReport.xml",
							Files = new string[]
							{
								"Valnonex.CUST.ShowTypeReport.WebUI.dll"
							}
						},
						new Certificate.KnownCertificate
						{
							Name = "Simple History",
							Key = "M42CDEVEngineSimpleHistory",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Engine,
							Obsolete = true
						},
						new Certificate.KnownCertificate
						{
							Name = "Simple History",
							Key = "M42CDEV6EngineSimpleHistory",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Engine,
							V6 = true,
							MinVersion = new Version(6, 0, 0),
							ScanKey = "Engine_SimpleHistory",
							ConfigXml = "CUSTM42SimpleHistory.xml",
							Files = new string[]
							{
								"Valnonex.CUSTM42SimpleHistory.BizLayer.dll",
								"Valnonex.CUSTM42SimpleHistory.Engines.dll",
								"Valnonex.CUSTM42SimpleHistory.WebUI.dll"
							}
						},
						new Certificate.KnownCertificate
						{
							Name = "Software Manager",
							Key = "SoftwareManager",
							Kind = Certificate.FeatureKind.Undefined,
							Obsolete = true
						},
						new Certificate.KnownCertificate
						{
							Name = "Software Manager [SOM]",
							Key = "m42SOM",
							Kind = Certificate.FeatureKind.Platform
						},
						new Certificate.KnownCertificate
						{
							Name = "Spirit42",
							Key = "M42PSOSpirit42",
							Prefix = "PSO",
							Kind = Certificate.FeatureKind.FrameworkExtension,
							Obsolete = true
						},
						new Certificate.KnownCertificate
						{
							Name = "Spirit42",
							Key = "M42PSO6Spirit42",
							Prefix = "PSO",
							Kind = Certificate.FeatureKind.FrameworkExtension,
							V6 = true,
							MinVersion = new Version(6, 0, 0),
							Obsolete = true
						},
						new Certificate.KnownCertificate
						{
							Name = "Status-Changer",
							Key = "M42MPLActionStatusChanger",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Action,
							ScanKey = "Action_StatusChanger",
							ConfigXml = "StatusChanger.xml",
							Files = new string[]
							{
								"Valnonex.CUSTUtility.Core.dll",
								"Valnonex.CUSTUtility.Web.dll",
								"Valnonex.MPL.StatusChanger.Bizlayer.dll",
								"Valnonex.MPL.StatusChanger.WebUI.dll"
							}
						},
						new Certificate.KnownCertificate
						{
							Name = "Technical Target",
							Key = "M42CDEVPortalTechnicalTarget",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.PortalExtension,
							Obsolete = true
						},
						new Certificate.KnownCertificate
						{
							Name = "Technical Target",
							Key = "M42CDEV6PortalTechnicalTarget",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.PortalExtension,
							V6 = true,
							MinVersion = new Version(6, 0, 0),
							Obsolete = true,
							ScanKey = "Portal_TechnicalTarget",
							ConfigXml = "CUST.Portal.TechnicalTarget.xml",
							Files = new string[]
							{
								"Valnonex.CUST.Portal.TechnicalTarget.WebUI.dll"
							}
						},
						new Certificate.KnownCertificate
						{
							Name = "Track working time minutes",
							Key = "M42CDEVWizardTrackWorkingTimeMin",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Action,
							Obsolete = true
						},
						new Certificate.KnownCertificate
						{
							Name = "Track working time minutes",
							Key = "M42CDEV6WizardTrackWorkingTimeMin",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Action,
							V6 = true,
							MinVersion = new Version(6, 0, 0),
							Obsolete = true
						},
						new Certificate.KnownCertificate
						{
							Name = "TreeSearch",
							Key = "M42CDEV6FrameworkTreeSearch",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.FrameworkExtension,
							V6 = true,
							MinVersion = new Version(6, 0, 0)
						},
						new Certificate.KnownCertificate
						{
							Name = "talnerex Suite  Platform License",
							Key = "DefaultProduct",
							Kind = Certificate.FeatureKind.Undefined,
							Obsolete = true
						},
						new Certificate.KnownCertificate
						{
							Name = "User Manager",
							Key = "UserManager",
							Kind = Certificate.FeatureKind.Undefined,
							Obsolete = true
						},
						new Certificate.KnownCertificate
						{
							Name = "AssetManager WebService",
							Key = "M42CDEVWebServiceAssetManager",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Connector,
							ScanKey = "WebServices_AssetManager",
							ConfigXml = "ServiceDesk_Webservice.xml",
							Files = new string[]
							{
								"Valnonex.CUST.WebServices.ServiceDesk.BizLayer.dll",
								"Valnonex.CUST.WebServices.ServiceDesk.Services.dll",
								"Valnonex.CUST.WebServices.WebUI.dll",
								"Valnonex.CUSTUtility.Core.dll",
								"Valnonex.CUSTUtility.Web.dll"
							}
						},
						new Certificate.KnownCertificate
						{
							Name = "Service-Desk WebService",
							Key = "M42CDEVWebServiceServiceDesk",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Connector,
							ScanKey = "WebServices_ServiceDesk",
							ConfigXml = "ServiceDesk_Webservice.xml",
							Files = new string[]
							{
								"Valnonex.CUST.WebServices.ServiceDesk.BizLayer.dll",
								"Valnonex.CUST.WebServices.ServiceDesk.Services.dll",
								"Valnonex.CUST.WebServices.WebUI.dll",
								"Valnonex.CUSTUtility.Core.dll",
								"Valnonex.CUSTUtility.Web.dll"
							}
						},
						new Certificate.KnownCertificate
						{
							Name = "Where-clause",
							Key = "M42CDEVPortalWhereClause",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.PortalExtension,
							Obsolete = true
						},
						new Certificate.KnownCertificate
						{
							Name = "Where-clause",
							Key = "M42CDEV6PortalWhereClause",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.PortalExtension,
							V6 = true,
							MinVersion = new Version(6, 0, 0),
							ScanKey = "Portal_WhereClause",
							Files = new string[]
							{
								"Valnonex.CUST.Portal.WhereClause.WebUI.dll"
							}
						},
						new Certificate.KnownCertificate
						{
							Name = "Workflow Designer",
							Key = "m42WorkflowDesigner",
							Kind = Certificate.FeatureKind.Product
						},
						new Certificate.KnownCertificate
						{
							Name = "Workflow Manager",
							Key = "WorkflowManager",
							Kind = Certificate.FeatureKind.Undefined,
							Obsolete = true
						},
						new Certificate.KnownCertificate
						{
							Name = "Workflow Studio [TRIAL]",
							Key = "m42WorkflowStudio_Trial",
							Kind = Certificate.FeatureKind.Product
						},
						new Certificate.KnownCertificate
						{
							Name = "Workflow-Starter",
							Key = "M42MPLActionWorkflowStarter",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Action,
							ScanKey = "Action_WorkflowStarter",
							ConfigXml = "WorkflowStarter.xml",
							Files = new string[]
							{
								"Valnonex.CUSTUtility.Core.dll",
								"Valnonex.CUSTUtility.Web.dll",
								"Valnonex.MPL.WorkflowStarter.Bizlayer.dll",
								"Valnonex.MPL.WorkflowStarter.WebUI.dll"
							}
						},
						new Certificate.KnownCertificate
						{
							Name = "SAP Solution Manager",
							Key = "M42MPLConnectorSAPSolMan",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Connector,
							ScanKey = "WebServices_SolMan",
							ConfigXml = "MPL_Utility_Core.xml",
							Files = new string[]
							{
								"Valnonex.CUSTUtility.Core.dll",
								"Valnonex.CUSTUtility.Web.dll",
								"Valnonex.CUSTUtility.WorkflowActivities.dll",
								"Valnonex.Mpl.SMWS.BizLayer.dll",
								"Valnonex.Mpl.SMWS.Contracts.dll",
								"Valnonex.Mpl.SMWS.Services.dll",
								"Valnonex.Mpl.SMWS.WebUI.dll",
								"Valnonex.Mpl.SMWS.WorkflowActivities.dll"
							}
						},
						new Certificate.KnownCertificate
						{
							Name = "LANDesk Inventory",
							Key = "M42MPLConnectorLandeskInventory",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Connector,
							ScanKey = "Connector_Landesk",
							ConfigXml = "CUSTMPL.LandeskConnector.xml",
							Files = new string[]
							{
								"Valnonex.CUSTMPL.LandeskConnector.WebUI.dll",
								"Valnonex.CUSTMPL.LandeskConnector.WorkflowActivities.dll"
							}
						},
						new Certificate.KnownCertificate
						{
							Name = "Show Category Description",
							Key = "M42MPLPortalShowCatDesc",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.PortalExtension,
							ScanKey = "Portal_ShowCatDesc",
							ConfigXml = "CUST.Portal.ShowCatDesc.xml",
							Files = new string[]
							{
								"Valnonex.CUST.Portal.ShowCatDesc.BizLogic.dll",
								"Valnonex.CUST.Portal.ShowCatDesc.Contracts.dll",
								"Valnonex.CUST.Portal.ShowCatDesc.WebUI.dll"
							}
						},
						new Certificate.KnownCertificate
						{
							Name = "Mail-Approval",
							Key = "M42MPLFrameworkMailApproval",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.FrameworkExtension
						},
						new Certificate.KnownCertificate
						{
							Name = "AppSphere",
							Key = "M42MPLConnectorAppSphere",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Connector,
							ScanKey = "Connector_AppSphere",
							ConfigXml = "AppSphere.xml",
							Files = new string[]
							{
								"Valnonex.CUST.AppSphereConnector.BizLogic.dll",
								"Valnonex.CUST.AppSphereConnector.WebUI.dll",
								"Valnonex.CUST.AppSphereConnector.WorkflowActivities.dll",
								"RestSharp.dll"
							}
						},
						new Certificate.KnownCertificate
						{
							Name = "Start Provisioning-Workflow",
							Key = "M42MPLToolStartProvisioningWorkflow",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Tool,
							ScanKey = "Tool_StartProvisioningWorkflow",
							Files = new string[]
							{
								"StartProvisioningWorkflow.exe"
							}
						},
						new Certificate.KnownCertificate
						{
							Name = "Start Approval-Workflow",
							Key = "M42MPLToolStartApprovalWorkflow",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Tool,
							ScanKey = "Tool_StartApprovalWorkflow",
							Files = new string[]
							{
								"StartApprovalWorkflow.exe"
							}
						},
						new Certificate.KnownCertificate
						{
							Name = "Send E-Mail",
							Key = "M42MPLActionSendEmail",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Action,
							ScanKey = "Action_SendEmailWithJournal",
							ConfigXml = "ValnonexCUSTSendEmail.xml",
							Files = new string[]
							{
								"Valnonex.CUST.SendEmail.WebUI.dll"
							}
						},
						new Certificate.KnownCertificate
						{
							Name = "Time-Tracking",
							Key = "M42MPLActionTimeTracking",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Action
						},
						new Certificate.KnownCertificate
						{
							Name = "Service-Desk Hub",
							Key = "M42MPLServiceDeskHub",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Connector,
							MinVersion = new Version(8, 1, 5),
							ScanKey = "Connector_SDHub",
							ConfigXml = "CUSTSDHub.xml",
							Files = new string[]
							{
								"Valnonex.CUSTSDHub.BizLogic.dll",
								"Valnonex.CUSTSDHub.Engines.dll",
								"Valnonex.CUSTSDHub.Services.dll",
								"Valnonex.CUSTSDHub.WebUI.dll",
								"Valnonex.CUSTUtility.Core.dll",
								"Valnonex.CUSTUtility.DbLogging.dll"
							}
						},
						new Certificate.KnownCertificate
						{
							Name = "BPMN",
							Key = "M42MPLConnectorBPMN",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Connector,
							ScanKey = "Wizard_RegisterNewBpmnWorkflow",
							ConfigXml = "CUSTM42.RegisterNewBpmnWorkflow.xml",
							Files = new string[]
							{
								"Valnonex.CUSTM42.RegisterNewBpmnWorkflow.BizLogic.Common.dll",
								"Valnonex.CUSTM42.RegisterNewBpmnWorkflow.BizLogic.dll",
								"Valnonex.CUSTM42.RegisterNewBpmnWorkflow.Engines.dll",
								"Valnonex.CUSTM42.RegisterNewBpmnWorkflow.WebUI.dll"
							}
						},
						new Certificate.KnownCertificate
						{
							Name = "Extended Journals",
							Key = "M42CDEVExtendedJournals",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.FrameworkExtension,
							Obsolete = true
						},
						new Certificate.KnownCertificate
						{
							Name = "Compliance-Rule Testing",
							Key = "M42CDEVActionCoRuTester",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Action,
							Obsolete = true
						},
						new Certificate.KnownCertificate
						{
							Name = "Mobile Approval",
							Key = "M42CDEVPortalMobileApproval",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.PortalExtension,
							Obsolete = true
						},
						new Certificate.KnownCertificate
						{
							Name = "Remote Password Reset",
							Key = "M42CDEVWorkflowRemotePasswordReset",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.ProvisioningWorkflow,
							Obsolete = true,
							ScanKey = "Workflow_RemotePasswordReset",
							ConfigXml = "CUST_RENVILIO_RPR.xml",
							Files = new string[]
							{
								"Valnonex.CUSTRemotePasswordReset.BizLogic.Common.dll",
								"Valnonex.CUSTRemotePasswordReset.BizLogic.dll",
								"Valnonex.CUSTRemotePasswordReset.Engines.dll",
								"Valnonex.CUSTRemotePasswordReset.WebUI.dll",
								"Valnonex.CUSTUtility.Core.dll",
								"Valnonex.CUSTUtility.Web.dll"
							}
						},
						new Certificate.KnownCertificate
						{
							Name = "enSilo & EgoSecure",
							Key = "M42MPLConnectorSecurity",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Connector
						},
						new Certificate.KnownCertificate
						{
							Name = "Action_EditUserProfile",
							Key = "M42MPLActionEditUserProfile",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Action,
							ScanKey = "Action_EditUserProfile",
							ConfigXml = "EditUserProfile.xml",
							Files = new string[]
							{
								"Valnonex.MPL.EditUserProfile.Bizlayer.dll",
								"Valnonex.MPL.EditUserProfile.WebUI.dll"
							}
						},
						new Certificate.KnownCertificate
						{
							Name = "Action_OEMLicenseCreator",
							Key = "M42MPLOemLicenseCreator",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Action,
							AppWithoutCertificate = true,
							ScanKey = "Action_OEMLicenseCreator",
							ConfigXml = "CUST_RENVILIO_LCM.xml",
							Files = new string[]
							{
								"Valnonex.CUSTTLCM.WebUI.dll"
							}
						},
						new Certificate.KnownCertificate
						{
							Name = "Customization Documentation Tracking",
							Key = "M42MPLDocumentationPackage",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.FrameworkExtension,
							AppWithoutCertificate = true,
							ScanKey = "AddOn_DocumentationPackage",
							ConfigXml = "CUSTM42DocumentationPackage.xml",
							Files = new string[]
							{
								"Valnonex.CUSTM42DocumentationPackage.WebUI.dll"
							}
						},
						new Certificate.KnownCertificate
						{
							Name = "Cascading Deletion",
							Key = "M42MPLCascadingDeletion",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Tool,
							AppWithoutCertificate = true,
							ScanKey = "CascDel",
							Files = new string[]
							{
								"Valnonex.CUSTCascDel.Core.dll",
								"Valnonex.CUSTCascDel.WebUI.dll"
							}
						},
						new Certificate.KnownCertificate
						{
							Name = "MyWorkspace",
							Key = "M42MPLConnectorMyWorkspace",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Connector,
							AppWithoutCertificate = true,
							ScanKey = "Connector_MyWorkspace",
							ConfigXml = "CUSTMyWorkspaceConnector.xml",
							Files = new string[]
							{
								"Valnonex.CUSTMyWorkspaceConnector.BizLogic.dll",
								"Valnonex.CUSTMyWorkspaceConnector.Contracts.dll",
								"Valnonex.CUSTMyWorkspaceConnector.WebUI.dll",
								"Valnonex.CUSTMyWorkspaceConnector.WorkflowActivities.dll",
								"RestSharp.dll"
							}
						},
						new Certificate.KnownCertificate
						{
							Name = "Service-Desk Hub",
							Key = "M42MPLServiceDeskHub",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Connector,
							AppWithoutCertificate = true
						},
						new Certificate.KnownCertificate
						{
							Name = "CUST-Utility",
							Key = "M42MPLCustUtility",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Platform,
							AppWithoutCertificate = true,
							ScanKey = "CUSTUtility_for",
							ConfigXml = "MPL_Utility_Core.xml",
							Files = new string[]
							{
								"Valnonex.CUSTUtility.BarcodeLib.dll",
								"Valnonex.CUSTUtility.Core.dll",
								"Valnonex.CUSTUtility.GeoLocWeb.dll",
								"Valnonex.CUSTUtility.ModelScript.dll",
								"Valnonex.CUSTUtility.SgiWin.dll",
								"Valnonex.CUSTUtility.Transfer.dll",
								"Valnonex.CUSTUtility.Web.dll",
								"Valnonex.CUSTUtility.WinForms.dll",
								"Valnonex.CUSTUtility.WM.dll",
								"Valnonex.CUSTUtility.WorkflowActivities.dll",
								"Microsoft.ColorCode.dll"
							}
						},
						new Certificate.KnownCertificate
						{
							Name = "Attachment Counter",
							Key = "M42MPLAttachmentCounter",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.FrameworkExtension,
							AppWithoutCertificate = true,
							ScanKey = "Framework_AttachmentCounter",
							ConfigXml = "AttachmentCounter.xml",
							Files = new string[]
							{
								"Valnonex.CUSTAttachmentCounter.WebUI.dll"
							}
						},
						new Certificate.KnownCertificate
						{
							Name = "Incident Visibility",
							Key = "M42MPLSetPortalIncidentVisibility",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.PortalExtension,
							AppWithoutCertificate = true,
							ScanKey = "Framework_SetPortalIncidentVisibility",
							ConfigXml = "SetVisibility.xml",
							Files = new string[]
							{
								"Valnonex.MPL.SetVisibility.Bizlayer.dll",
								"Valnonex.MPL.SetVisibility.WebUI.dll"
							}
						},
						new Certificate.KnownCertificate
						{
							Name = "Translator",
							Key = "M42MPLTicketTranslator",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Connector,
							AppWithoutCertificate = true,
							ScanKey = "MPL_Translator",
							ConfigXml = "MPLTranslator.xml",
							Files = new string[]
							{
								"Valnonex.MPL.Translator.BizLayer.dll",
								"Valnonex.MPL.Translator.WebServices.dll",
								"Valnonex.MPL.Translator.WebUI.dll"
							}
						},
						new Certificate.KnownCertificate
						{
							Name = "Service-Recipient Restriction",
							Key = "M42CDEV6PortalServiceRecipientRestriction",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Connector,
							AppWithoutCertificate = true,
							ScanKey = "Portal_ServiceRecipientRestriction",
							ConfigXml = "CUST.Portal.ServiceRecipientRestriction.xml",
							Files = new string[]
							{
								"Valnonex.CUST.Portal.ServiceRecipientRestriction.BizLayer.dll",
								"Valnonex.CUST.Portal.ServiceRecipientRestriction.WebUI.dll"
							}
						},
						new Certificate.KnownCertificate
						{
							Name = "Package Uploader",
							Key = "M42MPLPackageUploader",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Tool,
							AppWithoutCertificate = true,
							ScanKey = "Tools_MPLPackageUploader",
							Files = new string[]
							{
								"M42MPLPackageUploader.exe",
								"Valnonex.Marketplace.AzureStorage.dll",
								"Valnonex.Marketplace.ConfigEncryptor.exe",
								"Valnonex.Marketplace.WooCommApi.Bizlayer.dll"
							}
						},
						new Certificate.KnownCertificate
						{
							Name = "SchemaDoc",
							Key = "M42MPLToolSchemaDoc",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Tool,
							AppWithoutCertificate = true,
							ScanKey = "Tool_SchemaDoc",
							Files = new string[]
							{
								"Valnonex.CUSTUtility.Core.dll",
								"Valnonex.CUSTUtility.Web.dll",
								"Valnonex.SchemaDoc.WebUI.dll"
							}
						},
						new Certificate.KnownCertificate
						{
							Name = "SchemaWorker",
							Key = "M42MPLToolSchemaWorker",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Tool,
							AppWithoutCertificate = true,
							ScanKey = "Tool_SchemaWorker",
							Files = new string[]
							{
								"SchemaWorker.Control.dll",
								"SchemaWorker.exe"
							}
						},
						new Certificate.KnownCertificate
						{
							Name = "SwyxIt calls ISS",
							Key = "M42MPLSwyxItCallsIss",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Tool,
							AppWithoutCertificate = true,
							ScanKey = "Tool_SwyxItCallsISS",
							Files = new string[]
							{
								"SwyxItCallsISS.exe"
							}
						},
						new Certificate.KnownCertificate
						{
							Name = "Attachment Search",
							Key = "M42MPLAttachmentSearch",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Tool,
							ConfigXml = "AttachmentSearch.xml",
							Files = new string[]
							{
								"Valnonex.CUST.AttachmentSearch.BizLogic.dll",
								"Valnonex.CUST.AttachmentSearch.Engines.dll"
							}
						},
						new Certificate.KnownCertificate
						{
							Name = "Create Work-Packages",
							Key = "M42MPLCreateWorkingPackages",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Tool,
							NonPublic = true,
							AppWithoutCertificate = true,
							ScanKey = "Tool_CreateWorkingPackages",
							Files = new string[]
							{
								"CreateWorkingPackages.exe"
							}
						},
						new Certificate.KnownCertificate
						{
							Name = "Clean Database",
							Key = "M42MPLCleanDatabase",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Tool,
							AppWithoutCertificate = true,
							ScanKey = "Tool_CleanDatabase",
							Files = new string[]
							{
								"CleanDatabase.exe"
							}
						},
						new Certificate.KnownCertificate
						{
							Name = "Close Task",
							Key = "M42MPLCloseTask",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Tool,
							AppWithoutCertificate = true,
							ScanKey = "Tool_CloseTask",
							Files = new string[]
							{
								"CloseTask.exe"
							}
						},
						new Certificate.KnownCertificate
						{
							Name = "Create Schema File",
							Key = "M42MPLCreateSchemaFile",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Tool,
							AppWithoutCertificate = true,
							ScanKey = "Tool_CreateSchemaFile",
							Files = new string[]
							{
								"CreateSchemaFile.exe"
							}
						},
						new Certificate.KnownCertificate
						{
							Name = "Customizing Installer",
							Key = "M42MPLCustomizingInstaller",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Tool,
							AppWithoutCertificate = true
						},
						new Certificate.KnownCertificate
						{
							Name = "DB Info",
							Key = "M42MPLDBInfo",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Tool,
							AppWithoutCertificate = true,
							ScanKey = "Tool_DBInfo",
							Files = new string[]
							{
								"DBInfo.exe"
							}
						},
						new Certificate.KnownCertificate
						{
							Name = "ISS Webservice Check",
							Key = "M42MPLISSWebserviceCheck",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Tool,
							NonPublic = true,
							AppWithoutCertificate = true,
							ScanKey = "Tool_ISSWebserviceCheck",
							Files = new string[]
							{
								"ISSWebserviceCheck.exe"
							}
						},
						new Certificate.KnownCertificate
						{
							Name = "State Notifier",
							Key = "M42PSOStateNotifier",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Tool,
							AppWithoutCertificate = true,
							ScanKey = "Tool_StateNotifierPSO",
							Files = new string[]
							{
								"StateNotifierPSO.exe"
							}
						},
						new Certificate.KnownCertificate
						{
							Name = "Write Form-Data",
							Key = "M42MPLWriteFormData",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Tool,
							AppWithoutCertificate = true,
							ScanKey = "Tool_WriteFormData",
							Files = new string[]
							{
								"WriteFormData.exe"
							}
						},
						new Certificate.KnownCertificate
						{
							Name = "Clone Solution",
							Key = "M42MPLCloneSolution",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Tool,
							NonPublic = true,
							AppWithoutCertificate = true,
							ScanKey = "CloneSolution",
							Files = new string[]
							{
								"CloneSolution.exe"
							}
						},
						new Certificate.KnownCertificate
						{
							Name = "Fill Database",
							Key = "M42MPLFillDatabase",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Tool,
							NonPublic = true,
							AppWithoutCertificate = true,
							ScanKey = "FillDatabase",
							Files = new string[]
							{
								"FillDatabase.exe"
							}
						},
						new Certificate.KnownCertificate
						{
							Name = "Security Reports",
							Key = "M42MPLSecurityReports",
							Prefix = "MPL",
							Kind = Certificate.FeatureKind.Tool,
							AppWithoutCertificate = true
						}
					};
				}
				// Returns the shared array itself, not a copy, so changes a caller makes to its
				// entries are seen by every later lookup.
				return Certificate._knownCertificates;
			}
		}

		/// <summary>
		/// Created on first read of the DSA property and kept for the life of the process.
		/// </summary>
		private static DSACryptoServiceProvider _dsa;

		/// <summary>
		/// Cached KnownCertificate match for this instance. It is null until the first resolving
		/// property runs, and stays null when nothing matches.
		/// </summary>
		private Certificate.KnownCertificate _kc;

		/// <summary>
		/// Null until KnownCertificates is first read, which then fills it.
		/// </summary>
		public static Certificate.KnownCertificate[] _knownCertificates;

		/// <summary>
		/// XML form of the DSA public key passed to FromXmlString. Only files signed with the
		/// matching private key pass GetData.
		/// </summary>
		private static string _publicDsaKey = "<DSAKeyValue><P>uGFu6hUT4taK8Auu/4dlMFCagf9CARQPVCrYz5iOr8H7fsInLDO9mpah0irBF8X1/80zdEVVPkW1rF+3uI6k4OQCkLtZD6RIN5kfZqy4TlvjPtLYksazzDN+++8G25akSPH/DZajOnjkeYP/k26NhSc11unYNsheEucHNoL7IcE=</P><Q>1RBsLXcSCDMrZY37yryhylEeOi0=</Q><G>D7XF4U1FDsrrzpob9T7AtZHektTSqmgnDYk5nVDILiy7UnE56jlutgfjca1QbiWTdaMVGUXzVjVO0CCJFOXJJ/4a2zAYNLgeKHurDDktGca6szzrZFJCiTAtIqovV9xq63/J6VN9N0Ck9V1nVU+CPjcJTvxjR5Q9MYb/EbOvk6g=</G><Y>htPcG1Y4lVvlqJc08f1UA9vhzYtiVP1XeH1/X8BkimaWdBxmF5lJfEvWfU55981oWavvI4BACjT4jXDRhtcXldaORCXyTW5VFv6lbcdhZdLiaWAX5oK8q+KZ8WdI57Khp9US78+uqHfo0w4lwCWWqdEqNL6o5zcMlY567cz3CCM=</Y><J>3YlHxrburLaUf4rVFUhywpb5bVTHbP3XJgX7bDWOAZNfvtREqc1cq9aD3Xbkye3auNqBqM/QFBd3k4rnYCZKvAQqgF6r8jAo4jranEnfHFNt1FvGCr++q8KoCLOkPF0hNCrxfmBH9Y2MvYDA</J><Seed>7YApmqm6FsNnPjJnwfVCje5qNWQ=</Seed><PgenCounter>DQ==</PgenCounter></DSAKeyValue>";

		/// <summary>
		/// Shared cache filled by the scanning CheckLicense overload and read by the names-only
		/// overload and LastLoadedCertificates. It stays null until the first scan that finds at
		/// least one file.
		/// </summary>
		private static List<Certificate> _certificates = null;

		/// <summary>
		/// Default used by the CheckLicense overload that takes no reload argument. True forces a
		/// rescan on each such call.
		/// </summary>
		public static bool Reloading = true;

		/// <summary>
		/// Reads a signed certificate file and verifies it. The file holds a Base64 DSA signature
		/// before a " --&gt;" marker, with the signed text after it.
		/// </summary>
		internal class SignedFile
		{
			/// <summary>
			/// Returns the signed text when the signature verifies. A file without the marker
			/// throws FileNotSignedException. Every other failure after that point is wrapped in
			/// FileCorruptedException: a bad Base64 signature, a marker too close to the start, or
			/// a failed verification.
			/// </summary>
			public static string GetData(string fileName, DSACryptoServiceProvider dsa)
			{
				// Argument checks run before the file is opened, so null or empty names fail
				// without any I/O.
				if (string.IsNullOrEmpty(fileName))
				{
					throw new ArgumentNullException("fileName");
				}
				if (dsa == null)
				{
					throw new ArgumentNullException("dsa");
				}
				string text = null;
				// The whole file is read into memory. StreamReader detects a byte-order mark and
				// otherwise decodes as UTF-8.
				using (StreamReader streamReader = new StreamReader(fileName))
				{
					text = streamReader.ReadToEnd();
				}
				// Only the first occurrence of the marker counts. Later occurrences inside the XML
				// body stay part of the signed text.
				int num = text.IndexOf(" -->");
				if (num == -1)
				{
					throw new FileNotSignedException();
				}
				try
				{
					// The signature is the text between the fifth character and the marker. For
					// example, with the marker at index 93, characters 5 to 92 (88 characters) are
					// the Base64 signature. A marker before index 5 makes Substring throw, which
					// the catch reports as corruption.
					string signature = text.Substring(5, num - 5);
					// The payload starts right after the four-character marker, at index 97 in the
					// example above.
					string text2 = text.Substring(num + 4);
					// Leading blanks, tabs and line breaks between the marker and the XML are
					// removed before hashing. The signer must have hashed the text without them,
					// or verification fails.
					text2 = text2.TrimStart(new char[]
					{
						' ',
						'\n',
						'\r',
						'\t'
					});
					// SHA-1 digest of the payload, matching the "SHA1" algorithm name handed to
					// the deformatter below.
					SHA1 sha = new SHA1CryptoServiceProvider();
					// The hash covers the ASCII encoding of the decoded text. Encoding.ASCII turns
					// any character outside ASCII into '?', so the bytes hashed can differ from
					// the bytes on disk.
					byte[] bytes = Encoding.ASCII.GetBytes(text2);
					byte[] value = sha.ComputeHash(bytes);
					// Convert.FromBase64String throws FormatException for a malformed signature.
					// That exception, and the exception thrown for a failed check, both end in the
					// catch below.
					if (!SignedFile.DSAVerifyHash(value, Convert.FromBase64String(signature), "SHA1", dsa))
					{
						// Thrown inside the try on purpose, so the caller always receives
						// FileCorruptedException, with this message as the inner exception.
						throw new Exception("Certificate file has an invalid hash.");
					}
					return text2;
				}
				catch (Exception innerException)
				{
					// Wraps every failure from the signature and hash steps so the caller handles
					// a single exception type, with the cause kept as inner exception.
					throw new FileCorruptedException("Cerificate file is corrupted.", innerException);
				}
			}

			/// <summary>
			/// Returns true only when the signature matches the hash under the given key. Any
			/// exception from the deformatter, such as a signature of the wrong length, counts as a
			/// failed check instead of propagating.
			/// </summary>
			private static bool DSAVerifyHash(byte[] hashValue, byte[] signedHashValue, string hashAlg, DSACryptoServiceProvider dsa)
			{
				bool result;
				try
				{
					// The deformatter only reads from the provider, so the shared DSA instance is
					// reused without changes.
					DSASignatureDeformatter dsasignatureDeformatter = new DSASignatureDeformatter(dsa);
					// The algorithm name must match the hash actually computed, here SHA-1, or
					// verification fails.
					dsasignatureDeformatter.SetHashAlgorithm(hashAlg);
					result = dsasignatureDeformatter.VerifySignature(hashValue, signedHashValue);
				}
				catch
				{
					// A throwing check and a mismatched signature both come out as false, and
					// GetData handles them the same way.
					result = false;
				}
				return result;
			}
		}

		/// <summary>
		/// One row of the KnownCertificates table. All members are public mutable fields, so
		/// entries can be changed at run time and every Certificate resolved to that entry sees the
		/// change.
		/// </summary>
		public class KnownCertificate
		{
			/// <summary>
			/// Matched by case-insensitive prefix against a certificate's Product in
			/// GetKnownCertificate.
			/// </summary>
			public string Key;

			/// <summary>
			/// Short label shown before the name by Certificate.ToString and by Feature. Null on
			/// entries that don't set it.
			/// </summary>
			public string Prefix;

			/// <summary>
			/// Display name returned by Certificate.KnownProduct and used as the last part of
			/// Feature.
			/// </summary>
			public string Name;

			/// <summary>
			/// Undefined unless set. Certificate.ToString and Feature show a label only for kinds
			/// other than Undefined.
			/// </summary>
			public Certificate.FeatureKind Kind;

			/// <summary>
			/// Surfaced through Certificate.Obsolete for certificates resolved to this entry.
			/// </summary>
			public bool Obsolete;

			public bool Hidden;

			public bool NonPublic;

			/// <summary>
			/// Surfaced through Certificate.V6 for certificates resolved to this entry.
			/// </summary>
			public bool V6;

			public string SortKey;

			/// <summary>
			/// Null on entries that set no minimum version.
			/// </summary>
			public Version MinVersion;

			public Version MaxVersion;

			/// <summary>
			/// Zero unless set. Only a few platform entries in the table assign a value.
			/// </summary>
			public int Identifier;

			public bool AppWithoutCertificate;

			public string ScanKey;

			public string ConfigXml;

			/// <summary>
			/// Null on entries that list no files, so code reading it must check for null before
			/// iterating.
			/// </summary>
			public string[] Files;

			/// <summary>
			/// Builds a one-line feature label: customer, then " - ", then the optional prefix, the
			/// kind description in parentheses and the name, and finally the optional credentials
			/// key in parentheses. For customer "C", no prefix, Kind Undefined, Name "N" and no
			/// key, the result is "C - N". With prefix "P" and key "K" it becomes "C - P N (K)".
			/// </summary>
			public string Feature(string customerName, string credentialsKey)
			{
				StringBuilder stringBuilder = new StringBuilder();
				// Strings.CoalesceW picks between the customer name and a fixed fallback company
				// name, and " - " always follows whichever is chosen.
				stringBuilder.Append(Strings.CoalesceW(new string[]
				{
					customerName,
					"Valnonex AG"
				}) + " - ");
				// A blank prefix is skipped along with its trailing space, so no double space
				// appears.
				if (!string.IsNullOrWhiteSpace(this.Prefix))
				{
					stringBuilder.Append(this.Prefix + " ");
				}
				// Undefined kinds get no parenthesised label. All other kinds show their
				// description text.
				if (this.Kind != Certificate.FeatureKind.Undefined)
				{
					stringBuilder.Append("(" + this.Kind.ToString(EnumStringChoice.Description) + ") ");
				}
				// The name is always appended. A null Name leaves the label ending in the prefix
				// or kind part.
				stringBuilder.Append(this.Name);
				// A blank credentials key adds nothing. Otherwise the key appears in parentheses
				// after a space.
				if (!string.IsNullOrWhiteSpace(credentialsKey))
				{
					stringBuilder.Append(" (" + credentialsKey + ")");
				}
				return stringBuilder.ToString();
			}
		}

		/// <summary>
		/// Category of a known product. Members with a Description attribute carry their display
		/// text there, and ToString(EnumStringChoice.Description) is used wherever a kind is shown.
		/// </summary>
		public enum FeatureKind
		{
			/// <summary>
			/// Value 0, which is the default for entries that don't set Kind and what
			/// Certificate.Kind returns when no entry matches.
			/// </summary>
			Undefined,
			Platform,
			Product,
			/// <summary>
			/// Explicitly 11. The members after it count up from there: Wizard is 12, and so on up
			/// to WorkflowActivity at 25. Inserting a member in the middle renumbers every later
			/// member.
			/// </summary>
			Action = 11,
			Wizard,
			Application,
			/// <summary>
			/// The attribute supplies the spaced display text, since the member name itself can't
			/// contain spaces.
			/// </summary>
			[Description("Provisioning Workflow")]
			ProvisioningWorkflow,
			Adapter,
			Engine,
			[Description("CoRu-Extension")]
			CoRuExtension,
			[Description("Portal Extension")]
			PortalExtension,
			[Description("Framework Extension")]
			FrameworkExtension,
			[Description("Approval Workflow")]
			ApprovalWorkflow,
			[Description("Best-Practice Implementation")]
			BestPracticeImplementation,
			Tool,
			Connector,
			/// <summary>
			/// Marked obsolete, so any use of this member raises a compiler warning that points to
			/// Connector.
			/// </summary>
			[Description("Web-Service")]
			[Obsolete("Please use Connector instead.")]
			WebService,
			[Description("Workflow Activity")]
			WorkflowActivity
		}
	}
}
