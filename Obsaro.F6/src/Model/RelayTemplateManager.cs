/*
 * Keeps relay templates in an Open Packaging Conventions package: each template is serialized to
 * XML and stored as its own part addressed by its template id, and a part named "catalog" holds a
 * serialized list of entries describing those templates. Methods that edit the catalog open the
 * package at the catalog's Path with OpenOrCreate, replace template parts, and then rewrite the
 * catalog part before the package is disposed, which flushes the changes to disk. Templates can
 * also be built from a RelayModel. Its nested setting categories are flattened into settings,
 * grouped by logical group and inserted into a new Relay. The string extension helpers support
 * that conversion.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Linq.Expressions;
using Obsaro.FormulaEngine;
using Obsaro.Infrastructure;
using Obsaro.F6.Model;
using Obsaro.F6.Model.RelayTemplates;
using Obsaro.F6.Model.RelayModels;
using Obsaro.F6.IO;
using Obsaro.Util;

namespace Obsaro.F6.Model
{
	public static class RelayTemplateManager
	{

		public enum ModelConversionMode
		{
			Hierarchical,
			SingleLevel,
			Flat
		}

		public const string DefaultRelayTemplateExtension = ".psrx";
		/// <summary>
		/// Combined with the application data folder by DefaultCatalogFile.
		/// </summary>
		public const string DefaultRelayTemplateFilename = "RelayTemplates.psrx";

		/// <summary>
		/// Looks up the entry by Uri in the catalog as stored in the package, not in the caller's
		/// list, and deletes its template part if present. It then writes the catalog back without
		/// that entry. If no stored entry matches, the stored catalog is returned and nothing is
		/// written.
		/// </summary>
		public static RelayTemplateCatalog DeleteRelayEntry(RelayTemplateCatalog oRelayTemplateCatalog, RelayEntry oRelayEntry)
		{
			using (var package = Package.Open(oRelayTemplateCatalog.Path, FileMode.OpenOrCreate))
			{
				var catalog = GetCatalog(package, oRelayTemplateCatalog.Path);
				var entry = catalog.RelayEntry.FirstOrDefault(x => x.Uri == oRelayEntry.Uri);
				if (entry == null) return catalog;
				var uri = PackagingHelper.MakeUri(entry.Uri);
				if (package.PartExists(uri)) package.DeletePart(uri);

				// This filters on the stored entry's Uri, so every entry sharing that Uri is
				// removed, not just the first.
				catalog.RelayEntry = catalog.RelayEntry.Where(x => x.Uri != entry.Uri).ToList();
				WriteCatalog(package, catalog);
				return catalog;
			}
		}
		/// <summary>
		/// Rebuilds a package document and removes bad uri entries
		/// </summary>
		/// <param name="oRelayTemplateCatalog"></param>
		/// <returns></returns>
		public static RelayTemplateCatalog RebuildCatalog(RelayTemplateCatalog oRelayTemplateCatalog)
		{
			// Collects the Uris of entries whose template part could not be read, so they can be
			// dropped after the loop.
			List<string> oBadUris = new List<string>();
			RelayTemplateCatalog oCatalog;
			using (Package package = Package.Open(oRelayTemplateCatalog.Path, FileMode.OpenOrCreate))
			{
				oCatalog = GetCatalog(package, oRelayTemplateCatalog.Path);
				// The loop keeps enumerating the list read at the start; reassigning oCatalog
				// inside the loop does not change what is iterated.
				foreach (RelayEntry item in oCatalog.RelayEntry)
				{
					// The Package overload returns null instead of throwing when the part is
					// missing or cannot be parsed, which is what lets one bad entry be skipped.
					RelayTemplate oTemplate = OpenTemplate(package, item);
					if (oTemplate == null)
					{
						oBadUris.Add(item.Uri);
						continue;
					}
					// Each readable template is re-serialized and stored again under its
					// TemplateId, replacing the old part content.
					Uri uri = PackagingHelper.MakeUri(oTemplate.TemplateId);
					if (package.PartExists(uri)) package.DeletePart(uri);
					PackagePart packagePart = package.CreatePart(uri, "", CompressionOption.Normal);
					if (packagePart == null) continue;
					using (Stream sourceStream = GenerateStreamFromString(oTemplate.Serialize()))
						using (Stream targetStream = packagePart.GetStream())
							CopyStream(sourceStream, targetStream);
					// UpdateCatalog re-reads the catalog part and rewrites it with this template's
					// metadata, so after the loop oCatalog holds the last written state.
					oCatalog = UpdateCatalog(oRelayTemplateCatalog, package, oTemplate);
				}
				// Remove all bad relay entries from the catalog
				List<RelayEntry> oUpdatedRelayEntry = oCatalog.RelayEntry.Where(x => oBadUris.Contains(x.Uri) == false).ToList();
				oCatalog.RelayEntry = oUpdatedRelayEntry;
				WriteCatalog(package, oCatalog);  // this must go last due to the way we open and close packages
			}
			return oCatalog;
		}
		/// <summary>
		/// Replaces the template's part with a fresh serialization, then upserts its catalog entry,
		/// matched by TemplateId, and rewrites the catalog part. A null template only rewrites the
		/// stored catalog unchanged. Returns null if the part cannot be created.
		/// </summary>
		public static RelayTemplateCatalog SaveToCatalog(RelayTemplateCatalog oRelayTemplateCatalog, RelayTemplate template)
		{
			using (var package = Package.Open(oRelayTemplateCatalog.Path, FileMode.OpenOrCreate))
			{
				if (template != null)
				{
					var uri = PackagingHelper.MakeUri(template.TemplateId);
					if (package.PartExists(uri)) package.DeletePart(uri);
					var part = package.CreatePart(uri, "", CompressionOption.Normal);
					if (part == null) return null;
					using (var file = GenerateStreamFromString(template.Serialize()))
						using (var stream = part.GetStream())
							CopyStream(file, stream);
				}
				return UpdateCatalog(oRelayTemplateCatalog, package, template);
			}
		}
		/// <summary>
		/// Unlike SaveToCatalog, this writes the caller's catalog object as given rather than the
		/// stored one. ixPos must lie in 0..Count, or List.Insert throws before the package is
		/// opened. The caller's list is already changed even when null is returned.
		/// </summary>
		public static RelayTemplateCatalog InsertIntoCatalog(RelayTemplateCatalog oRelayTemplateCatalog, RelayEntry oRelayEntry, int ixPos, RelayTemplate oRelayTemplate)
		{
			// Insert entry into catalog at the drop position
			// update the ui indices
			oRelayTemplateCatalog.RelayEntry.Insert(ixPos, oRelayEntry);
			// Renumbers every entry by list position; inserting at 1 into [A, B] gives A=0, new=1,
			// B=2.
			int ixUI = 0;
			foreach (RelayEntry item in oRelayTemplateCatalog.RelayEntry)
				item.UIIndex = ixUI++;
			using (var package = Package.Open(oRelayTemplateCatalog.Path, FileMode.OpenOrCreate))
			{
				if (oRelayTemplate != null)
				{
					var uri = PackagingHelper.MakeUri(oRelayTemplate.TemplateId);
					if (package.PartExists(uri)) package.DeletePart(uri);
					var part = package.CreatePart(uri, "", CompressionOption.Normal);
					if (part == null) return null;
					using (var file = GenerateStreamFromString(oRelayTemplate.Serialize()))
						using (var stream = part.GetStream())
							CopyStream(file, stream);
				}
				WriteCatalog(package, oRelayTemplateCatalog);
				return oRelayTemplateCatalog;
			}
		}
		/// <summary>
		/// CreatePart throws if a part with that uri already exists, so any existing part is
		/// deleted first and the content is replaced wholesale. The content type is left empty.
		/// </summary>
		public static void UpdatePart(Package package, Uri uri, string xml)
		{
			if (package.PartExists(uri)) package.DeletePart(uri);
			PackagePart packagePart = package.CreatePart(uri, "", CompressionOption.Normal);
			if (packagePart == null) return;
			using (Stream sourceStream = GenerateStreamFromString(xml))
				using (Stream targetStream = packagePart.GetStream())
					CopyStream(sourceStream, targetStream);
		}
		/// <summary>
		/// Copies from the current positions until Read returns 0; it neither rewinds nor flushes
		/// either stream.
		/// </summary>
		public static void CopyStream(Stream input, Stream output)
		{
			var buffer = new byte[4096]; // 4K buffer
			int length;
			while ((length = input.Read(buffer, 0, buffer.Length)) > 0)
			{
				output.Write(buffer, 0, length);
			}
		}
		/// <summary>
		/// This method when called with a relay template will update the catalog part in the package and return it
		/// </summary>
		public static RelayTemplateCatalog UpdateCatalog(RelayTemplateCatalog oRelayTemplateCatalog, Package oPackage, RelayTemplate oRelayTemplate)
		{
			// The passed catalog is used only for its Path; the entry list comes from the package.
			// The entry keyed by TemplateId is added if missing, every listed field is
			// overwritten, and LastModified uses local time.
			RelayTemplateCatalog catalog = GetCatalog(oPackage, oRelayTemplateCatalog.Path);
			if (oRelayTemplate != null)
			{
				RelayEntry entry = catalog.RelayEntry.FirstOrDefault(x => x.Uri == oRelayTemplate.TemplateId);
				if (entry == null)
				{
					entry = new RelayEntry();
					catalog.RelayEntry.Add(entry);
				}
				entry.Manufacturer = oRelayTemplate.Manufacturer;
				entry.Model = oRelayTemplate.Model;
				entry.RelayType = oRelayTemplate.RelayType;
				entry.Version = oRelayTemplate.Version;
				entry.SubModelNumber = oRelayTemplate.SubModelNumber;
				entry.DeviceIdentification = oRelayTemplate.DeviceIdentification;
				entry.Name = oRelayTemplate.Name;
				entry.Uri = oRelayTemplate.TemplateId;
				entry.LastModified = DateTime.Now;
			}
			// With a null template the stored catalog is still rewritten unchanged.
			string xml = catalog.Serialize();
			RelayTemplateManager.UpdatePart(oPackage, PackagingHelper.MakeUri("catalog"), xml);
			return catalog;
		}
		/// <summary>
		/// This method when called with a relay will update the catalog part in the package and return it
		/// </summary>
		public static RelayTemplateCatalog UpdateCatalog(RelayTemplateCatalog oRelayTemplateCatalog, Package oPackage, Relay oRelay)
		{
			RelayTemplateCatalog catalog = GetCatalog(oPackage, oRelayTemplateCatalog.Path);
			if (oRelay != null)
			{
				RelayEntry entry = catalog.RelayEntry.FirstOrDefault(x => x.Uri == oRelay.Id.ToString("D"));
				if (entry == null)
				{
					entry = new RelayEntry();
					catalog.RelayEntry.Add(entry);
				}
				entry.Name = oRelay.OldNameplates.Relay.Name;
				entry.Model = oRelay.OldNameplates.Relay.ModelNumber;
				entry.RelayType = oRelay.OldNameplates.Relay.ApparatusType;
				entry.Manufacturer = oRelay.OldNameplates.Relay.Manufacturer;
				entry.SubModelNumber = oRelay.OldNameplates.Relay.SpecialID;
				entry.Uri = oRelay.Id.ToString("D");
				entry.LastModified = DateTime.Now;
			}
			string xml = catalog.Serialize();
			RelayTemplateManager.UpdatePart(oPackage, PackagingHelper.MakeUri("catalog"), xml);
			return catalog;
		}

		/// <summary>
		/// Serializes the given catalog and immediately writes it to the package
		/// </summary>
		public static void WriteCatalog(Package package, RelayTemplateCatalog oRelayTemplateCatalog)
		{
			string xml = oRelayTemplateCatalog.Serialize();
			RelayTemplateManager.UpdatePart(package, PackagingHelper.MakeUri("catalog"), xml);
		}

		public static string DefaultCatalogFile
		{
			get
			{
				return Path.Combine(FileHelper.DefaultAppDataFolder, DefaultRelayTemplateFilename);
			}
		}

		/// <summary>
		/// Returns null if opening or reading throws. A missing file is created as an empty
		/// package, which yields an empty catalog when no catalog XML is found.
		/// </summary>
		public static RelayTemplateCatalog OpenCatalog(string path)
		{
			RelayTemplateCatalog oCatalog = null;
			try
			{
				using (var package = Package.Open(path, FileMode.OpenOrCreate))
				{
					oCatalog = GetCatalog(package, path);
				}
			}
			catch (Exception ex) { LogException(ex, true); }
			return oCatalog;
		}

		/// <summary>
		/// Path is always stamped from sPath, so the catalog points at the file it was read from
		/// whatever the stored XML holds.
		/// </summary>
		private static RelayTemplateCatalog GetCatalog(Package oPackage, string sPath)
		{
			if (oPackage == null) return new RelayTemplateCatalog() { Path = sPath };
			string xml = PackagingHelper.GetCatalogXML(oPackage);
			if (xml == null) return new RelayTemplateCatalog() { Path = sPath };
			var catalog = RelayTemplateCatalog.Deserialize(xml);
			catalog.Path = sPath;
			return catalog;
		}

		/// <summary>
		/// entry.Uri must parse as a GUID or Guid.Parse throws; exceptions from here propagate to
		/// the caller.
		/// </summary>
		public static RelayTemplate OpenTemplate(string path, RelayEntry entry)
		{
			using (var package = Package.Open(path, FileMode.OpenOrCreate))
			{
				return RelayTemplate.Deserialize(PackagingHelper.GetPartXML(package, Guid.Parse(entry.Uri)));
			}
		}

		public static RelayTemplate OpenTemplate(RelayTemplateCatalog catalog, RelayEntry oRelayEntry, bool bUpdateFromRelayEntry = false)
		{
			try
			{
				using (var package = Package.Open(catalog.Path, FileMode.OpenOrCreate))
				{
					RelayTemplate t = RelayTemplate.Deserialize(PackagingHelper.GetPartXML(package, Guid.Parse(oRelayEntry.Uri)));
					// Optionally overwrites the loaded template's metadata with the entry's.
					if (bUpdateFromRelayEntry) t.UpdateFromRelayEntry(oRelayEntry);
					return t;
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
		/// <summary>
		/// Any exception, including a non-GUID Uri, is logged and turned into null.
		/// </summary>
		public static RelayTemplate OpenTemplate(Package oPackage, RelayEntry entry)
		{
			try
			{
				string sXML = PackagingHelper.GetPartXML(oPackage, Guid.Parse(entry.Uri));
				return sXML == null ? null : RelayTemplate.Deserialize(sXML);
			}
			catch (Exception ex)
			{
				LogException(ex, true);
				return null;
			}
		}


		/// <summary>
		/// Copies only the catalog metadata; the template gets no Relay and no
		/// DeviceIdentification.
		/// </summary>
		public static RelayTemplate FromRelayEntry(RelayEntry oRelayEntry)
		{
			var template = new RelayTemplate
			{
				Version = oRelayEntry.Version,
				RelayType = oRelayEntry.RelayType,
				SubModelNumber = oRelayEntry.SubModelNumber,
				Name = oRelayEntry.Name,
				Model = oRelayEntry.Model,
				Manufacturer = oRelayEntry.Manufacturer,
				TemplateId = oRelayEntry.Uri
			};
			return template;
		}

		public static Relay CreateRelayFromRelayModel(RelayModel oRelayModel)
		{
			Relay oRelay = Relay.CreateNewRelay();

			// Copy over nameplates from model to new relay
			oRelay.OldNameplates.Relay.Name = oRelayModel.name;
			oRelay.OldNameplates.Relay.ModelNumber = oRelayModel.model;
			oRelay.OldNameplates.Relay.ApparatusType = oRelayModel.type;
			oRelay.OldNameplates.Relay.SpecialID = oRelayModel.sub_model_number;
			oRelay.OldNameplates.Relay.Location = "Undisclosed";
			oRelay.OldNameplates.Relay.Manufacturer = oRelayModel.manufacturer;
			oRelay.OldNameplates.Relay.SerialNumber = "";
			oRelay.OldNameplates.Relay.Function = "";
			oRelay.OldNameplates.Relay.AssetCode = "";

			// Created and modified times are set to the same UTC instant.
			oRelay.ChangeInfo.DateCreated_utc = oRelay.ChangeInfo.DateModified_utc = DateTime.UtcNow;
			oRelay.ChangeInfo.Owner = "";
			oRelay.DefaultBatteryVoltage.CurrentValue = 0d;
			((FormulaHolder<double>)oRelay.NominalVoltage).CurrentValue = 120d;
			oRelay.VoltOrientation = EVoltOrientation.LineNeutral;
			((FormulaHolder<double>)oRelay.NominalCurrent).CurrentValue = 5d;
			// Settings are inserted between DisconnectFormulas and the ConnectFormulas call before
			// returning.
			oRelay.DisconnectFormulas();

			// Do basic update
			List<Setting> listOfSettings = new List<Setting>();
			foreach (var item in oRelayModel.SettingCategory)
			{
				var col = GetSettings(item).ToList();
				listOfSettings.AddRange(col);
			}
			// Groups settings by FakeLogicalGroup. A key that does not parse as an integer counts
			// as group 0, so it maps to node index -1; key "3" maps to node index 2.
			var dict = listOfSettings.GroupBy(x => x.FakeLogicalGroup).ToDictionary(x => x.Key, y => y.ToList());
			foreach (var item in dict)
			{
				int intGroup;
				if (!Int32.TryParse(item.Key, out intGroup))
				{
					intGroup = 0;
				}
				// go zero-based
				var node = oRelay.GetNonRCENode(intGroup - 1);
				int s = 0;
				foreach (var i in item.Value)
				{
					// Positions restart at 0 for each group, and each inserted setting is a clone
					// of the flattened one.
					oRelay.InsertSetting(node, s++, i.UniqueID, i.Symbol, true, (Setting)i.Clone());
				}
			}
			oRelay.ConnectFormulas();
			return oRelay;
		}

		/// <summary>
		/// A null model yields an empty template with no id. Otherwise each call draws a new GUID,
		/// so converting the same model twice gives two distinct templates.
		/// </summary>
		public static RelayTemplate FromRelayModel(RelayModel model)
		{
			var template = new RelayTemplate();
			if (model == null) return template;
			template.Version = model.version;
			template.RelayType = model.type;
			template.SubModelNumber = model.sub_model_number;
			template.Name = model.name;
			template.Model = model.model;
			template.Manufacturer = model.manufacturer;
			template.DeviceIdentification = template.DeviceIdentification;
			template.TemplateId = Guid.NewGuid().ToString("D");
			template.Relay = CreateRelayFromRelayModel(model);

			return template;
		}

		/// <summary>
		/// Null or whitespace gives false. Otherwise the result is true when any token appears
		/// anywhere in the value, ignoring case, because the pattern is not anchored.
		/// </summary>
		public static bool IsTrue(this string value)
		{
			if (string.IsNullOrWhiteSpace(value)) return false;
			var regex = new Regex(@"(true|yes|1|t|y){1}", RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace);
			return regex.IsMatch(value);
		}

		/// <summary>
		/// The greedy leading .* backtracks to the last "Profile " followed by digits, so "Profile
		/// 1.Profile 3" gives "3" and "Profile 12" gives "12". A value without a match gives "0".
		/// </summary>
		public static string Group(this string value)
		{
			if (string.IsNullOrWhiteSpace(value)) return "0";
			var regex = new Regex(@".*Profile (?<group>\d+).*", RegexOptions.IgnoreCase);
			var match = regex.Match(value);
			if (!match.Success) return "0";
			return match.Groups["group"].Value;
		}

		/// <summary>
		/// Returns 0 when the value is null or not an integer.
		/// </summary>
		public static int ToInt(this string value)
		{
			int intValue;
			int.TryParse(value, out intValue);
			return intValue;
		}

		/// <summary>
		/// A lazy, depth-first walk that yields a category's own SettingParams before those of its
		/// nested categories. The category path is joined with dots, for example "Main.Profile
		/// 2.Trip", and the group is taken from that full path, so nested categories inherit a
		/// parent's profile number.
		/// </summary>
		public static IEnumerable<Setting> GetSettings(SettingCategory cat, string parentCategoryName = null)
		{
			var category = string.IsNullOrWhiteSpace(parentCategoryName) ? cat.name : parentCategoryName + "." + cat.name;
			string group = category.Group();
			foreach (var att in cat.Items.OfType<SettingParam>())
			{
				yield return new Setting
				{
					CategoryType = cat.type,
					FunctionalCategory = category,
					CategorySgIndicator = cat.sgindicator,
					CategoryName = cat.name,
					CategoryLogicalGroup = !string.IsNullOrWhiteSpace(group) ? group : cat.logical_group,
					CategoryIfmIdentifier = cat.ifm_identifier,
					CategoryIcmIdentifier = cat.icm_identifier,
					CategoryDescription = cat.description,
					LogicalGroup = !string.IsNullOrWhiteSpace(group) ? group : att.logical_group,
					ObsaroSpecName = att.obsaro_spec_name,
					Symbol = att.name,
					Description = string.IsNullOrWhiteSpace(att.description) ? null : att.description,
					SettingType = att.type,
					Units = att.unit,
					Range = att.range,
					DefaultValue = att.default_value,
					Value = att.default_value,
					UniqueID = att.icm_identifier,
					DataType = att.datatype,
					ScaleFactor = att.scale_factor,
					IsMappable = att.mappable.IsTrue(),
					IsElementControl = att.is_element_ctrl.IsTrue(),
					IsModifiable = att.icm_never_modifies.IsTrue(),
					Configurable = att.configurable,
					Comment = string.IsNullOrWhiteSpace(att.comments) ? null : att.comments
				};
			}

			foreach (var item in cat.Items.OfType<SettingCategory>())
			{
				foreach (var it in GetSettings(item, category))
					yield return it;
			}
		}

		public static void UpdateCatalog(string path)
		{
			using (var package = Package.Open(path, FileMode.OpenOrCreate))
			{
				foreach (var part in package.GetParts())
				{
				}
			}
		}

		#region Private Helpers

		private static void LogException(Exception e, bool bError)
		{
		}

		/// <summary>
		/// Writes with StreamWriter's default UTF-8 encoding and rewinds to 0 so copying starts at
		/// the beginning. The writer is not disposed because disposing it would close the returned
		/// stream.
		/// </summary>
		public static Stream GenerateStreamFromString(string s)
		{
			MemoryStream stream = new MemoryStream();
			StreamWriter writer = new StreamWriter(stream);
			writer.Write(s);
			writer.Flush();
			stream.Position = 0;
			return stream;
		}

		#endregion
	}
}
