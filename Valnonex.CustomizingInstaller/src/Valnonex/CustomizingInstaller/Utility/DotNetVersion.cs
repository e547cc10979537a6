using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Microsoft.Win32;

namespace Valnonex.CustomizingInstaller.Utility
{
	public class DotNetVersion
	{
		/// <summary>
		/// Checks, wether a .Net-Framework with a certain minimum version is installed.
		/// </summary>
		/// <param name="major">Major version component of the .Net-Version, that must be present.</param>
		/// <param name="minor">Minor version component of the .Net-Version, that must be present.</param>
		/// <param name="full">[Default: true]Check only for full .Net installations, ignoring client profile installations.</param>
		/// <returns>Gibt true wenn die Mindestanforderung an die .Net-Version erfüllt ist.</returns>
		public static bool MinVersionInstalled(int major, int minor, bool full = true)
		{
			return MinVersionInstalled(new Version(major, minor), full);
		}

		/// <summary>
		/// Checks, wether a .Net-Framework with a certain minimum version is installed.
		/// </summary>
		/// <param name="major">Major version component of the .Net-Version, that must be present.</param>
		/// <param name="minor">Minor version component of the .Net-Version, that must be present.</param>
		/// <param name="build">[Default: 0]Build version component of the .Net-Version, that must be present.</param>
		/// <param name="full">[Default: true]Check only for full .Net installations, ignoring client profile installations.</param>
		/// <returns>Gibt true wenn die Mindestanforderung an die .Net-Version erfüllt ist.</returns>
		public static bool MinVersionInstalled(int major, int minor, int build, bool full = true)
		{
			Version version = build >= 0 ? new Version(major, minor, build) : new Version(major, minor);
			return MinVersionInstalled(version, full);
		}

		/// <summary>
		/// Checks, wether a .Net-Framework with a certain minimum version is installed.
		/// </summary>
		/// <param name="minVersion"></param>
		/// <param name="full">[Default: true]Check only for full .Net installations, ignoring client profile installations.</param>
		/// <returns>Gibt true wenn die Mindestanforderung an die .Net-Version erfüllt ist.</returns>
		public static bool MinVersionInstalled(Version minVersion, bool full = true)
		{
			return NetVersions.Any(a => a.Installed
				&& a.VersionValue >= minVersion
				&& ((a.Kind == NetVersionKind.Full || !full)));
		}

		/// <summary>
		/// The highest installed .Net-Framework version, or null when none is found.
		/// </summary>
		public static Version HighestVersion()
		{
			return NetVersions.FirstOrDefault(a => a.Installed)?.VersionValue;
		}

		/// <summary>
		/// Query the installed .Net framework versions.
		/// </summary>
		public static DotNetVersion[] NetVersions
		{
			get
			{
				if (_netVersions == null)
				{
					_netVersions = new List<DotNetVersion>();
					using (var hive = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32))
					{
						using (var netSetupKey = hive.OpenSubKey("SOFTWARE\\Microsoft\\NET Framework Setup\\NDP", false))
						{
							if (netSetupKey != null)
							{
								GetSubVersions(_netVersions, netSetupKey);
								netSetupKey.Close();
							}
						}
					}
					_netVersions.Sort(new NetVersionComparer());
				}
				return _netVersions.ToArray();
			}
		}

		#region Interne Implementierung

		/// <summary>
		/// Ermittelt .NetFramework-Versionen beginhalb eines Registry-Ordners (flach oder rekursiv).
		/// </summary>
		private static void GetSubVersions(List<DotNetVersion> result, RegistryKey parentKey, string keyPath = "")
		{
			string slash = string.IsNullOrWhiteSpace(keyPath) ? "" : "/";
			foreach (string subKeyName in parentKey.GetSubKeyNames())
			{
				string shortKeyName = subKeyName.Trim(' ', ':');
				string fullKeyPath = keyPath + slash + shortKeyName;

				using (RegistryKey subKey = parentKey.OpenSubKey(subKeyName, false))
				{
					if (subKey == null)
						continue;

					{
						object o;
						object version = subKey.GetValue("Version");						
						object release = subKey.GetValue("Release");
						if (release != null || version != null)
						{
							Version v = null;
							if (release != null)
								v = CheckFor45PlusVersion((int)release);
							if (v == null)
								v = new Version(version.ToString());

							
							var dotNetVersion = new DotNetVersion	{
								VersionName = version as string ?? v.ToString(),
								VersionValue = v,
								Path = fullKeyPath,
								Installed = 1.Equals(subKey.GetValue("Install")),
								Release = (int?)release,
								Kind = fullKeyPath.IndexOf("/Client", StringComparison.OrdinalIgnoreCase) >= 0 ? NetVersionKind.Client : NetVersionKind.Full,
							};
							if ((o = subKey.GetValue("SP")) != null)
								dotNetVersion.ServicePack = Convert.ToInt32(o, CultureInfo.InvariantCulture);

							var p = (fullKeyPath ?? "").Split('/');
							int lcid;
							if (p.Length > 0 && int.TryParse(p.Last(), out lcid))
							{
								try
								{
									CultureInfo ci = CultureInfo.GetCultureInfo(lcid);
									dotNetVersion.Language = ci;
								}
								catch (Exception)
								{
								}
							}
							result.Add(dotNetVersion);
						}
						GetSubVersions(result, subKey, fullKeyPath);
						subKey.Close();
					}
				}
			}
		}

		private static Version CheckFor45PlusVersion(int releaseKey)
		{
			var pair = _releaseKeys.FirstOrDefault(a => releaseKey >= a.Key);
			if (pair == null)
				return null;
			return pair.Value;
		}

		private class NetVersionComparer : IComparer<DotNetVersion>
		{
			public int Compare(DotNetVersion x, DotNetVersion y)
			{
				int r = y.VersionValue.CompareTo(x.VersionValue);
				if (r == 0)
					r = y.Kind.CompareTo(x.Kind);
				if (r == 0)
					r = Nullable.Compare(y.ServicePack, x.ServicePack);
				if (r == 0)
					r = y.Installed.CompareTo(x.Installed);
				if (r == 0)
					r = x.LanguageCode.CompareTo(y.LanguageCode);
				return r;
			}
		}

		#endregion

		private static List<DotNetVersion> _netVersions;

		private static List<Pair<int, Version>> _releaseKeys = new List<Pair<int, Version>>()
		{
			new Pair<int, Version>(460798, new Version(4, 7)),
			new Pair<int, Version>(394802, new Version(4, 6, 2)),
			new Pair<int, Version>(394254, new Version(4, 6, 1)),
			new Pair<int, Version>(393295, new Version(4, 6)),
			new Pair<int, Version>(379893, new Version(4, 5, 2)),
			new Pair<int, Version>(378675, new Version(4, 5, 1)),
			new Pair<int, Version>(378389, new Version(4, 5)),
		};

		/// <summary>
		/// Gibt den .NetVersionshop-Typ an
		/// </summary>
		public enum NetVersionKind
		{
			/// <summary>
			/// .NetFramework Client-Profil (reduziertes .Net für einfache Nutzerumgebungen)
			/// </summary>
			Client,
			/// <summary>
			/// .NetFramework Vollständige Installation
			/// </summary>
			Full
		}

		public string Path;
		public string VersionName;
		public Version VersionValue;
		public bool Installed;
		public int? ServicePack;
		public int? Release;
		public NetVersionKind Kind = NetVersionKind.Full;
		public CultureInfo Language = CultureInfo.InvariantCulture;

		/// <summary>
		/// Returns the language
		/// </summary>
		public string LanguageName
		{
			get { return Language.LCID == CultureInfo.InvariantCulture.LCID ? "Invariant" : Language.EnglishName; }
		}

		/// <summary>
		/// Returns the language code of the language
		/// </summary>
		internal int LanguageCode
		{
			get { return Language.LCID == CultureInfo.InvariantCulture.LCID ? -1 : Language.LCID; }
		}

		public override string ToString()
		{
			return VersionValue + (!ServicePack.HasValue ? "" : " SP" + ServicePack.Value) + " " + Kind + (Release.HasValue?" (Release "+Release+")":"") + " " + LanguageName;
		}
	}
}
